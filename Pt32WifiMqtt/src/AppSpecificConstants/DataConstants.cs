/*
 * Maps view types to functions that produce their page titles. The shared title dictionary is
 * extended with entries for this app's views. Because the values are functions, each title is
 * computed when it is requested, so it follows the current device, program and day selection
 * instead of what was selected when the dictionary was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenthermDataProject;
using Pt32WifiMqtt.Data;
using Pt32WifiMqtt.Views;
using OpenthermDataProject.Views;
using SharedProjectQuamemex;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.SharedConstants;

namespace Pt32WifiMqtt.AppSpecificConstants
{
    public class DataConstants
    {
        private static Dictionary<Type, Func<string>> _titlesDict;

        public static Dictionary<Type, Func<string>> GetTitleDict
        {
            get
            {
                // The dictionary is built lazily on the first read, and later reads return the
                // same object. If the shared dictionary already holds one of the view types added
                // below, Dictionary.Add throws ArgumentException.
                if (_titlesDict == null)
                {
                    _titlesDict = SharedDataConstants.GetSharedTitleDict();
                    // The title is the name of the program being edited, then " - ", then the
                    // selected day's shortcut. If no program has the id being edited, the null
                    // name concatenates as empty, giving " - " plus the shortcut.
                    _titlesDict.Add(typeof(DayDetailView), () => (Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().FirstOrDefault(x => x.Id == Pt32SpecificData.GetInstance().Pt32WifiConfig.SelectedProgramIdForEditing)?.Name) + " - " + Pt32SpecificData.GetInstance().AppData.SelectedDayData?.DayShortcur);
                    _titlesDict.Add(typeof(FirstPageGrid), () => Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.Name);
                    _titlesDict.Add(typeof(AllDevicesView), () => Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.Name);
                    // Unlike the day title, a missing program here yields an empty string rather
                    // than a bare separator.
                    _titlesDict.Add(typeof(ProgramDetailView), () => (Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll().FirstOrDefault(x => x.Id == Pt32SpecificData.GetInstance().Pt32WifiConfig.SelectedProgramIdForEditing))?.Name ?? "");
                    _titlesDict.Add(typeof(SettingsView), () => SharedStrings.SettingsHeader);
                    _titlesDict.Add(typeof(ConstSettingsView), () => SharedStrings.ConstantsSettings);
                    _titlesDict.Add(typeof(AboutDeviceView), () => SharedStrings.AboutDevice);
                    _titlesDict.Add(typeof(TuvDataView), () => OtStrings.OpenThermSetting);
                    _titlesDict.Add(typeof(Pt32OtInfoView), () => OtStrings.OtInfo);
                    _titlesDict.Add(typeof(GeofencingView), () => Pt32WifiStrings.GeofincingTitle);
                    _titlesDict.Add(typeof(OpenthermErrorHistoryView), () => OtStrings.OpenthermErrorsHistory);
                    _titlesDict.Add(typeof(Pt32HolidayView), () => SharedStrings.Holiday);

                }
                return _titlesDict;
            }
        }
    }
}

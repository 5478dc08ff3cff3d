/*
 * Supplies the page title for each view type as a map from view type to a function that returns
 * the title, built on first read. The shared map is taken and extended with this app's views. Each
 * function runs only when called, so titles follow the current language and selection.
 */
namespace Pt41Mqtt.AppSpecificConstants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;
    using Pt41Shared.Domain;
    using Pt41Mqtt.Data;
    using Pt41Mqtt.Views;

    public class DataConstants
    {
        private static Dictionary<Type, Func<string>> _titlesDict;
        public static Dictionary<Type, Func<String>> GetTitleDict
        {
            get
            {
                // Built only on the first read; later reads return the same dictionary.
                if (_titlesDict is null)
                {
                    _titlesDict = new Dictionary<Type, Func<string>>();
                    _titlesDict = SharedProjectQuamemex.SharedConstants.SharedDataConstants.GetSharedTitleDict();

                    // Add throws on a duplicate key, so none of these view types may already be in
                    // the shared map.
                    _titlesDict.Add(typeof(AboutDeviceView), () => { return SharedProjectQuamemex.LocalizationManager.SharedStrings.AboutDevice; });
                    _titlesDict.Add(typeof(ConstSettingsView), () => { return SharedProjectQuamemex.LocalizationManager.SharedStrings.ConstantsSettings; });
                    // Joins the name of the zone whose Id equals the selected program id with the
                    // selected day's DayShortcur. A null part becomes empty, so "Kitchen" and "Mo"
                    // give "Kitchen - Mo", and no zone gives " - Mo".
                    _titlesDict.Add(typeof(DayDetailView), () => { 
                        return Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll()
                            .FirstOrDefault(x=>x.Id == SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedProgramId)?.Name +
                            " - " + Pt41SpecificData.GetInstance()?.AppData.SelectedDayData?.DayShortcur; 
                    });
                    // Same zone lookup; an empty string when no zone matches.
                    _titlesDict.Add(typeof(ProgramDetailView), () => {
                        return Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetAll()
                            .FirstOrDefault(x => x.Id == SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedProgramId)?.Name ?? ""; });
                    _titlesDict.Add(typeof(SettingsView), () => { return SharedProjectQuamemex.LocalizationManager.SharedStrings.SettingsHeader; });
                    _titlesDict.Add(typeof(ZoneDetailView), () => { return Pt41SpecificData.GetInstance()?.AppData?.SelectedProgramForEditing?.Name ?? ""; });
                    _titlesDict.Add(typeof(ZonesMainListScroll), () => { return "PT41"; });
                }

                return _titlesDict; 
            }
        }

        
    }
}

/*
 * Backs the thermostat's first page. It maps the shared SelectedProgramId to a carousel position,
 * moves the desired temperature in half-degree steps within the configured range, and sends the
 * thermostat status after user gestures. SelectedProgramId in ComProtocolConfig is the only source
 * the carousel index is read from, and the constructor's subscription re-raises the index whenever
 * that id changes. Commands first change local state (index, temperature) and then send a status
 * message through the app's data sender. Each command is created on first access, reused
 * afterwards, and reports itself as always executable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using OpenthermDataProject;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.Data;
using SharedHelpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class FirsPageGridViewModel : Pt32ViewModelBase
    {
        /// <summary>
        /// Written by the setter and reset by the getter, but never returned, because the getter
        /// always derives the index from SelectedProgramId.
        /// </summary>
        private int _selectedCarouselIndex;

        public FirsPageGridViewModel()
        {
            // Lets the view re-read SelectedCarouselIndex when the program id is changed
            // elsewhere, for example by SelectProgramPressedCommand.
            ComProtocolConfig.Instance.AddPropertyChanged("SelectedProgramId", SelectedProgramIdChanged);
        }

        public OtConfig OtConfig => OtConfig.Instance;

        private void SelectedProgramIdChanged(object arg1, System.ComponentModel.PropertyChangedEventArgs arg2)
        {
            RaisePropertyChanged(nameof(SelectedCarouselIndex));
        }

        public int SelectedCarouselIndex
        {
            get
            {
                // Program ids 1 to 7 map to positions 0 to 6, so id 3 gives 2. Any id above 7,
                // such as 10, falls back to the first position and clears the backing field.
                if (ComProtocolConfig.Instance.SelectedProgramId > 7)
                {
                    _selectedCarouselIndex = 0;
                    return 0;
                }

                return ComProtocolConfig.Instance.SelectedProgramId - 1;
            }

            set
            {
                // With exactly one carousel entry the program id is left unchanged. Otherwise
                // position 2 writes program id 3, the inverse of the getter.
                if (Pt32SpecificData.GetInstance().AppData.StringsForCarousel.Count != 1)
                {
                    SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedProgramId = value + 1;
                }

                Set(ref _selectedCarouselIndex, value);
            }
        }

        private Command _circularSliderTouchEndedCommand;
        public Command CircularSliderTouchEndedCommand
        {
            get
            {
                // Sends the status once the slider is released. It passes false, where the
                // geofence page passes its IsGeofenceTempActivated flag to the same helper.
                return _circularSliderTouchEndedCommand ?? (_circularSliderTouchEndedCommand = new Command(async () =>
                {
                    await CurrentApp.DataSenderManager.SendMessage(MessagesHelper.GetSendThermStatusMessage(false));
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _imageCarouselIndexChangedCommand;
        public Command ImageCarouselIndexChangedCommand
        {
            get
            {
                return _imageCarouselIndexChangedCommand ?? (_imageCarouselIndexChangedCommand = new Command(async () =>
                {
                    // Both sends run on a thread-pool task and are awaited in order, so the
                    // summer-mode message goes out before the status message.
                    await Task.Run(async () =>
                    {
                        await CurrentApp.DataSenderManager.SendMessage(new SendIsSummerModeMessage());
                        await CurrentApp.DataSenderManager.SendMessage(MessagesHelper.GetSendThermStatusMessage(false));
                    });
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _minusImagePressedCommand;

        public Command MinusImagePressedCommand
        {
            get
            {
                return _minusImagePressedCommand ?? (_minusImagePressedCommand = new Command(() =>
                {
                    // Lowers by 0.5 only if the result stays at or above TempRangeMin. With a
                    // minimum of 5, 5.5 becomes 5.0, but 5.0 stays because 4.5 is below the limit.
                    // Nothing is sent here.
                    if (Pt32Config.Instance.DesiredTemp - 0.5 >= ComProtocolConfig.Instance.TempRangeMin)
                    {
                        Pt32Config.Instance.DesiredTemp -= 0.5;
                    }
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _plusImagePressedCommand;

        public Command PlusImagePressedCommand
        {
            get
            {
                return _plusImagePressedCommand ?? (_plusImagePressedCommand = new Command(() =>
                {
                    // Mirror of the minus step. With a maximum of 30, 29.5 becomes 30.0, while
                    // 30.0 is left alone since 30.5 exceeds TempRangeMax.
                    if (Pt32Config.Instance.DesiredTemp + 0.5 <= ComProtocolConfig.Instance.TempRangeMax)
                    {
                        Pt32Config.Instance.DesiredTemp += 0.5;
                    }
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _PlusMinusDelayedCommand;

        public Command PlusMinusDelayedCommand
        {
            get
            {
                // The only command here that transmits the DesiredTemp produced by the plus and
                // minus steps.
                return _PlusMinusDelayedCommand ?? (_PlusMinusDelayedCommand = new Command(async () =>
                {
                    await CurrentApp.DataSenderManager.SendMessage(MessagesHelper.GetSendThermStatusMessage(false));
                },
                () =>
                {
                    return true;
                }));
            }
        }

        /// <summary>
        /// Each get builds a new list and reloads all three images from the assembly holding
        /// MainPageViewModel. The order is autoBlue, manuBlue, offBlue, index-aligned with
        /// UnselectedIcons.
        /// </summary>
        public List<byte[]> SelectedIcons => new List<byte[]>
            {
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "autoBlue.png"),
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "manuBlue.png"),
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "offBlue.png")
            };


        /// <summary>
        /// Same order as SelectedIcons, so both lists share indices. It is also rebuilt on every
        /// access.
        /// </summary>
        public List<byte[]> UnselectedIcons => new List<byte[]>
            {
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "autoWhite.png"),
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "manuWhite.png"),
                ImageBytesGetter.GetBytesFromImage(typeof(MainPageViewModel).GetTypeInfo().Assembly, "offWhite.png")
            };

        private Command _programSelectedFromCarouselCommand;

        public Command ProgramSelectedFromCarouselCommand
        {
            get
            {
                return _programSelectedFromCarouselCommand ?? (_programSelectedFromCarouselCommand = new Command(() =>
                {
                    // Copies the selected program's stored temperature into DesiredTemp without
                    // sending anything.
                    var b = Pt32SpecificData.GetInstance().AppData.SelectedProgram.ProgramTemp;

                    Pt32Config.Instance.DesiredTemp = b;
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command<int> _myCarouselTouchEndedCommand;

        public Command<int> MyCarouselTouchEndedCommand
        {
            get
            {
                return _myCarouselTouchEndedCommand ?? (_myCarouselTouchEndedCommand = new Command<int>(MyCarouselTouchEndedCommandExecute, MyCarouselTouchEndedCommandCanExecute));
            }
        }

        private bool MyCarouselTouchEndedCommandCanExecute(int param)
        {
            return true;
        }

        private void MyCarouselTouchEndedCommandExecute(int param)
        {
            // Setting the index first updates SelectedProgramId (unless the carousel has a single
            // entry) before the selected program's temperature is read.
            SelectedCarouselIndex = param;
            ProgramSelectedFromCarouselCommand.Execute(null);
        }

        private Command _selectProgramPressedCommand;

        public Command SelectProgramPressedCommand
        {
            get
            {
                return _selectProgramPressedCommand ?? (_selectProgramPressedCommand = new Command(async () =>
                {
                    var programName = await DialogsManager.DisplayActionSheet(SharedStrings.Program, Pt32SpecificData.GetInstance().AppData.StringsForCarousel, s => s);
                    // FirstOrDefault takes the first program whose Name matches the chosen string,
                    // so with duplicate names the earlier one wins. No match yields null and
                    // changes nothing.
                    var program = Pt32SpecificData.GetInstance().AppData.AvaiablePrograms.FirstOrDefault(x => x.Name == programName.Data);
                    if (program != null)
                    {
                        // Unlike the carousel path, this sets the program id and sends the status,
                        // but does not copy the program's temperature into DesiredTemp.
                        SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedProgramId = program.Id;
                        await CurrentApp.DataSenderManager.SendMessage(MessagesHelper.GetSendThermStatusMessage(false));
                    }
                },
                () =>
                {
                    return true;
                }));
            }
        }

        private Command _tappedOnEnabledGraphCommand;

        public Command TappedOnEnabledGraphCommand
        {
            get
            {
                return _tappedOnEnabledGraphCommand ?? (_tappedOnEnabledGraphCommand = new Command(() =>
                {
                    // Stores the active program as the one to edit, then navigates from
                    // FirstPageGrid to ProgramDetailView.
                    Pt32Config.Instance.SelectedProgramIdForEditing = SharedProjectQuamemex.Data.ComProtocolConfig.Instance.SelectedProgramId; 

                    CurrentApp.NavigationManager.NavigateToView(typeof(Pt32WifiMqtt.Views.FirstPageGrid), typeof(Pt32WifiMqtt.Views.ProgramDetailView), false);
                },
                () =>
                {
                    return true;
                }));
            }
        }
    }
}

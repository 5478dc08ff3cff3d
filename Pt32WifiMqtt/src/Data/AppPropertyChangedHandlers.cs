/*
 * Wires change notifications from the shared configuration singletons to follow-up actions:
 * refreshing bound UI properties, queuing or sending device messages, and keeping the mode flags
 * and the image carousel index in step. The constructor only hooks navigation, where each change
 * of the shown item refreshes the title and sends the queued messages. Init registers every other
 * handler and has to be called after construction. The carousel index (0 auto, 1 manual, 2 off, 3
 * summer) and the auto/off flags each update the other, so ImageCarouselIndexChanged and
 * ActualiseCarouselIndex share the _allCarouselLoaded flag to stop that loop from overwriting a
 * half-applied change.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using OpenthermDataProject;
using OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using Pt32WifiMqtt.Helpers;
using SharedProjectQuamemex.Pages;

namespace Pt32WifiMqtt.Data {
    public class AppPropertyChangedHandlers<T> : SharedProjectQuamemex.Data.AppPropertyChangedHandlesBase<T> where T : ProgramModel {
        /// <summary>
        /// Taken from the running Xamarin.Forms application at construction, so Application.Current
        /// must already be an AppBase or the cast throws.
        /// </summary>
        private readonly AppBase _currentApp = (AppBase)Xamarin.Forms.Application.Current;
        /// <summary>
        /// True while the carousel index and the auto/off flags agree; ImageCarouselIndexChanged
        /// clears it while it rewrites those flags, and ActualiseCarouselIndex does nothing while
        /// it is false. It starts true so the first flag change can move the carousel.
        /// </summary>
        bool _allCarouselLoaded = true;
        public AppPropertyChangedHandlers(AppWidthDataBase<T> appData) : base(appData) {
            // Messages queued by the handlers in Init are not sent when they are queued; they go
            // out here, when the navigation manager reports a new CurrentlyShownItem, after the
            // title is refreshed for the new page.
            _currentApp.NavigationManager.PropertyChanged += async (sender, args) => {
                if (args.PropertyName == "CurrentlyShownItem") {
                    _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("Title");
                    await MessagesWaitingToBeSendManager.GetInstance().SendTheMessages();
                }
            };
        }

        public override void Init() {
            // The base setup and the app-specific handlers are initialised before this class
            // subscribes its own handlers.
            base.InitBase();
            _currentApp.AppSpecificData.AppPropertyChangedHandlerNotGen.Init();

            OtConfig.Instance.AddPropertyChanged(nameof(OtConfig.BuildingIsolation),(o, args) => {
                // Values that arrive during the initial transfer come from the device itself, so
                // they are not queued to be sent back to it.
                if (_currentApp.AppSpecificData.AppWidthDataNotGen.IsTransferingInitialData) {
                    return;
                }
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendBuildingIsolationMessage());
            });
            
            OtConfig.Instance.AddPropertyChanged(nameof(OtConfig.BoilerType), (o, args) => {
                if (_currentApp.AppSpecificData.AppWidthDataNotGen.IsTransferingInitialData) {
                    return;
                }
                MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendBoilerTypeMessage());
            });
            
            // Both coding switches share one handler, which sends the coding message at once
            // instead of queuing it.
            _currentApp.WifiEtherConfig.AddPropertyChanged(nameof(_currentApp.WifiEtherConfig.Rm04Coding), WifiCodingChanged);
            _currentApp.WifiEtherConfig.AddPropertyChanged(nameof(_currentApp.WifiEtherConfig.SamsungCoding), WifiCodingChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedDay),SelectedDayDataChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsEvenOddModeSelected),IsEvenOddChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedProgramId),SelectedProgramChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsNormalNotSummerMode),IsSummerModeChanged);
            
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsAutoModeSelected),AutoManuChanged);
            // Switching off or on only needs the carousel moved; AutoManuChanged does the same for
            // auto mode after also updating OtConfig.
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsOffSelected),ActualiseCarouselIndex);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsInServiceMode),IsServiceModeChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsServicePasswordUsed),IsServicePasswordUsedChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsGeofenceTempActivated),IsGeofenceActivatedChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsDeviceCommunicationError),IsCommunicationErrorChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.Pt59EarlyStartMode),Pt59EarlyStartModeChanged);
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.PiBandwidth), (obj, args) => {
                if (OtConfig.Instance!=null) {
                    // The regulation speed is 31 minus ten times the bandwidth, rounded and capped
                    // at 16: a bandwidth of 2.0 gives 11, while 1.0 gives 21, which is capped to
                    // 16.
                    OtConfig.Instance.RequlationSpeed = Math.Min(16, (int) Math.Round(31 - ComProtocolConfig.Instance.PiBandwidth * 10));
                }
            });
            
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.IsOutputOn),(obj, args) => {
                Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.RaisePropertyChanged("IsHeatingOptVisible");
            });
            
            OtConfig.Instance.AddPropertyChanged(nameof(OtConfig.MinUtTemp),MinUtChanged);
            OtConfig.Instance.AddPropertyChanged(nameof(OtConfig.MaxUtTemp),MaxUtChanged);
            OtConfig.Instance.AddPropertyChanged(nameof(OtConfig.IsHeatingToTuv),(o, args) => {
                Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.RaisePropertyChanged("HeatingToOptImageSource");
            });
            
            Pt32SpecificData.GetInstance().Pt32WifiConfig.AddPropertyChanged(nameof(Pt32Config.ImageCarouselSelectedIndex),ImageCarouselIndexChanged);
            Pt32SpecificData.GetInstance().Pt32WifiConfig.AddPropertyChanged(nameof(Pt32Config.SelectedProgramIdForEditing),ProgramForEditingChanged);
            
            ComProtocolConfig.Instance.AddPropertyChanged(nameof(ComProtocolConfig.SelectedDeviceLanguage), async (o, args) => {
              await _currentApp.DataSenderManager.SendMessage(new SendLanguageMessage());
            });

            // Only programs present in the repository when Init runs get a Name handler, so
            // renaming one of them refreshes the carousel labels built from program names.
            foreach (var program in Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetAll()) {
                program.PropertyChanged += (sender, args) => {
                    if (args.PropertyName == nameof(program.Name)) {
                        Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("StringsForCarousel");
                    }
                };
            }
        }
        
        private void MaxUtChanged(object arg1, PropertyChangedEventArgs arg2) {
            // The UT limits bound the temperature range only in the OpenthermSetOffsetAroundUt
            // early-start mode; in other modes a UT change leaves the range untouched.
            if (ComProtocolConfig.Instance.Pt59EarlyStartMode == Pt59PZModeHelper.Pt59PzMode.OpenthermSetOffsetAroundUt) {
                ComProtocolConfig.Instance.TempRangeMax = OtConfig.Instance.MaxUtTemp;
            }
        }
        private void MinUtChanged(object arg1, PropertyChangedEventArgs arg2) {
            if (ComProtocolConfig.Instance.Pt59EarlyStartMode == Pt59PZModeHelper.Pt59PzMode.OpenthermSetOffsetAroundUt) {
                ComProtocolConfig.Instance.TempRangeMin = OtConfig.Instance.MinUtTemp;
            }
        }
        
        private void Pt59EarlyStartModeChanged(object arg1, PropertyChangedEventArgs arg2) {
            // Recomputes the slider limits for the selected device, then queues the early-start
            // message to go out on the next navigation change.
            MinMaxTempRangeSliderHelper.SetMinMaxSliderValues(Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice);
            MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendIsEarlyStartUsedMessage());
        }
        
        private void IsGeofenceActivatedChanged(object arg1, PropertyChangedEventArgs arg2) {
            // No value changes here; DesiredTemp is only re-raised so bindings read it again.
            Pt32Config.Instance.RaisePropertyChanged("DesiredTemp");
        }

        private void IsCommunicationErrorChanged(object arg1, PropertyChangedEventArgs arg2) {
            // The signal indicator mirrors the communication error only when the selected device
            // is a Pt32_Wifi; for other device types IsSignalBad keeps its last value.
            if (Pt32SpecificData.GetInstance().AppWidthDataNotGen.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.Pt32_Wifi) {
                Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsSignalBad = ComProtocolConfig.Instance.IsDeviceCommunicationError;
            }
        }


        private void IsSummerModeChanged(object arg1, PropertyChangedEventArgs arg2) {
            // Leaving summer mode restores the carousel to off (2), auto (0) or manual (1) from the
            // stored mode before the index is re-evaluated.
            if (ComProtocolConfig.Instance.IsNormalNotSummerMode) {
                Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex = ComProtocolConfig.Instance.IsOffSelected ? 2 : (ComProtocolConfig.Instance.IsAutoModeSelected ? 0 : 1);
            }

            // Runs in both directions: in summer mode it moves the carousel to index 3, and after
            // leaving summer mode it recomputes the flags and the desired temperature from the
            // restored index.
            ImageCarouselIndexChanged(arg1, arg2);
        }
        
        private void AutoManuChanged(object arg1, PropertyChangedEventArgs arg2) {
            // The auto flag is copied into OtConfig before the carousel is moved to match it.
            OtConfig.Instance.IsTuvAutoSelected = ComProtocolConfig.Instance.IsAutoModeSelected;
            ActualiseCarouselIndex(arg1,arg2);
        }

        private void IsServicePasswordUsedChanged(object arg1, PropertyChangedEventArgs arg2) {
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsUseServicePasswordVisible");
        }
        
        private void IsServiceModeChanged(object arg1, PropertyChangedEventArgs arg2) {
            // Service mode changes which settings sections may be shown, so each dependent
            // visibility property is re-raised for its bindings.
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsUseServicePasswordVisible");
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsRegualationSelectorVisible");
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsOtConstantsVisible");
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsHeatingCoolingSwitchVisible");
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("IsOptErrorsVisible");
        }

        private async void WifiCodingChanged(object arg1, PropertyChangedEventArgs arg2) {
            await _currentApp.DataSenderManager.SendMessage(new SendWifiCoddingTypeMessage());
        }
        
        void ProgramForEditingChanged(object sender, PropertyChangedEventArgs e) {
            RaiseProgramChanges();
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("Title");
        }
        
        public override void RaiseProgramChanges() {
            // SelectedProgram is raised on the Pt32 data before the base class's program
            // notifications.
            Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("SelectedProgram");
            base.RaiseProgramChanges();
        }
        
        void IsEvenOddChanged(object sender, PropertyChangedEventArgs e) {
            // Leaving even/odd mode resets to program 1. SelectedProgramId is then re-raised even
            // if it did not change, and the editing id is copied from it so the editor shows the
            // same program.
            if (!ComProtocolConfig.Instance.IsEvenOddModeSelected) {
                ComProtocolConfig.Instance.SelectedProgramId = 1;
            }
            ComProtocolConfig.Instance.RaisePropertyChanged("SelectedProgramId");
            Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("StringsForCarousel");        
            Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("SelectedProgram");
            Pt32SpecificData.GetInstance().Pt32WifiConfig.SelectedProgramIdForEditing = ComProtocolConfig.Instance.SelectedProgramId;
            Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("SelectedProgramForEditing");
            Pt32SpecificData.GetInstance().AppData.RaisePropertyChanged("CurrentDayData");
        }

        void SelectedDayDataChanged(object sender, PropertyChangedEventArgs e) {
            _currentApp.AppWidthDataBaseNotGeneric.RaisePropertyChanged("Title");
        }

        void SelectedProgramChanged(object sender, PropertyChangedEventArgs e) {
            RaiseProgramChanges();
            Pt32SpecificData.GetInstance().Pt32WifiConfig.SelectedProgramIdForEditing = ComProtocolConfig.Instance.SelectedProgramId;
            // Null event args are passed; ImageCarouselIndexChanged only forwards them to
            // ActualiseCarouselIndex, which does not read them.
            ImageCarouselIndexChanged(this, null);
        }

        public void ImageCarouselIndexChanged(object sender, PropertyChangedEventArgs e) {
            // Cleared before the auto/off flags are rewritten, because those writes fire
            // AutoManuChanged and ActualiseCarouselIndex, which would otherwise set the index from
            // half-updated flags: moving from off (2) to auto (0) sets IsAutoModeSelected while
            // IsOffSelected is still true, and ActualiseCarouselIndex would pick 2 again.
            _allCarouselLoaded = false;

            // In summer mode the flag stays false, so later auto/off changes do not move the
            // carousel off the summer item until a non-summer pass sets the flag back to true.
            if (!ComProtocolConfig.Instance.IsNormalNotSummerMode) {
                Pt32SpecificData.GetInstance().Pt32WifiConfig.SpecializedCenterText = SharedProjectQuamemex.LocalizationManager.SharedStrings.SummerMode;
                Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex = 3;
                return;
            }
            
            ComProtocolConfig.Instance.IsAutoModeSelected = Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex == 0;
            ComProtocolConfig.Instance.IsOffSelected = Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex == 2;
            _allCarouselLoaded = true;
            
            // The flags now match the index, so this normally writes the same index back.
            ActualiseCarouselIndex(sender,e);

            Pt32SpecificData.GetInstance().Pt32WifiConfig.SpecializedCenterText = null;
            // Auto takes the selected program's ProgramTemp, or AutoTemp when there is no program
            // or it has no day data; manual takes ManuTemp; off shows the off text and leaves
            // DesiredTemp as it was.
            switch (Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex) {
                case 0:
                    if (Pt32SpecificData.GetInstance().AppData.SelectedProgram?.DayDatas == null) {
                        Pt32SpecificData.GetInstance().Pt32WifiConfig.DesiredTemp = Pt32SpecificData.GetInstance().Pt32WifiConfig.AutoTemp;
                    } else {
                        Pt32SpecificData.GetInstance().Pt32WifiConfig.DesiredTemp = Pt32SpecificData.GetInstance().AppData.SelectedProgram.ProgramTemp;
                    }
                    break;
                case 1:
                    Pt32SpecificData.GetInstance().Pt32WifiConfig.DesiredTemp = Pt32SpecificData.GetInstance().Pt32WifiConfig.ManuTemp;
                    break;
                case 2:
                    Pt32SpecificData.GetInstance().Pt32WifiConfig.SpecializedCenterText = SharedProjectQuamemex.LocalizationManager.SharedStrings.OffSwitchText;
                    break;
            }
            
            // Raised in every case so bindings refresh even when the stored value did not change,
            // as in the off case.
            Pt32SpecificData.GetInstance().Pt32WifiConfig.RaisePropertyChanged("DesiredTemp");
        }

        private void ActualiseCarouselIndex(object arg1, PropertyChangedEventArgs arg2) {
            // Skipped in summer mode so index 3 stays in place.
            if (!_allCarouselLoaded || !ComProtocolConfig.Instance.IsNormalNotSummerMode) {
                return;
            }
            
            // Off takes priority over auto: both flags true gives 2, auto alone gives 0, and
            // neither gives 1.
            if (ComProtocolConfig.Instance.IsOffSelected) {
                Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex= 2;
            } else if (ComProtocolConfig.Instance.IsAutoModeSelected){
                Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex= 0;
            } else{
                Pt32SpecificData.GetInstance().Pt32WifiConfig.ImageCarouselSelectedIndex= 1;
            }
        }
    }
}

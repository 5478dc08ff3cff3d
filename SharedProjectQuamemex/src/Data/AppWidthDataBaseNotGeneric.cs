using System;
using System.Collections.Generic;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.QuamemexModels;
using Xamarin.Forms;
using static SharedProjectQuamemex.CustomTypes.DayOfWeek;

namespace SharedProjectQuamemex.Data
{
    /// <summary>
    /// App-wide state that does not depend on the program type: the selected device and users,
    /// the page title, the transfer flags and the sizes the login screens bind to.
    /// </summary>
    public class AppWidthDataBaseNotGeneric : PropertyChangedBase
    {
        private readonly Dictionary<Type, Func<string>> _titleDict;

        public AppWidthDataBaseNotGeneric(Dictionary<Type, Func<string>> titleDict)
        {
            _titleDict = titleDict;
        }

        /// <summary>
        /// Title of the main view of the shown navigation item; empty for a view the dictionary
        /// does not name. NavigationManager raises it on every navigation.
        /// </summary>
        public string Title
        {
            get
            {
                var mainView = (Application.Current as AppBase)?.NavigationManager?.CurrentlyShownItem?.TypeOfMainView;
                if (mainView != null && _titleDict != null && _titleDict.TryGetValue(mainView, out var getTitle))
                {
                    return getTitle();
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Created once and never replaced, so handlers attached to it stay valid.
        /// </summary>
        public virtual DeviceDataInDbModel SelectedDevice { get; } = new DeviceDataInDbModel();

        /// <summary>
        /// The logged-in user. Created once and never replaced; logins copy into it.
        /// </summary>
        public UserModelApplication SelectedUser { get; } = new UserModelApplication();

        /// <summary>
        /// The user shown in the login, registration and edit forms.
        /// </summary>
        public UserModelApplication SelectedUserForEditing { get; } = new UserModelApplication();

        private string _passwordVerify;

        public string PasswordVerify
        {
            get => _passwordVerify;
            set => Set(ref _passwordVerify, value);
        }

        private bool _isRegisteringFirstNotAddingAnotherUser;

        public bool IsRegisteringFirstNotAddingAnotherUser
        {
            get => _isRegisteringFirstNotAddingAnotherUser;
            set => Set(ref _isRegisteringFirstNotAddingAnotherUser, value);
        }

        private bool _isConfiguringNewDeviceNetwork;

        public bool IsConfiguringNewDeviceNetwork
        {
            get => _isConfiguringNewDeviceNetwork;
            set => Set(ref _isConfiguringNewDeviceNetwork, value);
        }

        private bool _isTransferingInitialData;

        /// <summary>
        /// True from connecting until the first exchange with the device has ended.
        /// </summary>
        public bool IsTransferingInitialData
        {
            get => _isTransferingInitialData;
            set => Set(ref _isTransferingInitialData, value);
        }

        private string _loadingText;

        public string LoadingText
        {
            get => _loadingText;
            set => Set(ref _loadingText, value);
        }

        private double _desiredLoginHeight;

        public double DesiredLoginHeight
        {
            get => _desiredLoginHeight;
            set => Set(ref _desiredLoginHeight, value);
        }

        private double _desiredLoginWidth;

        public double DesiredLoginWidth
        {
            get => _desiredLoginWidth;
            set => Set(ref _desiredLoginWidth, value);
        }

        /// <summary>
        /// Counters the device reported while connecting; SaveCounters stores them once the data
        /// is in step.
        /// </summary>
        public uint BaseCounterTmpLoadedFromDevice { get; set; }

        public uint ProgramCounterTmpLoadedFromDevice { get; set; }

        public uint ConstantsCounterTmpLoadedFromDevice { get; set; }

        /// <summary>
        /// Called after a successful transfer: the app's counters become the device's, so the next
        /// connection sees the data as the same.
        /// </summary>
        public void SaveCounters()
        {
            ComProtocolConfig.Instance.Counter = BaseCounterTmpLoadedFromDevice;
            ComProtocolConfig.Instance.ProgramCounter = ProgramCounterTmpLoadedFromDevice;
            ComProtocolConfig.Instance.ConstantsCounter = ConstantsCounterTmpLoadedFromDevice;
        }

        private bool _wasFileImported;

        /// <summary>
        /// Set by an import made without a device; the next connection then sends the data to the
        /// device.
        /// </summary>
        public bool WasFileImported
        {
            get => _wasFileImported;
            set => Set(ref _wasFileImported, value);
        }

        private InnerDataSenderType _innerDataSenderType;

        public InnerDataSenderType InnerDataSenderType
        {
            get => _innerDataSenderType;
            set => Set(ref _innerDataSenderType, value);
        }

        /// <summary>
        /// Earliest day the holiday can end on: not before today and not before its start.
        /// </summary>
        public DateTime HolidayUntilMinDateTime
        {
            get
            {
                var start = ComProtocolConfig.Instance.HolidayStartAtDateTime.Date;
                return start > DateTime.Now.Date ? start : DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Re-read whenever the app timers raise it.
        /// </summary>
        public DateTime CurrentDateTimeBindable => DateTime.Now;

        public MyDayOfWeek CurrentDay => CustomTypes.DayOfWeek.CurrentDay;

        public bool IsUseServicePasswordVisible => ComProtocolConfig.Instance.IsInServiceMode && ComProtocolConfig.Instance.IsServicePasswordUsed;

        public virtual bool IsOpt => false;

        public virtual bool IsBoilerTypeEditable { get; set; }
    }
}

using SharedProjectQuamemex.Pages;

namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// Settings row of the app itself (language, last login, first start). Any change is written
    /// to the database straight away.
    /// </summary>
    public class SharedConfig : ConfigBase
    {
        /// <summary>
        /// The save handler always writes this object, whichever instance raised the change.
        /// </summary>
        public static SharedConfig Instance;
        readonly AppBase _currentApp;

        public SharedConfig()
        {
            _currentApp = (AppBase)Xamarin.Forms.Application.Current;
            // Outside 0..3, so the first load takes the language of the phone.
            LanguageIndex = -1;
            IsStartedForTheFirstTime = true;

            // Subscribed after the defaults, so the constructor itself never saves.
            PropertyChanged += async (sender, args) =>
            {
                if (_currentApp.AppSpecificData.SharedConfigRepository != null && _currentApp.AppSpecificData.SharedConfigRepository.Initialized)
                {
                    await _currentApp.AppSpecificData.SharedConfigRepository.Connection.UpdateAsync(Instance);
                }
            };
        }

        private int _languageIndex;

        /// <summary>
        /// Index into ResManager.PossibleLanguages: 0 en, 1 cs, 2 pl, 3 de.
        /// </summary>
        public int LanguageIndex
        {
            get { return _languageIndex; }
            set { Set(ref _languageIndex, value); }
        }

        private string _lastLoggedUserName;

        public string LastLoggedUserName
        {
            get { return _lastLoggedUserName; }
            set { Set(ref _lastLoggedUserName, value); }
        }

        private string _lastLoggedUserPassword;

        public string LastLoggedUserPassword
        {
            get { return _lastLoggedUserPassword; }
            set { Set(ref _lastLoggedUserPassword, value); }
        }

        private string _lastSuccessfullyLoadedDeviceName;

        public string LastSuccessfullyLoadedDeviceName
        {
            get { return _lastSuccessfullyLoadedDeviceName; }
            set { Set(ref _lastSuccessfullyLoadedDeviceName, value); }
        }

        private bool _isWifiModuleGettingTimeFromNtp;

        public bool IsWifiModuleGettingTimeFromNtp
        {
            get { return _isWifiModuleGettingTimeFromNtp; }
            set { Set(ref _isWifiModuleGettingTimeFromNtp, value); }
        }

        private bool _isStartedForTheFirstTime;

        /// <summary>
        /// True until the app has once got through its start.
        /// </summary>
        public bool IsStartedForTheFirstTime
        {
            get { return _isStartedForTheFirstTime; }
            set { Set(ref _isStartedForTheFirstTime, value); }
        }
    }
}

/*
 * Keeps one lazily created instance of each of fifteen view types and describes them as ViewItem
 * records keyed by view type. A concrete subclass supplies GetItems, and GetSharedViewItems gives
 * it ready-made records for the fifteen views held here. GetViewFunc finds the record for a type
 * and hands back its factory delegate rather than a view, so the view is built only when the
 * caller invokes that delegate. Each record's initialization check reads the backing field
 * directly, so asking whether a view exists never creates it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using SharedProjectQuamemex.Views;

namespace SharedProjectQuamemex.CustomTypes
{
    /// <summary>
    /// Pairs a view type with two delegates: one reports whether the view has been built, the other
    /// returns it, building it if needed.
    /// </summary>
    public class ViewItem
    {
        public Type TypeOfView { get; set; }
        /// <summary>
        /// Answers without side effects, so callers can test for an existing view without forcing
        /// its construction.
        /// </summary>
        public Func<bool> WasAlreadyInitialized { get; set; }
        /// <summary>
        /// On the first call this may construct the view; later calls return the same cached
        /// instance.
        /// </summary>
        public Func<View> GetTheView { get; set; }

        public ViewItem(Type typeOfView, Func<bool> wasAlreadyInitialized, Func<View> getTheView)
        {
            TypeOfView = typeOfView;
            WasAlreadyInitialized = wasAlreadyInitialized;
            GetTheView = getTheView;
        }
    }

    public abstract class ViewListGetterBase
    {
        #region private fields

        /// <summary>
        /// Each field stays null until its property is first read; null is the "not yet created"
        /// marker that the ViewItem checks test.
        /// </summary>
        private WifiOrEthernetView _wifiOrEthernetView = null;
        private ApSettingsView _apSettingsView = null;
        private UserProfileView _userProfileView = null;
        private ServerInitialView _serverInitialView = null;
        private AppStartedForFirstTimeView _appStartedForFirstTimeView = null;
        private LoginExistingUserToConnectedDeviceView _loginExistingUserToConnectedDeviceView = null;
        private HolidayDetailView _holidayDetailView = null;
        private EditUserScrollView _editUserScrollView = null;
        private UsingServerView _usingServerView = null;
        private ServerRegisterView _serverRegisterView = null;
        private HaveAccountView _haveAccountView = null;
        private AdvancedWifiSettingsView _advancedWifiSettingsView = null;
        private SelectConfigurationTypeView _selectConfigurationTypeView = null;
        private WifiEtherPasswordView _wifiEtherPasswordView = null;
        /// <summary>
        /// Has no explicit initializer, but like the other reference fields it starts as null.
        /// </summary>
        private FindNetworksView _findNetworksView;

        #endregion

        /// <summary>
        /// GetViewFunc calls this again on every lookup, so each lookup builds the list afresh and
        /// searches it.
        /// </summary>
        public abstract List<ViewItem> GetItems();

        /// <summary>
        /// Matching uses exact Type equality, so asking for a base or derived type finds nothing;
        /// First then throws InvalidOperationException, and if several items share a type the
        /// earliest one wins.
        /// </summary>
        public Func<View> GetViewFunc(Type typeOfView)
        {
            return GetItems().First(x => x.TypeOfView == typeOfView).GetTheView;
        }

        /// <summary>
        /// A new list is built on each call, but every lambda captures this instance, so all such
        /// lists share the same cached views. The checks test the fields, while the getters go
        /// through the properties, which create on demand.
        /// </summary>
        protected List<ViewItem> GetSharedViewItems()
        {
            return new List<ViewItem>()
            {
                new ViewItem(typeof(WifiEtherPasswordView), () => _wifiEtherPasswordView != null, () => WifiEtherPasswordView),
                new ViewItem(typeof(FindNetworksView), () => _findNetworksView != null, () => FindNetworksView),
                new ViewItem(typeof(SelectConfigurationTypeView), () => _selectConfigurationTypeView != null, () => SelectConfigurationTypeView),
                new ViewItem(typeof(AdvancedWifiSettingsView), () => _advancedWifiSettingsView != null, () => AdvancedWifiSettingsView),
                new ViewItem(typeof(HaveAccountView), () => _haveAccountView != null, () => HaveAccountView),
                new ViewItem(typeof(ServerRegisterView), () => _serverRegisterView != null, () => ServerRegisterView),
                new ViewItem(typeof(UsingServerView), () => _usingServerView != null, () => UsingServerView),
                new ViewItem(typeof(EditUserScrollView), () => _editUserScrollView != null, () => EditUserScrollView),
                new ViewItem(typeof(HolidayDetailView), () => _holidayDetailView != null, () => HolidayDetailView),
                new ViewItem(typeof(LoginExistingUserToConnectedDeviceView), () => _loginExistingUserToConnectedDeviceView != null, () => LoginExistingUserToConnectedDeviceView),
                new ViewItem(typeof(AppStartedForFirstTimeView), () => _appStartedForFirstTimeView != null, () => AppStartedForFirstTimeView),
                new ViewItem(typeof(ServerInitialView), () => _serverInitialView != null, () => ServerInitialView),
                new ViewItem(typeof(UserProfileView), () => _userProfileView != null, () => UserProfileView),
                new ViewItem(typeof(ApSettingsView), () => _apSettingsView != null, () => ApSettingsView),
                new ViewItem(typeof(WifiOrEthernetView), () => _wifiOrEthernetView != null, () => WifiOrEthernetView)
            };
        }

        #region Public properties

        public WifiOrEthernetView WifiOrEthernetView
        {
            // The ?? with assignment makes the first read construct and store the view; every
            // later read returns that stored instance.
            get { return _wifiOrEthernetView ?? (_wifiOrEthernetView = new WifiOrEthernetView()); }
        }

        public ApSettingsView ApSettingsView
        {
            get { return _apSettingsView ?? (_apSettingsView = new ApSettingsView()); }
        }

        public UserProfileView UserProfileView
        {
            get { return _userProfileView ?? (_userProfileView = new UserProfileView()); }
        }

        public ServerInitialView ServerInitialView
        {
            get { return _serverInitialView ?? (_serverInitialView = new ServerInitialView()); }
        }

        public AppStartedForFirstTimeView AppStartedForFirstTimeView
        {
            get { return _appStartedForFirstTimeView ?? (_appStartedForFirstTimeView = new AppStartedForFirstTimeView()); }
        }

        public LoginExistingUserToConnectedDeviceView LoginExistingUserToConnectedDeviceView
        {
            get { return _loginExistingUserToConnectedDeviceView ?? (_loginExistingUserToConnectedDeviceView = new LoginExistingUserToConnectedDeviceView()); }
        }

        public HolidayDetailView HolidayDetailView
        {
            get { return _holidayDetailView ?? (_holidayDetailView = new HolidayDetailView()); }
        }

        public EditUserScrollView EditUserScrollView
        {
            get { return _editUserScrollView ?? (_editUserScrollView = new EditUserScrollView()); }
        }

        public UsingServerView UsingServerView
        {
            get { return _usingServerView ?? (_usingServerView = new UsingServerView()); }
        }

        public ServerRegisterView ServerRegisterView
        {
            get { return _serverRegisterView ?? (_serverRegisterView = new ServerRegisterView()); }
        }

        public HaveAccountView HaveAccountView
        {
            get { return _haveAccountView ?? (_haveAccountView = new HaveAccountView()); }
        }

        public AdvancedWifiSettingsView AdvancedWifiSettingsView
        {
            get { return _advancedWifiSettingsView ?? (_advancedWifiSettingsView = new AdvancedWifiSettingsView()); }
        }

        public SelectConfigurationTypeView SelectConfigurationTypeView
        {
            get { return _selectConfigurationTypeView ?? (_selectConfigurationTypeView = new SelectConfigurationTypeView()); }
        }

        public WifiEtherPasswordView WifiEtherPasswordView
        {
            get { return _wifiEtherPasswordView ?? (_wifiEtherPasswordView = new WifiEtherPasswordView()); }
        }

        public FindNetworksView FindNetworksView
        {
            // Same create-on-first-read pattern as the other properties, so FindNetworksView is
            // built only when this getter or its ViewItem delegate is first used.
            get { return _findNetworksView ?? (_findNetworksView = new FindNetworksView()); }
        }

        #endregion
    }
}

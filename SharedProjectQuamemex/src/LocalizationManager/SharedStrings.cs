/*
 * Exposes a fixed set of UI texts as static string properties, each resolving a resource key
 * through the private GetString helper when it is read. GetString checks the shared Initialized
 * flag and calls Init whenever that flag is still false, then asks WebModels.ResManager for the
 * text. No text is stored in this class, so a property read after ResManager switches language
 * returns that language's entry. GetDeleteMessage is the one member that combines a looked-up text
 * with caller data. Callers need no setup step, because the first lookup triggers Init.
 */
using System.Resources;

namespace SharedProjectQuamemex.LocalizationManager
{
    public static partial class SharedStrings
    {
        #region fields & s. properties

        /// <summary>
        /// Static, so one flag is shared app-wide; it starts false.
        /// </summary>
        private static bool Initialized = false;
        #endregion

        /// <summary>
        /// Each property looks up its key on every read, so the text follows whatever language
        /// ResManager currently has selected.
        /// </summary>
        public static string AboutDevice => GetString("AboutDevice");
        /// <summary>
        /// The literal passed to GetString is the resource key, not the property name. The two
        /// match throughout this list. A property renamed without changing its literal keeps
        /// reading the old entry, and a literal changed without the resource being updated reads a
        /// different entry.
        /// </summary>
        public static string AcceptGeneralShopPolicy => GetString("AcceptGeneralShopPolicy");
        public static string AcceptPrivacyPolicy => GetString("AcceptPrivacyPolicy");
        public static string AccountVerification => GetString("AccountVerification");
        public static string ActiveTime => GetString("ActiveTime");
        public static string ActualiseActiveTime => GetString("ActualiseActiveTime");
        public static string ActualiseNetworkList => GetString("ActualiseNetworkList");
        public static string Actualize => GetString("Actualize");
        public static string Add => GetString("Add");
        public static string AddUserOfThisDevice => GetString("AddUserOfThisDevice");
        public static string AdvancedWifiSettings => GetString("AdvancedWifiSettings");
        public static string All => GetString("All");
        public static string AnotherUsersOfTheDevice => GetString("AnotherUsersOfTheDevice");
        public static string AppVersion => GetString("AppVersion");
        /// <summary>
        /// No formatting arguments are applied anywhere in this class. Any placeholder text inside
        /// an entry such as this confirmation message reaches the caller exactly as stored, and the
        /// caller must fill it in.
        /// </summary>
        public static string AppWillDisconnectForNetworkSettingsConfirmMessage => GetString("AppWillDisconnectForNetworkSettingsConfirmMessage");
        public static string Auto => GetString("Auto");
        public static string AutoSummerMode => GetString("AutoSummerMode");
        public static string AutomaticallyDHCP => GetString("AutomaticallyDHCP");
        public static string AvailableNetworks => GetString("AvailableNetworks");
        /// <summary>
        /// Keys are compared as they are written. This literal must match its resource entry
        /// character for character, so editing it here alone points the property at a different
        /// entry.
        /// </summary>
        public static string Batery => GetString("Batery");
        public static string BoilerMaintenance => GetString("BoilerMaintenance");
        public static string ByHand => GetString("ByHand");
        public static string Cancel => GetString("Cancel");
        public static string ChangePassword => GetString("ChangePassword");
        public static string ChangeProfilePassword => GetString("ChangeProfilePassword");
        public static string ChangeServicePassword => GetString("ChangeServicePassword");
        public static string CloseAppConfirm => GetString("CloseAppConfirm");
        public static string ConfigurationFailedAtStartupWifiEther => GetString("ConfigurationFailedAtStartupWifiEther");
        public static string ConfigureApMode => GetString("ConfigureApMode");
        public static string ConfigureUsingUsbButtonText => GetString("ConfigureUsingUsbButtonText");
        public static string ConfigureUsingUsbIntroText => GetString("ConfigureUsingUsbIntroText");
        public static string ConfigureUsingWifiButtonText => GetString("ConfigureUsingWifiButtonText");
        /// <summary>
        /// The Ph, Pt32 and Pt41 intro texts are three independent entries. Nothing here picks
        /// between them, so the variant shown is decided by whichever property the caller reads.
        /// </summary>
        public static string ConfigureUsingWifiIntroTextPh => GetString("ConfigureUsingWifiIntroTextPh");
        public static string ConfigureUsingWifiIntroTextPt32 => GetString("ConfigureUsingWifiIntroTextPt32");
        public static string ConfigureUsingWifiIntroTextPt41 => GetString("ConfigureUsingWifiIntroTextPt41");
        public static string Confirm => GetString("Confirm");
        public static string ConnectCentralUnitUsingEthernetDescription => GetString("ConnectCentralUnitUsingEthernetDescription");
        public static string ConnectCentralUnitUsingWifiDescription => GetString("ConnectCentralUnitUsingWifiDescription");
        public static string ConnectToAnotherNetwork => GetString("ConnectToAnotherNetwork");
        public static string ConnectToInternet => GetString("ConnectToInternet");
        public static string ConnectToMqqtServer => GetString("ConnectToMqqtServer");
        public static string ConnectToSelectedNetwork => GetString("ConnectToSelectedNetwork");
        public static string ConnectToTheSameNetworkAsDevice => GetString("ConnectToTheSameNetworkAsDevice");
        public static string ConnectUsing => GetString("ConnectUsing");
        public static string Connected => GetString("Connected");
        public static string Connecting => GetString("Connecting");
        public static string ConnectingToLocalNetwork => GetString("ConnectingToLocalNetwork");
        public static string ConstUtMode => GetString("ConstUtMode");
        public static string ConstantsSettings => GetString("ConstantsSettings");
        public static string ControlLocally => GetString("ControlLocally");
        public static string Cooling => GetString("Cooling");
        public static string CopyDayToTitle => GetString("CopyDayToTitle");
        public static string CopyProgramTitle => GetString("CopyProgramTitle");
        public static string CopyToDayMessage => GetString("CopyToDayMessage");
        public static string Country => GetString("Country");
        public static string DataTransferDirectionTitle => GetString("DataTransferDirectionTitle");
        public static string DefaultGateway => GetString("DefaultGateway");
        /// <summary>
        /// DeleteConfirmText is a separate key from the DeleteConfirm entry that GetDeleteMessage
        /// reads. Editing one resource text leaves the other unchanged.
        /// </summary>
        public static string DeleteConfirmText => GetString("DeleteConfirmText");
        public static string DeleteMyProfile => GetString("DeleteMyProfile");
        public static string Device => GetString("Device");
        public static string DeviceConnectedToServerText => GetString("DeviceConnectedToServerText");
        public static string DeviceIsConnectedTo => GetString("DeviceIsConnectedTo");
        public static string DeviceIsInOffMode => GetString("DeviceIsInOffMode");
        public static string DeviceIsInOnMode => GetString("DeviceIsInOnMode");
        public static string DeviceIsNotWorkingAutoTitle => GetString("DeviceIsNotWorkingAutoTitle");
        public static string DeviceManagement => GetString("DeviceManagement");
        public static string DeviceNotConnectedToServerText => GetString("DeviceNotConnectedToServerText");
        public static string DeviceNotConnectedWifiEther => GetString("DeviceNotConnectedWifiEther");
        public static string DeviceNotResponding => GetString("DeviceNotResponding");
        /// <summary>
        /// DeviceToPc pairs with PcToDevice further down. Each direction has its own entry, so the
        /// two labels can be worded independently per language.
        /// </summary>
        public static string DeviceToPc => GetString("DeviceToPc");
        public static string DeviceVersion => GetString("DeviceVersion");
        public static string Disconnect => GetString("Disconnect");
        public static string DisconnectFromMqqtServer => GetString("DisconnectFromMqqtServer");
        public static string DisconnectUsbCable => GetString("DisconnectUsbCable");
        public static string Disconnected => GetString("Disconnected");
        public static string DisconnectingLoading => GetString("DisconnectingLoading");
        public static string DoNotHaveAnAccount => GetString("DoNotHaveAnAccount");
        public static string DoYouHaveAccount => GetString("DoYouHaveAccount");
        public static string EarlyStart => GetString("EarlyStart");
        public static string EditMyProfile => GetString("EditMyProfile");
        public static string Email => GetString("Email");
        public static string EmailSentConfirmText => GetString("EmailSentConfirmText");
        public static string EmailWasNotActivated => GetString("EmailWasNotActivated");
        public static string EnterServiceMode => GetString("EnterServiceMode");
        public static string Error => GetString("Error");
        public static string Ethernet => GetString("Ethernet");
        public static string Execute => GetString("Execute");
        public static string Export => GetString("Export");
        public static string FactoryResetButtonText => GetString("FactoryResetButtonText");
        /// <summary>
        /// The two factory-reset confirmations are distinct keys with no shared text. A caller
        /// reads one or the other, and this class has no logic that chooses between them.
        /// </summary>
        public static string FactoryResetConfirmTextIncludingNetwork => GetString("FactoryResetConfirmTextIncludingNetwork");
        public static string FactoryResetConfirmNoWifiModuleReset => GetString("FactoryResetConfirmNoWifiModuleReset");
        public static string FactoryResetErrorWifiEther => GetString("FactoryResetErrorWifiEther");
        public static string FactoryResetOfWifiButtonText => GetString("FactoryResetOfWifiButtonText");
        public static string FactoryResetWifiModuleConfirm => GetString("FactoryResetWifiModuleConfirm");
        public static string FailedToLoadNetworkData => GetString("FailedToLoadNetworkData");
        public static string File => GetString("File");
        public static string FileIsEmpty => GetString("FileIsEmpty");
        public static string FirmwareUpdateMode => GetString("FirmwareUpdateMode");
        public static string FirmwareVersion => GetString("FirmwareVersion");
        public static string FirstTermRegistration => GetString("FirstTermRegistration");
        public static string ForgotPassword => GetString("ForgotPassword");
        /// <summary>
        /// Each weekday has both a Shortcut key and a Text key, looked up independently. After a
        /// language change, both forms follow on their next read, with no cache here to clear.
        /// </summary>
        public static string FridayShortcut => GetString("FridayShortcut");
        public static string FridayText => GetString("FridayText");
        public static string GetingDataFromDeviceLoading => GetString("GetingDataFromDeviceLoading");
        public static string Graph => GetString("Graph");
        public static string HaveAccountAlready => GetString("HaveAccountAlready");
        public static string HaveTermAlreadyRegistered => GetString("HaveTermAlreadyRegistered");
        public static string Heating => GetString("Heating");
        public static string Holiday => GetString("Holiday");
        public static string HolidayStart => GetString("HolidayStart");
        public static string HolidayUntil => GetString("HolidayUntil");
        public static string Hystersis => GetString("Hystersis");
        public static string IPAddress => GetString("IPAddress");
        public static string Import => GetString("Import");
        public static string ImportConfirmMessage => GetString("ImportConfirmMessage");
        public static string IncorrectPassword => GetString("IncorrectPassword");
        /// <summary>
        /// The Pt32 variant is a separate entry resolved the same way as the plain key above it.
        /// Changing one of the two texts does not affect the other.
        /// </summary>
        public static string InsertIpAddresInCorrectForm => GetString("InsertIpAddresInCorrectForm");
        public static string InsertIpAddresInCorrectFormPt32 => GetString("InsertIpAddresInCorrectFormPt32");
        public static string IsAutoSummerTimeChange => GetString("IsAutoSummerTimeChange");
        public static string KeepLoggedIn => GetString("KeepLoggedIn");
        public static string KeybouardLock => GetString("KeybouardLock");
        public static string KeybouardLockKey => GetString("KeybouardLockKey");
        /// <summary>
        /// Like every other property, this toast text goes through GetString at the moment it is
        /// read. Fetched after the language has been switched, it comes out in the newly selected
        /// language.
        /// </summary>
        public static string LangChangedToastText => GetString("LangChangedToastText");
        public static string LanguageOfApp => GetString("LanguageOfApp");
        public static string LanguageOfDevice => GetString("LanguageOfDevice");
        public static string Loading => GetString("Loading");
        public static string Login => GetString("Login");
        public static string Logout => GetString("Logout");
        public static string MaintenanceNeeded => GetString("MaintenanceNeeded");
        public static string Manu => GetString("Manu");
        public static string MaxCountExceeded => GetString("MaxCountExceeded");
        public static string MaxPasswordLengthExceeded => GetString("MaxPasswordLengthExceeded");
        public static string MinStartTime => GetString("MinStartTime");
        public static string MinutesShortcut => GetString("MinutesShortcut");
        public static string MondayShortcut => GetString("MondayShortcut");
        public static string MondayText => GetString("MondayText");
        public static string MustBeValidEmail => GetString("MustBeValidEmail");
        /// <summary>
        /// Name and the Type property further down reuse common identifiers. From outside the class
        /// they are reached as SharedStrings.Name and SharedStrings.Type, so each resolves only to
        /// its own resource key.
        /// </summary>
        public static string Name => GetString("Name");
        public static string NetwrorkConfiguration => GetString("NetwrorkConfiguration");
        public static string Next => GetString("Next");
        public static string No => GetString("No");
        public static string NoDeviceAssociatedWithUser => GetString("NoDeviceAssociatedWithUser");
        public static string None => GetString("None");
        public static string NormalMode => GetString("NormalMode");
        public static string NotUseServicePassord => GetString("NotUseServicePassord");
        public static string OddEvenMode => GetString("OddEvenMode");
        public static string OffSwitchText => GetString("OffSwitchText");
        public static string Ok => GetString("Ok");
        public static string OnSwitchText => GetString("OnSwitchText");
        public static string Pair => GetString("Pair");
        public static string Password => GetString("Password");
        public static string PasswordRequirment => GetString("PasswordRequirment");
        public static string PasswordVerify => GetString("PasswordVerify");
        public static string PasswordsAreNotTheSame => GetString("PasswordsAreNotTheSame");
        /// <summary>
        /// Counterpart of DeviceToPc above. Keeping both keys in the resources is required, because
        /// each property reads only its own entry.
        /// </summary>
        public static string PcToDevice => GetString("PcToDevice");
        public static string PhoneNumber => GetString("PhoneNumber");
        public static string PiBandwidth => GetString("PiBandwidth");
        public static string PiIntervalLength => GetString("PiIntervalLength");
        public static string PiShortcut => GetString("PiShortcut");
        public static string PickDevice => GetString("PickDevice");
        public static string PidShortcut => GetString("PidShortcut");
        public static string PlaneHoliday => GetString("PlaneHoliday");
        public static string PolicyMustBeAccepted => GetString("PolicyMustBeAccepted");
        public static string Port => GetString("Port");
        public static string Priority => GetString("Priority");
        public static string Profile => GetString("Profile");
        public static string Program => GetString("Program");
        public static string PutDeviceToPairMode => GetString("PutDeviceToPairMode");
        public static string Register => GetString("Register");
        /// <summary>
        /// RegisterForFcm and UnregisterFromFcm further down are two separate entries. Reading one
        /// never touches the other.
        /// </summary>
        public static string RegisterForFcm => GetString("RegisterForFcm");
        public static string RegulationFunction => GetString("RegulationFunction");
        public static string RegulationType => GetString("RegulationType");
        public static string RemoveAnotherUserFromDeviceConfirm => GetString("RemoveAnotherUserFromDeviceConfirm");
        public static string RemoveMeFromTheDevice => GetString("RemoveMeFromTheDevice");
        public static string RemoveSelectedUserFromDeviceConfirm => GetString("RemoveSelectedUserFromDeviceConfirm");
        public static string Rename => GetString("Rename");
        public static string RequiredField => GetString("RequiredField");
        public static string ResendEmail => GetString("ResendEmail");
        public static string ResetActiveTime => GetString("ResetActiveTime");
        public static string Retry => GetString("Retry");
        public static string SSID => GetString("SSID");
        public static string SamsungModulDidNotResponse => GetString("SamsungModulDidNotResponse");
        public static string SaturdayShortcut => GetString("SaturdayShortcut");
        public static string SaturdayText => GetString("SaturdayText");
        public static string Save => GetString("Save");
        public static string SaveChanges => GetString("SaveChanges");
        public static string Saving => GetString("Saving");
        public static string SearchingForNetworksWifiEtherLoading => GetString("SearchingForNetworksWifiEtherLoading");
        public static string SelectTime => GetString("SelectTime");
        public static string SendMessageFailed => GetString("SendMessageFailed");
        public static string SendingData => GetString("SendingData");
        public static string SendingDataToDeviceLoading => GetString("SendingDataToDeviceLoading");
        public static string SerialNumber => GetString("SerialNumber");
        public static string ServicePassword => GetString("ServicePassword");
        public static string SetNameToDevice => GetString("SetNameToDevice");
        public static string SetSSIDOfNetwork => GetString("SetSSIDOfNetwork");
        public static string SettingsHeader => GetString("SettingsHeader");
        public static string Show => GetString("Show");
        public static string ShowPassword => GetString("ShowPassword");
        public static string Signal => GetString("Signal");
        public static string StartApMode => GetString("StartApMode");
        public static string StartManagingDevice => GetString("StartManagingDevice");
        public static string SummerMode => GetString("SummerMode");
        public static string SundayShortcut => GetString("SundayShortcut");
        public static string SundayText => GetString("SundayText");
        public static string SwitchedOff => GetString("SwitchedOff");
        public static string SwitchedOffHoliday => GetString("SwitchedOffHoliday");
        public static string SwitchedOnHoliday => GetString("SwitchedOnHoliday");
        /// <summary>
        /// Short one-word keys such as this one go through exactly the same lazy-Init check and
        /// ResManager lookup as the long message keys. The cost per read is the same.
        /// </summary>
        public static string Table => GetString("Table");
        public static string TempCorrection => GetString("TempCorrection");
        public static string TempRange => GetString("TempRange");
        public static string Temperature => GetString("Temperature");
        public static string TestNotDoneWifiNotConnectedWifiEther => GetString("TestNotDoneWifiNotConnectedWifiEther");
        public static string TestRele => GetString("TestRele");
        public static string ThursdayShortcut => GetString("ThursdayShortcut");
        public static string ThursdayText => GetString("ThursdayText");
        public static string TuesdayShortcut => GetString("TuesdayShortcut");
        public static string TuesdayText => GetString("TuesdayText");
        public static string Type => GetString("Type");
        public static string UnableToConnect => GetString("UnableToConnect");
        public static string Unpair => GetString("Unpair");
        public static string UnregisterFromFcm => GetString("UnregisterFromFcm");
        public static string UpdateNetworkSettingsOfExistingDevice => GetString("UpdateNetworkSettingsOfExistingDevice");
        public static string Usb => GetString("Usb");
        public static string UsingOpenWifi => GetString("UsingOpenWifi");
        public static string WednesdayShortcut => GetString("WednesdayShortcut");
        public static string WednesdayText => GetString("WednesdayText");
        public static string Wifi => GetString("Wifi");
        public static string WifiNetwork => GetString("WifiNetwork");
        public static string WifiNetworkPassword => GetString("WifiNetworkPassword");
        public static string WifiOrEthernet => GetString("WifiOrEthernet");
        public static string WifiSettings => GetString("WifiSettings");
        public static string WifiWireless => GetString("WifiWireless");
        public static string Working => GetString("Working");
        public static string WrongIpAddress => GetString("WrongIpAddress");
        public static string WrongPhoneNumber => GetString("WrongPhoneNumber");
        public static string WrongPort => GetString("WrongPort");
        /// <summary>
        /// This is the last key property. GetDeleteMessage, which follows, is the only member here
        /// that builds its result from a looked-up text plus an argument instead of returning the
        /// lookup directly.
        /// </summary>
        public static string Yes => GetString("Yes");

        /// <summary>
        /// Question asked before a stored device is deleted, e.g. "Delete My thermostat?".
        /// </summary>
        public static string GetDeleteMessage(string name) => GetString("DeleteConfirm") + " " + name + "?";

        /// <summary>
        /// The lazy Init means these strings work even if nobody calls Init at start-up. The
        /// Initialized check is not synchronised, so concurrent first calls may each run Init.
        /// </summary>
        static string GetString(string key)
        {
            // This check runs on every property read. Whenever the flag is true, the call skips
            // Init and goes straight to the ResManager lookup, so later reads pay only for the
            // lookup itself.
            if (!Initialized)
            {
                // Init is called before the lookup on the same call, so even the very first text
                // requested sees whatever Init sets up. Calling the lookup first would read
                // ResManager before Init had run.
                Init();
            }

            // The result from ResManager is returned unchanged, with no fallback text or null
            // handling here. GetDeleteMessage appends a space, the name and "?" to this value.
            // Because C# string concatenation treats a null operand as empty, a missing
            // DeleteConfirm entry with the name "Kitchen" still yields " Kitchen?".
            return WebModels.ResManager.GetString(key);
        }
    }
}

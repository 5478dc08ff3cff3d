/*
 * Fills the shared localization table with every user-facing text of the app in four languages.
 * Init works through one text at a time. For each it makes a key string with nameof of a local
 * variable and a new Dictionary that maps the ResManager language constants EN, CZ, PL and DE to
 * the translated wording. It then passes the key and the dictionary to ResManager.AddItemToDict.
 * The calls run strictly in source order, and the last statement sets Initialized to true, so that
 * flag is reached only after every registration above it has returned.
 */
using System;
using System.Collections.Generic;
using WebModels;

namespace SharedProjectQuamemex.LocalizationManager
{
    public static partial class SharedStrings
    {


        /// <summary>
        /// Every registration below repeats one fixed sequence: declare a key, create a dictionary,
        /// add four translations, and pass both to ResManager.AddItemToDict. The method returns
        /// nothing and keeps no state of its own beyond its locals. Its only lasting effects are
        /// the AddItemToDict calls and the final assignment to Initialized. If any call throws,
        /// execution leaves Init at that point, so later entries are never registered and
        /// Initialized is not assigned here.
        /// </summary>
        public static void Init()
        {
            // nameof(AccountVerification) is evaluated at compile time to the string
            // "AccountVerification", so the key is exactly the local's name. Renaming the local
            // also renames the key that lookups must use. Two locals in one method body cannot
            // share a name, so the compiler guarantees that no key is produced twice within Init.
            string AccountVerification = nameof(AccountVerification);
            // A separate dictionary is created for every text. The default string comparer of
            // Dictionary is ordinal and case-sensitive, so the language keys are matched exactly
            // as the ResManager constants spell them.
            var AccountVerificationDict = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException when the key is already present and
            // ArgumentNullException when it is null. The four language constants therefore have to
            // be distinct, non-null strings; otherwise Init stops inside this very first entry.
            AccountVerificationDict.Add(ResManager.EN, "Account verification");
            AccountVerificationDict.Add(ResManager.CZ, "Ověření účtu");
            AccountVerificationDict.Add(ResManager.PL, "Weryfikacja konta");
            // Init passes each text on exactly as typed, including capitalisation, inner spaces
            // and any final full stop. It does no trimming and no case change, so wording and
            // punctuation are fixed right here in the literal.
            AccountVerificationDict.Add(ResManager.DE, "Bestätigung des Kontos");


            // The dictionary is passed on only after all four languages are in it, so at the
            // moment of the call AddItemToDict already sees the complete set for this key.
            ResManager.AddItemToDict(AccountVerification, AccountVerificationDict);

            // The dictionary variable here starts with a lower-case letter, unlike its neighbours.
            // Only the string held in AboutDevice becomes the key, so the dictionary variable's
            // name has no effect on any lookup.
            string AboutDevice = nameof(AboutDevice);
            var aboutDeviceDict = new Dictionary<string, string>();
            aboutDeviceDict.Add(ResManager.EN, "About device");
            aboutDeviceDict.Add(ResManager.CZ, "O zařízení");
            aboutDeviceDict.Add(ResManager.PL, "Informacje o urządzeniu");
            aboutDeviceDict.Add(ResManager.DE, "über die Anlage");

            // To add a new text, copy one whole block from the key declaration down to this call,
            // then change the local's name and the four strings. The local's name alone decides
            // the key.
            ResManager.AddItemToDict(AboutDevice, aboutDeviceDict);

            // Together with AcceptPrivacyPolicy and PolicyMustBeAccepted, this entry forms the set
            // of consent texts. Each one is a separate key, so rewording one leaves the others
            // unchanged.
            string AcceptGeneralShopPolicy = nameof(AcceptGeneralShopPolicy);
            var AcceptGeneralShopPolicyDict = new Dictionary<string, string>();
            AcceptGeneralShopPolicyDict.Add(ResManager.EN, "Accept general terms and conditions");
            AcceptGeneralShopPolicyDict.Add(ResManager.CZ, "Přijmout všeobecné obchodní podmínky");
            AcceptGeneralShopPolicyDict.Add(ResManager.PL, "Zaakceptuj warunki ogólne");
            // Characters such as the acute accent in the German text, and the Czech and Polish
            // diacritics throughout, are written literally in the source. The compiler has to read
            // this file in an encoding that keeps them, or the stored texts change.
            AcceptGeneralShopPolicyDict.Add(ResManager.DE, "AGB´s annehmen");

            ResManager.AddItemToDict(AcceptGeneralShopPolicy, AcceptGeneralShopPolicyDict);

            string AcceptPrivacyPolicy = nameof(AcceptPrivacyPolicy);
            var AcceptPrivacyPolicyDict = new Dictionary<string, string>();
            AcceptPrivacyPolicyDict.Add(ResManager.EN, "Accept conditions of personal data protection");
            AcceptPrivacyPolicyDict.Add(ResManager.CZ, "Přijmout podmínky ochrany osobních údajů");
            AcceptPrivacyPolicyDict.Add(ResManager.PL, "Zaakceptuj politykę prywatności");
            AcceptPrivacyPolicyDict.Add(ResManager.DE, "Die Bedingungen des Schutzes der\u00A0personenbezogenen\u00A0Daten aufnehmen.");

            ResManager.AddItemToDict(AcceptPrivacyPolicy, AcceptPrivacyPolicyDict);

            // The German value is the same word as the English one. The entry still carries all
            // four languages, so a lookup of Account in any of them finds a value.
            string Account = nameof(Account);
            var AccountDict = new Dictionary<string, string>();
            AccountDict.Add(ResManager.EN, "Account");
            AccountDict.Add(ResManager.CZ, "Účet");
            AccountDict.Add(ResManager.PL, "Konto");
            AccountDict.Add(ResManager.DE, "Account");

            ResManager.AddItemToDict(Account, AccountDict);

            // ActiveTime, ActualiseActiveTime and ResetActiveTime all repeat the same noun phrase
            // about the boiler's operating hours in every language. Changing that phrase
            // consistently means editing twelve strings across the three entries.
            string ActiveTime = nameof(ActiveTime);
            var ActiveTimeDict = new Dictionary<string, string>();
            ActiveTimeDict.Add(ResManager.EN, "Operating hour of boiler");
            ActiveTimeDict.Add(ResManager.CZ, "Hodiny provozu kotle");
            ActiveTimeDict.Add(ResManager.PL, "Godziny pracy kotła");
            ActiveTimeDict.Add(ResManager.DE, "Betriebsstunden vom Kessel");

            ResManager.AddItemToDict(ActiveTime, ActiveTimeDict);

            // This key is spelled "Actualise…", while the plain Actualize key further on uses "z".
            // Each key is matched only in its own exact spelling.
            string ActualiseActiveTime = nameof(ActualiseActiveTime);
            var ActualiseActiveTimeDict = new Dictionary<string, string>();
            ActualiseActiveTimeDict.Add(ResManager.EN, "Actualize operating hour of boiler");
            ActualiseActiveTimeDict.Add(ResManager.CZ, "Aktualizovat hodiny provozu kotle");
            ActualiseActiveTimeDict.Add(ResManager.PL, "Aktualizacja godziny pracy kotła");
            ActualiseActiveTimeDict.Add(ResManager.DE, "Aktualisieren Betriebsstunden vom Kessel");

            ResManager.AddItemToDict(ActualiseActiveTime, ActualiseActiveTimeDict);

            // The reset wording differs from the actualise wording only in the verb. The EN and DE
            // texts keep the English word "Reset", while CZ and PL translate it.
            string ResetActiveTime = nameof(ResetActiveTime);
            var ResetActiveTimeDict = new Dictionary<string, string>();
            ResetActiveTimeDict.Add(ResManager.EN, "Reset operating hour of boiler");
            ResetActiveTimeDict.Add(ResManager.CZ, "Vynulovat hodiny provozu kotle");
            ResetActiveTimeDict.Add(ResManager.PL, "Zresetuj godziny pracy kotła");
            ResetActiveTimeDict.Add(ResManager.DE, "Reset Betriebsstunden vom Kessel");

            ResManager.AddItemToDict(ResetActiveTime, ResetActiveTimeDict);


            // Like AvailableNetworks and SearchingForNetworksWifiEtherLoading, this belongs to the
            // network list. The English text says "Refresh" even though the key says "Actualise";
            // a lookup goes by the key, not by the wording.
            string ActualiseNetworkList = nameof(ActualiseNetworkList);
            var ActualiseNetworkListDict = new Dictionary<string, string>();
            ActualiseNetworkListDict.Add(ResManager.EN, "Refresh network list");
            ActualiseNetworkListDict.Add(ResManager.CZ, "Obnovit seznam sítí");
            ActualiseNetworkListDict.Add(ResManager.PL, "Zresetuj listę sieci");
            ActualiseNetworkListDict.Add(ResManager.DE, "Netzwerkliste erneuern");

            ResManager.AddItemToDict(ActualiseNetworkList, ActualiseNetworkListDict);

            // This is the single-word form. Keys that combine the verb with an object, such as
            // ActualiseActiveTime, are separate entries and are not built from it.
            string Actualize = nameof(Actualize);
            var ActualizeDict = new Dictionary<string, string>();
            ActualizeDict.Add(ResManager.EN, "Actualize");
            ActualizeDict.Add(ResManager.CZ, "Aktualizovat");
            ActualizeDict.Add(ResManager.PL, "Aktualizacja");
            ActualizeDict.Add(ResManager.DE, "Aktualisieren");

            ResManager.AddItemToDict(Actualize, ActualizeDict);

            // The local string named Add does not clash with the AddDict.Add calls below. Those
            // calls are member accesses on the dictionary and are resolved on its type, not
            // through the method's locals.
            string Add = nameof(Add);
            var AddDict = new Dictionary<string, string>();
            AddDict.Add(ResManager.EN, "Add");
            AddDict.Add(ResManager.CZ, "Přidat");
            AddDict.Add(ResManager.PL, "Dodaj");
            // The German word starts with a lower-case letter. Because texts are stored unchanged,
            // its capitalisation on screen is whatever this literal holds.
            AddDict.Add(ResManager.DE, "zugeben");

            ResManager.AddItemToDict(Add, AddDict);

            // This text and AnotherUsersOfTheDevice, RemoveMeFromTheDevice and the two
            // remove-confirmation entries all describe the users attached to one device. Each is
            // an independent key.
            string AddUserOfThisDevice = nameof(AddUserOfThisDevice);
            var AddUserOfThisDeviceDict = new Dictionary<string, string>();
            AddUserOfThisDeviceDict.Add(ResManager.EN, "Add the user of this device");
            AddUserOfThisDeviceDict.Add(ResManager.CZ, "Přidat uživatele tohoto zařízení");
            AddUserOfThisDeviceDict.Add(ResManager.PL, "Dodaj użytkownika tego urządzenie");
            AddUserOfThisDeviceDict.Add(ResManager.DE, "Einen Benutzer zu dieser Anlage hinzufügen.");

            ResManager.AddItemToDict(AddUserOfThisDevice, AddUserOfThisDeviceDict);

            // The key names WiFi, but all four texts just say "advanced settings" with no network
            // word. Context has to come from wherever the label is placed.
            string AdvancedWifiSettings = nameof(AdvancedWifiSettings);
            var AdvancedWifiSettingsDict = new Dictionary<string, string>();
            AdvancedWifiSettingsDict.Add(ResManager.EN, "Advanced settings");
            AdvancedWifiSettingsDict.Add(ResManager.CZ, "Rozšířené nastavení");
            AdvancedWifiSettingsDict.Add(ResManager.PL, "Ustawienia zaawansowane");
            AdvancedWifiSettingsDict.Add(ResManager.DE, "erweiterte Einstellung");

            ResManager.AddItemToDict(AdvancedWifiSettings, AdvancedWifiSettingsDict);

            // This is a short label with no sentence punctuation, unlike the status and
            // confirmation texts around it.
            string All = nameof(All);
            var AllDict = new Dictionary<string, string>();
            AllDict.Add(ResManager.EN, "All");
            AllDict.Add(ResManager.CZ, "Vše");
            AllDict.Add(ResManager.PL, "Wszystko");
            AllDict.Add(ResManager.DE, "alles");

            ResManager.AddItemToDict(All, AllDict);

            // This is the completion message. The in-progress wording sits under
            // SendingDataToDeviceLoading and SendingData, and the failure wording under
            // SendMessageFailed and DataTransferError.
            string AllDataSendToDevice = nameof(AllDataSendToDevice);
            var AllDataSendToDeviceDict = new Dictionary<string, string>();
            AllDataSendToDeviceDict.Add(ResManager.EN, "All data was sent to the device");
            AllDataSendToDeviceDict.Add(ResManager.CZ, "Všechna data odeslána do zařízení");
            AllDataSendToDeviceDict.Add(ResManager.PL, "Wszystkie dane są wysyłane do urządzenia");
            AllDataSendToDeviceDict.Add(ResManager.DE, "Alle Daten wurden zum Gerät gesendet.");

            ResManager.AddItemToDict(AllDataSendToDevice, AllDataSendToDeviceDict);

            string AnotherUsersOfTheDevice = nameof(AnotherUsersOfTheDevice);
            var AnotherUsersOfTheDeviceDict = new Dictionary<string, string>();
            AnotherUsersOfTheDeviceDict.Add(ResManager.EN, "Other users of this device");
            AnotherUsersOfTheDeviceDict.Add(ResManager.CZ, "Další uživatelé tohoto zařízení");
            AnotherUsersOfTheDeviceDict.Add(ResManager.PL, "Inni użytkownicy tego urządzenia");
            AnotherUsersOfTheDeviceDict.Add(ResManager.DE, "Andere Benutzer der Anlage.");

            ResManager.AddItemToDict(AnotherUsersOfTheDevice, AnotherUsersOfTheDeviceDict);

            // The EN, CZ and PL texts stop right after the word for the firmware version, with no
            // full stop. The DE text is a complete sentence ending in a full stop, so the four
            // strings do not share the same sentence shape.
            string AppRequiresMinVersion = nameof(AppRequiresMinVersion);
            var AppRequiresMinVersionDict = new Dictionary<string, string>();
            AppRequiresMinVersionDict.Add(ResManager.EN, "For full functionality, the application you installed requires at least the device firmware version");
            AppRequiresMinVersionDict.Add(ResManager.CZ, "Pro plnou funkčnost vyžaduje Vámi nainstalovaná aplikace verzi firwaru zařízení alespoň");
            AppRequiresMinVersionDict.Add(ResManager.PL, "Aby uzyskać pełną funkcjonalność, zainstalowana aplikacja wymaga co najmniej wersji oprogramowania układowego urządzenia");
            AppRequiresMinVersionDict.Add(ResManager.DE, "Für den vollen Funktionsumfang benötigt die von Ihnen installierte Anwendung mindestens die Firmware-Version xxx des Geräts.");

            ResManager.AddItemToDict(AppRequiresMinVersion, AppRequiresMinVersionDict);

            // AppVersion, DeviceVersion and FirmwareVersion are three separate keys. Their texts
            // differ ("App version", "Version", "Version of firmware"), so the right key has to be
            // chosen by what is shown.
            string AppVersion = nameof(AppVersion);
            var AppVersionDict = new Dictionary<string, string>();
            AppVersionDict.Add(ResManager.EN, "App version");
            AppVersionDict.Add(ResManager.CZ, "Verze aplikace");
            AppVersionDict.Add(ResManager.PL, "Wersja aplikacji");
            AppVersionDict.Add(ResManager.DE, "App Version");

            ResManager.AddItemToDict(AppVersion, AppVersionDict);

            // All four values are identical. The key is registered like every other one, so a
            // lookup of Auto gives the same word in any of the four languages.
            string Auto = nameof(Auto);
            var AutoDict = new Dictionary<string, string>();
            AutoDict.Add(ResManager.EN, "Auto");
            AutoDict.Add(ResManager.CZ, "Auto");
            AutoDict.Add(ResManager.PL, "Auto");
            AutoDict.Add(ResManager.DE, "Auto");

            ResManager.AddItemToDict(Auto, AutoDict);

            // Automatic ("Automatic mode") and Auto ("Auto") are separate keys with different
            // lengths. So are Manual and Manu. Which one appears depends only on the key asked
            // for.
            string Automatic = nameof(Automatic);
            var AutomaticDict = new Dictionary<string, string>();
            AutomaticDict.Add(ResManager.EN, "Automatic mode");
            AutomaticDict.Add(ResManager.CZ, "Automatický režim");
            AutomaticDict.Add(ResManager.PL, "Tryb automatyczny");
            AutomaticDict.Add(ResManager.DE, "automatischer Modus");

            ResManager.AddItemToDict(Automatic, AutomaticDict);

            // The English text is longer than the other three, which just read "(DHCP)".
            // Translations of one key can differ a lot in length, and layouts sized for one
            // language may not fit another.
            string AutomaticallyDHCP = nameof(AutomaticallyDHCP);
            var AutomaticallyDHCPDict = new Dictionary<string, string>();
            AutomaticallyDHCPDict.Add(ResManager.EN, "Auto (use DHCP server)");
            AutomaticallyDHCPDict.Add(ResManager.CZ, "Automaticky (DHCP)");
            AutomaticallyDHCPDict.Add(ResManager.PL, "Automatycznie (DHCP)");
            AutomaticallyDHCPDict.Add(ResManager.DE, "automatisch (DHCP)");

            ResManager.AddItemToDict(AutomaticallyDHCP, AutomaticallyDHCPDict);

            // This is the automatic variant of SummerMode. Both keys keep their own four strings;
            // neither is derived from the other.
            string AutoSummerMode = nameof(AutoSummerMode);
            var AutoSummerModeDict = new Dictionary<string, string>();
            AutoSummerModeDict.Add(ResManager.EN, "AUTO summer mode");
            AutoSummerModeDict.Add(ResManager.CZ, "Letní režim AUTO");
            AutoSummerModeDict.Add(ResManager.PL, "Tryb letni AUTO");
            AutoSummerModeDict.Add(ResManager.DE, "Sommermodus AUTO");

            ResManager.AddItemToDict(AutoSummerMode, AutoSummerModeDict);

            // This is a list heading, close in meaning to WirelessNetworks. The two are kept as
            // separate keys with different wording.
            string AvailableNetworks = nameof(AvailableNetworks);
            var AvailableNetworksDict = new Dictionary<string, string>();
            AvailableNetworksDict.Add(ResManager.EN, "Available networks");
            AvailableNetworksDict.Add(ResManager.CZ, "Dostupné sítě");
            AvailableNetworksDict.Add(ResManager.PL, "Dostępne sieci");
            AvailableNetworksDict.Add(ResManager.DE, "verfügbare Netze");

            ResManager.AddItemToDict(AvailableNetworks, AvailableNetworksDict);

            // This is a one-word navigation label in the same style as Next, Cancel and Ok.
            string Back = nameof(Back);
            var BackDict = new Dictionary<string, string>();
            BackDict.Add(ResManager.EN, "Back");
            BackDict.Add(ResManager.CZ, "Zpět");
            BackDict.Add(ResManager.PL, "Powrót");
            BackDict.Add(ResManager.DE, "zurück");

            ResManager.AddItemToDict(Back, BackDict);

            // The key string is "Batery", exactly as the local is spelled. Any lookup must use
            // that same spelling to reach this entry, even though the English text reads
            // "Battery".
            string Batery = nameof(Batery);
            var BateryDict = new Dictionary<string, string>();
            BateryDict.Add(ResManager.EN, "Battery");
            BateryDict.Add(ResManager.CZ, "Baterie");
            BateryDict.Add(ResManager.PL, "Baterie");
            BateryDict.Add(ResManager.DE, "Batterie");

            ResManager.AddItemToDict(Batery, BateryDict);


            // BoilerMaintenance names the topic; MaintenanceNeeded holds the matching notice. They
            // are independent entries with their own translations.
            string BoilerMaintenance = nameof(BoilerMaintenance);
            var BoilerMaintenanceDict = new Dictionary<string, string>();
            BoilerMaintenanceDict.Add(ResManager.EN, "Boiler maintenance");
            BoilerMaintenanceDict.Add(ResManager.CZ, "Údržba kotle");
            BoilerMaintenanceDict.Add(ResManager.PL, "Konserwacja kotła");
            BoilerMaintenanceDict.Add(ResManager.DE, "Kesselwartung");

            ResManager.AddItemToDict(BoilerMaintenance, BoilerMaintenanceDict);

            // The key is ByHand, but its English value is "Manual". The Manual key is a different
            // entry whose value is "Manual mode", so swapping the keys changes the wording shown.
            string ByHand = nameof(ByHand);
            var ByHandDict = new Dictionary<string, string>();
            ByHandDict.Add(ResManager.EN, "Manual");
            ByHandDict.Add(ResManager.CZ, "Ručně");
            ByHandDict.Add(ResManager.PL, "Ręcznie");
            ByHandDict.Add(ResManager.DE, "manuell");

            ResManager.AddItemToDict(ByHand, ByHandDict);

            // The German value "stornieren" is lower-case. As with every entry, capitalisation is
            // fixed by this literal.
            string Cancel = nameof(Cancel);
            var CancelDict = new Dictionary<string, string>();
            CancelDict.Add(ResManager.EN, "Cancel");
            CancelDict.Add(ResManager.CZ, "Zrušit");
            CancelDict.Add(ResManager.PL, "Anuluj");
            CancelDict.Add(ResManager.DE, "stornieren");

            ResManager.AddItemToDict(Cancel, CancelDict);

            // ChangePassword, ChangeProfilePassword and ChangeServicePassword are three keys with
            // distinct wording in every language. Choosing one of them selects which password the
            // label names.
            string ChangePassword = nameof(ChangePassword);
            var ChangePasswordDict = new Dictionary<string, string>();
            ChangePasswordDict.Add(ResManager.EN, "Change password");
            ChangePasswordDict.Add(ResManager.CZ, "Změnit heslo");
            ChangePasswordDict.Add(ResManager.PL, "Zmień hasło");
            ChangePasswordDict.Add(ResManager.DE, "Das Passwort ändern.");

            ResManager.AddItemToDict(ChangePassword, ChangePasswordDict);


            string ChangeProfilePassword = nameof(ChangeProfilePassword);
            var ChangeProfilePasswordDict = new Dictionary<string, string>();
            ChangeProfilePasswordDict.Add(ResManager.EN, "Change profile password");
            ChangeProfilePasswordDict.Add(ResManager.CZ, "Změnit heslo profilu");
            ChangeProfilePasswordDict.Add(ResManager.PL, "Zmień hasło do profilu");
            ChangeProfilePasswordDict.Add(ResManager.DE, "Das Passwort des Profils ändern.");

            ResManager.AddItemToDict(ChangeProfilePassword, ChangeProfilePasswordDict);

            string ChangeServicePassword = nameof(ChangeServicePassword);
            var ChangeServicePasswordDict = new Dictionary<string, string>();
            ChangeServicePasswordDict.Add(ResManager.EN, "Change service password");
            ChangeServicePasswordDict.Add(ResManager.CZ, "Změnit servisní heslo");
            ChangeServicePasswordDict.Add(ResManager.PL, "Zmień hasło serwisowe");
            ChangeServicePasswordDict.Add(ResManager.DE, "Sevicepasswort ändern");

            ResManager.AddItemToDict(ChangeServicePassword, ChangeServicePasswordDict);

            // This is a yes/no question. Its answer labels are the separate Yes and No entries.
            string CloseAppConfirm = nameof(CloseAppConfirm);
            var CloseAppConfirmDict = new Dictionary<string, string>();
            CloseAppConfirmDict.Add(ResManager.EN, "Do you really want to exit the app?");
            CloseAppConfirmDict.Add(ResManager.CZ, "Opravdu chcete ukončit aplikaci?");
            CloseAppConfirmDict.Add(ResManager.PL, "Czy na pewno chcesz zamknąć aplikację?");
            CloseAppConfirmDict.Add(ResManager.DE, "Möchten Sie die Applikation wirklich schließen?");
            ResManager.AddItemToDict(CloseAppConfirm, CloseAppConfirmDict);

            // The "WifiEther" ending is part of the key string. The keys
            // ConnectingToNetworkWifiEther, DeviceNotConnectedWifiEther, EndConfigWifiEther and
            // FactoryResetErrorWifiEther carry it too, and a lookup without it will not match.
            string ConfigurationFailedAtStartupWifiEther = nameof(ConfigurationFailedAtStartupWifiEther);
            var ConfigurationFailedAtStartupWifiEtherDict = new Dictionary<string, string>();
            ConfigurationFailedAtStartupWifiEtherDict.Add(ResManager.EN, "Configuration failed at startup");
            ConfigurationFailedAtStartupWifiEtherDict.Add(ResManager.CZ, "Nezdařila se konfigurace při náběhu");
            ConfigurationFailedAtStartupWifiEtherDict.Add(ResManager.PL, "Konfiguracja nie powiodła się podczas uruchamiania");
            ConfigurationFailedAtStartupWifiEtherDict.Add(ResManager.DE, "Die Konfiguration beim Start war nicht erfolgreich.");

            ResManager.AddItemToDict(ConfigurationFailedAtStartupWifiEther, ConfigurationFailedAtStartupWifiEtherDict);

            // ConfigureApMode and StartApMode are separate keys with different verbs in every
            // language. The Czech and Polish texts here also mention the device, while the English
            // one does not.
            string ConfigureApMode = nameof(ConfigureApMode);
            var ConfigureApModeDict = new Dictionary<string, string>();
            ConfigureApModeDict.Add(ResManager.EN, "Configure AP mode");
            ConfigureApModeDict.Add(ResManager.CZ, "Konfigurovat AP režim zařízení");
            ConfigureApModeDict.Add(ResManager.PL, "Skonfiguruj  AP tryb urządzenia");
            ConfigureApModeDict.Add(ResManager.DE, "Den AP Modus der Anlage konfiguieren.");

            ResManager.AddItemToDict(ConfigureApMode, ConfigureApModeDict);

            // These upper-case button labels are repeated word for word at the end of the EN and
            // CZ ConfigureUsingUsbIntroText and inside its DE text. If the label changes, the
            // intro text has to be changed by hand to match.
            string ConfigureUsingUsbButtonText = nameof(ConfigureUsingUsbButtonText);
            var ConfigureUsingUsbButtonTextDict = new Dictionary<string, string>();
            ConfigureUsingUsbButtonTextDict.Add(ResManager.EN, "USING USB");
            ConfigureUsingUsbButtonTextDict.Add(ResManager.CZ, "POMOCÍ USB");
            ConfigureUsingUsbButtonTextDict.Add(ResManager.PL, "PRACA  z USB");
            ConfigureUsingUsbButtonTextDict.Add(ResManager.DE, "MITHILFE USB");

            ResManager.AddItemToDict(ConfigureUsingUsbButtonText, ConfigureUsingUsbButtonTextDict);

            // The intro text names the button by quoting its label literally instead of looking it
            // up. Nothing in Init keeps the two entries in step.
            string ConfigureUsingUsbIntroText = nameof(ConfigureUsingUsbIntroText);
            var ConfigureUsingUsbIntroTextDict = new Dictionary<string, string>();
            ConfigureUsingUsbIntroTextDict.Add(ResManager.EN, "If you want to configure using a USB cable, connect the cable to the device and then to the USB port, then press the tl button. USING USB");
            ConfigureUsingUsbIntroTextDict.Add(ResManager.CZ, "Pokud chcete provést konfiguraci pomocí USB kabelu připojte kabel k zařízení a poté do USB portu a poté stiskněte tl. POMOCÍ USB");
            ConfigureUsingUsbIntroTextDict.Add(ResManager.PL, "Jeśli chcesz skonfigurować za pomocą kabla USB, podłącz kabel do urządzenia, a następnie do portu USB, a następnie naciśnij PRACA z WiFi");
            ConfigureUsingUsbIntroTextDict.Add(ResManager.DE, "Falls Sie die Konfiguration über USB durchführen wollen, schliessen Sie zuerst das Kabel am Gerät an  und dann am USB Port  und danach drücken Sie die Taste MITHILFE USB.");

            ResManager.AddItemToDict(ConfigureUsingUsbIntroText, ConfigureUsingUsbIntroTextDict);

            // The EN and CZ labels here are quoted verbatim inside the three
            // ConfigureUsingWifiIntroText variants. A change to this label is not carried into
            // those longer texts.
            string ConfigureUsingWifiButtonText = nameof(ConfigureUsingWifiButtonText);
            var ConfigureUsingWifiButtonTextDict = new Dictionary<string, string>();
            ConfigureUsingWifiButtonTextDict.Add(ResManager.EN, "USING WiFi");
            ConfigureUsingWifiButtonTextDict.Add(ResManager.CZ, "POMOCÍ WiFi");
            ConfigureUsingWifiButtonTextDict.Add(ResManager.PL, "PRACA z WiFi");
            ConfigureUsingWifiButtonTextDict.Add(ResManager.DE, "MITHILFE WiFi");

            ResManager.AddItemToDict(ConfigureUsingWifiButtonText, ConfigureUsingWifiButtonTextDict);

            // ConfigureUsingWifiIntroTextPh, …Pt32 and …Pt41 hold nearly the same instructions.
            // They differ mainly in the device noun and the network-name prefix. Shared wording
            // has to be edited in all three keys and all four languages, which is twelve strings.
            string ConfigureUsingWifiIntroTextPh = nameof(ConfigureUsingWifiIntroTextPh);
            var ConfigureUsingWifiIntroTextPhDict = new Dictionary<string, string>();
            ConfigureUsingWifiIntroTextPhDict.Add(ResManager.EN, "The newly acquired central unit creates a network called PH WiFi_xxxxxx that can be used to setting the configuration. The network password is 12345678. If you want to configure using WiFi, press USING WiFi button and then connect to the network.");
            ConfigureUsingWifiIntroTextPhDict.Add(ResManager.CZ, "Nově pořízená centrální jednotka vytváří síť s názvem PH WiFi_xxxxxx pomocí níž je možné konfiguraci provést. Heslo k síti je 12345678. Pokud chcete provést konfiguraci pomocí WiFi, stiskněte tl. POMOCÍ WiFi a následně se k této síti připojte.");
            ConfigureUsingWifiIntroTextPhDict.Add(ResManager.PL, "Nowo nabyta jednostka centralna tworzy sieć o nazwie PH WiFi_xxxxxx, z którą można się  skonfigurować. Hasło sieciowe to 12345678. Jeśli chcesz skonfigurować przez Wi-Fi, naciśnij. PRZEZ WiFi, a następnie połącz się z tą siecią.");
            ConfigureUsingWifiIntroTextPhDict.Add(ResManager.DE, "Die neu angeschaffte Zentraleinheit bildet das Netz mit der Bezeichnung PH WiFi_xxxxxx. Mit Hilfe dieses Netzes kann die Konfiguration durchgeführt werden. Das Passwort zum Netz ist 12345678. Falls Sie die Konfiguration über WiFi durchführen wollen, drücken Sie die Taste MIT HILFE WiFi und schließen Sie folgend an dieses Netz an.");

            ResManager.AddItemToDict(ConfigureUsingWifiIntroTextPh, ConfigureUsingWifiIntroTextPhDict);

            // This variant names a network beginning with "PT WiFi_". Its confirmation
            // counterpart, PressOkIfConnectedPt32, writes the same name without the space as
            // "PTWiFi_".
            string ConfigureUsingWifiIntroTextPt32 = nameof(ConfigureUsingWifiIntroTextPt32);
            var ConfigureUsingWifiIntroTextPt32Dict = new Dictionary<string, string>();
            ConfigureUsingWifiIntroTextPt32Dict.Add(ResManager.EN, "The newly acquired thermostat creates a network called PT WiFi_xxxxxx that can be used to setting the configuration. The network password is 12345678. If you want to configure using WiFi, press USING WiFi button and then connect to the network.");
            ConfigureUsingWifiIntroTextPt32Dict.Add(ResManager.CZ, "Nově pořízený termostat vytváří síť s názvem PT WiFi_xxxxxx pomocí níž je možné konfiguraci provést. Heslo k síti je 12345678. Pokud chcete provést konfiguraci pomocí  WiFi stiskněte tl. POMOCÍ WiFi a následně se k této síti připojte.");
            ConfigureUsingWifiIntroTextPt32Dict.Add(ResManager.PL, "Nowo nabyty termostat tworzy sieć o nazwie PT WiFi_xxxxxx, z którą można się skonfigurować. Hasło sieciowe to 12345678. Jeśli chcesz skonfigurować przez Wi-Fi, naciśnij. PRZEZ WiFi, a następnie połącz się z tą siecią.");
            ConfigureUsingWifiIntroTextPt32Dict.Add(ResManager.DE, "Der neu angeschaffte Thermostat bildet das Netz mit der Bezeichnung PT WiFi_xxxxxx. Mit Hilfe dieses Netzes kann die Konfiguration durchgeführt werden. Das Passwort zum Netz ist 12345678. Falls Sie die Konfiguration über WiFi durchführen wollen, drücken Sie die Taste MIT HILFE WiFi und schließen Sie folgend an dieses Netz an.");
            ResManager.AddItemToDict(ConfigureUsingWifiIntroTextPt32, ConfigureUsingWifiIntroTextPt32Dict);

            // This variant's network prefix is "FH WiFi_", even though the key ends in Pt41. The
            // matching prompt is PressOkIfConnectedPt41, which shares that key suffix and names
            // the network "FHWiFi_".
            string ConfigureUsingWifiIntroTextPt41 = nameof(ConfigureUsingWifiIntroTextPt41);
            var ConfigureUsingWifiIntroTextPt41Dict = new Dictionary<string, string>();
            ConfigureUsingWifiIntroTextPt41Dict.Add(ResManager.EN, "The newly acquired device creates a network called FH WiFi_xxxxxx that can be used to setting the configuration. The network password is 12345678. If you want to configure using WiFi, press USING WiFi button and then connect to the network.");
            ConfigureUsingWifiIntroTextPt41Dict.Add(ResManager.CZ, "Nově pořízené zařízení vytváří síť s názvem FH WiFi_xxxxxx pomocí níž je možné konfiguraci provést. Heslo k síti je 12345678. Pokud chcete provést konfiguraci pomocí  WiFi stiskněte tl. POMOCÍ WiFi a následně se k této síti připojte.");
            ConfigureUsingWifiIntroTextPt41Dict.Add(ResManager.PL, "Nowo nabyty urządzenie tworzy sieć o nazwie FH WiFi_xxxxxx, z którą można się skonfigurować. Hasło sieciowe to 12345678. Jeśli chcesz skonfigurować przez Wi-Fi, naciśnij. PRZEZ WiFi, a następnie połącz się z tą siecią.");
            ConfigureUsingWifiIntroTextPt41Dict.Add(ResManager.DE, "Der neu angeschaffte Gerät bildet das Netz mit der Bezeichnung FH WiFi_xxxxxx. Mit Hilfe dieses Netzes kann die Konfiguration durchgeführt werden. Das Passwort zum Netz ist 12345678. Falls Sie die Konfiguration über WiFi durchführen wollen, drücken Sie die Taste MIT HILFE WiFi und schließen Sie folgend an dieses Netz an.");

            ResManager.AddItemToDict(ConfigureUsingWifiIntroTextPt41, ConfigureUsingWifiIntroTextPt41Dict);

            // The key is Confirm, but every value is a noun meaning "confirmation", not an
            // imperative verb.
            string Confirm = nameof(Confirm);
            var ConfirmDict = new Dictionary<string, string>();
            ConfirmDict.Add(ResManager.EN, "Confirmation");
            ConfirmDict.Add(ResManager.CZ, "Potvrzení");
            ConfirmDict.Add(ResManager.PL, "Potwierdzenie");
            ConfirmDict.Add(ResManager.DE, "Bestätigung");

            ResManager.AddItemToDict(Confirm, ConfirmDict);

            // The EN and PL texts are one short sentence, while the CZ and DE texts are several
            // sentences of instructions. Space reserved for this text has to allow for the longest
            // language.
            string ConnectCentralUnitUsingEthernetDescription = nameof(ConnectCentralUnitUsingEthernetDescription);
            var ConnectCentralUnitUsingEthernetDescriptionDict = new Dictionary<string, string>();
            ConnectCentralUnitUsingEthernetDescriptionDict.Add(ResManager.EN, "I want to connect the device using Ethernet cable network");
            ConnectCentralUnitUsingEthernetDescriptionDict.Add(ResManager.CZ, "Pokud chcete připojit zařízení pomocí sítě Ethernet, zvolte následující možnost a pokračujte v nastavení. Ujistěte se, že k zařízení je připojen UTP kabel.");
            ConnectCentralUnitUsingEthernetDescriptionDict.Add(ResManager.PL, "Chcę podłączyć urządzenie za pomocą kabla Ethernet");
            ConnectCentralUnitUsingEthernetDescriptionDict.Add(ResManager.DE, "Wenn Sie ihre Anlage an ihr Ethernet Netz anschließen wollen, wählen Sie die folgende Möglichkeit aus und setzen Sie in der Einstellung fort. Versichern Sie sich, dass die Netzwerkverbindung hergestellt ist.");

            ResManager.AddItemToDict(ConnectCentralUnitUsingEthernetDescription, ConnectCentralUnitUsingEthernetDescriptionDict);

            // This is the WiFi counterpart to the Ethernet description above. Again, the EN and PL
            // texts are short statements while the CZ and DE texts add guidance about network
            // range.
            string ConnectCentralUnitUsingWifiDescription = nameof(ConnectCentralUnitUsingWifiDescription);
            var ConnectCentralUnitUsingWifiDescriptionDict = new Dictionary<string, string>();
            ConnectCentralUnitUsingWifiDescriptionDict.Add(ResManager.EN, "I want to connect the device to my WiFi network");
            ConnectCentralUnitUsingWifiDescriptionDict.Add(ResManager.CZ, "Pokud chcete připojit zařízení pomocí sítě WiFi, zvolte následující možnost. Ujistěte se, že jste v dosahu sítě, ke které chcete připojit.");
            ConnectCentralUnitUsingWifiDescriptionDict.Add(ResManager.PL, "Chcę połączyć się z moją siecią WiFi");
            ConnectCentralUnitUsingWifiDescriptionDict.Add(ResManager.DE, "Wenn Sie die Anlage an ihr WiFi Netz anschließen wollen, wählen Sie die folgende Möglichkeit aus. Versichern Sie sich, dass Sie sich in Reichweite des Netzes befinden, an welches Sie die Anlage anschließen wollen.");

            ResManager.AddItemToDict(ConnectCentralUnitUsingWifiDescription, ConnectCentralUnitUsingWifiDescriptionDict);

            // Connected, Connecting and Disconnected form a set of status words. Each is its own
            // key and none is built from another.
            string Connected = nameof(Connected);
            var ConnectedDict = new Dictionary<string, string>();
            ConnectedDict.Add(ResManager.EN, "Connected");
            ConnectedDict.Add(ResManager.CZ, "Připojeno");
            ConnectedDict.Add(ResManager.PL, "Połączono");
            ConnectedDict.Add(ResManager.DE, "angeschlossen");

            ResManager.AddItemToDict(Connected, ConnectedDict);

            // The German value is a full first-person sentence with a full stop, while the other
            // three are single words or short phrases.
            string Connecting = nameof(Connecting);
            var ConnectingDict = new Dictionary<string, string>();
            ConnectingDict.Add(ResManager.EN, "Connecting");
            ConnectingDict.Add(ResManager.CZ, "Připojuji se");
            ConnectingDict.Add(ResManager.PL, "Łączę");
            ConnectingDict.Add(ResManager.DE, "Ich schliesse mich an.");

            ResManager.AddItemToDict(Connecting, ConnectingDict);

            // The English text here ("Connecting to local network") is close to
            // ConnectingToNetworkWifiEther. The keys differ, and so do their Czech and Polish
            // wordings.
            string ConnectingToLocalNetwork = nameof(ConnectingToLocalNetwork);
            var ConnectingToLocalNetworkDict = new Dictionary<string, string>();
            ConnectingToLocalNetworkDict.Add(ResManager.EN, "Connecting to local network");
            ConnectingToLocalNetworkDict.Add(ResManager.CZ, "Připojuji se k místní síti");
            ConnectingToLocalNetworkDict.Add(ResManager.PL, "Dołączam do lokalnej sieci");
            ConnectingToLocalNetworkDict.Add(ResManager.DE, "Ich schliesse an Lokalnetz an.");

            ResManager.AddItemToDict(ConnectingToLocalNetwork, ConnectingToLocalNetworkDict);

            // The German value "Anschluss an das Netz" is identical to the German value of
            // LocalNetworkConnection. Two keys can share a translation; changing it in one place
            // leaves the other unchanged.
            string ConnectingToNetworkWifiEther = nameof(ConnectingToNetworkWifiEther);
            var ConnectingToNetworkWifiEtherDict = new Dictionary<string, string>();
            ConnectingToNetworkWifiEtherDict.Add(ResManager.EN, "Connecting to network");
            ConnectingToNetworkWifiEtherDict.Add(ResManager.CZ, "Připojování se k síti");
            ConnectingToNetworkWifiEtherDict.Add(ResManager.PL, "Połącz się z siecią");
            ConnectingToNetworkWifiEtherDict.Add(ResManager.DE, "Anschluss an das Netz");

            ResManager.AddItemToDict(ConnectingToNetworkWifiEther, ConnectingToNetworkWifiEtherDict);

            // This is a closing-status message, distinct from Disconnected and
            // DisconnectFromDevice, with its own sentence in each language.
            string ConnectionClosed = nameof(ConnectionClosed);
            var ConnectionClosedDict = new Dictionary<string, string>();
            ConnectionClosedDict.Add(ResManager.EN, "Connection terminated");
            ConnectionClosedDict.Add(ResManager.CZ, "Připojení bylo ukončeno");
            ConnectionClosedDict.Add(ResManager.PL, "Połączenie zostało zakończone");
            ConnectionClosedDict.Add(ResManager.DE, "Der Anschluss wurde beendet.");

            ResManager.AddItemToDict(ConnectionClosed, ConnectionClosedDict);

            // The English text reads "Connect pre to USB", while the CZ, PL and DE texts name a
            // converter. Only the strings stored here decide what each language shows.
            string ConnectPreConverter = nameof(ConnectPreConverter);
            var ConnectPreConverterDict = new Dictionary<string, string>();
            ConnectPreConverterDict.Add(ResManager.EN, "Connect pre to USB");
            ConnectPreConverterDict.Add(ResManager.CZ, "Připojte převodník do USB");
            ConnectPreConverterDict.Add(ResManager.PL, "Podłącz konwerter do USB");
            ConnectPreConverterDict.Add(ResManager.DE, "Schließen Sie den Konverter an die USB Buchse an.");

            ResManager.AddItemToDict(ConnectPreConverter, ConnectPreConverterDict);

            // ConnectToAnotherNetwork and ConnectToSelectedNetwork are separate entries. The
            // English values are "Connect to another network" and "Connect to network".
            string ConnectToAnotherNetwork = nameof(ConnectToAnotherNetwork);
            var ConnectToAnotherNetworkDict = new Dictionary<string, string>();
            ConnectToAnotherNetworkDict.Add(ResManager.EN, "Connect to another network");
            ConnectToAnotherNetworkDict.Add(ResManager.CZ, "Připojit se k jiné síti");
            ConnectToAnotherNetworkDict.Add(ResManager.PL, "Połącz się z inną siecią");
            ConnectToAnotherNetworkDict.Add(ResManager.DE, "an ein anderes Netz anschliessen");

            ResManager.AddItemToDict(ConnectToAnotherNetwork, ConnectToAnotherNetworkDict);

            // The Czech and German values are phrased as requests to the user ("Connect to the
            // internet"), not as button labels.
            string ConnectToInternet = nameof(ConnectToInternet);
            var ConnectToInternetDict = new Dictionary<string, string>();
            ConnectToInternetDict.Add(ResManager.EN, "Connect to internet");
            ConnectToInternetDict.Add(ResManager.CZ, "Připojte se k internetu");
            ConnectToInternetDict.Add(ResManager.PL, "Połącz się z Internetem");
            ConnectToInternetDict.Add(ResManager.DE, "Schliessen Sie an Internet an.");

            ResManager.AddItemToDict(ConnectToInternet, ConnectToInternetDict);

            // The key is spelled "Mqqt", while MqttServerIpAddressText and ShouldConnectToMqtt use
            // "Mqtt". Each is matched only in its own spelling. The text is a question about
            // remote control over the internet.
            string ConnectToMqqtServer = nameof(ConnectToMqqtServer);
            var ConnectToMqqtServerDict = new Dictionary<string, string>();
            ConnectToMqqtServerDict.Add(ResManager.EN, "Do you want to control the device over the internet?");
            ConnectToMqqtServerDict.Add(ResManager.CZ, "Přejete si zařízení ovládat vzdáleně přes internet?");
            ConnectToMqqtServerDict.Add(ResManager.PL, "Czy chcesz sterować sprzęt zdalnie przez Internet?");
            ConnectToMqqtServerDict.Add(ResManager.DE, "Möchten Sie die Anlage über Internet fernsteuern?");

            ResManager.AddItemToDict(ConnectToMqqtServer, ConnectToMqqtServerDict);

            // The English text is longer and mentions WiFi settings; the other three say only that
            // a settings page opens after the button is pressed.
            string ConnectToNetworkInSettings = nameof(ConnectToNetworkInSettings);
            var ConnectToNetworkInSettingsDict = new Dictionary<string, string>();
            ConnectToNetworkInSettingsDict.Add(ResManager.EN, "After ok pressed you will be navigated to wifi settings connect to network");
            ConnectToNetworkInSettingsDict.Add(ResManager.CZ, "Po stisku tlačítka budete navigováni do stránky nastavení");
            ConnectToNetworkInSettingsDict.Add(ResManager.PL, "Po naciśnięciu przycisku nastąpi przejście do ustawienia");
            ConnectToNetworkInSettingsDict.Add(ResManager.DE, "Nach Drücken der OK Taste werden Sie in die Einstellungsseite navigiert.");

            ResManager.AddItemToDict(ConnectToNetworkInSettings, ConnectToNetworkInSettingsDict);

            // This is the Polish wording that spells out "selected network", matching the key name
            // more closely than the English "Connect to network".
            string ConnectToSelectedNetwork = nameof(ConnectToSelectedNetwork);
            var ConnectToSelectedNetworkDict = new Dictionary<string, string>();
            ConnectToSelectedNetworkDict.Add(ResManager.EN, "Connect to network");
            ConnectToSelectedNetworkDict.Add(ResManager.CZ, "Připojit se k síti");
            ConnectToSelectedNetworkDict.Add(ResManager.PL, "Połącz się z wybraną siecią");
            ConnectToSelectedNetworkDict.Add(ResManager.DE, "Anschliessen an ausgewähltes Netz");

            ResManager.AddItemToDict(ConnectToSelectedNetwork, ConnectToSelectedNetworkDict);

            // This is an instruction aimed at the user's own phone or computer: join the same
            // network that the device is on.
            string ConnectToTheSameNetworkAsDevice = nameof(ConnectToTheSameNetworkAsDevice);
            var ConnectToTheSameNetworkAsDeviceDict = new Dictionary<string, string>();
            ConnectToTheSameNetworkAsDeviceDict.Add(ResManager.EN, "Connect to the same network as device");
            ConnectToTheSameNetworkAsDeviceDict.Add(ResManager.CZ, "Připojte se ke stejné síti jako zařízení");
            ConnectToTheSameNetworkAsDeviceDict.Add(ResManager.PL, "Połącz się z tą samą siecią co Twoje urządzenie");
            ConnectToTheSameNetworkAsDeviceDict.Add(ResManager.DE, "Schliessen Sie an das gleiche  Netz wie die Anlage an.");

            ResManager.AddItemToDict(ConnectToTheSameNetworkAsDevice, ConnectToTheSameNetworkAsDeviceDict);

            // ConnectUsing is a short heading, and ConnectUsingDescription below holds the full
            // prompt. The choices themselves come from Ethernet and WifiWireless.
            string ConnectUsing = nameof(ConnectUsing);
            var ConnectUsingDict = new Dictionary<string, string>();
            ConnectUsingDict.Add(ResManager.EN, "Connect using");
            ConnectUsingDict.Add(ResManager.CZ, "Připojit pomocí");
            ConnectUsingDict.Add(ResManager.PL, "Podłącz przy użyciu");
            ConnectUsingDict.Add(ResManager.DE, "anschliessen mit Hilfe");

            ResManager.AddItemToDict(ConnectUsing, ConnectUsingDict);

            // The EN, CZ and DE texts end with an exclamation mark, while the PL text has no
            // closing punctuation.
            string ConnectUsingDescription = nameof(ConnectUsingDescription);
            var ConnectUsingDescriptionDict = new Dictionary<string, string>();
            ConnectUsingDescriptionDict.Add(ResManager.EN, "Please choose type of connection!");
            ConnectUsingDescriptionDict.Add(ResManager.CZ, "Zvolte prosím typ připojení!");
            ConnectUsingDescriptionDict.Add(ResManager.PL, "Wybierz tryb połączenia");
            ConnectUsingDescriptionDict.Add(ResManager.DE, "Wählen Sie den Anschlusstyp!");

            ResManager.AddItemToDict(ConnectUsingDescription, ConnectUsingDescriptionDict);

            // This is a settings heading. The individual constants it covers appear as separate
            // keys such as Hystersis, TempCorrection and the PI parameters.
            string ConstantsSettings = nameof(ConstantsSettings);
            var ConstantsSettingsDict = new Dictionary<string, string>();
            ConstantsSettingsDict.Add(ResManager.EN, "Constants settings");
            ConstantsSettingsDict.Add(ResManager.CZ, "Nastavení konstant");
            ConstantsSettingsDict.Add(ResManager.PL, "Ustawianie stałych");
            ConstantsSettingsDict.Add(ResManager.DE, "Einstellung der Konstante");

            ResManager.AddItemToDict(ConstantsSettings, ConstantsSettingsDict);

            // The key ConstUtMode is used as it stands. The English value reads "Const HW Temp",
            // and the other languages spell out a constant temperature.
            string ConstUtMode = nameof(ConstUtMode);
            var ConstUtModeDict = new Dictionary<string, string>();
            ConstUtModeDict.Add(ResManager.EN, "Const HW Temp");
            ConstUtModeDict.Add(ResManager.CZ, "Konstantní teplota UT");
            ConstUtModeDict.Add(ResManager.PL, "Stała temperatura WG");
            ConstUtModeDict.Add(ResManager.DE, "Konstante Temperatur des Heizkreislaufs");

            ResManager.AddItemToDict(ConstUtMode, ConstUtModeDict);

            // The English value is spelled "Control localy". Being stored unchanged, the text
            // appears on screen exactly so.
            string ControlLocally = nameof(ControlLocally);
            var ControlLocallyDict = new Dictionary<string, string>();
            ControlLocallyDict.Add(ResManager.EN, "Control localy");
            ControlLocallyDict.Add(ResManager.CZ, "Ovládat lokálně");
            ControlLocallyDict.Add(ResManager.PL, "Zarządzaj lokalnie");
            ControlLocallyDict.Add(ResManager.DE, "lokal steuern");

            ResManager.AddItemToDict(ControlLocally, ControlLocallyDict);

            // The key is "Cooling" while the dictionary variable is ControlCoolingDict. Only the
            // string in Cooling is registered. The CZ, PL and DE values all mean air conditioning.
            string Cooling = nameof(Cooling);
            var ControlCoolingDict = new Dictionary<string, string>();
            ControlCoolingDict.Add(ResManager.EN, "Cooling");
            ControlCoolingDict.Add(ResManager.CZ, "Klimatizace");
            ControlCoolingDict.Add(ResManager.PL, "Klimatyzacja");
            ControlCoolingDict.Add(ResManager.DE, "Klimaanlage");

            ResManager.AddItemToDict(Cooling, ControlCoolingDict);

            // CopyDayToTitle and CopyProgramTitle are title texts. The Czech and Polish values of
            // CopyProgramTitle are the same string.
            string CopyDayToTitle = nameof(CopyDayToTitle);
            var CopyDayToTitleDict = new Dictionary<string, string>();
            CopyDayToTitleDict.Add(ResManager.EN, "Copy of the day");
            CopyDayToTitleDict.Add(ResManager.CZ, "Kopie dne");
            CopyDayToTitleDict.Add(ResManager.PL, "Kopia dnia");
            CopyDayToTitleDict.Add(ResManager.DE, "Kopie des Tages");

            ResManager.AddItemToDict(CopyDayToTitle, CopyDayToTitleDict);

            string CopyProgramTitle = nameof(CopyProgramTitle);
            var CopyProgramTitleDict = new Dictionary<string, string>();
            CopyProgramTitleDict.Add(ResManager.EN, "Copy program");
            CopyProgramTitleDict.Add(ResManager.CZ, "Kopie programu");
            CopyProgramTitleDict.Add(ResManager.PL, "Kopie programu");
            CopyProgramTitleDict.Add(ResManager.DE, "Kopie des Programms");

            ResManager.AddItemToDict(CopyProgramTitle, CopyProgramTitleDict);

            // The EN, CZ and PL texts end right after the word for "day", with no question mark.
            // The DE text is a complete question.
            string CopyToDayMessage = nameof(CopyToDayMessage);
            var CopyToDayMessageDict = new Dictionary<string, string>();
            CopyToDayMessageDict.Add(ResManager.EN, "Do you really want to copy setting to day");
            CopyToDayMessageDict.Add(ResManager.CZ, "Opravdu chcete zkopírovat nastavení na den");
            CopyToDayMessageDict.Add(ResManager.PL, "Czy chcesz skopiować ustawienia na dzień");
            CopyToDayMessageDict.Add(ResManager.DE, "Wollen Sie wirklich die Tageseinstellung kopieren?");

            ResManager.AddItemToDict(CopyToDayMessage, CopyToDayMessageDict);

            // This is a single field label. Like the other labels, its German value starts with a
            // capital letter as a German noun.
            string Country = nameof(Country);
            var CountryDict = new Dictionary<string, string>();
            CountryDict.Add(ResManager.EN, "Country");
            CountryDict.Add(ResManager.CZ, "Země");
            CountryDict.Add(ResManager.PL, "Ziemia");
            CountryDict.Add(ResManager.DE, "Land");

            ResManager.AddItemToDict(Country, CountryDict);

            // The text stops at "is" (and its equivalents) with no punctuation, so on its own it
            // reads as an unfinished phrase.
            string CurrentVersionIs = nameof(CurrentVersionIs);
            var CurrentVersionIsDict = new Dictionary<string, string>();
            CurrentVersionIsDict.Add(ResManager.EN, "Current version is");
            CurrentVersionIsDict.Add(ResManager.CZ, "Současná verze je");
            CurrentVersionIsDict.Add(ResManager.PL, "Obecna wersja to");
            CurrentVersionIsDict.Add(ResManager.DE, "Aktuelle Version ist");

            ResManager.AddItemToDict(CurrentVersionIs, CurrentVersionIsDict);

            // The message asks how the data should move, and DataTransferDirectionTitle below is
            // its heading. The two directions are the DeviceToPc and PcToDevice entries.
            string DataTransferDirectionMessage = nameof(DataTransferDirectionMessage);
            var DataTransferDirectionMessageDict = new Dictionary<string, string>();
            DataTransferDirectionMessageDict.Add(ResManager.EN, "Choose a way how to transfer data");
            DataTransferDirectionMessageDict.Add(ResManager.CZ, "Vyberte si posobacz přenosu dat");
            DataTransferDirectionMessageDict.Add(ResManager.PL, "Wybierz transfer danych");
            DataTransferDirectionMessageDict.Add(ResManager.DE, "Wählen Sie den Datenübertragungsweg.");

            ResManager.AddItemToDict(DataTransferDirectionMessage, DataTransferDirectionMessageDict);

            string DataTransferDirectionTitle = nameof(DataTransferDirectionTitle);
            var DataTransferDirectionTitleDict = new Dictionary<string, string>();
            DataTransferDirectionTitleDict.Add(ResManager.EN, "Choose direction");
            DataTransferDirectionTitleDict.Add(ResManager.CZ, "Zvolte směr přenosu");
            DataTransferDirectionTitleDict.Add(ResManager.PL, "Wybierz kierunek przesyłu");
            DataTransferDirectionTitleDict.Add(ResManager.DE, "Wählen Sie die Übertragungsrichtung.");

            ResManager.AddItemToDict(DataTransferDirectionTitle, DataTransferDirectionTitleDict);

            // The English, Czech and Polish values are all lower-case, while the German "Tag" is
            // capitalised as a noun.
            string Day = nameof(Day);
            var DayDict = new Dictionary<string, string>();
            DayDict.Add(ResManager.EN, "day");
            DayDict.Add(ResManager.CZ, "den");
            DayDict.Add(ResManager.PL, "dzień");
            DayDict.Add(ResManager.DE, "Tag");

            ResManager.AddItemToDict(Day, DayDict);

            // This is a heading for one day's detail. It is unrelated to the weekday name entries,
            // which are registered further down under their own keys.
            string DayDetail = nameof(DayDetail);
            var DayDetailDict = new Dictionary<string, string>();
            DayDetailDict.Add(ResManager.EN, "Day detail");
            DayDetailDict.Add(ResManager.CZ, "Detail dne");
            DayDetailDict.Add(ResManager.PL, "Szczegół dnia");
            DayDetailDict.Add(ResManager.DE, "Detail des Tages");

            ResManager.AddItemToDict(DayDetail, DayDetailDict);

            // DefaultGateway, IPAddress, Port and the DHCP option are the field labels of manual
            // network setup. Each is looked up by its own key.
            string DefaultGateway = nameof(DefaultGateway);
            var DefaultGatewayDict = new Dictionary<string, string>();
            DefaultGatewayDict.Add(ResManager.EN, "Default gateway");
            DefaultGatewayDict.Add(ResManager.CZ, "Výchozí brána");
            DefaultGatewayDict.Add(ResManager.PL, "Bramka domyślna");
            DefaultGatewayDict.Add(ResManager.DE, "Standardgateway");

            ResManager.AddItemToDict(DefaultGateway, DefaultGatewayDict);

            // Delete and DeleteConfirm have the same English and Czech values. Their Polish and
            // German values differ, so they cannot be merged without changing what those users
            // see.
            string Delete = nameof(Delete);
            var DeleteDict = new Dictionary<string, string>();
            DeleteDict.Add(ResManager.EN, "Delete");
            DeleteDict.Add(ResManager.CZ, "Odstranit");
            DeleteDict.Add(ResManager.PL, "Usuń");
            DeleteDict.Add(ResManager.DE, "löschen");

            ResManager.AddItemToDict(Delete, DeleteDict);

            string DeleteConfirm = nameof(DeleteConfirm);
            var DeleteConfirmDict = new Dictionary<string, string>();
            DeleteConfirmDict.Add(ResManager.EN, "Delete");
            DeleteConfirmDict.Add(ResManager.CZ, "Odstranit");
            DeleteConfirmDict.Add(ResManager.PL, "Usunąć");
            DeleteConfirmDict.Add(ResManager.DE, "Löschen");

            ResManager.AddItemToDict(DeleteConfirm, DeleteConfirmDict);

            // The same organisation name appears verbatim in all four texts here and in all four
            // texts of DoYouHaveAccount. Changing it means editing eight literals.
            string DeleteConfirmText = nameof(DeleteConfirmText);
            var DeleteConfirmTextDict = new Dictionary<string, string>();
            DeleteConfirmTextDict.Add(ResManager.EN, "Are you sure you want to delete an account from WELDANIX CZ?");
            DeleteConfirmTextDict.Add(ResManager.CZ, "Opravdu si přejete odstranit účet u WELDANIX CZ?");
            DeleteConfirmTextDict.Add(ResManager.PL, "Czy na pewno chcesz usunąć konto z WELDANIX CZ?");
            DeleteConfirmTextDict.Add(ResManager.DE, "Wollen Sie wirklich den Account bei WELDANIX CZ löschen?");

            ResManager.AddItemToDict(DeleteConfirmText, DeleteConfirmTextDict);

            // DeleteMyProfile and EditMyProfile are parallel profile actions, each with its own
            // key and all four languages.
            string DeleteMyProfile = nameof(DeleteMyProfile);
            var DeleteMyProfileDict = new Dictionary<string, string>();
            DeleteMyProfileDict.Add(ResManager.EN, "Delete my profile");
            DeleteMyProfileDict.Add(ResManager.CZ, "Odstranit můj profil");
            DeleteMyProfileDict.Add(ResManager.PL, "Usuń mój profil");
            DeleteMyProfileDict.Add(ResManager.DE, "Mein Profil löschen.");

            ResManager.AddItemToDict(DeleteMyProfile, DeleteMyProfileDict);

            // This is a progress word. Its German value "Löschen" is the same string as
            // DeleteConfirm's German value.
            string Deleting = nameof(Deleting);
            var DeletingDict = new Dictionary<string, string>();
            DeletingDict.Add(ResManager.EN, "Deleting");
            DeletingDict.Add(ResManager.CZ, "Mazání");
            DeletingDict.Add(ResManager.PL, "Mazanie");
            DeletingDict.Add(ResManager.DE, "Löschen");

            ResManager.AddItemToDict(Deleting, DeletingDict);

            // German texts in this table use "Anlage" for "device" in most entries, while some
            // others use "Gerät". Each text is fixed individually here.
            string Device = nameof(Device);
            var DeviceDict = new Dictionary<string, string>();
            DeviceDict.Add(ResManager.EN, "Device");
            DeviceDict.Add(ResManager.CZ, "Zařízení");
            DeviceDict.Add(ResManager.PL, "Sprzęt");
            DeviceDict.Add(ResManager.DE, "Anlage");

            ResManager.AddItemToDict(Device, DeviceDict);

            // DeviceConnectedToServerText and DeviceNotConnectedToServerText are the two server
            // states. They are written as whole sentences, not as one phrase plus a negation.
            string DeviceConnectedToServerText = nameof(DeviceConnectedToServerText);
            var DeviceConnectedToServerTextDict = new Dictionary<string, string>();
            DeviceConnectedToServerTextDict.Add(ResManager.EN, "Device is connected to server");
            DeviceConnectedToServerTextDict.Add(ResManager.CZ, "Zařízení je připojeno k serveru");
            DeviceConnectedToServerTextDict.Add(ResManager.PL, "Urządzenie jest podłączone do serwera");
            DeviceConnectedToServerTextDict.Add(ResManager.DE, "Die Anlage ist an Server angeschlossen.");

            ResManager.AddItemToDict(DeviceConnectedToServerText, DeviceConnectedToServerTextDict);

            // Three separate statuses follow: a generic network connection here, Ethernet next,
            // and the not-connected case under DeviceNotConnectedWifiEther.
            string DeviceIsConnectedTo = nameof(DeviceIsConnectedTo);
            var DeviceIsConnectedToDict = new Dictionary<string, string>();
            DeviceIsConnectedToDict.Add(ResManager.EN, "Device is connected to network");
            DeviceIsConnectedToDict.Add(ResManager.CZ, "Zařízení je připojeno k síti");
            DeviceIsConnectedToDict.Add(ResManager.PL, "Urządzenie jest podłączone do sieci");
            DeviceIsConnectedToDict.Add(ResManager.DE, "Die Anlage ist an das Netz angeschlossen.");

            ResManager.AddItemToDict(DeviceIsConnectedTo, DeviceIsConnectedToDict);

            string DeviceIsConnectedToEthernet = nameof(DeviceIsConnectedToEthernet);
            var DeviceIsConnectedToEthernetDict = new Dictionary<string, string>();
            DeviceIsConnectedToEthernetDict.Add(ResManager.EN, "Device is connected to ethernet");
            DeviceIsConnectedToEthernetDict.Add(ResManager.CZ, "Zařízení je připojeno k síti ethernet");
            DeviceIsConnectedToEthernetDict.Add(ResManager.PL, "Urządzenie jest podłączone do sieci Ethernet");
            DeviceIsConnectedToEthernetDict.Add(ResManager.DE, "Die Anlage ist am Netzwerk Ethernet angeschlossen.");

            ResManager.AddItemToDict(DeviceIsConnectedToEthernet, DeviceIsConnectedToEthernetDict);

            // DeviceIsInOffMode and DeviceIsInOnMode are a pair. The Czech, Polish and German
            // texts add "permanently" where the English does not.
            string DeviceIsInOffMode = nameof(DeviceIsInOffMode);
            var DeviceIsInOffModeDict = new Dictionary<string, string>();
            DeviceIsInOffModeDict.Add(ResManager.EN, "Device is in off mode");
            DeviceIsInOffModeDict.Add(ResManager.CZ, "Zařízení je trvale vypnuto");
            DeviceIsInOffModeDict.Add(ResManager.PL, "Urządzenie jest stale wyłączone");
            DeviceIsInOffModeDict.Add(ResManager.DE, "Die Anlage ist ständig ausgeschaltet.");

            ResManager.AddItemToDict(DeviceIsInOffMode, DeviceIsInOffModeDict);

            string DeviceIsInOnMode = nameof(DeviceIsInOnMode);
            var DeviceIsInOnModeDict = new Dictionary<string, string>();
            DeviceIsInOnModeDict.Add(ResManager.EN, "Device is in on mode");
            DeviceIsInOnModeDict.Add(ResManager.CZ, "Zařízení je trvale sepnuto");
            DeviceIsInOnModeDict.Add(ResManager.PL, "Urządzenie jest stale włączone");
            DeviceIsInOnModeDict.Add(ResManager.DE, "Die Anlage ist ständig eingeschaltet.");

            ResManager.AddItemToDict(DeviceIsInOnMode, DeviceIsInOnModeDict);

            // The key spells "Modul" as it stands. The English text also keeps that spelling.
            string DeviceIsNotRespondingToWifiModul = nameof(DeviceIsNotRespondingToWifiModul);
            var DeviceIsNotRespondingToWifiModulDict = new Dictionary<string, string>();
            DeviceIsNotRespondingToWifiModulDict.Add(ResManager.EN, "Device is not responding to WiFi modul");
            DeviceIsNotRespondingToWifiModulDict.Add(ResManager.CZ, "Zařízení neodpovídá WiFi modulu");
            DeviceIsNotRespondingToWifiModulDict.Add(ResManager.PL, "Urządzenie nie pasuje do modułu Wi-Fi");
            DeviceIsNotRespondingToWifiModulDict.Add(ResManager.DE, "Die Anlage reagiert nicht auf das WiFi Modul.");

            ResManager.AddItemToDict(DeviceIsNotRespondingToWifiModul, DeviceIsNotRespondingToWifiModulDict);

            // All four texts here are identical to those of UnableToSetData. They are still two
            // independent keys, so editing one leaves the other as it was.
            string DeviceIsNotWorkingAutoTitle = nameof(DeviceIsNotWorkingAutoTitle);
            var DeviceIsNotWorkingAutoTitleDict = new Dictionary<string, string>();
            DeviceIsNotWorkingAutoTitleDict.Add(ResManager.EN, "Unable to set data");
            DeviceIsNotWorkingAutoTitleDict.Add(ResManager.CZ, "Nelze nastavit data v zařízení");
            DeviceIsNotWorkingAutoTitleDict.Add(ResManager.PL, "Nie można ustawić danych na urządzeniu");
            DeviceIsNotWorkingAutoTitleDict.Add(ResManager.DE, "Die Daten in der Anlage kann man nicht einstellen.");

            ResManager.AddItemToDict(DeviceIsNotWorkingAutoTitle, DeviceIsNotWorkingAutoTitleDict);

            // The German value reads as a person ("administrator") rather than an activity. It is
            // stored as written.
            string DeviceManagement = nameof(DeviceManagement);
            var DeviceManagementDict = new Dictionary<string, string>();
            DeviceManagementDict.Add(ResManager.EN, "Devices management");
            DeviceManagementDict.Add(ResManager.CZ, "Správa zařízení");
            DeviceManagementDict.Add(ResManager.PL, "Zarządzanie urządzeniem");
            DeviceManagementDict.Add(ResManager.DE, "Administrator der Anlage");

            ResManager.AddItemToDict(DeviceManagement, DeviceManagementDict);

            string DeviceNotConnectedToServerText = nameof(DeviceNotConnectedToServerText);
            var DeviceNotConnectedToServerTextDict = new Dictionary<string, string>();
            DeviceNotConnectedToServerTextDict.Add(ResManager.EN, "Device is not connected to server");
            DeviceNotConnectedToServerTextDict.Add(ResManager.CZ, "Zařízení není připojeno k serveru");
            DeviceNotConnectedToServerTextDict.Add(ResManager.PL, "Urządzenie nie jest podłączone do serwera");
            DeviceNotConnectedToServerTextDict.Add(ResManager.DE, "Die Anlage ist nicht an Server angeschlossen.");

            ResManager.AddItemToDict(DeviceNotConnectedToServerText, DeviceNotConnectedToServerTextDict);

            // The Czech and Polish texts are identical to those of
            // TestNotDoneWifiNotConnectedWifiEther, while the English and German wordings differ
            // between the two keys.
            string DeviceNotConnectedWifiEther = nameof(DeviceNotConnectedWifiEther);
            var DeviceNotConnectedWifiEtherDict = new Dictionary<string, string>();
            DeviceNotConnectedWifiEtherDict.Add(ResManager.EN, "Device is not connected to a network");
            DeviceNotConnectedWifiEtherDict.Add(ResManager.CZ, "Zařízení není připojeno k síti");
            DeviceNotConnectedWifiEtherDict.Add(ResManager.PL, "Urządzenie nie jest podłączone do sieci");
            DeviceNotConnectedWifiEtherDict.Add(ResManager.DE, "Das Gerät ist an Netz nicht angeschlossen.");

            ResManager.AddItemToDict(DeviceNotConnectedWifiEther, DeviceNotConnectedWifiEtherDict);

            // This is a short form. The longer, module-specific message is under
            // DeviceIsNotRespondingToWifiModul.
            string DeviceNotResponding = nameof(DeviceNotResponding);
            var DeviceNotRespondingDict = new Dictionary<string, string>();
            DeviceNotRespondingDict.Add(ResManager.EN, "Device not responding");
            DeviceNotRespondingDict.Add(ResManager.CZ, "Zařízení neodpovídá");
            DeviceNotRespondingDict.Add(ResManager.PL, "Urządzenie nie odpowiada");
            DeviceNotRespondingDict.Add(ResManager.DE, "Die Anlage reagiert nicht.");

            ResManager.AddItemToDict(DeviceNotResponding, DeviceNotRespondingDict);

            // This is a direction label drawn with an arrow, and PcToDevice is its mirror. The
            // Czech text has no space before the arrow, unlike the other three.
            string DeviceToPc = nameof(DeviceToPc);
            var DeviceToPcDict = new Dictionary<string, string>();
            DeviceToPcDict.Add(ResManager.EN, "Device -> Application");
            DeviceToPcDict.Add(ResManager.CZ, "Zařízení-> Aplikace");
            DeviceToPcDict.Add(ResManager.PL, "Urządzenie -> Aplikacje");
            DeviceToPcDict.Add(ResManager.DE, "Anlage -> Applikation");

            ResManager.AddItemToDict(DeviceToPc, DeviceToPcDict);

            // The English and German values are the same word, "Version". The entry sits next to
            // AppVersion and FirmwareVersion, which use longer wording.
            string DeviceVersion = nameof(DeviceVersion);
            var DeviceVersionDict = new Dictionary<string, string>();
            DeviceVersionDict.Add(ResManager.EN, "Version");
            DeviceVersionDict.Add(ResManager.CZ, "Verze");
            DeviceVersionDict.Add(ResManager.PL, "Wersja");
            DeviceVersionDict.Add(ResManager.DE, "Version");

            ResManager.AddItemToDict(DeviceVersion, DeviceVersionDict);


            // The German value "abschalten" here is also the German value of DisconnectingLoading,
            // so in German the action and the progress state read the same.
            string Disconnect = nameof(Disconnect);
            var DisconnectDict = new Dictionary<string, string>();
            DisconnectDict.Add(ResManager.EN, "Disconnect");
            DisconnectDict.Add(ResManager.CZ, "Odpojit");
            DisconnectDict.Add(ResManager.PL, "Rozłącz");
            DisconnectDict.Add(ResManager.DE, "abschalten");

            ResManager.AddItemToDict(Disconnect, DisconnectDict);

            string Disconnected = nameof(Disconnected);
            var DisconnectedDict = new Dictionary<string, string>();
            DisconnectedDict.Add(ResManager.EN, "Disconnected");
            DisconnectedDict.Add(ResManager.CZ, "Odpojeno");
            DisconnectedDict.Add(ResManager.PL, "Rozłączono");
            DisconnectedDict.Add(ResManager.DE, "abgeschaltet");

            ResManager.AddItemToDict(Disconnected, DisconnectedDict);

            // DisconnectFromDevice and DisconnectFromMqqtServer name two different things to
            // disconnect from; the second key uses the "Mqqt" spelling.
            string DisconnectFromDevice = nameof(DisconnectFromDevice);
            var DisconnectFromDeviceDict = new Dictionary<string, string>();
            DisconnectFromDeviceDict.Add(ResManager.EN, "Disconnect from device");
            DisconnectFromDeviceDict.Add(ResManager.CZ, "Odpojit se od zařízení");
            DisconnectFromDeviceDict.Add(ResManager.PL, "Odłącz od urządzenia");
            DisconnectFromDeviceDict.Add(ResManager.DE, "Abschaltung vom Gerät");

            ResManager.AddItemToDict(DisconnectFromDevice, DisconnectFromDeviceDict);

            string DisconnectFromMqqtServer = nameof(DisconnectFromMqqtServer);
            var DisconnectFromMqqtServerDict = new Dictionary<string, string>();
            DisconnectFromMqqtServerDict.Add(ResManager.EN, "Disconnect from remote server");
            DisconnectFromMqqtServerDict.Add(ResManager.CZ, "Odpojit se od serveru");
            DisconnectFromMqqtServerDict.Add(ResManager.PL, "Odłącz od serwera");
            DisconnectFromMqqtServerDict.Add(ResManager.DE, "Vom Server abschalten.");

            ResManager.AddItemToDict(DisconnectFromMqqtServer, DisconnectFromMqqtServerDict);

            // The "Loading" ending is part of several progress keys, such as
            // GetingDataFromDeviceLoading and SendingDataToDeviceLoading. It belongs to the key
            // string.
            string DisconnectingLoading = nameof(DisconnectingLoading);
            var DisconnectingLoadingDict = new Dictionary<string, string>();
            DisconnectingLoadingDict.Add(ResManager.EN, "Disconnecting");
            DisconnectingLoadingDict.Add(ResManager.CZ, "Odpojování");
            DisconnectingLoadingDict.Add(ResManager.PL, "Odłączenie");
            DisconnectingLoadingDict.Add(ResManager.DE, "abschalten");

            ResManager.AddItemToDict(DisconnectingLoading, DisconnectingLoadingDict);

            // The English text is the shortest of the four; the others add "from the device".
            string DisconnectUsbCable = nameof(DisconnectUsbCable);
            var DisconnectUsbCableDict = new Dictionary<string, string>();
            DisconnectUsbCableDict.Add(ResManager.EN, "Disconnect USB cable");
            DisconnectUsbCableDict.Add(ResManager.CZ, "Odpojte USB kabel od zařízení");
            DisconnectUsbCableDict.Add(ResManager.PL, "Odłącz kabel USB od urządzenia");
            DisconnectUsbCableDict.Add(ResManager.DE, "Trennen sie das USB Kabel von der Anlage.");

            ResManager.AddItemToDict(DisconnectUsbCable, DisconnectUsbCableDict);

            // DoNotHaveAnAccount and HaveAccountAlready are the two answers to the account
            // question stored in DoYouHaveAccount.
            string DoNotHaveAnAccount = nameof(DoNotHaveAnAccount);
            var DoNotHaveAnAccountDict = new Dictionary<string, string>();
            DoNotHaveAnAccountDict.Add(ResManager.EN, "I do not have an account I want to register");
            DoNotHaveAnAccountDict.Add(ResManager.CZ, "Nemám účet, chci se registrovat");
            DoNotHaveAnAccountDict.Add(ResManager.PL, "Nie mam konta, chcę się zarejestrować");
            DoNotHaveAnAccountDict.Add(ResManager.DE, "Ich habe noch keinen Account und möchte mich registrieren.");

            ResManager.AddItemToDict(DoNotHaveAnAccount, DoNotHaveAnAccountDict);

            // These are the longest texts among the account entries. Each language spans two
            // sentences and mentions that registration is free.
            string DoYouHaveAccount = nameof(DoYouHaveAccount);
            var DoYouHaveAccountDict = new Dictionary<string, string>();
            DoYouHaveAccountDict.Add(ResManager.EN, "The remote control of the device requires an WELDANIX CZ account. Account registration and operation is FREE.");
            DoYouHaveAccountDict.Add(ResManager.CZ, "Pro vzdálené ovládání zařízení je nutné si zřídit účet u firmy WELDANIX CZ. Registrace a provoz účtu je ZDARMA.");
            DoYouHaveAccountDict.Add(ResManager.PL, "Zdalne sterowanie urządzenia wymaga konta WELDANIX CZ. Rejestracja konta i obsługa są DARMOWE.");
            DoYouHaveAccountDict.Add(ResManager.DE, "Zur Fernsteuerung den Anlage ist es nötig, einen Account bei der Firma WELDANIX CZ zu gründen. Die Registrierung und der Betrieb des Account`s ist KOSTENLOS.");

            ResManager.AddItemToDict(DoYouHaveAccount, DoYouHaveAccountDict);

            // This is a one-phrase setting name, in the same group as MinStartTime and the
            // regulation keys.
            string EarlyStart = nameof(EarlyStart);
            var EarlyStartDict = new Dictionary<string, string>();
            EarlyStartDict.Add(ResManager.EN, "Early start");
            EarlyStartDict.Add(ResManager.CZ, "Předčasné zapnutí");
            EarlyStartDict.Add(ResManager.PL, "Wcześniejsze włączenie");
            EarlyStartDict.Add(ResManager.DE, "Früheinschaltung");

            ResManager.AddItemToDict(EarlyStart, EarlyStartDict);

            // The German value is a full sentence with a full stop, while the other three are
            // short labels.
            string EditConfig = nameof(EditConfig);
            var EditConfigDict = new Dictionary<string, string>();
            EditConfigDict.Add(ResManager.EN, "Edit configurations");
            EditConfigDict.Add(ResManager.CZ, "Editovat konfigurace");
            EditConfigDict.Add(ResManager.PL, "Edytuj konfiguracje");
            EditConfigDict.Add(ResManager.DE, "Die Konfigurationen editieren.");

            ResManager.AddItemToDict(EditConfig, EditConfigDict);

            // The German text is a noun phrase ("correction of my profile") rather than a verb
            // like the other three.
            string EditMyProfile = nameof(EditMyProfile);
            var EditMyProfileDict = new Dictionary<string, string>();
            EditMyProfileDict.Add(ResManager.EN, "Edit my profile");
            EditMyProfileDict.Add(ResManager.CZ, "Upravit můj profil");
            EditMyProfileDict.Add(ResManager.PL, "Edytuj mój profil");
            EditMyProfileDict.Add(ResManager.DE, "Korrektur meines Profils");

            ResManager.AddItemToDict(EditMyProfile, EditMyProfileDict);

            // All four values are the same word. It is registered anyway so that this label is
            // looked up the same way as every other.
            string Email = nameof(Email);
            var EmailDict = new Dictionary<string, string>();
            EmailDict.Add(ResManager.EN, "Email");
            EmailDict.Add(ResManager.CZ, "Email");
            EmailDict.Add(ResManager.PL, "Email");
            EmailDict.Add(ResManager.DE, "Email");

            ResManager.AddItemToDict(Email, EmailDict);

            // The message tells the user to press OK, and OK is the value of the Ok key. If the Ok
            // label changes, this sentence still says OK.
            string EmailSentConfirmText = nameof(EmailSentConfirmText);
            var EmailSentConfirmTextDict = new Dictionary<string, string>();
            EmailSentConfirmTextDict.Add(ResManager.EN, "Email was send to your account. Confirm your email and press OK");
            EmailSentConfirmTextDict.Add(ResManager.CZ, "Na Vámi zadaný emailový účet byl odeslán ověřovací odkaz. Potvrďte jej a stiskněte OK");
            EmailSentConfirmTextDict.Add(ResManager.PL, "E-mail został wysłany na twój adres. Potwierdź swój adres e-mail i naciśnij OK");
            EmailSentConfirmTextDict.Add(ResManager.DE, "E-Mail wurde an Ihr Konto gesendet. Bestätigen Sie Ihre E-Mail und drücken Sie OK");

            ResManager.AddItemToDict(EmailSentConfirmText, EmailSentConfirmTextDict);

            // This is a state message about an account that has not been activated. The request to
            // confirm is in EmailSentConfirmText, and resending is under ResendEmail.
            string EmailWasNotActivated = nameof(EmailWasNotActivated);
            var EmailWasNotActivatedDict = new Dictionary<string, string>();
            EmailWasNotActivatedDict.Add(ResManager.EN, "Your account is not activated");
            EmailWasNotActivatedDict.Add(ResManager.CZ, "Váš účet není aktivován");
            EmailWasNotActivatedDict.Add(ResManager.PL, "Twoje konto nie zostało aktywowane");
            EmailWasNotActivatedDict.Add(ResManager.DE, "Ihr Konto ist nicht aktiviert");

            ResManager.AddItemToDict(EmailWasNotActivated, EmailWasNotActivatedDict);

            // The English value names WiFi only, even though the key carries the WifiEther ending.
            string EndConfigWifiEther = nameof(EndConfigWifiEther);
            var EndConfigWifiEtherDict = new Dictionary<string, string>();
            EndConfigWifiEtherDict.Add(ResManager.EN, "Exit WiFi configuration");
            EndConfigWifiEtherDict.Add(ResManager.CZ, "Ukončit nastavování WiFi");
            EndConfigWifiEtherDict.Add(ResManager.PL, "Zakończyć konfigurację Wi-Fi");
            EndConfigWifiEtherDict.Add(ResManager.DE, "WiFi Einstellung beenden");

            ResManager.AddItemToDict(EndConfigWifiEther, EndConfigWifiEtherDict);

            // EnterServiceMode, ServicePassword, ChangeServicePassword and NotUseServicePassord
            // make up the service group. Each has its own key and wording.
            string EnterServiceMode = nameof(EnterServiceMode);
            var EnterServiceModeDict = new Dictionary<string, string>();
            EnterServiceModeDict.Add(ResManager.EN, "Start service mode");
            EnterServiceModeDict.Add(ResManager.CZ, "Spustit servisní režim");
            EnterServiceModeDict.Add(ResManager.PL, "Uruchom tryb serwisowy");
            EnterServiceModeDict.Add(ResManager.DE, "Service Modus starten");

            ResManager.AddItemToDict(EnterServiceMode, EnterServiceModeDict);

            // The key is spelled "EntrerLoginEmail". Lookups must use that exact string.
            string EntrerLoginEmail = nameof(EntrerLoginEmail);
            var EntrerLoginEmailDict = new Dictionary<string, string>();
            EntrerLoginEmailDict.Add(ResManager.EN, "Enter your login email");
            EntrerLoginEmailDict.Add(ResManager.CZ, "Zadejte svůj přihlašovací email");
            EntrerLoginEmailDict.Add(ResManager.PL, "Wpisz swój adres e-mail logowania");
            EntrerLoginEmailDict.Add(ResManager.DE, "Geben Sie Ihr Anmeldungsemail an.");

            ResManager.AddItemToDict(EntrerLoginEmail, EntrerLoginEmailDict);

            // This is a generic one-word error title. Specific errors are kept under their own
            // keys, such as DataTransferError and FactoryResetErrorWifiEther.
            string Error = nameof(Error);
            var ErrorDict = new Dictionary<string, string>();
            ErrorDict.Add(ResManager.EN, "Error");
            ErrorDict.Add(ResManager.CZ, "Chyba");
            ErrorDict.Add(ResManager.PL, "Błąd");
            ErrorDict.Add(ResManager.DE, "Fehler");

            ResManager.AddItemToDict(Error, ErrorDict);

            // The German text uses "Gerät", while nearby entries use "Anlage" for the same thing.
            string EstablishConnWithDevice = nameof(EstablishConnWithDevice);
            var EstablishConnWithDeviceDict = new Dictionary<string, string>();
            EstablishConnWithDeviceDict.Add(ResManager.EN, "Establish connection with device");
            EstablishConnWithDeviceDict.Add(ResManager.CZ, "Navázat spojení se zařízením");
            EstablishConnWithDeviceDict.Add(ResManager.PL, "Połącz się z urządzeniem");
            EstablishConnWithDeviceDict.Add(ResManager.DE, "Den Kontakt mit dem Gerät herstellen");

            ResManager.AddItemToDict(EstablishConnWithDevice, EstablishConnWithDeviceDict);

            // Ethernet and WifiWireless are the two connection choices. Each carries a bracketed
            // word, wired or wireless, in all four languages.
            string Ethernet = nameof(Ethernet);
            var EthernetDict = new Dictionary<string, string>();
            EthernetDict.Add(ResManager.EN, "Ethernet (wired)");
            EthernetDict.Add(ResManager.CZ, "Ethernet (drátově)");
            EthernetDict.Add(ResManager.PL, "Ethernet (przewodowy)");
            EthernetDict.Add(ResManager.DE, "Ethernet (drahtgebunden)");

            ResManager.AddItemToDict(Ethernet, EthernetDict);

            // Even and Odd label the two week types of OddEvenMode. The German values are
            // lower-case adjectives.
            string Even = nameof(Even);
            var EvenDict = new Dictionary<string, string>();
            EvenDict.Add(ResManager.EN, "Even");
            EvenDict.Add(ResManager.CZ, "Sudý");
            EvenDict.Add(ResManager.PL, "Parzysty");
            EvenDict.Add(ResManager.DE, "gerade");

            ResManager.AddItemToDict(Even, EvenDict);

            // The Polish value is a colloquial imperative ("do it"), not the infinitive used in
            // the other languages.
            string Execute = nameof(Execute);
            var ExecuteDict = new Dictionary<string, string>();
            ExecuteDict.Add(ResManager.EN, "Execute");
            ExecuteDict.Add(ResManager.CZ, "Provést");
            ExecuteDict.Add(ResManager.PL, "Zrób to");
            ExecuteDict.Add(ResManager.DE, "durchführen");

            ResManager.AddItemToDict(Execute, ExecuteDict);

            // Export and Import are a pair. Import's confirmation text is registered separately,
            // under ImportConfirmMessage.
            string Export = nameof(Export);
            var ExportDict = new Dictionary<string, string>();
            ExportDict.Add(ResManager.EN, "Export");
            ExportDict.Add(ResManager.CZ, "Exportovat");
            ExportDict.Add(ResManager.PL, "Eksportuj");
            ExportDict.Add(ResManager.DE, "Exportieren");

            ResManager.AddItemToDict(Export, ExportDict);

            // FactoryResetButtonText, FactoryResetOfWifiButtonText and
            // FactoryResetIncudingNetworkButtonText label three different resets. The last key is
            // spelled "Incuding" and must be looked up that way.
            string FactoryResetButtonText = nameof(FactoryResetButtonText);
            var FactoryResetButtonTextDict = new Dictionary<string, string>();
            FactoryResetButtonTextDict.Add(ResManager.EN, "Factory reset of the connected device");
            FactoryResetButtonTextDict.Add(ResManager.CZ, "Reset zařízení do továrního nastavení");
            FactoryResetButtonTextDict.Add(ResManager.PL, "Zresetuj urządzenie do ustawień fabrycznych");
            FactoryResetButtonTextDict.Add(ResManager.DE, "Zurücksetzten in die Werkseinstellung");

            ResManager.AddItemToDict(FactoryResetButtonText, FactoryResetButtonTextDict);

            string FactoryResetOfWifiButtonText = nameof(FactoryResetOfWifiButtonText);
            var FactoryResetOfWifiButtonTextDict = new Dictionary<string, string>();
            FactoryResetOfWifiButtonTextDict.Add(ResManager.EN, "Factory reset network settings");
            FactoryResetOfWifiButtonTextDict.Add(ResManager.CZ, "Reset nastavení sítě");
            FactoryResetOfWifiButtonTextDict.Add(ResManager.PL, "Przywróć ustawienia fabryczne sieci");
            FactoryResetOfWifiButtonTextDict.Add(ResManager.DE, "Zurücksetzten in die Netzwerkeinstellungen");

            ResManager.AddItemToDict(FactoryResetOfWifiButtonText, FactoryResetOfWifiButtonTextDict);

            string FactoryResetIncudingNetworkButtonText = nameof(FactoryResetIncudingNetworkButtonText);
            var FactoryResetIncudingNetworkButtonTextDict = new Dictionary<string, string>();
            FactoryResetIncudingNetworkButtonTextDict.Add(ResManager.EN, "Factory reset including network settings");
            FactoryResetIncudingNetworkButtonTextDict.Add(ResManager.CZ, "Tovární reset zařízení včetně nastavení sítě");
            FactoryResetIncudingNetworkButtonTextDict.Add(ResManager.PL, "Zresetuj urządzenie do ustawień fabrycznych w tym ustawienia sieciowe");
            FactoryResetIncudingNetworkButtonTextDict.Add(ResManager.DE, "Zurücksetzten in die Werkseinstellung einschließlich Netzwerkeinstellungen");

            ResManager.AddItemToDict(FactoryResetIncudingNetworkButtonText, FactoryResetIncudingNetworkButtonTextDict);

            // Three confirmation questions match the resets: including network, network only, and
            // device without network. The bracketed part in each language states what happens to
            // the network configuration.
            string FactoryResetConfirmTextIncludingNetwork = nameof(FactoryResetConfirmTextIncludingNetwork);
            var FactoryResetConfirmTextIncludingNetworkDict = new Dictionary<string, string>();
            FactoryResetConfirmTextIncludingNetworkDict.Add(ResManager.EN, "Do you really want to restore the factory settings of the connected device (the network configuration will be reset)?");
            FactoryResetConfirmTextIncludingNetworkDict.Add(ResManager.CZ, "Opravdu chcete obnovit tovární nastavení připojeného zařízení (dojde i k resetu konfigurace sítě)?");
            FactoryResetConfirmTextIncludingNetworkDict.Add(ResManager.PL, "Czy chcesz zresetować do ustawień fabrycznych podłączone urządzenie ( nastąpi też reset konfiguracji sieci)?");
            FactoryResetConfirmTextIncludingNetworkDict.Add(ResManager.DE, "Wollen Sie wirklich das Gerät vollkommen zurücksetzen? (es kommt zum Verlust der Netzwerkkonfiguration!)");

            ResManager.AddItemToDict(FactoryResetConfirmTextIncludingNetwork, FactoryResetConfirmTextIncludingNetworkDict);

            // This key is named after the module, but all four texts speak of network settings
            // rather than a module.
            string FactoryResetWifiModuleConfirm = nameof(FactoryResetWifiModuleConfirm);
            var FactoryResetWifiModuleConfirmDict = new Dictionary<string, string>();
            FactoryResetWifiModuleConfirmDict.Add(ResManager.EN, "Do you really want to restore the factory network settings?");
            FactoryResetWifiModuleConfirmDict.Add(ResManager.CZ, "Opravdu chcete obnovit tovární nastavení sítě?");
            FactoryResetWifiModuleConfirmDict.Add(ResManager.PL, "Czy na pewno chcesz zresetować sieć do ustawień fabrycznych?");
            FactoryResetWifiModuleConfirmDict.Add(ResManager.DE, "Möchten Sie das Netzwerk wirklich auf die Werkseinstellungen zurücksetzen?");

            ResManager.AddItemToDict(FactoryResetWifiModuleConfirm, FactoryResetWifiModuleConfirmDict);

            // This text differs from FactoryResetConfirmTextIncludingNetwork only in its bracketed
            // clause, which says the network configuration is not reset. The two keys have to be
            // kept apart when shown.
            string FactoryResetConfirmNoWifiModuleReset = nameof(FactoryResetConfirmNoWifiModuleReset);
            var FactoryResetConfirmNoWifiModuleResetDict = new Dictionary<string, string>();
            FactoryResetConfirmNoWifiModuleResetDict.Add(ResManager.EN, "Do you really want to restore the factory settings of the connected device (the network configuration will not be reset)?");
            FactoryResetConfirmNoWifiModuleResetDict.Add(ResManager.CZ, "Opravdu chcete obnovit tovární nastavení připojeného zařízení (nedojde k resetu konfigurace sítě)?");
            FactoryResetConfirmNoWifiModuleResetDict.Add(ResManager.PL, "Czy chcesz zresetować do ustawień fabrycznych podłączone urządzenie (konfiguracja sieci nie zostanie zresetowana)?");
            FactoryResetConfirmNoWifiModuleResetDict.Add(ResManager.DE, "Wollen Sie wirklich das Gerät vollkommen zurücksetzen? (Die Netzwerkkonfiguration wird nicht zurückgesetzt!)");

            ResManager.AddItemToDict(FactoryResetConfirmNoWifiModuleReset, FactoryResetConfirmNoWifiModuleResetDict);

            // The German value says "error on restart" rather than "factory reset error". It is
            // stored as written.
            string FactoryResetErrorWifiEther = nameof(FactoryResetErrorWifiEther);
            var FactoryResetErrorWifiEtherDict = new Dictionary<string, string>();
            FactoryResetErrorWifiEtherDict.Add(ResManager.EN, "Factory reset error");
            FactoryResetErrorWifiEtherDict.Add(ResManager.CZ, "Chyba továrního resetu");
            FactoryResetErrorWifiEtherDict.Add(ResManager.PL, "Błąd resetowania do ustawień fabrycznych");
            FactoryResetErrorWifiEtherDict.Add(ResManager.DE, "Fehler beim Restart");

            ResManager.AddItemToDict(FactoryResetErrorWifiEther, FactoryResetErrorWifiEtherDict);

            // The local named File only supplies the key "File"; this file imports no namespace
            // that has a File type of its own.
            string File = nameof(File);
            var FileDict = new Dictionary<string, string>();
            FileDict.Add(ResManager.EN, "File");
            FileDict.Add(ResManager.CZ, "Soubor");
            FileDict.Add(ResManager.PL, "Plik");
            FileDict.Add(ResManager.DE, "Datei");

            ResManager.AddItemToDict(File, FileDict);

            // FileIsEmpty and FileNotSeleted are the two file-problem texts.
            string FileIsEmpty = nameof(FileIsEmpty);
            var FileIsEmptyDict = new Dictionary<string, string>();
            FileIsEmptyDict.Add(ResManager.EN, "File is empty");
            FileIsEmptyDict.Add(ResManager.CZ, "Soubor je prázdný");
            FileIsEmptyDict.Add(ResManager.PL, "Plik jest pusty");
            FileIsEmptyDict.Add(ResManager.DE, "Die Datei ist leer.");

            ResManager.AddItemToDict(FileIsEmpty, FileIsEmptyDict);

            // The key is "FileNotSeleted" while the dictionary variable is spelled
            // FileNotSelectedDict. Only the key's spelling matters for lookups.
            string FileNotSeleted = nameof(FileNotSeleted);
            var FileNotSelectedDict = new Dictionary<string, string>();
            FileNotSelectedDict.Add(ResManager.EN, "File not selected");
            FileNotSelectedDict.Add(ResManager.CZ, "Soubor nebyl vybrán");
            FileNotSelectedDict.Add(ResManager.PL, "Plik nie został wybrany");
            FileNotSelectedDict.Add(ResManager.DE, "Datei nicht ausgewählt");

            ResManager.AddItemToDict(FileNotSeleted, FileNotSelectedDict);

            // The English value is a status sentence ("… is active"), while the Czech and German
            // values read as noun phrases.
            string FirmwareUpdateMode = nameof(FirmwareUpdateMode);
            var FirmwareUpdateModeDict = new Dictionary<string, string>();
            FirmwareUpdateModeDict.Add(ResManager.EN, "Firmware update mode is active");
            FirmwareUpdateModeDict.Add(ResManager.CZ, "Aktivní mód aktualizece firmware");
            FirmwareUpdateModeDict.Add(ResManager.PL, "Aktywny tryb aktualizacji oprogramowania układowego");
            FirmwareUpdateModeDict.Add(ResManager.DE, "Aktiver Firmware-Aktualisierungsmodus");

            ResManager.AddItemToDict(FirmwareUpdateMode, FirmwareUpdateModeDict);

            // This is the firmware label. AppRequiresMinVersion and CurrentVersionIs carry the
            // surrounding version wording.
            string FirmwareVersion = nameof(FirmwareVersion);
            var FirmwareVersionDict = new Dictionary<string, string>();
            FirmwareVersionDict.Add(ResManager.EN, "Version of firmware");
            FirmwareVersionDict.Add(ResManager.CZ, "Verze firmware");
            FirmwareVersionDict.Add(ResManager.PL, "Wersja oprogramowania");
            FirmwareVersionDict.Add(ResManager.DE, "Firmware Version");

            ResManager.AddItemToDict(FirmwareVersion, FirmwareVersionDict);

            string FirstTermRegistration = nameof(FirstTermRegistration);
            var FirstTermRegistrationDict = new Dictionary<string, string>();
            FirstTermRegistrationDict.Add(ResManager.EN, "I bought a new device and I want to set it");
            FirstTermRegistrationDict.Add(ResManager.CZ, "Zakoupil jsem nové zařízení a chci jej zprovoznit");
            FirstTermRegistrationDict.Add(ResManager.PL, "Kupiłem nowy urządzenia i chcę go uruchomić");
            FirstTermRegistrationDict.Add(ResManager.DE, "Ich kaufte eine neue Anlage und ich will sie in Betrieb nehmen.");

            ResManager.AddItemToDict(FirstTermRegistration, FirstTermRegistrationDict);

            // ForgotPassword names the action, and PasswordWasSendTo is the follow-up text, which
            // ends with a colon.
            string ForgotPassword = nameof(ForgotPassword);
            var ForgotPasswordDict = new Dictionary<string, string>();
            ForgotPasswordDict.Add(ResManager.EN, "Forgot password");
            ForgotPasswordDict.Add(ResManager.CZ, "Zapomenuté heslo");
            ForgotPasswordDict.Add(ResManager.PL, "Zapomnianiałeś hasło");
            ForgotPasswordDict.Add(ResManager.DE, "Passwort vergessen");

            ResManager.AddItemToDict(ForgotPassword, ForgotPasswordDict);

            // There are seven weekday keys, each with a Shortcut and a Text form. They are
            // registered in alphabetical key order, not weekday order, so registration order here
            // says nothing about the order of the week.
            string FridayShortcut = nameof(FridayShortcut);
            var FridayShortcutDict = new Dictionary<string, string>();
            FridayShortcutDict.Add(ResManager.EN, "Fri");
            FridayShortcutDict.Add(ResManager.CZ, "Pá");
            FridayShortcutDict.Add(ResManager.PL, "Pt");
            FridayShortcutDict.Add(ResManager.DE, "Fr");

            ResManager.AddItemToDict(FridayShortcut, FridayShortcutDict);

            // This is the full name paired with FridayShortcut. The short forms differ in length
            // by language, for example "Fri" against "Pt".
            string FridayText = nameof(FridayText);
            var FridayTextDict = new Dictionary<string, string>();
            FridayTextDict.Add(ResManager.EN, "Friday");
            FridayTextDict.Add(ResManager.CZ, "Pátek");
            FridayTextDict.Add(ResManager.PL, "Piątek");
            FridayTextDict.Add(ResManager.DE, "Freitag");

            ResManager.AddItemToDict(FridayText, FridayTextDict);

            // From and To are a pair. The German values "von" and "bis" are lower-case.
            string From = nameof(From);
            var FromDict = new Dictionary<string, string>();
            FromDict.Add(ResManager.EN, "From");
            FromDict.Add(ResManager.CZ, "Od");
            FromDict.Add(ResManager.PL, "Od");
            FromDict.Add(ResManager.DE, "von");

            ResManager.AddItemToDict(From, FromDict);

            // The key and the English text are both spelled "Geting", and both are stored as
            // written.
            string GetingDataFromDeviceLoading = nameof(GetingDataFromDeviceLoading);
            var GetingDataFromDeviceLoadingDict = new Dictionary<string, string>();
            GetingDataFromDeviceLoadingDict.Add(ResManager.EN, "Geting data from device");
            GetingDataFromDeviceLoadingDict.Add(ResManager.CZ, "Získávání dat ze zařízení");
            GetingDataFromDeviceLoadingDict.Add(ResManager.PL, "Pobieranie danych z urządzenia");
            GetingDataFromDeviceLoadingDict.Add(ResManager.DE, "Die Datenerfassung von der Anlage.");

            ResManager.AddItemToDict(GetingDataFromDeviceLoading, GetingDataFromDeviceLoadingDict);

            // Graph and Table label two views. The German "Grafik" and the Polish "Wykres" are the
            // words chosen for "graph".
            string Graph = nameof(Graph);
            var GraphDict = new Dictionary<string, string>();
            GraphDict.Add(ResManager.EN, "Graph");
            GraphDict.Add(ResManager.CZ, "Graf");
            GraphDict.Add(ResManager.PL, "Wykres");
            GraphDict.Add(ResManager.DE, "Grafik");

            ResManager.AddItemToDict(Graph, GraphDict);

            // The German value is a statement ("your account is set up") rather than the
            // first-person option used in the other three.
            string HaveAccountAlready = nameof(HaveAccountAlready);
            var HaveAccountAlreadyDict = new Dictionary<string, string>();
            HaveAccountAlreadyDict.Add(ResManager.EN, "I have an account already");
            HaveAccountAlreadyDict.Add(ResManager.CZ, "Mám účet vytvořen");
            HaveAccountAlreadyDict.Add(ResManager.PL, "Mam utworzone konto");
            HaveAccountAlreadyDict.Add(ResManager.DE, "Ihr Account ist angelegt.");

            ResManager.AddItemToDict(HaveAccountAlready, HaveAccountAlreadyDict);

            // The English sentence uses "device" twice, once for the thing being controlled and
            // once for the one controlling it. The key itself says Term.
            string HaveTermAlreadyRegistered = nameof(HaveTermAlreadyRegistered);
            var HaveTermAlreadyRegisteredDict = new Dictionary<string, string>();
            HaveTermAlreadyRegisteredDict.Add(ResManager.EN, "I already use the device but I want to control it from this device");
            HaveTermAlreadyRegisteredDict.Add(ResManager.CZ, "Zařízení již používám, ale chci jej ovládat z tohoto zařízení");
            HaveTermAlreadyRegisteredDict.Add(ResManager.PL, "Używam już urządzenia, ale chcę sterować  z tego urządzenia");
            HaveTermAlreadyRegisteredDict.Add(ResManager.DE, "Die Anlage verwende ich schon, ich will sie aber von dieser Anlage steuern.");

            ResManager.AddItemToDict(HaveTermAlreadyRegistered, HaveTermAlreadyRegisteredDict);

            // This entry follows the first-person options above, but its texts are plain action
            // labels.
            string UpdateNetworkSettingsOfExistingDevice = nameof(UpdateNetworkSettingsOfExistingDevice);
            var UpdateNetworkSettingsOfExistingDeviceDict = new Dictionary<string, string>();
            UpdateNetworkSettingsOfExistingDeviceDict.Add(ResManager.EN, "Change network settings");
            UpdateNetworkSettingsOfExistingDeviceDict.Add(ResManager.CZ, "Změnit nastavení sítě");
            UpdateNetworkSettingsOfExistingDeviceDict.Add(ResManager.PL, "Zmienić ustawienia sieciowe");
            // The German value begins with a space. Init does not trim it, so that leading space
            // is part of the registered text.
            UpdateNetworkSettingsOfExistingDeviceDict.Add(ResManager.DE, " die Netzwerkeinstellungen ändern.");

            ResManager.AddItemToDict(UpdateNetworkSettingsOfExistingDevice, UpdateNetworkSettingsOfExistingDeviceDict);

            // Heating and Cooling are a pair of one-word mode labels.
            string Heating = nameof(Heating);
            var HeatingDict = new Dictionary<string, string>();
            HeatingDict.Add(ResManager.EN, "Heating");
            HeatingDict.Add(ResManager.CZ, "Topení");
            HeatingDict.Add(ResManager.PL, "Grzanie");
            HeatingDict.Add(ResManager.DE, "Heizung");

            ResManager.AddItemToDict(Heating, HeatingDict);

            // Holiday, HolidayStart, HolidayUntil and PlaneHoliday form the holiday group, each
            // under its own key.
            string Holiday = nameof(Holiday);
            var HolidayDict = new Dictionary<string, string>();
            HolidayDict.Add(ResManager.EN, "Holiday");
            HolidayDict.Add(ResManager.CZ, "Dovolená");
            HolidayDict.Add(ResManager.PL, "Urlop");
            HolidayDict.Add(ResManager.DE, "Urlaub");

            ResManager.AddItemToDict(Holiday, HolidayDict);

            // HolidayStart and HolidayUntil end with a colon in every language. The Polish values
            // put a space before the colon.
            string HolidayStart = nameof(HolidayStart);
            var HolidayStartDict = new Dictionary<string, string>();
            HolidayStartDict.Add(ResManager.EN, "Holiday start:");
            HolidayStartDict.Add(ResManager.CZ, "Dovolená od:");
            HolidayStartDict.Add(ResManager.PL, "Urlop od :");
            HolidayStartDict.Add(ResManager.DE, "Urlaub ab:");

            ResManager.AddItemToDict(HolidayStart, HolidayStartDict);

            string HolidayUntil = nameof(HolidayUntil);
            var HolidayUntilDict = new Dictionary<string, string>();
            HolidayUntilDict.Add(ResManager.EN, "Holiday until:");
            HolidayUntilDict.Add(ResManager.CZ, "Dovolená do:");
            HolidayUntilDict.Add(ResManager.PL, "Urlop do :");
            HolidayUntilDict.Add(ResManager.DE, "Urlaub bis:");

            ResManager.AddItemToDict(HolidayUntil, HolidayUntilDict);

            // The key is spelled "Hystersis", while all four values are spelled correctly for
            // their language.
            string Hystersis = nameof(Hystersis);
            var HystersisDict = new Dictionary<string, string>();
            HystersisDict.Add(ResManager.EN, "Hysteresis");
            HystersisDict.Add(ResManager.CZ, "Hystereze");
            HystersisDict.Add(ResManager.PL, "Histereza");
            HystersisDict.Add(ResManager.DE, "Hysterese");

            ResManager.AddItemToDict(Hystersis, HystersisDict);

            string Import = nameof(Import);
            var ImportDict = new Dictionary<string, string>();
            ImportDict.Add(ResManager.EN, "Import");
            ImportDict.Add(ResManager.CZ, "Importovat");
            ImportDict.Add(ResManager.PL, "Importuj");
            ImportDict.Add(ResManager.DE, "Importieren");

            ResManager.AddItemToDict(Import, ImportDict);




            // This is a short error. The requirement and mismatch texts are PasswordRequirment and
            // PasswordsAreNotTheSame.
            string IncorrectPassword = nameof(IncorrectPassword);
            var IncorrectPasswordDict = new Dictionary<string, string>();
            IncorrectPasswordDict.Add(ResManager.EN, "Password is incorrect");
            IncorrectPasswordDict.Add(ResManager.CZ, "Neplatné heslo");
            IncorrectPasswordDict.Add(ResManager.PL, "Nieprawidłowe hasło");
            IncorrectPasswordDict.Add(ResManager.DE, "ungültiges Passwort");

            ResManager.AddItemToDict(IncorrectPassword, IncorrectPasswordDict);

            // InsertIpAddresInCorrectForm and its Pt32 variant share a first sentence. The variant
            // adds a bracketed hint about reading the IP address on the thermostat. Both keys keep
            // "Addres" as spelled.
            string InsertIpAddresInCorrectForm = nameof(InsertIpAddresInCorrectForm);
            var InsertIpAddresInCorrectFormDict = new Dictionary<string, string>();
            InsertIpAddresInCorrectFormDict.Add(ResManager.EN, "Enter the IP address in the correct format");
            InsertIpAddresInCorrectFormDict.Add(ResManager.CZ, "Vložte IP adresu ve správném formátu");
            InsertIpAddresInCorrectFormDict.Add(ResManager.PL, "Wprowadź adres IP w poprawnym formacie");
            InsertIpAddresInCorrectFormDict.Add(ResManager.DE, "Geben Sie die IP Adresse im richtigen Format ein");

            ResManager.AddItemToDict(InsertIpAddresInCorrectForm, InsertIpAddresInCorrectFormDict);

            string InsertIpAddresInCorrectFormPt32 = nameof(InsertIpAddresInCorrectFormPt32);
            var InsertIpAddresInCorrectFormPt32Dict = new Dictionary<string, string>();
            InsertIpAddresInCorrectFormPt32Dict.Add(ResManager.EN, "Enter the IP address in the correct format (the IP address is displayed in the thermostat several times by pressing Enter)");
            InsertIpAddresInCorrectFormPt32Dict.Add(ResManager.CZ, "Vložte IP adresu ve správném formátu (IP adresu je zobrazena v termostatu po několikanásobném stisknutí tl. Enter)");
            InsertIpAddresInCorrectFormPt32Dict.Add(ResManager.PL, "Wprowadź adres IP w poprawnym formacie ( IP jest wyświetlany po kilkakrotnym  naciśnięcie klawisza Enter w termostacie)");
            InsertIpAddresInCorrectFormPt32Dict.Add(ResManager.DE, "Geben Sie die IP Adresse im richtigen Format ein (IP Adresse wird im Thermostat nach dem mehrfachen Drücken der ENTER Taste angezeigt)");

            ResManager.AddItemToDict(InsertIpAddresInCorrectFormPt32, InsertIpAddresInCorrectFormPt32Dict);

            // This is the field label. The error wordings for a bad address are under NotValidIp,
            // WrongIpAddress and the InsertIpAddres entries.
            string IPAddress = nameof(IPAddress);
            var IPAddressDict = new Dictionary<string, string>();
            IPAddressDict.Add(ResManager.EN, "IP address");
            IPAddressDict.Add(ResManager.CZ, "IP adresa");
            IPAddressDict.Add(ResManager.PL, "Adres IP");
            IPAddressDict.Add(ResManager.DE, "IP Adresse");

            ResManager.AddItemToDict(IPAddress, IPAddressDict);

            // The slash in "winter/summer" appears in every language, and the German text reverses
            // the order ("Sommer-/Winterzeit").
            string IsAutoSummerTimeChange = nameof(IsAutoSummerTimeChange);
            var IsAutoSummerTimeChangeDict = new Dictionary<string, string>();
            IsAutoSummerTimeChangeDict.Add(ResManager.EN, "Automatic winter/summer time change");
            IsAutoSummerTimeChangeDict.Add(ResManager.CZ, "Automatická změna zimního/letního času");
            IsAutoSummerTimeChangeDict.Add(ResManager.PL, "Automatyczna zmiana czasu zimowego / letniego");
            IsAutoSummerTimeChangeDict.Add(ResManager.DE, "Automatisches Umschalten von Sommer-/Winterzeit");

            ResManager.AddItemToDict(IsAutoSummerTimeChange, IsAutoSummerTimeChangeDict);

            // KeybouardLock and KeybouardLockKey both keep the "Keybouard" spelling in the key.
            // The texts spell "keyboard" normally.
            string KeybouardLock = nameof(KeybouardLock);
            var KeybouardLockDict = new Dictionary<string, string>();
            KeybouardLockDict.Add(ResManager.EN, "Keyboard lock");
            KeybouardLockDict.Add(ResManager.CZ, "Zámek kláves");
            KeybouardLockDict.Add(ResManager.PL, "Blokada klawiatury");
            KeybouardLockDict.Add(ResManager.DE, "Tastensperre");

            ResManager.AddItemToDict(KeybouardLock, KeybouardLockDict);

            string KeybouardLockKey = nameof(KeybouardLockKey);
            var KeybouardLockKeyDict = new Dictionary<string, string>();
            KeybouardLockKeyDict.Add(ResManager.EN, "Keyboard lock key");
            KeybouardLockKeyDict.Add(ResManager.CZ, "Kód zámku kláves");
            KeybouardLockKeyDict.Add(ResManager.PL, "Kod blokady klawiatury");
            KeybouardLockKeyDict.Add(ResManager.DE, "Tastensperren Code");

            ResManager.AddItemToDict(KeybouardLockKey, KeybouardLockKeyDict);

            // All four texts say that the language changes only after the app restarts.
            string LangChangedToastText = nameof(LangChangedToastText);
            var LangChangedToastTextDict = new Dictionary<string, string>();
            LangChangedToastTextDict.Add(ResManager.EN, "Language of app will be changed after restarting app");
            LangChangedToastTextDict.Add(ResManager.CZ, "Jazyk bude změněn po restartu aplikace");
            LangChangedToastTextDict.Add(ResManager.PL, "Język zostanie zmieniony po ponownym uruchomieniu aplikacji");
            LangChangedToastTextDict.Add(ResManager.DE, "Die Sprache wird nach dem Restart der Applikation geändert.");

            ResManager.AddItemToDict(LangChangedToastText, LangChangedToastTextDict);

            // LanguageOfApp and LanguageOfDevice are parallel labels. The English values are
            // spelled "Laguage" and are stored as written.
            string LanguageOfApp = nameof(LanguageOfApp);
            var LanguageOfAppDict = new Dictionary<string, string>();
            LanguageOfAppDict.Add(ResManager.EN, "Laguage of application");
            LanguageOfAppDict.Add(ResManager.CZ, "Jazyk aplikace");
            LanguageOfAppDict.Add(ResManager.PL, "Język aplikacji");
            LanguageOfAppDict.Add(ResManager.DE, "Sprache der Applikation");

            ResManager.AddItemToDict(LanguageOfApp, LanguageOfAppDict);

            string LanguageOfDevice = nameof(LanguageOfDevice);
            var LanguageOfDeviceDict = new Dictionary<string, string>();
            LanguageOfDeviceDict.Add(ResManager.EN, "Laguage of device");
            LanguageOfDeviceDict.Add(ResManager.CZ, "Jazyk zařízení");
            LanguageOfDeviceDict.Add(ResManager.PL, "Język urządzenia");
            LanguageOfDeviceDict.Add(ResManager.DE, "Sprache der Anlage");

            ResManager.AddItemToDict(LanguageOfDevice, LanguageOfDeviceDict);


            // LoadData, Loaded and Loading are separate keys. The English "loaded" is lower-case
            // and the German "Einlesen" is a noun.
            string LoadData = nameof(LoadData);
            var LoadDataDict = new Dictionary<string, string>();
            LoadDataDict.Add(ResManager.EN, "Load data");
            LoadDataDict.Add(ResManager.CZ, "Načíst data");
            LoadDataDict.Add(ResManager.PL, "Pobierz dane");
            LoadDataDict.Add(ResManager.DE, "Daten einlesen");

            ResManager.AddItemToDict(LoadData, LoadDataDict);

            string Loaded = nameof(Loaded);
            var LoadedDict = new Dictionary<string, string>();
            LoadedDict.Add(ResManager.EN, "loaded");
            LoadedDict.Add(ResManager.CZ, "načteno");
            LoadedDict.Add(ResManager.PL, "załadowany");
            LoadedDict.Add(ResManager.DE, "eingelesen");

            ResManager.AddItemToDict(Loaded, LoadedDict);

            string Loading = nameof(Loading);
            var LoadingDict = new Dictionary<string, string>();
            LoadingDict.Add(ResManager.EN, "Loading");
            LoadingDict.Add(ResManager.CZ, "Načítání");
            LoadingDict.Add(ResManager.PL, "Ładowanie");
            LoadingDict.Add(ResManager.DE, "Einlesen");

            ResManager.AddItemToDict(Loading, LoadingDict);

            // The English value "Local connection" is shorter than the others, which say
            // "connection to the network".
            string LocalNetworkConnection = nameof(LocalNetworkConnection);
            var LocalNetworkConnectionDict = new Dictionary<string, string>();
            LocalNetworkConnectionDict.Add(ResManager.EN, "Local connection");
            LocalNetworkConnectionDict.Add(ResManager.CZ, "Připojení k síti");
            LocalNetworkConnectionDict.Add(ResManager.PL, "Połączenie z siecią");
            LocalNetworkConnectionDict.Add(ResManager.DE, "Anschluss an das Netz");

            ResManager.AddItemToDict(LocalNetworkConnection, LocalNetworkConnectionDict);

            // Login and Logout are a pair. The Czech and Polish values are reflexive verbs, while
            // the German values are nouns.
            string Login = nameof(Login);
            var LoginDict = new Dictionary<string, string>();
            LoginDict.Add(ResManager.EN, "Login");
            LoginDict.Add(ResManager.CZ, "Přihlásit se");
            LoginDict.Add(ResManager.PL, "Zaloguj się");
            LoginDict.Add(ResManager.DE, "Anmeldung");

            ResManager.AddItemToDict(Login, LoginDict);

            string Logout = nameof(Logout);
            var LogoutDict = new Dictionary<string, string>();
            LogoutDict.Add(ResManager.EN, "Logout");
            LogoutDict.Add(ResManager.CZ, "Odhlásit se");
            LogoutDict.Add(ResManager.PL, "Wyloguj się");
            LogoutDict.Add(ResManager.DE, "Abmelden");

            ResManager.AddItemToDict(Logout, LogoutDict);

            // This is the notice that pairs with BoilerMaintenance. The German value is
            // lower-case.
            string MaintenanceNeeded = nameof(MaintenanceNeeded);
            var MaintenanceNeededDict = new Dictionary<string, string>();
            MaintenanceNeededDict.Add(ResManager.EN, "Boiler maintenance needed");
            MaintenanceNeededDict.Add(ResManager.CZ, "Nutná údržba kotle");
            MaintenanceNeededDict.Add(ResManager.PL, "Wymagana konserwacja kotła");
            MaintenanceNeededDict.Add(ResManager.DE, "notwendige Kesselwartung");

            ResManager.AddItemToDict(MaintenanceNeeded, MaintenanceNeededDict);

            // All four values are "Manu". Like Auto, it gives the same text in every language.
            string Manu = nameof(Manu);
            var ManuDict = new Dictionary<string, string>();
            ManuDict.Add(ResManager.EN, "Manu");
            ManuDict.Add(ResManager.CZ, "Manu");
            ManuDict.Add(ResManager.PL, "Manu");
            ManuDict.Add(ResManager.DE, "Manu");

            ResManager.AddItemToDict(Manu, ManuDict);

            string Manual = nameof(Manual);
            var ManualDict = new Dictionary<string, string>();
            ManualDict.Add(ResManager.EN, "Manual mode");
            ManualDict.Add(ResManager.CZ, "Manuální režim");
            ManualDict.Add(ResManager.PL, "Tryb manualny");
            ManualDict.Add(ResManager.DE, "manueller Modus");

            ResManager.AddItemToDict(Manual, ManualDict);

            // This is a generic limit message. The number itself is not part of this text, unlike
            // MaxPasswordLengthExceeded and MaxSSIDLengthExceeded.
            string MaxCountExceeded = nameof(MaxCountExceeded);
            var MaxCountExceededDict = new Dictionary<string, string>();
            MaxCountExceededDict.Add(ResManager.EN, "Maximal number of items exceeded");
            MaxCountExceededDict.Add(ResManager.CZ, "Byl dosažen maximální poček prků");
            MaxCountExceededDict.Add(ResManager.PL, "Dodano max ilość elementów");
            MaxCountExceededDict.Add(ResManager.DE, "Maximale Zahl der Elemente wurde erreicht");

            ResManager.AddItemToDict(MaxCountExceeded, MaxCountExceededDict);

            // The limit 32 is written literally into every language here and in
            // MaxSSIDLengthExceeded. If the limit changes, all eight strings have to be updated by
            // hand.
            string MaxPasswordLengthExceeded = nameof(MaxPasswordLengthExceeded);
            var MaxPasswordLengthExceededDict = new Dictionary<string, string>();
            MaxPasswordLengthExceededDict.Add(ResManager.EN, "Max password length is 32");
            MaxPasswordLengthExceededDict.Add(ResManager.CZ, "Maximální délka hesla je 32");
            MaxPasswordLengthExceededDict.Add(ResManager.PL, "Maksymalna długość hasła wynosi 32");
            MaxPasswordLengthExceededDict.Add(ResManager.DE, "Die maximale Kennwortlänge beträgt 32");

            ResManager.AddItemToDict(MaxPasswordLengthExceeded, MaxPasswordLengthExceededDict);

            // This is the SSID limit text. The German and Polish values omit the word for
            // "length".
            string MaxSSIDLengthExceeded = nameof(MaxSSIDLengthExceeded);
            var MaxSSIDLengthExceededDict = new Dictionary<string, string>();
            MaxSSIDLengthExceededDict.Add(ResManager.EN, "Max SSID length is 32");
            MaxSSIDLengthExceededDict.Add(ResManager.CZ, "Maximální délka SSID je 32");
            MaxSSIDLengthExceededDict.Add(ResManager.PL, "Maksymalny SSID to 32");
            MaxSSIDLengthExceededDict.Add(ResManager.DE, "Die maximale SSID beträgt 32");

            ResManager.AddItemToDict(MaxSSIDLengthExceeded, MaxSSIDLengthExceededDict);

            // This belongs to the same heating-setup group as EarlyStart and the PI parameters.
            string MinStartTime = nameof(MinStartTime);
            var MinStartTimeDict = new Dictionary<string, string>();
            MinStartTimeDict.Add(ResManager.EN, "Minimal period switching-on heating");
            MinStartTimeDict.Add(ResManager.CZ, "Minimální doba zapnutí topného zařízení");
            MinStartTimeDict.Add(ResManager.PL, "Minimalny czas włączenia ogrzewania");
            MinStartTimeDict.Add(ResManager.DE, "Minimale Zeit der Einschaltung der Heizanlage");

            ResManager.AddItemToDict(MinStartTime, MinStartTimeDict);

            // All four values are "min.", with the full stop included.
            string MinutesShortcut = nameof(MinutesShortcut);
            var MinutesShortcutDict = new Dictionary<string, string>();
            MinutesShortcutDict.Add(ResManager.EN, "min.");
            MinutesShortcutDict.Add(ResManager.CZ, "min.");
            MinutesShortcutDict.Add(ResManager.PL, "min.");
            MinutesShortcutDict.Add(ResManager.DE, "min.");

            ResManager.AddItemToDict(MinutesShortcut, MinutesShortcutDict);

            // The English short form is two letters ("Mo"), while Friday, Saturday and Sunday use
            // three. The weekday shortcuts are not of one fixed length.
            string MondayShortcut = nameof(MondayShortcut);
            var MondayShortcutDict = new Dictionary<string, string>();
            MondayShortcutDict.Add(ResManager.EN, "Mo");
            MondayShortcutDict.Add(ResManager.CZ, "Po");
            MondayShortcutDict.Add(ResManager.PL, "Pn");
            MondayShortcutDict.Add(ResManager.DE, "Mo");

            ResManager.AddItemToDict(MondayShortcut, MondayShortcutDict);

            string MondayText = nameof(MondayText);
            var MondayTextDict = new Dictionary<string, string>();
            MondayTextDict.Add(ResManager.EN, "Monday");
            MondayTextDict.Add(ResManager.CZ, "Pondělí");
            MondayTextDict.Add(ResManager.PL, "Poniedziałek");
            MondayTextDict.Add(ResManager.DE, "Montag");

            ResManager.AddItemToDict(MondayText, MondayTextDict);

            // The English text names USB devices, while the other three say only that more than
            // one device is connected.
            string MoreThanOneDevConnected = nameof(MoreThanOneDevConnected);
            var MoreThanOneDevConnectedDict = new Dictionary<string, string>();
            MoreThanOneDevConnectedDict.Add(ResManager.EN, "More than one usb device is connected");
            MoreThanOneDevConnectedDict.Add(ResManager.CZ, "Je připojeno více zařízení");
            MoreThanOneDevConnectedDict.Add(ResManager.PL, "Wiele urządzeń jest podłączonych");
            MoreThanOneDevConnectedDict.Add(ResManager.DE, "Anschluss von mehreren Anlagen");

            ResManager.AddItemToDict(MoreThanOneDevConnected, MoreThanOneDevConnectedDict);

            // This key uses the "Mqtt" spelling; the English value says "Remote server" while the
            // others say just "server".
            string MqttServerIpAddressText = nameof(MqttServerIpAddressText);
            var MqttServerIpAddressTextDict = new Dictionary<string, string>();
            MqttServerIpAddressTextDict.Add(ResManager.EN, "Remote server IP address");
            MqttServerIpAddressTextDict.Add(ResManager.CZ, "IP adresa serveru");
            MqttServerIpAddressTextDict.Add(ResManager.PL, "Adres IP serwera");
            MqttServerIpAddressTextDict.Add(ResManager.DE, "IP Adresse des Servers");

            ResManager.AddItemToDict(MqttServerIpAddressText, MqttServerIpAddressTextDict);

            // The Czech and Polish texts ask for an existing address, and the English and German
            // ask for a valid one.
            string MustBeValidEmail = nameof(MustBeValidEmail);
            var MustBeValidEmailDict = new Dictionary<string, string>();
            MustBeValidEmailDict.Add(ResManager.EN, "Enter valid email address");
            MustBeValidEmailDict.Add(ResManager.CZ, "Vložte existující emailovou adresu");
            MustBeValidEmailDict.Add(ResManager.PL, "Wklej istniejący adres e-mail");
            MustBeValidEmailDict.Add(ResManager.DE, "Geben sie eine gültige Email-Adresse ein.");

            ResManager.AddItemToDict(MustBeValidEmail, MustBeValidEmailDict);

            // The Czech and Polish words mean a title or designation, while English and German use
            // "Name".
            string Name = nameof(Name);
            var NameDict = new Dictionary<string, string>();
            NameDict.Add(ResManager.EN, "Name");
            NameDict.Add(ResManager.CZ, "Název");
            NameDict.Add(ResManager.PL, "Nazwa");
            NameDict.Add(ResManager.DE, "Name");

            ResManager.AddItemToDict(Name, NameDict);

            // The key is spelled "NetwrorkConfiguration". Lookups must match it exactly.
            string NetwrorkConfiguration = nameof(NetwrorkConfiguration);
            var NetwrorkConfigurationDict = new Dictionary<string, string>();
            NetwrorkConfigurationDict.Add(ResManager.EN, "Network configuration");
            NetwrorkConfigurationDict.Add(ResManager.CZ, "Konfigurace sítě");
            NetwrorkConfigurationDict.Add(ResManager.PL, "Konfiguracja sieci");
            NetwrorkConfigurationDict.Add(ResManager.DE, "Netzkonfiguration");

            ResManager.AddItemToDict(NetwrorkConfiguration, NetwrorkConfigurationDict);

            // This prompt belongs to registration, while NewAccountPassword is a separate key from
            // PasswordVerify and PasswordRequirment.
            string NewAccountPassword = nameof(NewAccountPassword);
            var NewAccountPasswordDict = new Dictionary<string, string>();
            NewAccountPasswordDict.Add(ResManager.EN, "Choose your new account password");
            NewAccountPasswordDict.Add(ResManager.CZ, "Zvolte si heslo k novému účtu");
            NewAccountPasswordDict.Add(ResManager.PL, "Wybierz nowe hasło do konta");
            NewAccountPasswordDict.Add(ResManager.DE, "Wählen Sie ein Passwort für den Account.");

            ResManager.AddItemToDict(NewAccountPassword, NewAccountPasswordDict);

            // Next and Back are the navigation pair. The German "weiter" is lower-case.
            string Next = nameof(Next);
            var NextDict = new Dictionary<string, string>();
            NextDict.Add(ResManager.EN, "Next");
            NextDict.Add(ResManager.CZ, "Další");
            NextDict.Add(ResManager.PL, "Dalej");
            NextDict.Add(ResManager.DE, "weiter");

            ResManager.AddItemToDict(Next, NextDict);

            // Yes and No are separate keys, one registered near the end and one here.
            string No = nameof(No);
            var NoDict = new Dictionary<string, string>();
            NoDict.Add(ResManager.EN, "No");
            NoDict.Add(ResManager.CZ, "Ne");
            NoDict.Add(ResManager.PL, "Nie");
            NoDict.Add(ResManager.DE, "Nein");

            ResManager.AddItemToDict(No, NoDict);

            // NoDeviceAssociatedWithUser and NoDeviceConnected describe two different "no device"
            // cases, each with its own text.
            string NoDeviceAssociatedWithUser = nameof(NoDeviceAssociatedWithUser);
            var NoDeviceAssociatedWithUserDict = new Dictionary<string, string>();
            NoDeviceAssociatedWithUserDict.Add(ResManager.EN, "No device associated with user");
            NoDeviceAssociatedWithUserDict.Add(ResManager.CZ, "Uživatel nemá žádné zařízení");
            NoDeviceAssociatedWithUserDict.Add(ResManager.PL, "Użytkownik nie ma urządzenia");
            NoDeviceAssociatedWithUserDict.Add(ResManager.DE, "Der Benutzer hat keine Anlage.");

            ResManager.AddItemToDict(NoDeviceAssociatedWithUser, NoDeviceAssociatedWithUserDict);


            string NoDeviceConnected = nameof(NoDeviceConnected);
            var NoDeviceConnectedDict = new Dictionary<string, string>();
            NoDeviceConnectedDict.Add(ResManager.EN, "No device is connected");
            NoDeviceConnectedDict.Add(ResManager.CZ, "Zařízení není připojeno");
            NoDeviceConnectedDict.Add(ResManager.PL, "Urządzenie nie jest podłączone");
            NoDeviceConnectedDict.Add(ResManager.DE, "Die Anlage ist nicht angeschlossen.");

            ResManager.AddItemToDict(NoDeviceConnected, NoDeviceConnectedDict);

            // None and WifiCodingNone are different keys with different Czech, Polish and German
            // words ("Nic" against "Žádné", for example). The right key depends on the context.
            string None = nameof(None);
            var NoneDict = new Dictionary<string, string>();
            NoneDict.Add(ResManager.EN, "None");
            NoneDict.Add(ResManager.CZ, "Nic");
            NoneDict.Add(ResManager.PL, "Nic");
            NoneDict.Add(ResManager.DE, "nichts");

            ResManager.AddItemToDict(None, NoneDict);


            // NormalMode sits beside Automatic, Manual and PlaneHoliday as another mode name.
            string NormalMode = nameof(NormalMode);
            var NormalModeDict = new Dictionary<string, string>();
            NormalModeDict.Add(ResManager.EN, "Normal mode");
            NormalModeDict.Add(ResManager.CZ, "Normální režim");
            NormalModeDict.Add(ResManager.PL, "Tryb normalny");
            NormalModeDict.Add(ResManager.DE, "Normalmodus");

            ResManager.AddItemToDict(NormalMode, NormalModeDict);


            // The key is spelled "NotUseServicePassord", and that exact string is needed for
            // lookup.
            string NotUseServicePassord = nameof(NotUseServicePassord);
            var NotUseServicePassordDict = new Dictionary<string, string>();
            NotUseServicePassordDict.Add(ResManager.EN, "Not use service password");
            NotUseServicePassordDict.Add(ResManager.CZ, "Nepoužívat servisní heslo");
            NotUseServicePassordDict.Add(ResManager.PL, "Nie użyte hasło serwisowe");
            NotUseServicePassordDict.Add(ResManager.DE, "Servicepasswort nicht benutzen");

            ResManager.AddItemToDict(NotUseServicePassord, NotUseServicePassordDict);

            // This is the shortest of the IP error texts. WrongIpAddress says the address is set
            // wrongly, while this one says it is not valid.
            string NotValidIp = nameof(NotValidIp);
            var NotValidIpDict = new Dictionary<string, string>();
            NotValidIpDict.Add(ResManager.EN, "Not valid IP address");
            NotValidIpDict.Add(ResManager.CZ, "Nevalidní IP adresa");
            NotValidIpDict.Add(ResManager.PL, "Nieprawidłowy adres IP");
            NotValidIpDict.Add(ResManager.DE, "ungültige IP Adresse");

            ResManager.AddItemToDict(NotValidIp, NotValidIpDict);

            // The English value writes "doesnt" without an apostrophe, and it is stored that way.
            string NoWifiAdapterOnDevice = nameof(NoWifiAdapterOnDevice);
            var NoWifiAdapterOnDeviceDict = new Dictionary<string, string>();
            NoWifiAdapterOnDeviceDict.Add(ResManager.EN, "Device doesnt have WiFi adapter");
            NoWifiAdapterOnDeviceDict.Add(ResManager.CZ, "Zařízení nemá WiFi adaptér");
            NoWifiAdapterOnDeviceDict.Add(ResManager.PL, "Urządzenie nie ma karty sieci bezprzewodowej");
            NoWifiAdapterOnDeviceDict.Add(ResManager.DE, "Die Anlage hat keinen WiFi Adapter.");

            ResManager.AddItemToDict(NoWifiAdapterOnDevice, NoWifiAdapterOnDeviceDict);

            // Odd and Even are the two choices of OddEvenMode, registered under separate keys.
            string Odd = nameof(Odd);
            var OddDict = new Dictionary<string, string>();
            OddDict.Add(ResManager.EN, "Odd");
            OddDict.Add(ResManager.CZ, "Lichý");
            OddDict.Add(ResManager.PL, "Nieparzysty");
            OddDict.Add(ResManager.DE, "ungerade");

            ResManager.AddItemToDict(Odd, OddDict);

            // The slash separates the two week types in every language, and the order is even
            // before odd each time.
            string OddEvenMode = nameof(OddEvenMode);
            var OddEvenModeDict = new Dictionary<string, string>();
            OddEvenModeDict.Add(ResManager.EN, "Even / Odd week mode");
            OddEvenModeDict.Add(ResManager.CZ, "Režím Sudý / Lichý týden");
            OddEvenModeDict.Add(ResManager.PL, "Tryb tygodnia parzystego / nieparzystego");
            OddEvenModeDict.Add(ResManager.DE, "Gerade / Ungerade Woche Modus");

            ResManager.AddItemToDict(OddEvenMode, OddEvenModeDict);

            // OffSwitchText and OnSwitchText are short switch captions. The Polish values are cut
            // to four and three letters ("Wyłą", "Włą").
            string OffSwitchText = nameof(OffSwitchText);
            var OffSwitchTextDict = new Dictionary<string, string>();
            OffSwitchTextDict.Add(ResManager.EN, "Off");
            OffSwitchTextDict.Add(ResManager.CZ, "Vyp");
            OffSwitchTextDict.Add(ResManager.PL, "Wyłą");
            OffSwitchTextDict.Add(ResManager.DE, "Aus");

            ResManager.AddItemToDict(OffSwitchText, OffSwitchTextDict);

            // All four values are "OK". EmailSentConfirmText and the PressOkIfConnected texts
            // mention OK literally instead of using this entry.
            string Ok = nameof(Ok);
            var OkDict = new Dictionary<string, string>();
            OkDict.Add(ResManager.EN, "OK");
            OkDict.Add(ResManager.CZ, "OK");
            OkDict.Add(ResManager.PL, "OK");
            OkDict.Add(ResManager.DE, "OK");

            ResManager.AddItemToDict(Ok, OkDict);

            string OnSwitchText = nameof(OnSwitchText);
            var OnSwitchTextDict = new Dictionary<string, string>();
            OnSwitchTextDict.Add(ResManager.EN, "On");
            OnSwitchTextDict.Add(ResManager.CZ, "Zap");
            OnSwitchTextDict.Add(ResManager.PL, "Włą");
            OnSwitchTextDict.Add(ResManager.DE, "Ein");

            ResManager.AddItemToDict(OnSwitchText, OnSwitchTextDict);

            // This is a generic refusal. The German value is a full sentence with a full stop.
            string OperationNotValid = nameof(OperationNotValid);
            var OperationNotValidDict = new Dictionary<string, string>();
            OperationNotValidDict.Add(ResManager.EN, "Operation can not be performed");
            OperationNotValidDict.Add(ResManager.CZ, "Operaci nelze provést");
            OperationNotValidDict.Add(ResManager.PL, "Operacja nie może zostać wykonana");
            OperationNotValidDict.Add(ResManager.DE, "Den Vorgang kann man nicht durchführen.");

            ResManager.AddItemToDict(OperationNotValid, OperationNotValidDict);

            // Pair and Unpair are the two actions, and PutDeviceToPairMode holds the instruction
            // shown before pairing.
            string Pair = nameof(Pair);
            var PairDict = new Dictionary<string, string>();
            PairDict.Add(ResManager.EN, "Pair");
            PairDict.Add(ResManager.CZ, "Párovat");
            PairDict.Add(ResManager.PL, "Sparuj");
            PairDict.Add(ResManager.DE, "paaren");

            ResManager.AddItemToDict(Pair, PairDict);

            // The Password label and WifiNetworkPassword are different keys. This one is the bare
            // field name.
            string Password = nameof(Password);
            var PasswordDict = new Dictionary<string, string>();
            PasswordDict.Add(ResManager.EN, "Password");
            PasswordDict.Add(ResManager.CZ, "Heslo");
            PasswordDict.Add(ResManager.PL, "Hasło");
            PasswordDict.Add(ResManager.DE, "Passwort");

            ResManager.AddItemToDict(Password, PasswordDict);

            // The minimum of 8 is written literally into all four texts, so changing it means
            // editing each string.
            string PasswordRequirment = nameof(PasswordRequirment);
            var PasswordRequirmentDict = new Dictionary<string, string>();
            PasswordRequirmentDict.Add(ResManager.EN, "Password must have at least 8 characters");
            PasswordRequirmentDict.Add(ResManager.CZ, "Heslo musí mít alespoň 8 znaků");
            PasswordRequirmentDict.Add(ResManager.PL, "Hasło musi mieć co najmniej 8 znaków");
            PasswordRequirmentDict.Add(ResManager.DE, "Das Passwort muss mindestens 8 Symbole enthalten.");

            ResManager.AddItemToDict(PasswordRequirment, PasswordRequirmentDict);

            // PasswordVerify labels the repeat field, and PasswordsAreNotTheSame is the message
            // for when the two fields differ.
            string PasswordsAreNotTheSame = nameof(PasswordsAreNotTheSame);
            var PasswordsAreNotTheSameDict = new Dictionary<string, string>();
            PasswordsAreNotTheSameDict.Add(ResManager.EN, "Passwords are not the same");
            PasswordsAreNotTheSameDict.Add(ResManager.CZ, "Hesla nejsou stejná");
            PasswordsAreNotTheSameDict.Add(ResManager.PL, "Niezgodne hasło");
            PasswordsAreNotTheSameDict.Add(ResManager.DE, "Die Passwörter sind nicht identisch.");

            ResManager.AddItemToDict(PasswordsAreNotTheSame, PasswordsAreNotTheSameDict);

            string PasswordVerify = nameof(PasswordVerify);
            var PasswordVerifyDict = new Dictionary<string, string>();
            PasswordVerifyDict.Add(ResManager.EN, "Password verify");
            PasswordVerifyDict.Add(ResManager.CZ, "Potvrzení hesla");
            PasswordVerifyDict.Add(ResManager.PL, "Potwierdzenie hasła");
            PasswordVerifyDict.Add(ResManager.DE, "Bestätigung des Passworts");

            ResManager.AddItemToDict(PasswordVerify, PasswordVerifyDict);

            // The text ends with a colon in every language.
            string PasswordWasSendTo = nameof(PasswordWasSendTo);
            var PasswordWasSendToDict = new Dictionary<string, string>();
            PasswordWasSendToDict.Add(ResManager.EN, "New password was send to:");
            PasswordWasSendToDict.Add(ResManager.CZ, "Nové heslo bylo odesláno na:");
            PasswordWasSendToDict.Add(ResManager.PL, "Twoje nowe hasło zostało wysłane do:");
            PasswordWasSendToDict.Add(ResManager.DE, "Neues Passwort wurde gesendet an:");

            ResManager.AddItemToDict(PasswordWasSendTo, PasswordWasSendToDict);

            // This is the mirror of DeviceToPc. Here the Czech text does have spaces around the
            // arrow.
            string PcToDevice = nameof(PcToDevice);
            var PcToDeviceDict = new Dictionary<string, string>();
            PcToDeviceDict.Add(ResManager.EN, "Application -> Device");
            PcToDeviceDict.Add(ResManager.CZ, "Aplikace -> Zařízení");
            PcToDeviceDict.Add(ResManager.PL, "Aplikacje -> Urządzenie");
            PcToDeviceDict.Add(ResManager.DE, "Applikation -> Anlage");

            ResManager.AddItemToDict(PcToDevice, PcToDeviceDict);

            // The German value is a present-tense sentence, while the Czech and Polish values say
            // that permission was denied.
            string PermissionNotAccepted = nameof(PermissionNotAccepted);
            var PermissionNotAcceptedDict = new Dictionary<string, string>();
            PermissionNotAcceptedDict.Add(ResManager.EN, "Permission not accepted");
            PermissionNotAcceptedDict.Add(ResManager.CZ, "Oprávnění odepřeno");
            PermissionNotAcceptedDict.Add(ResManager.PL, "Odmowa uprawnień");
            PermissionNotAcceptedDict.Add(ResManager.DE, "Die Berechtigung wird nicht akzeptiert.");

            ResManager.AddItemToDict(PermissionNotAccepted, PermissionNotAcceptedDict);

            // The CZ, PL and DE values say "your phone number", while the English says just "Phone
            // number".
            string PhoneNumber = nameof(PhoneNumber);
            var PhoneNumberDict = new Dictionary<string, string>();
            PhoneNumberDict.Add(ResManager.EN, "Phone number");
            PhoneNumberDict.Add(ResManager.CZ, "Vaše telefonní číslo");
            PhoneNumberDict.Add(ResManager.PL, "Twój numer telefonu");
            PhoneNumberDict.Add(ResManager.DE, "Ihre Telefonnummer");

            ResManager.AddItemToDict(PhoneNumber, PhoneNumberDict);

            // PiBandwidth, PiIntervalLength, PiRegulation, PiShortcut and PidShortcut make up the
            // PI/PID group. Only PiRegulation, PiBandwidth and PiIntervalLength are translated.
            string PiBandwidth = nameof(PiBandwidth);
            var PiBandwidthDict = new Dictionary<string, string>();
            PiBandwidthDict.Add(ResManager.EN, "Proportionality zone");
            PiBandwidthDict.Add(ResManager.CZ, "Pásmo proporcionality");
            PiBandwidthDict.Add(ResManager.PL, "Pasmo proporcjonalne");
            PiBandwidthDict.Add(ResManager.DE, "Proportionalitätsbereich");

            ResManager.AddItemToDict(PiBandwidth, PiBandwidthDict);

            string PickDevice = nameof(PickDevice);
            var PickDeviceDict = new Dictionary<string, string>();
            PickDeviceDict.Add(ResManager.EN, "Pick device");
            PickDeviceDict.Add(ResManager.CZ, "Vyberte zařízení");
            PickDeviceDict.Add(ResManager.PL, "Wybierz urządzenie");
            PickDeviceDict.Add(ResManager.DE, "Wählen Sie die Anlage.");

            ResManager.AddItemToDict(PickDevice, PickDeviceDict);

            // PidShortcut and PiShortcut have the same value in every language, "PID" and "PI"
            // respectively.
            string PidShortcut = nameof(PidShortcut);
            var PidShortcutDict = new Dictionary<string, string>();
            PidShortcutDict.Add(ResManager.EN, "PID");
            PidShortcutDict.Add(ResManager.CZ, "PID");
            PidShortcutDict.Add(ResManager.PL, "PID");
            PidShortcutDict.Add(ResManager.DE, "PID");

            ResManager.AddItemToDict(PidShortcut, PidShortcutDict);

            string PiIntervalLength = nameof(PiIntervalLength);
            var PiIntervalLengthDict = new Dictionary<string, string>();
            PiIntervalLengthDict.Add(ResManager.EN, "Time period of regulation");
            PiIntervalLengthDict.Add(ResManager.CZ, "Časový úsek regulace");
            PiIntervalLengthDict.Add(ResManager.PL, "Czasowy odcinek regulacji");
            PiIntervalLengthDict.Add(ResManager.DE, "Zeitintervall der Regulation");

            ResManager.AddItemToDict(PiIntervalLength, PiIntervalLengthDict);

            string PiRegulation = nameof(PiRegulation);
            var PiRegulationDict = new Dictionary<string, string>();
            PiRegulationDict.Add(ResManager.EN, "PI regulation");
            PiRegulationDict.Add(ResManager.CZ, "PI regulace");
            PiRegulationDict.Add(ResManager.PL, "PI regulacja");
            PiRegulationDict.Add(ResManager.DE, "PI Regelung");

            ResManager.AddItemToDict(PiRegulation, PiRegulationDict);

            string PiShortcut = nameof(PiShortcut);
            var PiShortcutDict = new Dictionary<string, string>();
            PiShortcutDict.Add(ResManager.EN, "PI");
            PiShortcutDict.Add(ResManager.CZ, "PI");
            PiShortcutDict.Add(ResManager.PL, "PI");
            PiShortcutDict.Add(ResManager.DE, "PI");

            ResManager.AddItemToDict(PiShortcut, PiShortcutDict);

            // The key says PlaneHoliday, and the texts say "holiday mode".
            string PlaneHoliday = nameof(PlaneHoliday);
            var PlaneHolidayDict = new Dictionary<string, string>();
            PlaneHolidayDict.Add(ResManager.EN, "Holiday mode");
            PlaneHolidayDict.Add(ResManager.CZ, "Režim dovolené");
            PlaneHolidayDict.Add(ResManager.PL, "Tryb urlopowy");
            PlaneHolidayDict.Add(ResManager.DE, "Modus Urlaub");

            ResManager.AddItemToDict(PlaneHoliday, PlaneHolidayDict);

            // This is the refusal message for the two consent entries at the top of the table.
            // Czech, Polish and German speak of the application's conditions.
            string PolicyMustBeAccepted = nameof(PolicyMustBeAccepted);
            var PolicyMustBeAcceptedDict = new Dictionary<string, string>();
            PolicyMustBeAcceptedDict.Add(ResManager.EN, "Policy must be accepted");
            PolicyMustBeAcceptedDict.Add(ResManager.CZ, "Musíte příjmout podmínky aplikace");
            PolicyMustBeAcceptedDict.Add(ResManager.PL, "Musisz zaakceptować warunki aplikacji");
            PolicyMustBeAcceptedDict.Add(ResManager.DE, "Sie müssen die Bedingungen der Applikation annehmen.");

            ResManager.AddItemToDict(PolicyMustBeAccepted, PolicyMustBeAcceptedDict);

            // All four values are "Port". WrongPort holds the matching error.
            string Port = nameof(Port);
            var PortDict = new Dictionary<string, string>();
            PortDict.Add(ResManager.EN, "Port");
            PortDict.Add(ResManager.CZ, "Port");
            PortDict.Add(ResManager.PL, "Port");
            PortDict.Add(ResManager.DE, "Port");

            ResManager.AddItemToDict(Port, PortDict);

            // PressOkIfConnectedPh, Pt32 and Pt41 mirror the three ConfigureUsingWifiIntroText
            // variants. They write the network name without the space used there. The English Ph
            // text also has a different word order from the other two.
            string PressOkIfConnectedPh = nameof(PressOkIfConnectedPh);
            var PressOkIfConnectedPhDict = new Dictionary<string, string>();
            PressOkIfConnectedPhDict.Add(ResManager.EN, "If you are connected PHWiFi_xxxxxx to network press OK");
            PressOkIfConnectedPhDict.Add(ResManager.CZ, "Pokud jste připojeni k síti PHWiFi_xxxxxx, stiskněte OK");
            PressOkIfConnectedPhDict.Add(ResManager.PL, "Jeśli jesteś podłączony do sieci PHWiFi_xxxxxx, naciśnij OK");
            PressOkIfConnectedPhDict.Add(ResManager.DE, "Wenn sie an das Netzwerk PHWiFi_xxxxxx angeschlossen sind, drücken Sie OK Taste.");

            ResManager.AddItemToDict(PressOkIfConnectedPh, PressOkIfConnectedPhDict);

            string PressOkIfConnectedPt32 = nameof(PressOkIfConnectedPt32);
            var PressOkIfConnectedPt32Dict = new Dictionary<string, string>();
            PressOkIfConnectedPt32Dict.Add(ResManager.EN, "If you are connected to PTWiFi_xxxxxx network press OK");
            PressOkIfConnectedPt32Dict.Add(ResManager.CZ, "Pokud jste připojeni k síti PTWiFi_xxxxxx, stiskněte OK");
            PressOkIfConnectedPt32Dict.Add(ResManager.PL, "Jeśli jesteś podłączony do sieci PTWiFi_xxxxxx, naciśnij OK");
            PressOkIfConnectedPt32Dict.Add(ResManager.DE, "Wenn sie an das Netzwerk PTWiFi_xxxxxx angeschlossen sind, drücken Sie OK Taste.");

            ResManager.AddItemToDict(PressOkIfConnectedPt32, PressOkIfConnectedPt32Dict);

            string PressOkIfConnectedPt41 = nameof(PressOkIfConnectedPt41);
            var PressOkIfConnectedPt41Dict = new Dictionary<string, string>();
            PressOkIfConnectedPt41Dict.Add(ResManager.EN, "If you are connected to FHWiFi_xxxxxx network press OK");
            PressOkIfConnectedPt41Dict.Add(ResManager.CZ, "Pokud jste připojeni k síti FHWiFi_xxxxxx, stiskněte OK");
            PressOkIfConnectedPt41Dict.Add(ResManager.PL, "Jeśli jesteś podłączony do sieci FHWiFi_xxxxxx, naciśnij OK");
            PressOkIfConnectedPt41Dict.Add(ResManager.DE, "Wenn sie an das Netzwerk FHWiFi_xxxxxx angeschlossen sind, drücken Sie OK Taste.");

            ResManager.AddItemToDict(PressOkIfConnectedPt41, PressOkIfConnectedPt41Dict);

            // Profile is one word in every language, and its Czech, Polish and German values are
            // the same string.
            string Profile = nameof(Profile);
            var ProfileDict = new Dictionary<string, string>();
            ProfileDict.Add(ResManager.EN, "Profile");
            ProfileDict.Add(ResManager.CZ, "Profil");
            ProfileDict.Add(ResManager.PL, "Profil");
            ProfileDict.Add(ResManager.DE, "Profil");

            ResManager.AddItemToDict(Profile, ProfileDict);

            // The local named Program only supplies the key "Program". The German value adds a
            // second "m".
            string Program = nameof(Program);
            var ProgramDict = new Dictionary<string, string>();
            ProgramDict.Add(ResManager.EN, "Program");
            ProgramDict.Add(ResManager.CZ, "Program");
            ProgramDict.Add(ResManager.PL, "Program");
            ProgramDict.Add(ResManager.DE, "Programm");

            ResManager.AddItemToDict(Program, ProgramDict);

            // The Czech, Polish and German values speak of a learning mode, while the English says
            // pair mode.
            string PutDeviceToPairMode = nameof(PutDeviceToPairMode);
            var PutDeviceToPairModeDict = new Dictionary<string, string>();
            PutDeviceToPairModeDict.Add(ResManager.EN, "Activate pair mode in device");
            PutDeviceToPairModeDict.Add(ResManager.CZ, "Aktivujte režim učení na zařízení");
            PutDeviceToPairModeDict.Add(ResManager.PL, "Aktywuj tryb nauki na swoim urządzeniu");
            PutDeviceToPairModeDict.Add(ResManager.DE, "Aktivieren Sie den Lern- Modus in der Anlage.");

            ResManager.AddItemToDict(PutDeviceToPairMode, PutDeviceToPairModeDict);

            // The Czech value says the queue overflowed, while the others say it is full.
            string QueueIsFull = nameof(QueueIsFull);
            var QueueIsFullDict = new Dictionary<string, string>();
            QueueIsFullDict.Add(ResManager.EN, "Device queue is full");
            QueueIsFullDict.Add(ResManager.CZ, "Přetekla fronta v zařízení");
            QueueIsFullDict.Add(ResManager.PL, "W urządzeniu pełna kolejka");
            QueueIsFullDict.Add(ResManager.DE, "Die Wartenschlange in der Anlage ist voll.");

            ResManager.AddItemToDict(QueueIsFull, QueueIsFullDict);

            // The German value is a noun, "Registration", not a verb.
            string Register = nameof(Register);
            var RegisterDict = new Dictionary<string, string>();
            RegisterDict.Add(ResManager.EN, "Register");
            RegisterDict.Add(ResManager.CZ, "Registrovat se");
            RegisterDict.Add(ResManager.PL, "Zarejestruj się");
            RegisterDict.Add(ResManager.DE, "Registration");

            ResManager.AddItemToDict(Register, RegisterDict);

            // RegisterForFcm and UnregisterFromFcm are a pair about push notifications. All four
            // languages mention "push".
            string RegisterForFcm = nameof(RegisterForFcm);
            var RegisterForFcmDict = new Dictionary<string, string>();
            RegisterForFcmDict.Add(ResManager.EN, "Register for push notifications");
            RegisterForFcmDict.Add(ResManager.CZ, "Registrovat se k příjmu push notifikací");
            RegisterForFcmDict.Add(ResManager.PL, "Zarejestruj się, aby otrzymywać powiadomienia push");
            RegisterForFcmDict.Add(ResManager.DE, "Registrieren Sie sich für Push-Benachrichtigungen");

            ResManager.AddItemToDict(RegisterForFcm, RegisterForFcmDict);

            // RegulationFunction, RegulationMode and RegulationType are three keys with three
            // different nouns. They are not interchangeable.
            string RegulationFunction = nameof(RegulationFunction);
            var RegulationFunctionDict = new Dictionary<string, string>();
            RegulationFunctionDict.Add(ResManager.EN, "Regulation function");
            RegulationFunctionDict.Add(ResManager.CZ, "Funkce regulace");
            RegulationFunctionDict.Add(ResManager.PL, "Funkcje regulacji");
            RegulationFunctionDict.Add(ResManager.DE, "Regulationsfunktion");

            ResManager.AddItemToDict(RegulationFunction, RegulationFunctionDict);

            string RegulationMode = nameof(RegulationMode);
            var RegulationModeDict = new Dictionary<string, string>();
            RegulationModeDict.Add(ResManager.EN, "Regulation mode");
            RegulationModeDict.Add(ResManager.CZ, "Mód regulace");
            RegulationModeDict.Add(ResManager.PL, "Tryb sterowania");
            RegulationModeDict.Add(ResManager.DE, "Modus Regulation");

            ResManager.AddItemToDict(RegulationMode, RegulationModeDict);

            string RegulationType = nameof(RegulationType);
            var RegulationTypeDict = new Dictionary<string, string>();
            RegulationTypeDict.Add(ResManager.EN, "Regulation type");
            RegulationTypeDict.Add(ResManager.CZ, "Typ regulace");
            RegulationTypeDict.Add(ResManager.PL, "Typ regulacji");
            RegulationTypeDict.Add(ResManager.DE, "Typ der Regulation");

            ResManager.AddItemToDict(RegulationType, RegulationTypeDict);

            // RemoveAnotherUserFromDeviceConfirm and RemoveSelectedUserFromDeviceConfirm both
            // confirm removing a device from an account. The first warns about the selected user,
            // and the second warns the current user.
            string RemoveAnotherUserFromDeviceConfirm = nameof(RemoveAnotherUserFromDeviceConfirm);
            var RemoveAnotherUserFromDeviceConfirmDict = new Dictionary<string, string>();
            RemoveAnotherUserFromDeviceConfirmDict.Add(ResManager.EN, "Remove this device from your account? The selected user will no longer be able to control the device remotely!");
            RemoveAnotherUserFromDeviceConfirmDict.Add(ResManager.CZ, "Odebrat toto zařízení z účtu? Vybraný uživatel již nebude moci zařízení vzdáleně ovládat!");
            RemoveAnotherUserFromDeviceConfirmDict.Add(ResManager.PL, "Czy na pewno chcesz usunąć ten urządzenia z konta? Wybrany użytkownik nie będzie mógł nim zdalnie sterować.");
            RemoveAnotherUserFromDeviceConfirmDict.Add(ResManager.DE, "Wollen Sie wirklich diesen Anlage von dem Account trennen? Der gewählte Benutzer kann dann den Anlage nicht mehr fernsteuern!");

            ResManager.AddItemToDict(RemoveAnotherUserFromDeviceConfirm, RemoveAnotherUserFromDeviceConfirmDict);

            // This is the action label that goes with the confirmation text that follows.
            string RemoveMeFromTheDevice = nameof(RemoveMeFromTheDevice);
            var RemoveMeFromTheDeviceDict = new Dictionary<string, string>();
            RemoveMeFromTheDeviceDict.Add(ResManager.EN, "Remove the device from my account");
            RemoveMeFromTheDeviceDict.Add(ResManager.CZ, "Odebrat toto zařízení z mého účtu");
            RemoveMeFromTheDeviceDict.Add(ResManager.PL, "Usuń to urządzenie z mojego konta");
            RemoveMeFromTheDeviceDict.Add(ResManager.DE, "Diese Anlage von meinem Account entfernen.");

            ResManager.AddItemToDict(RemoveMeFromTheDevice, RemoveMeFromTheDeviceDict);

            string RemoveSelectedUserFromDeviceConfirm = nameof(RemoveSelectedUserFromDeviceConfirm);
            var RemoveSelectedUserFromDeviceConfirmDict = new Dictionary<string, string>();
            RemoveSelectedUserFromDeviceConfirmDict.Add(ResManager.EN, "Are you sure you want to remove this device from your account? You will no longer be able to control the device remotely!");
            RemoveSelectedUserFromDeviceConfirmDict.Add(ResManager.CZ, "Opravdu si přejete odebrat tento zařízení ze svého účtu? Zařízení již nebudete moci vzdáleně ovládat!");
            RemoveSelectedUserFromDeviceConfirmDict.Add(ResManager.PL, "Czy na pewno chcesz usunąć ten urządzenia ze swojego konta? Nie będziesz już w stanie nim zdalnie sterować .");
            RemoveSelectedUserFromDeviceConfirmDict.Add(ResManager.DE, "Wollen Sie wirklich diesen Anlage von ihrem Account trennen?  Sie können dann den Anlage nicht mehr fernsteuern!");

            ResManager.AddItemToDict(RemoveSelectedUserFromDeviceConfirm, RemoveSelectedUserFromDeviceConfirmDict);

            // Rename and RenameProgram are separate keys. The German verb is lower-case only in
            // the bare form.
            string Rename = nameof(Rename);
            var RenameDict = new Dictionary<string, string>();
            RenameDict.Add(ResManager.EN, "Rename");
            RenameDict.Add(ResManager.CZ, "Přejmenovat");
            RenameDict.Add(ResManager.PL, "Zmień nazwę");
            RenameDict.Add(ResManager.DE, "umbenennen");

            ResManager.AddItemToDict(Rename, RenameDict);

            string RenameProgram = nameof(RenameProgram);
            var RenameProgramDict = new Dictionary<string, string>();
            RenameProgramDict.Add(ResManager.EN, "Rename program");
            RenameProgramDict.Add(ResManager.CZ, "Přejmenovat program");
            RenameProgramDict.Add(ResManager.PL, "Zmień nazwę programu");
            RenameProgramDict.Add(ResManager.DE, "Programm umbenennen");

            ResManager.AddItemToDict(RenameProgram, RenameProgramDict);

            // The German value is lower-case.
            string RequiredField = nameof(RequiredField);
            var RequiredFieldDict = new Dictionary<string, string>();
            RequiredFieldDict.Add(ResManager.EN, "Required field");
            RequiredFieldDict.Add(ResManager.CZ, "Vyžadovaná položka");
            RequiredFieldDict.Add(ResManager.PL, "Wymagana pozycja");
            RequiredFieldDict.Add(ResManager.DE, "geforderter Eintrag");

            ResManager.AddItemToDict(RequiredField, RequiredFieldDict);

            // The German value reads as "send back", but it is stored exactly as written.
            string ResendEmail = nameof(ResendEmail);
            var ResendEmailDict = new Dictionary<string, string>();
            ResendEmailDict.Add(ResManager.EN, "Resend email");
            ResendEmailDict.Add(ResManager.CZ, "Odeslat email znovu");
            ResendEmailDict.Add(ResManager.PL, "Wyślij email ponownie");
            ResendEmailDict.Add(ResManager.DE, "E-Mail zurücksenden");

            ResManager.AddItemToDict(ResendEmail, ResendEmailDict);

            // Retry is one word in English and a short phrase in the other three languages.
            string Retry = nameof(Retry);
            var RetryDict = new Dictionary<string, string>();
            RetryDict.Add(ResManager.EN, "Retry");
            RetryDict.Add(ResManager.CZ, "Zkusit znovu");
            RetryDict.Add(ResManager.PL, "Spróbuj ponownie");
            RetryDict.Add(ResManager.DE, "erneut versuchen");

            ResManager.AddItemToDict(Retry, RetryDict);

            // The key is used exactly as it stands. The texts say the WiFi module did not respond,
            // close to DeviceIsNotRespondingToWifiModul, but under a separate key.
            string SamsungModulDidNotResponse = nameof(SamsungModulDidNotResponse);
            var SamsungModulDidNotResponseDict = new Dictionary<string, string>();
            SamsungModulDidNotResponseDict.Add(ResManager.EN, "Wifi modul did not send response");
            SamsungModulDidNotResponseDict.Add(ResManager.CZ, "Wifi modul neodpovídá");
            SamsungModulDidNotResponseDict.Add(ResManager.PL, "Moduł Wi-Fi nie odpowiada");
            SamsungModulDidNotResponseDict.Add(ResManager.DE, "WiFi Modul reagiert nicht");

            ResManager.AddItemToDict(SamsungModulDidNotResponse, SamsungModulDidNotResponseDict);

            // The Czech and Polish values ("So") match each other, and the German Sunday short
            // form is also "So", so the same short string means different days depending on the
            // language.
            string SaturdayShortcut = nameof(SaturdayShortcut);
            var SaturdayShortcutDict = new Dictionary<string, string>();
            SaturdayShortcutDict.Add(ResManager.EN, "Sat");
            SaturdayShortcutDict.Add(ResManager.CZ, "So");
            SaturdayShortcutDict.Add(ResManager.PL, "So");
            SaturdayShortcutDict.Add(ResManager.DE, "Sa");

            ResManager.AddItemToDict(SaturdayShortcut, SaturdayShortcutDict);

            string SaturdayText = nameof(SaturdayText);
            var SaturdayTextDict = new Dictionary<string, string>();
            SaturdayTextDict.Add(ResManager.EN, "Saturday");
            SaturdayTextDict.Add(ResManager.CZ, "Sobota");
            SaturdayTextDict.Add(ResManager.PL, "Sobota");
            SaturdayTextDict.Add(ResManager.DE, "Samstag");

            ResManager.AddItemToDict(SaturdayText, SaturdayTextDict);

            // Save and Saving share the German value "Speichern", so in German the button and the
            // progress state read the same.
            string Save = nameof(Save);
            var SaveDict = new Dictionary<string, string>();
            SaveDict.Add(ResManager.EN, "Save");
            SaveDict.Add(ResManager.CZ, "Uložit");
            SaveDict.Add(ResManager.PL, "Zapisać");
            SaveDict.Add(ResManager.DE, "Speichern");

            ResManager.AddItemToDict(Save, SaveDict);

            string SaveChanges = nameof(SaveChanges);
            var SaveChangesDict = new Dictionary<string, string>();
            SaveChangesDict.Add(ResManager.EN, "Save changes");
            SaveChangesDict.Add(ResManager.CZ, "Uložit změny");
            SaveChangesDict.Add(ResManager.PL, "Zapisz zmiany");
            SaveChangesDict.Add(ResManager.DE, "Änderungen speichern");

            ResManager.AddItemToDict(SaveChanges, SaveChangesDict);


            // This is a label for keeping history data, phrased as an option.
            string SaveHistory = nameof(SaveHistory);
            var SaveHistoryDict = new Dictionary<string, string>();
            SaveHistoryDict.Add(ResManager.EN, "Save history data");
            SaveHistoryDict.Add(ResManager.CZ, "Ukládat historická data");
            SaveHistoryDict.Add(ResManager.PL, "Zapisz dane historii");
            SaveHistoryDict.Add(ResManager.DE, "Speichern Sie Verlaufsdaten");

            ResManager.AddItemToDict(SaveHistory, SaveHistoryDict);

            string Saving = nameof(Saving);
            var SavingDict = new Dictionary<string, string>();
            SavingDict.Add(ResManager.EN, "Saving");
            SavingDict.Add(ResManager.CZ, "Ukládání");
            SavingDict.Add(ResManager.PL, "Zapisywanie");
            SavingDict.Add(ResManager.DE, "Speichern");

            ResManager.AddItemToDict(Saving, SavingDict);

            // The key carries both the WifiEther and Loading endings.
            string SearchingForNetworksWifiEtherLoading = nameof(SearchingForNetworksWifiEtherLoading);
            var SearchingForNetworksWifiEtherLoadingDict = new Dictionary<string, string>();
            SearchingForNetworksWifiEtherLoadingDict.Add(ResManager.EN, "Searching for available networks");
            SearchingForNetworksWifiEtherLoadingDict.Add(ResManager.CZ, "Vyhledávání dostupných sítí");
            SearchingForNetworksWifiEtherLoadingDict.Add(ResManager.PL, "Wyszukaj dostępne sieci");
            SearchingForNetworksWifiEtherLoadingDict.Add(ResManager.DE, "Suche verfügbarer Netze");

            ResManager.AddItemToDict(SearchingForNetworksWifiEtherLoading, SearchingForNetworksWifiEtherLoadingDict);

            // This is a short prompt. The German value ends with a full stop.
            string SelectTime = nameof(SelectTime);
            var SelectTimeDict = new Dictionary<string, string>();
            SelectTimeDict.Add(ResManager.EN, "Select time");
            SelectTimeDict.Add(ResManager.CZ, "Vyberte čas");
            SelectTimeDict.Add(ResManager.PL, "Wybierz czas");
            SelectTimeDict.Add(ResManager.DE, "Wählen Sie die Zeit.");


            ResManager.AddItemToDict(SelectTime, SelectTimeDict);

            // Only the German value ends with a colon, while the other three end without
            // punctuation.
            string SendEmailAlsoTo = nameof(SendEmailAlsoTo);
            var SendEmailAlsoToDict = new Dictionary<string, string>();
            SendEmailAlsoToDict.Add(ResManager.EN, "Send email also to");
            SendEmailAlsoToDict.Add(ResManager.CZ, "Poslílat emaily také na");
            SendEmailAlsoToDict.Add(ResManager.PL, "Wyślij też e-maile do");
            SendEmailAlsoToDict.Add(ResManager.DE, "Senden der Emails auch an:");

            ResManager.AddItemToDict(SendEmailAlsoTo, SendEmailAlsoToDict);

            // SendingData is the generic progress text. SendingDataToDeviceLoading names the
            // device as the target.
            string SendingData = nameof(SendingData);
            var SendingDataDict = new Dictionary<string, string>();
            SendingDataDict.Add(ResManager.EN, "Sending data");
            SendingDataDict.Add(ResManager.CZ, "Odesílání dat");
            SendingDataDict.Add(ResManager.PL, "Przesyłanie danych");
            SendingDataDict.Add(ResManager.DE, "Datenübertragung");

            ResManager.AddItemToDict(SendingData, SendingDataDict);

            string SendingDataToDeviceLoading = nameof(SendingDataToDeviceLoading);
            var SendingDataToDeviceLoadingDict = new Dictionary<string, string>();
            SendingDataToDeviceLoadingDict.Add(ResManager.EN, "Sending data to device");
            SendingDataToDeviceLoadingDict.Add(ResManager.CZ, "Odeslání dat do zařízení");
            SendingDataToDeviceLoadingDict.Add(ResManager.PL, "Wysłanie danych do urządzenia");
            SendingDataToDeviceLoadingDict.Add(ResManager.DE, "Das Senden der Daten zur Anlage.");

            ResManager.AddItemToDict(SendingDataToDeviceLoading, SendingDataToDeviceLoadingDict);

            // This is the failure text for sending. The German value is a past-tense sentence with
            // a full stop.
            string SendMessageFailed = nameof(SendMessageFailed);
            var SendMessageFailedDict = new Dictionary<string, string>();
            SendMessageFailedDict.Add(ResManager.EN, "Send message failed");
            SendMessageFailedDict.Add(ResManager.CZ, "Odeslání zprávy se nezdařilo");
            SendMessageFailedDict.Add(ResManager.PL, "Nie udało się wysłać wiadomości");
            SendMessageFailedDict.Add(ResManager.DE, "Die Nachricht wurde nicht gesendet.");

            ResManager.AddItemToDict(SendMessageFailed, SendMessageFailedDict);

            // The Czech value is spelled "Seriové", and it is stored as written.
            string SerialNumber = nameof(SerialNumber);
            var SerialNumberDict = new Dictionary<string, string>();
            SerialNumberDict.Add(ResManager.EN, "Serial Number");
            SerialNumberDict.Add(ResManager.CZ, "Seriové číslo");
            SerialNumberDict.Add(ResManager.PL, "Numer seryjny");
            SerialNumberDict.Add(ResManager.DE, "Seriennummer");

            ResManager.AddItemToDict(SerialNumber, SerialNumberDict);

            // The key is spelled "SerivceNotSupported". Lookups must use that spelling.
            string SerivceNotSupported = nameof(SerivceNotSupported);
            var SerivceNotSupportedDict = new Dictionary<string, string>();
            SerivceNotSupportedDict.Add(ResManager.EN, "Service is not supported");
            SerivceNotSupportedDict.Add(ResManager.CZ, "Služba není podporována");
            SerivceNotSupportedDict.Add(ResManager.PL, "Usługa nie jest obsługiwana");
            SerivceNotSupportedDict.Add(ResManager.DE, "Der Dienst wird nicht unterstützt.");

            ResManager.AddItemToDict(SerivceNotSupported, SerivceNotSupportedDict);

            // This is the field label. EnterServiceMode, ChangeServicePassword and
            // NotUseServicePassord sit around it.
            string ServicePassword = nameof(ServicePassword);
            var ServicePasswordDict = new Dictionary<string, string>();
            ServicePasswordDict.Add(ResManager.EN, "Service password");
            ServicePasswordDict.Add(ResManager.CZ, "Servisní heslo");
            ServicePasswordDict.Add(ResManager.PL, "Hasło serwisowe");
            ServicePasswordDict.Add(ResManager.DE, "Servicepasswort");

            ResManager.AddItemToDict(ServicePassword, ServicePasswordDict);

            // This is the naming prompt. The German value is a full sentence.
            string SetNameToDevice = nameof(SetNameToDevice);
            var SetNameToDeviceDict = new Dictionary<string, string>();
            SetNameToDeviceDict.Add(ResManager.EN, "Name your device");
            SetNameToDeviceDict.Add(ResManager.CZ, "Pojmenujte si zařízení");
            SetNameToDeviceDict.Add(ResManager.PL, "Nazwij swoje urządzenie");
            SetNameToDeviceDict.Add(ResManager.DE, "Wählen sie einen Namen für ihre Anlage.");

            ResManager.AddItemToDict(SetNameToDevice, SetNameToDeviceDict);

            // SetSSIDOfNetwork is the prompt, SSID is the field label, and MaxSSIDLengthExceeded
            // is the limit message. The Czech, Polish and German prompts spell out "network name
            // (SSID)".
            string SetSSIDOfNetwork = nameof(SetSSIDOfNetwork);
            var SetSSIDOfNetworkDict = new Dictionary<string, string>();
            SetSSIDOfNetworkDict.Add(ResManager.EN, "Set SSID of network");
            SetSSIDOfNetworkDict.Add(ResManager.CZ, "Zadejte název sítě (SSID)");
            SetSSIDOfNetworkDict.Add(ResManager.PL, "Wprowadź nazwę sieci (SSID)");
            SetSSIDOfNetworkDict.Add(ResManager.DE, "Geben Sie den Name des Netzes (SSID) ein.");

            ResManager.AddItemToDict(SetSSIDOfNetwork, SetSSIDOfNetworkDict);


            // The key ends in Header. The Polish value is the Czech word "Nastawienie".
            string SettingsHeader = nameof(SettingsHeader);
            var SettingsHeaderDict = new Dictionary<string, string>();
            SettingsHeaderDict.Add(ResManager.EN, "Settings");
            SettingsHeaderDict.Add(ResManager.CZ, "Nastavení");
            SettingsHeaderDict.Add(ResManager.PL, "Nastawienie");
            SettingsHeaderDict.Add(ResManager.DE, "Einstellung");

            ResManager.AddItemToDict(SettingsHeader, SettingsHeaderDict);

            // This is the first-person option that answers the question in ConnectToMqqtServer,
            // and it uses the "Mqtt" spelling.
            string ShouldConnectToMqtt = nameof(ShouldConnectToMqtt);
            var ShouldConnectToMqttDict = new Dictionary<string, string>();
            ShouldConnectToMqttDict.Add(ResManager.EN, "I want to control the device from the internet");
            ShouldConnectToMqttDict.Add(ResManager.CZ, "Chci ovládat zařízení přes internet");
            ShouldConnectToMqttDict.Add(ResManager.PL, "Chcę sterować urządzeniem przez Internet");
            ShouldConnectToMqttDict.Add(ResManager.DE, "Ich will die Anlage über Internet steuern.");

            ResManager.AddItemToDict(ShouldConnectToMqtt, ShouldConnectToMqttDict);

            // Show, ShowPassword and ShowZoneData are three separate keys. Only the full phrases
            // mention what is shown.
            string Show = nameof(Show);
            var ShowDict = new Dictionary<string, string>();
            ShowDict.Add(ResManager.EN, "Show");
            ShowDict.Add(ResManager.CZ, "Zobrazit");
            ShowDict.Add(ResManager.PL, "Wyświetl");
            ShowDict.Add(ResManager.DE, "anzeigen");

            ResManager.AddItemToDict(Show, ShowDict);

            string ShowPassword = nameof(ShowPassword);
            var ShowPasswordDict = new Dictionary<string, string>();
            ShowPasswordDict.Add(ResManager.EN, "Show password");
            ShowPasswordDict.Add(ResManager.CZ, "Zobrazit heslo");
            ShowPasswordDict.Add(ResManager.PL, "Pokaż hasło");
            ShowPasswordDict.Add(ResManager.DE, "Passwort anzeigen");

            ResManager.AddItemToDict(ShowPassword, ShowPasswordDict);

            string ShowZoneData = nameof(ShowZoneData);
            var ShowZoneDataDict = new Dictionary<string, string>();
            ShowZoneDataDict.Add(ResManager.EN, "Show zone data");
            ShowZoneDataDict.Add(ResManager.CZ, "Zobrazit data zóny");
            ShowZoneDataDict.Add(ResManager.PL, "Wyświetl dane strefy");
            ShowZoneDataDict.Add(ResManager.DE, "Zonendaten anzeigen");

            ResManager.AddItemToDict(ShowZoneData, ShowZoneDataDict);

            // This is a one-word label, the same in English and German.
            string Signal = nameof(Signal);
            var SignalDict = new Dictionary<string, string>();
            SignalDict.Add(ResManager.EN, "Signal");
            SignalDict.Add(ResManager.CZ, "Signál");
            SignalDict.Add(ResManager.PL, "Sygnał");
            SignalDict.Add(ResManager.DE, "Signal");

            ResManager.AddItemToDict(Signal, SignalDict);

            // The SSID key and its label carry "(SSID)" in brackets in all four languages.
            string SSID = nameof(SSID);
            var SSIDDict = new Dictionary<string, string>();
            SSIDDict.Add(ResManager.EN, "Network name (SSID)");
            SSIDDict.Add(ResManager.CZ, "Název sítě (SSID)");
            SSIDDict.Add(ResManager.PL, "Nazwa sieci (SSID)");
            SSIDDict.Add(ResManager.DE, "Netzbezeichnung (SSID)");

            ResManager.AddItemToDict(SSID, SSIDDict);

            // The AP-mode actions are this start text and ConfigureApMode. Each keeps the
            // abbreviation "AP" untranslated.
            string StartApMode = nameof(StartApMode);
            var StartApModeDict = new Dictionary<string, string>();
            StartApModeDict.Add(ResManager.EN, "Start AP mode");
            StartApModeDict.Add(ResManager.CZ, "Spustit AP mód");
            StartApModeDict.Add(ResManager.PL, "Uruchom tryb AP");
            StartApModeDict.Add(ResManager.DE, "AP Modus starten");

            ResManager.AddItemToDict(StartApMode, StartApModeDict);


            // The Polish verb differs in case form from the Czech one, but both are stored as
            // written.
            string StartManagingDevice = nameof(StartManagingDevice);
            var StartManagingDeviceDict = new Dictionary<string, string>();
            StartManagingDeviceDict.Add(ResManager.EN, "Start managing your device");
            StartManagingDeviceDict.Add(ResManager.CZ, "Začněte ovládat své zařízení");
            StartManagingDeviceDict.Add(ResManager.PL, "Zacznij sterować swoje urządzenie");
            StartManagingDeviceDict.Add(ResManager.DE, "Beginnen Sie Ihre Anlage zu steuern.");

            ResManager.AddItemToDict(StartManagingDevice, StartManagingDeviceDict);

            // SummerMode and AutoSummerMode are separate keys. The automatic variant adds "AUTO"
            // in upper case.
            string SummerMode = nameof(SummerMode);
            var SummerModeDict = new Dictionary<string, string>();
            SummerModeDict.Add(ResManager.EN, "Summer mode");
            SummerModeDict.Add(ResManager.CZ, "Letní režim");
            SummerModeDict.Add(ResManager.PL, "Tryb letni");
            SummerModeDict.Add(ResManager.DE, "Sommermodus");


            ResManager.AddItemToDict(SummerMode, SummerModeDict);

            // The German "So" here is the same string as the Czech and Polish Saturday short form.
            string SundayShortcut = nameof(SundayShortcut);
            var SundayShortcutDict = new Dictionary<string, string>();
            SundayShortcutDict.Add(ResManager.EN, "Sun");
            SundayShortcutDict.Add(ResManager.CZ, "Ne");
            SundayShortcutDict.Add(ResManager.PL, "Nd");
            SundayShortcutDict.Add(ResManager.DE, "So");

            ResManager.AddItemToDict(SundayShortcut, SundayShortcutDict);

            string SundayText = nameof(SundayText);
            var SundayTextDict = new Dictionary<string, string>();
            SundayTextDict.Add(ResManager.EN, "Sunday");
            SundayTextDict.Add(ResManager.CZ, "Neděle");
            SundayTextDict.Add(ResManager.PL, "Niedziela");
            SundayTextDict.Add(ResManager.DE, "Sonntag");

            ResManager.AddItemToDict(SundayText, SundayTextDict);

            // SwitchedOff and SwitchedOn use adjectives in Czech ("Vypnutý", "Zapnutý"). The
            // holiday variants further down use "Vypnuto" and "Zapnuto" instead, so the two pairs
            // are not interchangeable.
            string SwitchedOff = nameof(SwitchedOff);
            var SwitchedOffDict = new Dictionary<string, string>();
            SwitchedOffDict.Add(ResManager.EN, "Switched off");
            SwitchedOffDict.Add(ResManager.CZ, "Vypnutý");
            SwitchedOffDict.Add(ResManager.PL, "Wyłączony");
            SwitchedOffDict.Add(ResManager.DE, "ausgeschaltet");

            ResManager.AddItemToDict(SwitchedOff, SwitchedOffDict);

            string SwitchedOn = nameof(SwitchedOn);
            var SwitchedOnDict = new Dictionary<string, string>();
            SwitchedOnDict.Add(ResManager.EN, "Switched on");
            SwitchedOnDict.Add(ResManager.CZ, "Zapnutý");
            SwitchedOnDict.Add(ResManager.PL, "Włączony");
            SwitchedOnDict.Add(ResManager.DE, "eingeschaltet");

            ResManager.AddItemToDict(SwitchedOn, SwitchedOnDict);

            // Table is the counterpart of Graph. The Polish value "Tabelka" is a diminutive.
            string Table = nameof(Table);
            var TableDict = new Dictionary<string, string>();
            TableDict.Add(ResManager.EN, "Table");
            TableDict.Add(ResManager.CZ, "Tabulka");
            TableDict.Add(ResManager.PL, "Tabelka");
            TableDict.Add(ResManager.DE, "Tabelle");

            ResManager.AddItemToDict(Table, TableDict);

            // TempCorrection, TempRange, Temperature and DesiredTemperature make up the
            // temperature group, each with its own wording.
            string TempCorrection = nameof(TempCorrection);
            var TempCorrectionDict = new Dictionary<string, string>();
            TempCorrectionDict.Add(ResManager.EN, "Temperature correction");
            TempCorrectionDict.Add(ResManager.CZ, "Korekce teploty");
            TempCorrectionDict.Add(ResManager.PL, "Korekta temperatury");
            TempCorrectionDict.Add(ResManager.DE, "Korrektur der Temperatur");

            ResManager.AddItemToDict(TempCorrection, TempCorrectionDict);

            // Only this temperature entry ends with a colon in every language.
            string Temperature = nameof(Temperature);
            var TemperatureDict = new Dictionary<string, string>();
            TemperatureDict.Add(ResManager.EN, "Temperature:");
            TemperatureDict.Add(ResManager.CZ, "Teplota:");
            TemperatureDict.Add(ResManager.PL, "Temperatura:");
            TemperatureDict.Add(ResManager.DE, "Temperatur:");

            ResManager.AddItemToDict(Temperature, TemperatureDict);

            string TempRange = nameof(TempRange);
            var TempRangeDict = new Dictionary<string, string>();
            TempRangeDict.Add(ResManager.EN, "Temperature range");
            TempRangeDict.Add(ResManager.CZ, "Teplotní rozsah");
            TempRangeDict.Add(ResManager.PL, "Zakres temperatury");
            TempRangeDict.Add(ResManager.DE, "Temperaturbereich");

            ResManager.AddItemToDict(TempRange, TempRangeDict);

            // The key is spelled "TestRele", following the Czech word, and the English value says
            // "Test relay".
            string TestRele = nameof(TestRele);
            var TestReleDict = new Dictionary<string, string>();
            TestReleDict.Add(ResManager.EN, "Test relay");
            TestReleDict.Add(ResManager.CZ, "Test relé");
            TestReleDict.Add(ResManager.PL, "Test przekaźnika");
            TestReleDict.Add(ResManager.DE, "Relais Test");

            ResManager.AddItemToDict(TestRele, TestReleDict);

            // The German short form "Do" is also the Czech and Polish value of the To key.
            string ThursdayShortcut = nameof(ThursdayShortcut);
            var ThursdayShortcutDict = new Dictionary<string, string>();
            ThursdayShortcutDict.Add(ResManager.EN, "Thu");
            ThursdayShortcutDict.Add(ResManager.CZ, "Čt");
            ThursdayShortcutDict.Add(ResManager.PL, "Cz");
            ThursdayShortcutDict.Add(ResManager.DE, "Do");

            ResManager.AddItemToDict(ThursdayShortcut, ThursdayShortcutDict);

            string ThursdayText = nameof(ThursdayText);
            var ThursdayTextDict = new Dictionary<string, string>();
            ThursdayTextDict.Add(ResManager.EN, "Thursday");
            ThursdayTextDict.Add(ResManager.CZ, "Čtvrtek");
            ThursdayTextDict.Add(ResManager.PL, "Czwartek");
            ThursdayTextDict.Add(ResManager.DE, "Donnerstag");

            ResManager.AddItemToDict(ThursdayText, ThursdayTextDict);

            // The Czech and Polish values are identical, "Do", and the German value is "bis".
            string To = nameof(To);
            var ToDict = new Dictionary<string, string>();
            ToDict.Add(ResManager.EN, "To");
            ToDict.Add(ResManager.CZ, "Do");
            ToDict.Add(ResManager.PL, "Do");
            ToDict.Add(ResManager.DE, "bis");

            ResManager.AddItemToDict(To, ToDict);

            // The Czech short form begins with "Ú", so the source's encoding matters for this
            // entry too.
            string TuesdayShortcut = nameof(TuesdayShortcut);
            var TuesdayShortcutDict = new Dictionary<string, string>();
            TuesdayShortcutDict.Add(ResManager.EN, "Tue");
            TuesdayShortcutDict.Add(ResManager.CZ, "Út");
            TuesdayShortcutDict.Add(ResManager.PL, "Wt");
            TuesdayShortcutDict.Add(ResManager.DE, "Di");

            ResManager.AddItemToDict(TuesdayShortcut, TuesdayShortcutDict);

            string TuesdayText = nameof(TuesdayText);
            var TuesdayTextDict = new Dictionary<string, string>();
            TuesdayTextDict.Add(ResManager.EN, "Tuesday");
            TuesdayTextDict.Add(ResManager.CZ, "Úterý");
            TuesdayTextDict.Add(ResManager.PL, "Wtorek");
            TuesdayTextDict.Add(ResManager.DE, "Dienstag");

            ResManager.AddItemToDict(TuesdayText, TuesdayTextDict);

            // The local named Type only supplies the key "Type". Czech, Polish and German all use
            // "Typ".
            string Type = nameof(Type);
            var TypeDict = new Dictionary<string, string>();
            TypeDict.Add(ResManager.EN, "Type");
            TypeDict.Add(ResManager.CZ, "Typ");
            TypeDict.Add(ResManager.PL, "Typ");
            TypeDict.Add(ResManager.DE, "Typ");

            ResManager.AddItemToDict(Type, TypeDict);

            // UnableToConnect, UnableToOpenPort and UnableToSetData are separate failure texts.
            // Only UnableToConnect ends with an exclamation mark, and its Polish value does not.
            string UnableToConnect = nameof(UnableToConnect);
            var UnableToConnectDict = new Dictionary<string, string>();
            UnableToConnectDict.Add(ResManager.EN, "Unable to connect!");
            UnableToConnectDict.Add(ResManager.CZ, "Nelze se připojit!");
            UnableToConnectDict.Add(ResManager.PL, "Nie można się połączyć");
            UnableToConnectDict.Add(ResManager.DE, "Anschluss nicht möglich!");

            ResManager.AddItemToDict(UnableToConnect, UnableToConnectDict);

            string UnableToOpenPort = nameof(UnableToOpenPort);
            var UnableToOpenPortDict = new Dictionary<string, string>();
            UnableToOpenPortDict.Add(ResManager.EN, "Unable to open port");
            UnableToOpenPortDict.Add(ResManager.CZ, "Nepodařilo se otevřít port");
            UnableToOpenPortDict.Add(ResManager.PL, "Nie można otworzyć portu");
            UnableToOpenPortDict.Add(ResManager.DE, "Öffnung des Portes war nicht erfolgreich.");

            ResManager.AddItemToDict(UnableToOpenPort, UnableToOpenPortDict);

            // These four texts are identical to DeviceIsNotWorkingAutoTitle's texts. Either key
            // can be edited without affecting the other.
            string UnableToSetData = nameof(UnableToSetData);
            var UnableToSetDataDict = new Dictionary<string, string>();
            UnableToSetDataDict.Add(ResManager.EN, "Unable to set data");
            UnableToSetDataDict.Add(ResManager.CZ, "Nelze nastavit data v zařízení");
            UnableToSetDataDict.Add(ResManager.PL, "Nie można ustawić danych na urządzeniu");
            UnableToSetDataDict.Add(ResManager.DE, "Die Daten in der Anlage kann man nicht einstellen.");

            ResManager.AddItemToDict(UnableToSetData, UnableToSetDataDict);

            // The German value is a two-word phrase ("Verbindung trennen"), while the others are
            // single verbs.
            string Unpair = nameof(Unpair);
            var UnpairDict = new Dictionary<string, string>();
            UnpairDict.Add(ResManager.EN, "Unpair");
            UnpairDict.Add(ResManager.CZ, "Odpárovat");
            UnpairDict.Add(ResManager.PL, "Odparować");
            UnpairDict.Add(ResManager.DE, "Verbindung trennen");

            ResManager.AddItemToDict(Unpair, UnpairDict);

            // This mirrors RegisterForFcm. All four texts name push notifications.
            string UnregisterFromFcm = nameof(UnregisterFromFcm);
            var UnregisterFromFcmDict = new Dictionary<string, string>();
            UnregisterFromFcmDict.Add(ResManager.EN, "Unregister from push notifications");
            UnregisterFromFcmDict.Add(ResManager.CZ, "Zrušit zasílání push notifikací");
            UnregisterFromFcmDict.Add(ResManager.PL, "Wyrejestruj się z powiadomień push");
            UnregisterFromFcmDict.Add(ResManager.DE, "Von Push-Benachrichtigungen abmelden");

            ResManager.AddItemToDict(UnregisterFromFcm, UnregisterFromFcmDict);

            // All four values are "USB".
            string Usb = nameof(Usb);
            var UsbDict = new Dictionary<string, string>();
            UsbDict.Add(ResManager.EN, "USB");
            UsbDict.Add(ResManager.CZ, "USB");
            UsbDict.Add(ResManager.PL, "USB");
            UsbDict.Add(ResManager.DE, "USB");

            ResManager.AddItemToDict(Usb, UsbDict);

            // This is a first-person option, like ShouldConnectToMqtt.
            string UsingOpenWifi = nameof(UsingOpenWifi);
            var UsingOpenWifiDict = new Dictionary<string, string>();
            UsingOpenWifiDict.Add(ResManager.EN, "I am using open WiFi");
            UsingOpenWifiDict.Add(ResManager.CZ, "Používám otevřenou WiFi");
            UsingOpenWifiDict.Add(ResManager.PL, "Używam otwartego WiFi");
            UsingOpenWifiDict.Add(ResManager.DE, "Ich benutze offenes WiFi");

            ResManager.AddItemToDict(UsingOpenWifi, UsingOpenWifiDict);

            // The English short form is two letters ("We"), while Tuesday and Thursday use three.
            string WednesdayShortcut = nameof(WednesdayShortcut);
            var WednesdayShortcutDict = new Dictionary<string, string>();
            WednesdayShortcutDict.Add(ResManager.EN, "We");
            WednesdayShortcutDict.Add(ResManager.CZ, "St");
            WednesdayShortcutDict.Add(ResManager.PL, "Śr");
            WednesdayShortcutDict.Add(ResManager.DE, "Mi");

            ResManager.AddItemToDict(WednesdayShortcut, WednesdayShortcutDict);

            string WednesdayText = nameof(WednesdayText);
            var WednesdayTextDict = new Dictionary<string, string>();
            WednesdayTextDict.Add(ResManager.EN, "Wednesday");
            WednesdayTextDict.Add(ResManager.CZ, "Středa");
            WednesdayTextDict.Add(ResManager.PL, "Środa");
            WednesdayTextDict.Add(ResManager.DE, "Mittwoch");

            ResManager.AddItemToDict(WednesdayText, WednesdayTextDict);

            // All four values are "WiFi". Other entries write the word as "Wifi" or "Wi-Fi" inside
            // their own texts.
            string Wifi = nameof(Wifi);
            var WifiDict = new Dictionary<string, string>();
            WifiDict.Add(ResManager.EN, "WiFi");
            WifiDict.Add(ResManager.CZ, "WiFi");
            WifiDict.Add(ResManager.PL, "WiFi");
            WifiDict.Add(ResManager.DE, "WiFi");

            ResManager.AddItemToDict(Wifi, WifiDict);

            // This is the no-encryption choice among the WifiCoding keys. It is the only one whose
            // value is translated.
            string WifiCodingNone = nameof(WifiCodingNone);
            var WifiCodingNoneDict = new Dictionary<string, string>();
            WifiCodingNoneDict.Add(ResManager.EN, "None");
            WifiCodingNoneDict.Add(ResManager.CZ, "Žádné");
            WifiCodingNoneDict.Add(ResManager.PL, "Brak");
            WifiCodingNoneDict.Add(ResManager.DE, "keine");

            ResManager.AddItemToDict(WifiCodingNone, WifiCodingNoneDict);

            // The seven WifiCoding keys from WEP through WPA2_PSKTKIP have identical values in all
            // four languages. Their keys use underscores, and their values use hyphens and
            // brackets.
            string WifiCodingWEP = nameof(WifiCodingWEP);
            var WifiCodingWEPDict = new Dictionary<string, string>();
            WifiCodingWEPDict.Add(ResManager.EN, "WEP");
            WifiCodingWEPDict.Add(ResManager.CZ, "WEP");
            WifiCodingWEPDict.Add(ResManager.PL, "WEP");
            WifiCodingWEPDict.Add(ResManager.DE, "WEP");

            ResManager.AddItemToDict(WifiCodingWEP, WifiCodingWEPDict);

            // The value writes the key's last part as "(AES)" in brackets after "WPA-AUTO".
            string WifiCodingWPA_AUTOAES = nameof(WifiCodingWPA_AUTOAES);
            var WifiCodingWPA_AUTOAESDict = new Dictionary<string, string>();
            WifiCodingWPA_AUTOAESDict.Add(ResManager.EN, "WPA-AUTO(AES)");
            WifiCodingWPA_AUTOAESDict.Add(ResManager.CZ, "WPA-AUTO(AES)");
            WifiCodingWPA_AUTOAESDict.Add(ResManager.PL, "WPA-AUTO(AES)");
            WifiCodingWPA_AUTOAESDict.Add(ResManager.DE, "WPA-AUTO(AES)");

            ResManager.AddItemToDict(WifiCodingWPA_AUTOAES, WifiCodingWPA_AUTOAESDict);

            string WifiCodingWPA_AUTOTKIP = nameof(WifiCodingWPA_AUTOTKIP);
            var WifiCodingWPA_AUTOTKIPDict = new Dictionary<string, string>();
            WifiCodingWPA_AUTOTKIPDict.Add(ResManager.EN, "WPA-AUTO(TKIP)");
            WifiCodingWPA_AUTOTKIPDict.Add(ResManager.CZ, "WPA-AUTO(TKIP)");
            WifiCodingWPA_AUTOTKIPDict.Add(ResManager.PL, "WPA-AUTO(TKIP)");
            WifiCodingWPA_AUTOTKIPDict.Add(ResManager.DE, "WPA-AUTO(TKIP)");

            ResManager.AddItemToDict(WifiCodingWPA_AUTOTKIP, WifiCodingWPA_AUTOTKIPDict);

            // The PSK entries differ from the AUTO ones only in the middle word.
            string WifiCodingWPA_PSKAES = nameof(WifiCodingWPA_PSKAES);
            var WifiCodingWPA_PSKAESDict = new Dictionary<string, string>();
            WifiCodingWPA_PSKAESDict.Add(ResManager.EN, "WPA-PSK(AES)");
            WifiCodingWPA_PSKAESDict.Add(ResManager.CZ, "WPA-PSK(AES)");
            WifiCodingWPA_PSKAESDict.Add(ResManager.PL, "WPA-PSK(AES)");
            WifiCodingWPA_PSKAESDict.Add(ResManager.DE, "WPA-PSK(AES)");

            ResManager.AddItemToDict(WifiCodingWPA_PSKAES, WifiCodingWPA_PSKAESDict);

            string WifiCodingWPA_PSKTKIP = nameof(WifiCodingWPA_PSKTKIP);
            var WifiCodingWPA_PSKTKIPDict = new Dictionary<string, string>();
            WifiCodingWPA_PSKTKIPDict.Add(ResManager.EN, "WPA-PSK(TKIP)");
            WifiCodingWPA_PSKTKIPDict.Add(ResManager.CZ, "WPA-PSK(TKIP)");
            WifiCodingWPA_PSKTKIPDict.Add(ResManager.PL, "WPA-PSK(TKIP)");
            WifiCodingWPA_PSKTKIPDict.Add(ResManager.DE, "WPA-PSK(TKIP)");

            ResManager.AddItemToDict(WifiCodingWPA_PSKTKIP, WifiCodingWPA_PSKTKIPDict);

            // The WPA2 entries repeat the PSK pattern with a "2" after WPA.
            string WifiCodingWPA2_PSKAES = nameof(WifiCodingWPA2_PSKAES);
            var WifiCodingWPA2_PSKAESDict = new Dictionary<string, string>();
            WifiCodingWPA2_PSKAESDict.Add(ResManager.EN, "WPA2-PSK(AES)");
            WifiCodingWPA2_PSKAESDict.Add(ResManager.CZ, "WPA2-PSK(AES)");
            WifiCodingWPA2_PSKAESDict.Add(ResManager.PL, "WPA2-PSK(AES)");
            WifiCodingWPA2_PSKAESDict.Add(ResManager.DE, "WPA2-PSK(AES)");

            ResManager.AddItemToDict(WifiCodingWPA2_PSKAES, WifiCodingWPA2_PSKAESDict);

            string WifiCodingWPA2_PSKTKIP = nameof(WifiCodingWPA2_PSKTKIP);
            var WifiCodingWPA2_PSKTKIPDict = new Dictionary<string, string>();
            WifiCodingWPA2_PSKTKIPDict.Add(ResManager.EN, "WPA2-PSK(TKIP)");
            WifiCodingWPA2_PSKTKIPDict.Add(ResManager.CZ, "WPA2-PSK(TKIP)");
            WifiCodingWPA2_PSKTKIPDict.Add(ResManager.PL, "WPA2-PSK(TKIP)");
            WifiCodingWPA2_PSKTKIPDict.Add(ResManager.DE, "WPA2-PSK(TKIP)");

            ResManager.AddItemToDict(WifiCodingWPA2_PSKTKIP, WifiCodingWPA2_PSKTKIPDict);

            // The English value spells "Wifi", while the German value uses "WiFi".
            string WifiNetwork = nameof(WifiNetwork);
            var WifiNetworkDict = new Dictionary<string, string>();
            WifiNetworkDict.Add(ResManager.EN, "Wifi network");
            WifiNetworkDict.Add(ResManager.CZ, "Wifi síť");
            WifiNetworkDict.Add(ResManager.PL, "Sieć Wi-Fi");
            WifiNetworkDict.Add(ResManager.DE, "WiFi Netz");

            ResManager.AddItemToDict(WifiNetwork, WifiNetworkDict);

            // This prompt asks for the WiFi password. It is separate from the plain Password
            // label.
            string WifiNetworkPassword = nameof(WifiNetworkPassword);
            var WifiNetworkPasswordDict = new Dictionary<string, string>();
            WifiNetworkPasswordDict.Add(ResManager.EN, "Enter the password of your WiFi network");
            WifiNetworkPasswordDict.Add(ResManager.CZ, "Zadejte heslo Vaší WiFi sítě");
            WifiNetworkPasswordDict.Add(ResManager.PL, "Wprowadź hasło swojej sieci Wi-Fi");
            WifiNetworkPasswordDict.Add(ResManager.DE, "Geben Sie das Passwort Ihres WIFI-Netzes ein.");

            ResManager.AddItemToDict(WifiNetworkPassword, WifiNetworkPasswordDict);

            // This is a combined label with the same slash-separated text in every language.
            string WifiOrEthernet = nameof(WifiOrEthernet);
            var WifiOrEthernetDict = new Dictionary<string, string>();
            WifiOrEthernetDict.Add(ResManager.EN, "WiFi/Ethernet");
            WifiOrEthernetDict.Add(ResManager.CZ, "WiFi/Ethernet");
            WifiOrEthernetDict.Add(ResManager.PL, "WiFi/Ethernet");
            WifiOrEthernetDict.Add(ResManager.DE, "WiFi/Ethernet");

            ResManager.AddItemToDict(WifiOrEthernet, WifiOrEthernetDict);

            string WifiSettings = nameof(WifiSettings);
            var WifiSettingsDict = new Dictionary<string, string>();
            WifiSettingsDict.Add(ResManager.EN, "Wifi settings");
            WifiSettingsDict.Add(ResManager.CZ, "Nastavení WiFi");
            WifiSettingsDict.Add(ResManager.PL, "Ustawienie Wi-Fi");
            WifiSettingsDict.Add(ResManager.DE, "WiFi Einstellung");

            ResManager.AddItemToDict(WifiSettings, WifiSettingsDict);

            // This is the wireless counterpart to Ethernet. The bracketed word is translated in
            // each language.
            string WifiWireless = nameof(WifiWireless);
            var WifiWirelessDict = new Dictionary<string, string>();
            WifiWirelessDict.Add(ResManager.EN, "WiFi (wireless)");
            WifiWirelessDict.Add(ResManager.CZ, "WiFi (bezdrátově)");
            WifiWirelessDict.Add(ResManager.PL, "WiFi (bezprzewodowy)");
            WifiWirelessDict.Add(ResManager.DE, "WiFi (drahtlos)");

            ResManager.AddItemToDict(WifiWireless, WifiWirelessDict);

            // This is a plural heading, separate from AvailableNetworks and WifiNetwork.
            string WirelessNetworks = nameof(WirelessNetworks);
            var WirelessNetworksDict = new Dictionary<string, string>();
            WirelessNetworksDict.Add(ResManager.EN, "Wireless networks");
            WirelessNetworksDict.Add(ResManager.CZ, "Bezdrátové sítě");
            WirelessNetworksDict.Add(ResManager.PL, "Sieci bezprzewodowe");
            WirelessNetworksDict.Add(ResManager.DE, "drahtlose Netze");

            ResManager.AddItemToDict(WirelessNetworks, WirelessNetworksDict);


            string Working = nameof(Working);
            var WorkingDict = new Dictionary<string, string>();
            WorkingDict.Add(ResManager.EN, "Working");
            WorkingDict.Add(ResManager.CZ, "Pracuji");
            WorkingDict.Add(ResManager.PL, "Pracuję");
            WorkingDict.Add(ResManager.DE, "Ich arbeite");

            ResManager.AddItemToDict(Working, WorkingDict);

            // WrongDataWasSendToDevice covers outgoing data and WrongMessageReceived covers
            // incoming data. The Czech and Polish values of both speak of data rather than a
            // message.
            string WrongDataWasSendToDevice = nameof(WrongDataWasSendToDevice);
            var WrongDataWasSendToDeviceDict = new Dictionary<string, string>();
            WrongDataWasSendToDeviceDict.Add(ResManager.EN, "Wrong data was send to device");
            WrongDataWasSendToDeviceDict.Add(ResManager.CZ, "Byla odeslána špatná data");
            WrongDataWasSendToDeviceDict.Add(ResManager.PL, "Złe dane zostały wysłane");
            WrongDataWasSendToDeviceDict.Add(ResManager.DE, "Es wurden falsche Daten gesendet.");

            ResManager.AddItemToDict(WrongDataWasSendToDevice, WrongDataWasSendToDeviceDict);

            // The Czech, Polish and German values say that the IP address is set wrongly.
            string WrongIpAddress = nameof(WrongIpAddress);
            var WrongIpAddressDict = new Dictionary<string, string>();
            WrongIpAddressDict.Add(ResManager.EN, "IP address is wrong");
            WrongIpAddressDict.Add(ResManager.CZ, "IP adresa je nastavena špatně");
            WrongIpAddressDict.Add(ResManager.PL, "Adres IP jest ustawiony niepoprawnie");
            WrongIpAddressDict.Add(ResManager.DE, "IP Adresse ist falsch eingestellt.");

            ResManager.AddItemToDict(WrongIpAddress, WrongIpAddressDict);

            string WrongMessageReceived = nameof(WrongMessageReceived);
            var WrongMessageReceivedDict = new Dictionary<string, string>();
            WrongMessageReceivedDict.Add(ResManager.EN, "Wrong message received");
            WrongMessageReceivedDict.Add(ResManager.CZ, "Přijata špatná data");
            WrongMessageReceivedDict.Add(ResManager.PL, "Otrzymano złe dane");
            WrongMessageReceivedDict.Add(ResManager.DE, "Es wurden falsche Daten aufgenommen.");

            ResManager.AddItemToDict(WrongMessageReceived, WrongMessageReceivedDict);

            // The phone-number format message pairs with the PhoneNumber label.
            string WrongPhoneNumber = nameof(WrongPhoneNumber);
            var WrongPhoneNumberDict = new Dictionary<string, string>();
            WrongPhoneNumberDict.Add(ResManager.EN, "Wrong phone number format");
            WrongPhoneNumberDict.Add(ResManager.CZ, "Špatný formát telefonního číslo");
            WrongPhoneNumberDict.Add(ResManager.PL, "Zły format numeru telefonu");
            WrongPhoneNumberDict.Add(ResManager.DE, "falsches Format der Telefonnummer");

            ResManager.AddItemToDict(WrongPhoneNumber, WrongPhoneNumberDict);

            // The port error pairs with the Port label, and its wording matches WrongIpAddress.
            string WrongPort = nameof(WrongPort);
            var WrongPortDict = new Dictionary<string, string>();
            WrongPortDict.Add(ResManager.EN, "Port number is wrong");
            WrongPortDict.Add(ResManager.CZ, "Port je nastaven špatně");
            WrongPortDict.Add(ResManager.PL, "Port ustawiony niepoprawnie");
            WrongPortDict.Add(ResManager.DE, "Port ist falsch eingestellt.");

            ResManager.AddItemToDict(WrongPort, WrongPortDict);


            // Yes pairs with No, registered earlier. The table's order has no bearing on which key
            // a lookup finds.
            string Yes = nameof(Yes);
            var YesDict = new Dictionary<string, string>();
            YesDict.Add(ResManager.EN, "Yes");
            YesDict.Add(ResManager.CZ, "Ano");
            YesDict.Add(ResManager.PL, "Tak");
            YesDict.Add(ResManager.DE, "Ja");

            ResManager.AddItemToDict(Yes, YesDict);


            // This is a one-word label, added after the alphabetical run like the entries that
            // follow it.
            string Priority = nameof(Priority);
            var PriorityDict = new Dictionary<string, string>();
            PriorityDict.Add(ResManager.EN, "Priority");
            PriorityDict.Add(ResManager.CZ, "Priorita");
            PriorityDict.Add(ResManager.PL, "Priorytet");
            PriorityDict.Add(ResManager.DE, "Priorität");

            ResManager.AddItemToDict(Priority, PriorityDict);


            // The key carries "WifiEther" twice over, as "WifiNotConnectedWifiEther". The English
            // text differs from DeviceNotConnectedWifiEther, while the Czech and Polish texts
            // match it.
            string TestNotDoneWifiNotConnectedWifiEther = nameof(TestNotDoneWifiNotConnectedWifiEther);
            var TestNotDoneWifiNotConnectedWifiEtherDict = new Dictionary<string, string>();
            TestNotDoneWifiNotConnectedWifiEtherDict.Add(ResManager.EN, "Not connected to any network");
            TestNotDoneWifiNotConnectedWifiEtherDict.Add(ResManager.CZ, "Zařízení není připojeno k síti");
            TestNotDoneWifiNotConnectedWifiEtherDict.Add(ResManager.PL, "Urządzenie nie jest podłączone do sieci");
            TestNotDoneWifiNotConnectedWifiEtherDict.Add(ResManager.DE, "Das Gerät ist nicht mit dem Netzwerk verbunden");

            ResManager.AddItemToDict(TestNotDoneWifiNotConnectedWifiEther, TestNotDoneWifiNotConnectedWifiEtherDict);

            // The Polish and German values mean "required temperature", while the Czech value
            // means "requested temperature".
            string DesiredTemperature = nameof(DesiredTemperature);
            var DesiredTemperatureDict = new Dictionary<string, string>();
            DesiredTemperatureDict.Add(ResManager.EN, "Desired temperature");
            DesiredTemperatureDict.Add(ResManager.CZ, "Požadovaná teplota");
            DesiredTemperatureDict.Add(ResManager.PL, "Wymagana temperatura");
            DesiredTemperatureDict.Add(ResManager.DE, "Erforderliche Temperatur");

            ResManager.AddItemToDict(DesiredTemperature, DesiredTemperatureDict);


            // SwitchedOnHoliday and SwitchedOffHoliday have the same English values as SwitchedOn
            // and SwitchedOff. The Czech and German values differ, so the holiday keys must be
            // used for the holiday context.
            string SwitchedOnHoliday = nameof(SwitchedOnHoliday);
            var SwitchedOnHolidayDict = new Dictionary<string, string>();
            SwitchedOnHolidayDict.Add(ResManager.EN, "Switched on");
            SwitchedOnHolidayDict.Add(ResManager.CZ, "Zapnuto");
            SwitchedOnHolidayDict.Add(ResManager.PL, "Włączony");
            SwitchedOnHolidayDict.Add(ResManager.DE, "Eingeschaltet");

            ResManager.AddItemToDict(SwitchedOnHoliday, SwitchedOnHolidayDict);

            string SwitchedOffHoliday = nameof(SwitchedOffHoliday);
            var SwitchedOffHolidayDict = new Dictionary<string, string>();
            SwitchedOffHolidayDict.Add(ResManager.EN, "Switched off");
            SwitchedOffHolidayDict.Add(ResManager.CZ, "Vypnuto");
            SwitchedOffHolidayDict.Add(ResManager.PL, "Wyłączony");
            SwitchedOffHolidayDict.Add(ResManager.DE, "Ausgeschaltet");

            ResManager.AddItemToDict(SwitchedOffHoliday, SwitchedOffHolidayDict);


            // The Czech value means "log in automatically", while the others say "stay logged in".
            string KeepLoggedIn = nameof(KeepLoggedIn);
            var KeepLoggedInDict = new Dictionary<string, string>();
            KeepLoggedInDict.Add(ResManager.EN, "Keep logged in");
            KeepLoggedInDict.Add(ResManager.CZ, "Automaticky přihlašovat");
            KeepLoggedInDict.Add(ResManager.PL, "Pozostań zalogowany");
            KeepLoggedInDict.Add(ResManager.DE, "Bleiben Sie eingeloggt");

            ResManager.AddItemToDict(KeepLoggedIn, KeepLoggedInDict);

            // This is a generic transfer failure, separate from SendMessageFailed and
            // WrongDataWasSendToDevice.
            string DataTransferError = nameof(DataTransferError);
            var DataTransferErrorDict = new Dictionary<string, string>();
            DataTransferErrorDict.Add(ResManager.EN, "Data transfer error");
            DataTransferErrorDict.Add(ResManager.CZ, "Chyba přenosu dat");
            DataTransferErrorDict.Add(ResManager.PL, "Błąd przesyłania danych");
            DataTransferErrorDict.Add(ResManager.DE, "Datenübertragungsfehler");

            ResManager.AddItemToDict(DataTransferError, DataTransferErrorDict);

            // The English text ends with a full stop, and the other three do not.
            string AppWillDisconnectForNetworkSettingsConfirmMessage = nameof(AppWillDisconnectForNetworkSettingsConfirmMessage);
            var AppWillDisconnectForNetworkSettingsConfirmMessageDict = new Dictionary<string, string>();
            AppWillDisconnectForNetworkSettingsConfirmMessageDict.Add(ResManager.EN, "App will disconnect to allow network settings.");
            AppWillDisconnectForNetworkSettingsConfirmMessageDict.Add(ResManager.CZ, "Aplikace se odpojí, aby mohlo dojít k nastavení sítě");
            AppWillDisconnectForNetworkSettingsConfirmMessageDict.Add(ResManager.PL, "Aplikacja rozłącza się, aby można było skonfigurować sieć");
            AppWillDisconnectForNetworkSettingsConfirmMessageDict.Add(ResManager.DE, "Die Anwendung wird getrennt, damit das Netzwerk eingerichtet werden kann");

            ResManager.AddItemToDict(AppWillDisconnectForNetworkSettingsConfirmMessage, AppWillDisconnectForNetworkSettingsConfirmMessageDict);

            // The English value spells "recieved", and it is stored as written.
            string UnknownMessageReceived = nameof(UnknownMessageReceived);
            var UnknownMessageReceivedDict = new Dictionary<string, string>();
            UnknownMessageReceivedDict.Add(ResManager.EN, "Unknown message recieved");
            UnknownMessageReceivedDict.Add(ResManager.CZ, "Přijata neznámá zpráva");
            UnknownMessageReceivedDict.Add(ResManager.PL, "Otrzymano nieznaną wiadomość");
            UnknownMessageReceivedDict.Add(ResManager.DE, "Unbekannte Nachricht empfangen");

            ResManager.AddItemToDict(UnknownMessageReceived, UnknownMessageReceivedDict);

            // This is the failure text for loading network data. Its in-progress counterpart is
            // SearchingForNetworksWifiEtherLoading.
            string FailedToLoadNetworkData = nameof(FailedToLoadNetworkData);
            var FailedToLoadNetworkDataDict = new Dictionary<string, string>();
            FailedToLoadNetworkDataDict.Add(ResManager.EN, "Failed to load network data");
            FailedToLoadNetworkDataDict.Add(ResManager.CZ, "Nepodařilo se načíst data sítě");
            FailedToLoadNetworkDataDict.Add(ResManager.PL, "Nie udało się załadować danych sieciowych");
            FailedToLoadNetworkDataDict.Add(ResManager.DE, "Fehler beim Laden der Netzwerkdaten");

            ResManager.AddItemToDict(FailedToLoadNetworkData, FailedToLoadNetworkDataDict);

            // This confirmation states that the connected device's configuration will be replaced.
            // It is kept separate from the Import button label.
            string ImportConfirmMessage = nameof(ImportConfirmMessage);
            var ImportConfirmMessageDict = new Dictionary<string, string>();
            ImportConfirmMessageDict.Add(ResManager.EN, "Connected device configuration will be replaced by data from import.");
            ImportConfirmMessageDict.Add(ResManager.CZ, "Konfigurace připojeného zařízení bude nahrazena daty z importu.");
            ImportConfirmMessageDict.Add(ResManager.PL, "Konfiguracja podłączonego urządzenia zostanie zastąpiona danymi z importu.");
            ImportConfirmMessageDict.Add(ResManager.DE, "Die Konfiguration des verbundenen Geräts wird durch Daten aus dem Import ersetzt.");

            ResManager.AddItemToDict(ImportConfirmMessage, ImportConfirmMessageDict);

            // TimeZone is the plain label. TimeZoneIsSetInApp holds a different text about the
            // device's time zone.
            string TimeZone = nameof(TimeZone);
            var TimeZoneDict = new Dictionary<string, string>();
            TimeZoneDict.Add(ResManager.EN, "Time zone");
            TimeZoneDict.Add(ResManager.CZ, "Časové pásmo");
            TimeZoneDict.Add(ResManager.PL, "Strefa czasowa");
            TimeZoneDict.Add(ResManager.DE, "Zeitzone");

            ResManager.AddItemToDict(TimeZone, TimeZoneDict);

            // The key name speaks of the app, but all four values read "time zone of the device".
            // Lookups go by the key.
            string TimeZoneIsSetInApp = nameof(TimeZoneIsSetInApp);
            var TimeZoneIsSetInAppDict = new Dictionary<string, string>();
            TimeZoneIsSetInAppDict.Add(ResManager.EN, "Time zone of device");
            TimeZoneIsSetInAppDict.Add(ResManager.CZ, "Časové pásmo zařízení");
            TimeZoneIsSetInAppDict.Add(ResManager.PL, "Strefa czasowa urządzenia");
            TimeZoneIsSetInAppDict.Add(ResManager.DE, "Zeitzone des Geräts");

            ResManager.AddItemToDict(TimeZoneIsSetInApp, TimeZoneIsSetInAppDict);



            // This assignment runs only after every registration above has returned. If any of
            // them throws, this line is not reached and Initialized is not set to true by this
            // call.
            Initialized = true;
        }
    }
}

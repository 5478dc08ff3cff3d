/*
 * Registers the module set-up texts under fixed keys in ResManager and reads them back through
 * static properties. Init adds one dictionary per key, mapping each of the four language short
 * cuts to a text. The private GetString runs Init whenever _initialized is still false and then
 * asks ResManager.GetString for the key. Every property passes a key spelled exactly like its own
 * name, so each property resolves to the dictionary registered under that name.
 */
using WebModels;

namespace SharedProjectQuamemex.WiFiEtherConfiguration.Data
{
    /// <summary>
    /// Texts of the Wi-Fi/Ethernet module set-up in English, Czech, Polish and German. They are
    /// registered in ResManager when first used.
    /// </summary>
    public static class WiFiEtherStrings
    {
        /// <summary>
        /// Stays false until the last step of Init. Until then every property read calls Init
        /// again, which does no harm because ResManager.AddItemToDict replaces a key that is
        /// already present.
        /// </summary>
        static bool _initialized = false;

        /// <summary>
        /// Init may also be called directly at start-up. A later call registers the same 22
        /// dictionaries again and overwrites them with identical texts, so repeated calls leave the
        /// registered texts the same.
        /// </summary>
        public static void Init()
        {
            // Each key string here must match the one passed by its property below. If they
            // differ, ResManager.GetString finds no entry and returns the key itself, so the
            // screen would show "ConnectedButUnableToGetIpAddressWifiEther" as text.
            ResManager.AddItemToDict("ConnectedButUnableToGetIpAddressWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Connected, but unable to get an IP address"},
                    {ResManager.CZ, "Připojeno, ale nelze získat IP adresu"},
                    {ResManager.PL, "Połączono, ale nie można uzyskać adresu IP"},
                    {ResManager.DE, "Verbunden, aber keine IP-Adresse erhalten"},
                });
            // The Czech text is the same as the English one, so switching CurrentLangShortCut to
            // "cs" leaves this label unchanged.
            ResManager.AddItemToDict("DNSServer",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "DNS server"},
                    {ResManager.CZ, "DNS server"},
                    {ResManager.PL, "Serwer DNS"},
                    {ResManager.DE, "DNS-Server"},
                });
            // Every dictionary in Init holds all four short cuts (en, cs, pl, de). ResManager
            // therefore falls back to the English text only when CurrentLangShortCut holds some
            // other value, or null.
            ResManager.AddItemToDict("DeviceNotConfiguredYetWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "The module is not configured yet"},
                    {ResManager.CZ, "Modul ještě není nastaven"},
                    {ResManager.PL, "Moduł nie jest jeszcze skonfigurowany"},
                    {ResManager.DE, "Das Modul ist noch nicht eingerichtet"},
                });
            ResManager.AddItemToDict("GetConfigOfDeviceWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Read the module settings"},
                    {ResManager.CZ, "Načíst nastavení modulu"},
                    {ResManager.PL, "Odczytaj ustawienia modułu"},
                    {ResManager.DE, "Moduleinstellungen lesen"},
                });
            ResManager.AddItemToDict("LoadSettingsFromWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Load settings from the module"},
                    {ResManager.CZ, "Načíst nastavení z modulu"},
                    {ResManager.PL, "Wczytaj ustawienia z modułu"},
                    {ResManager.DE, "Einstellungen aus dem Modul laden"},
                });
            // ResManager.CZ is "cs", the ISO code, not "cz". With CurrentLangShortCut set to "cs",
            // MacAddress returns "MAC adresa".
            ResManager.AddItemToDict("MacAddress",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "MAC address"},
                    {ResManager.CZ, "MAC adresa"},
                    {ResManager.PL, "Adres MAC"},
                    {ResManager.DE, "MAC-Adresse"},
                });
            ResManager.AddItemToDict("NetworkMask",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Network mask"},
                    {ResManager.CZ, "Maska sítě"},
                    {ResManager.PL, "Maska sieci"},
                    {ResManager.DE, "Netzmaske"},
                });
            // Adding a language means adding its short cut to every dictionary in Init. A key
            // without that entry falls back to its English text.
            ResManager.AddItemToDict("NetworkNotOnTheList",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Network is not on the list"},
                    {ResManager.CZ, "Síť není v seznamu"},
                    {ResManager.PL, "Sieci nie ma na liście"},
                    {ResManager.DE, "Netzwerk ist nicht in der Liste"},
                });
            ResManager.AddItemToDict("NetworkSecurity",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Network security"},
                    {ResManager.CZ, "Zabezpečení sítě"},
                    {ResManager.PL, "Zabezpieczenie sieci"},
                    {ResManager.DE, "Netzwerksicherheit"},
                });
            ResManager.AddItemToDict("NetworkSettings",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Network settings"},
                    {ResManager.CZ, "Nastavení sítě"},
                    {ResManager.PL, "Ustawienia sieci"},
                    {ResManager.DE, "Netzwerkeinstellungen"},
                });
            ResManager.AddItemToDict("NetworksFound",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Networks found"},
                    {ResManager.CZ, "Nalezené sítě"},
                    {ResManager.PL, "Znalezione sieci"},
                    {ResManager.DE, "Gefundene Netzwerke"},
                });
            ResManager.AddItemToDict("NotConnectedUnableToReadIpAddressWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Not connected, unable to read the IP address"},
                    {ResManager.CZ, "Nepřipojeno, nelze načíst IP adresu"},
                    {ResManager.PL, "Brak połączenia, nie można odczytać adresu IP"},
                    {ResManager.DE, "Nicht verbunden, IP-Adresse kann nicht gelesen werden"},
                });
            ResManager.AddItemToDict("RemoteConnection",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Remote connection"},
                    {ResManager.CZ, "Vzdálené připojení"},
                    {ResManager.PL, "Połączenie zdalne"},
                    {ResManager.DE, "Fernverbindung"},
                });
            ResManager.AddItemToDict("SaveSettingsToWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Save settings to the module"},
                    {ResManager.CZ, "Uložit nastavení do modulu"},
                    {ResManager.PL, "Zapisz ustawienia w module"},
                    {ResManager.DE, "Einstellungen im Modul speichern"},
                });
            // The text names a generic server, while the key and property name MQTT; the
            // connection kind appears only in the key.
            ResManager.AddItemToDict("UnableToConnectMqttWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to connect to the server"},
                    {ResManager.CZ, "Nelze se připojit k serveru"},
                    {ResManager.PL, "Nie można połączyć się z serwerem"},
                    {ResManager.DE, "Verbindung zum Server nicht möglich"},
                });
            ResManager.AddItemToDict("UnableToConnectToEthernetNetwork",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to connect to the Ethernet network"},
                    {ResManager.CZ, "Nelze se připojit k ethernetové síti"},
                    {ResManager.PL, "Nie można połączyć się z siecią Ethernet"},
                    {ResManager.DE, "Verbindung zum Ethernet-Netzwerk nicht möglich"},
                });
            ResManager.AddItemToDict("UnableToConnectToWifiWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to connect to the Wi-Fi network"},
                    {ResManager.CZ, "Nelze se připojit k Wi-Fi síti"},
                    {ResManager.PL, "Nie można połączyć się z siecią Wi-Fi"},
                    {ResManager.DE, "Verbindung zum WLAN nicht möglich"},
                });
            ResManager.AddItemToDict("UnableToDisconnectMqtt",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to disconnect from the server"},
                    {ResManager.CZ, "Nelze se odpojit od serveru"},
                    {ResManager.PL, "Nie można rozłączyć się z serwerem"},
                    {ResManager.DE, "Trennung vom Server nicht möglich"},
                });
            ResManager.AddItemToDict("UnableToEnterTransparentModeWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to enter transparent mode"},
                    {ResManager.CZ, "Nelze přejít do transparentního režimu"},
                    {ResManager.PL, "Nie można przejść w tryb transparentny"},
                    {ResManager.DE, "Transparentmodus kann nicht aktiviert werden"},
                });
            ResManager.AddItemToDict("UnableToLeaveTransparentModeWifiEther",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to leave transparent mode"},
                    {ResManager.CZ, "Nelze ukončit transparentní režim"},
                    {ResManager.PL, "Nie można opuścić trybu transparentnego"},
                    {ResManager.DE, "Transparentmodus kann nicht beendet werden"},
                });
            ResManager.AddItemToDict("UnableToStartApMode",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Unable to start AP mode"},
                    {ResManager.CZ, "Nelze spustit režim AP"},
                    {ResManager.PL, "Nie można uruchomić trybu AP"},
                    {ResManager.DE, "AP-Modus kann nicht gestartet werden"},
                });
            // This is the last of the 22 registrations, and there are 22 matching properties
            // below. A new text needs both an entry here and a property that passes the same key.
            ResManager.AddItemToDict("WifiModuleIsNotOnTheBoard",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "The Wi-Fi module is not on the board"},
                    {ResManager.CZ, "Wi-Fi modul není osazen"},
                    {ResManager.PL, "Moduł Wi-Fi nie jest zamontowany"},
                    {ResManager.DE, "Das WLAN-Modul ist nicht bestückt"},
                });
            // Set only after every registration has run. If an AddItemToDict call throws, the flag
            // stays false and the next property read retries the whole of Init.
            _initialized = true;
        }

        /// <summary>
        /// Each property looks its key up on every read, so the text follows the selected language.
        /// </summary>
        public static string ConnectedButUnableToGetIpAddressWifiEther => GetString("ConnectedButUnableToGetIpAddressWifiEther");
        /// <summary>
        /// With CurrentLangShortCut "pl" this returns "Serwer DNS". With "fr", which no dictionary
        /// holds, it falls back to "DNS server".
        /// </summary>
        public static string DNSServer => GetString("DNSServer");
        /// <summary>
        /// With "de" this returns "Das Modul ist noch nicht eingerichtet".
        /// </summary>
        public static string DeviceNotConfiguredYetWifiEther => GetString("DeviceNotConfiguredYetWifiEther");
        public static string GetConfigOfDeviceWifiEther => GetString("GetConfigOfDeviceWifiEther");
        public static string LoadSettingsFromWifiEther => GetString("LoadSettingsFromWifiEther");
        /// <summary>
        /// With "de" this returns "MAC-Adresse"; with "en" it returns "MAC address".
        /// </summary>
        public static string MacAddress => GetString("MacAddress");
        /// <summary>
        /// With "cs" this returns "Maska sítě"; with "pl" it returns "Maska sieci".
        /// </summary>
        public static string NetworkMask => GetString("NetworkMask");
        public static string NetworkNotOnTheList => GetString("NetworkNotOnTheList");
        public static string NetworkSecurity => GetString("NetworkSecurity");
        /// <summary>
        /// With "de" this returns "Netzwerkeinstellungen".
        /// </summary>
        public static string NetworkSettings => GetString("NetworkSettings");
        public static string NetworksFound => GetString("NetworksFound");
        /// <summary>
        /// With "pl" this returns "Brak połączenia, nie można odczytać adresu IP".
        /// </summary>
        public static string NotConnectedUnableToReadIpAddressWifiEther => GetString("NotConnectedUnableToReadIpAddressWifiEther");
        public static string RemoteConnection => GetString("RemoteConnection");
        public static string SaveSettingsToWifiEther => GetString("SaveSettingsToWifiEther");
        public static string UnableToConnectMqttWifiEther => GetString("UnableToConnectMqttWifiEther");
        /// <summary>
        /// With "de" this returns "Verbindung zum Ethernet-Netzwerk nicht möglich".
        /// </summary>
        public static string UnableToConnectToEthernetNetwork => GetString("UnableToConnectToEthernetNetwork");
        /// <summary>
        /// With "de" this returns "Verbindung zum WLAN nicht möglich", the German term, not
        /// "Wi-Fi".
        /// </summary>
        public static string UnableToConnectToWifiWifiEther => GetString("UnableToConnectToWifiWifiEther");
        public static string UnableToDisconnectMqtt => GetString("UnableToDisconnectMqtt");
        public static string UnableToEnterTransparentModeWifiEther => GetString("UnableToEnterTransparentModeWifiEther");
        public static string UnableToLeaveTransparentModeWifiEther => GetString("UnableToLeaveTransparentModeWifiEther");
        /// <summary>
        /// With "cs" this returns "Nelze spustit režim AP".
        /// </summary>
        public static string UnableToStartApMode => GetString("UnableToStartApMode");
        /// <summary>
        /// With "cs" this returns "Wi-Fi modul není osazen".
        /// </summary>
        public static string WifiModuleIsNotOnTheBoard => GetString("WifiModuleIsNotOnTheBoard");

        /// <summary>
        /// All 22 properties go through this method, so registration always comes before the
        /// lookup. A property read before Init has run still gets a translated text instead of its
        /// bare key.
        /// </summary>
        static string GetString(string key)
        {
            // Because of this check, no caller has to call Init before reading a property.
            if (!_initialized)
            {
                Init();
            }

            // The lookup happens on each call and nothing is stored here. A text therefore
            // reflects the dictionary registered most recently under its key.
            return ResManager.GetString(key);
        }
    }
}

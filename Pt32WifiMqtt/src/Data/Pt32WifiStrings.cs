/*
 * Registers this app's geofence, location, service-contact and heating-mode texts in the shared
 * WebModels.ResManager dictionary. It also exposes each text as a static property. Every key is
 * added with four entries, keyed by ResManager.EN, CZ, DE and PL. The properties go through
 * GetString, which runs Init on the first lookup, so callers do not have to register anything
 * beforehand. Adding a text needs one AddItemToDict call in Init and one property that uses
 * exactly the same key string.
 */
using WebModels;

namespace Pt32WifiMqtt.Data
{
    public static class Pt32WifiStrings
    {
        /// <summary>
        /// Set only at the end of Init, after every key has been added. GetString reads it to
        /// decide whether registration still has to happen.
        /// </summary>
        static bool _initialized = false;
        /// <summary>
        /// Init does not check _initialized itself. Each direct call passes all keys to
        /// AddItemToDict again, and what happens to repeated keys is up to ResManager.
        /// </summary>
        public static void Init()
        {
            // ResManager.EN, ResManager.CZ, ResManager.DE, ResManager.PL
            WebModels.ResManager.AddItemToDict("ActivateGeofenceService",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Activate geofence"},
                    {ResManager.CZ, "Aktivovat geolokaci"},
                    {ResManager.DE, "Geolokalisierung aktivieren"},
                    {ResManager.PL, "Aktywuj geolokalizację"},
                });
            // The two PT59 keys keep the PT59 suffix in the key string. The matching properties
            // below use the same suffixed keys, so both places must change together.
            WebModels.ResManager.AddItemToDict("AverageTempForHeatingModePT59",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Average temp for switching to heating mode"},
                    {ResManager.CZ, "Průměrná teplota pro přechod na režim vytápění"},
                    {ResManager.DE, "Durchschnittstemperatur zum Umschalten in den Heizmodus"},
                    {ResManager.PL, "Średnia temperatura przejścia do trybu ogrzewania"},
                });
            // Each dictionary uses the same four language constants as keys. A language left out
            // of a dictionary simply has no entry for that key.
            WebModels.ResManager.AddItemToDict("AverageTempForSummerModePT59",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Average temperature for switching to summer mode"},
                    {ResManager.CZ, "Průměrná teplota pro přechod na letní režim"},
                    {ResManager.DE, "Durchschnittstemperatur zum Umschalten in den Sommermodus"},
                    {ResManager.PL, "Średnia temperatura przejścia do trybu letniego"},
                });
            WebModels.ResManager.AddItemToDict("DeactivateGeofenceService",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Deactivate geofence"},
                    {ResManager.CZ, "Deaktivovat geolokaci"},
                    {ResManager.DE, "Geolokalisierung deaktivieren"},
                    {ResManager.PL, "Wyłącz geolokalizację"},
                });
            // EnteringArea is registered with the wording for geofence deactivation, and
            // LeavingArea (further down) with the wording for activation. Each text ends with a
            // preposition ("for", "pro", "für", "dla"), so it reads as a prefix to a following
            // name.
            WebModels.ResManager.AddItemToDict("EnteringArea",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Geofence deactivated for"},
                    {ResManager.CZ, "Geolokace deaktivována pro"},
                    {ResManager.DE, "Geolokalisierung deaktiviers für"},
                    {ResManager.PL, "Geolokalizację dezaktywowany dla"},
                });
            // A plain sentence with no trailing preposition, unlike the area and failure texts.
            WebModels.ResManager.AddItemToDict("ErrorFindingGPS",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Ensure you have GPS activated"},
                    {ResManager.CZ, "Ujistěte se, že máte aktivované GPS"},
                    {ResManager.DE, "Stellen Sie sicher, dass Sie GPS aktiviert haben"},
                    {ResManager.PL, "Upewnij się, że masz włączony GPS"},
                });
            WebModels.ResManager.AddItemToDict("GeofenceMessage",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Geofence is running"},
                    {ResManager.CZ, "Služba Geolokace běží"},
                    {ResManager.DE, "Geolokalisierung Bedienung ist aktiv"},
                    {ResManager.PL, "Usługa geolokalizację jest uruchomiony"},
                });
            // Every language labels the radius in kilometres, so the value shown with it is
            // expected in km.
            WebModels.ResManager.AddItemToDict("GeofencingRadius",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Radius (km)"},
                    {ResManager.CZ, "Okolí (km)"},
                    {ResManager.DE, "Radius (km)"},
                    {ResManager.PL, "Okolice (km)"},
                });
            // The key is spelled GeofincingTitle, and the GeofincingTitle property uses the same
            // spelling. Renaming one without the other makes the lookup miss the registered texts.
            WebModels.ResManager.AddItemToDict("GeofincingTitle",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Geofence"},
                    {ResManager.CZ, "Geolokace"},
                    {ResManager.DE, "Geolokalisierung"},
                    {ResManager.PL, "Geolokalizację"},
                });
            WebModels.ResManager.AddItemToDict("HomeForGeofence",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "at home"},
                    {ResManager.CZ, "Jsem doma"},
                    {ResManager.DE, "Zuhause"},
                    {ResManager.PL, "w domu"},
                });
            WebModels.ResManager.AddItemToDict("Latitude",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Latitude"},
                    {ResManager.CZ, "Zeměpisná šířka"},
                    {ResManager.DE, "Breite"},
                    {ResManager.PL, "Szerokość geograficzna"},
                });
            WebModels.ResManager.AddItemToDict("LeavingArea",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Geofence activated for"},
                    {ResManager.CZ, "Geolokace aktivována pro"},
                    {ResManager.DE, "Geolokalisierung aktiviert für"},
                    {ResManager.PL, "Aktywowano geolokalizację dla"},
                });
            // This text and LocationLeaveFailedFor follow the same prefix form as EnteringArea and
            // LeavingArea. The English ends in "for", ready for a name to follow.
            WebModels.ResManager.AddItemToDict("LocationEnterFailedFor",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Send data failed when entering area for"},
                    {ResManager.CZ, "Selhalo odesílní dat při vstupu do lokace pro"},
                    {ResManager.DE, "Das Senden von Daten ist beim betreten des Bereichs fehlgeschlagen für"},
                    {ResManager.PL, "Nie udało się wysłać danych podczas wprowadzania"},
                });
            WebModels.ResManager.AddItemToDict("LocationLeaveFailedFor",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Send data failed when leaving area for"},
                    {ResManager.CZ, "Selhalo odeslání dat při opouštění lokace pro"},
                    {ResManager.DE, "Das Senden von Daten ist beim Verlassen des Bereichs für fehlgeschlagen"},
                    {ResManager.PL, "Nie udało się wysłać danych przy wyjeździe do"},
                });
            // A short confirmation text; nothing is appended after it.
            WebModels.ResManager.AddItemToDict("LocationSaved",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Location saved"},
                    {ResManager.CZ, "Poloha uložena"},
                    {ResManager.DE, "Ort gespeichert"},
                    {ResManager.PL, "Lokalizacja zapisana"},
                });
            WebModels.ResManager.AddItemToDict("Longitude",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Longitude"},
                    {ResManager.CZ, "Zeměpisná délka"},
                    {ResManager.DE, "Längengrad"},
                    {ResManager.PL, "Długość geograficzna"},
                });
            WebModels.ResManager.AddItemToDict("OutForGeofence",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Away"},
                    {ResManager.CZ, "Cestuji"},
                    {ResManager.DE, "Weg"},
                    {ResManager.PL, "z dala"},
                });
            // The key begins with PT59 rather than ending with it, unlike the two AverageTemp
            // keys. The property below uses the same order.
            WebModels.ResManager.AddItemToDict("PT59HeatingMode",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Heating mode"},
                    {ResManager.CZ, "Režim vytápění"},
                    {ResManager.DE, "Heizmodus"},
                    {ResManager.PL, "Tryb ogrzewania"},
                });
            // ServiceWorkerName and ServiceWorkerPhoneNumber are separate keys with separate
            // properties, registered in the same four languages.
            WebModels.ResManager.AddItemToDict("ServiceWorkerName",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Service worker name"},
                    {ResManager.CZ, "Jméno servisního technika"},
                    {ResManager.DE, "Der Name des Servicemitarbeiters"},
                    {ResManager.PL, "Nazwisko pracownika serwisu"},
                });
            WebModels.ResManager.AddItemToDict("ServiceWorkerPhoneNumber",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Service worker phone number"},
                    {ResManager.CZ, "Tel. číslo servisního technika"},
                    {ResManager.DE, "Telefonnummer des Servicemitarbeiters"},
                    {ResManager.PL, "Numer telefonu pracownika serwisu"},
                });
            WebModels.ResManager.AddItemToDict("SetCurrentPosition",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Set current position"},
                    {ResManager.CZ, "Zvolit současnou polohu"},
                    {ResManager.DE, "Aktuelle Position einstellen"},
                    {ResManager.PL, "Wybierz bieżącą połowę"},
                });
            // The English text is "Use on", so it reads as a prefix to whatever name is shown
            // after it.
            WebModels.ResManager.AddItemToDict("UseGeofenceOnThisDevice",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    {ResManager.EN, "Use on"},
                    {ResManager.CZ, "Používat na"},
                    {ResManager.DE, "Verwenden auf"},
                    {ResManager.PL, "Użyj na"},
                });
            // Set last, so an exception from any AddItemToDict call leaves the flag false. The
            // next GetString then runs Init again from the first key.
            _initialized = true;
        }

        /// <summary>
        /// Each property is an expression body, evaluated on every read and never cached. A
        /// language change inside ResManager can therefore show up on the next read.
        /// </summary>
        public static string UseGeofenceOnThisDevice => GetString("UseGeofenceOnThisDevice");
        public static string SetCurrentPosition => GetString("SetCurrentPosition");
        public static string ServiceWorkerPhoneNumber => GetString("ServiceWorkerPhoneNumber");
        public static string ServiceWorkerName => GetString("ServiceWorkerName");
        public static string PT59HeatingMode => GetString("PT59HeatingMode");
        public static string OutForGeofence => GetString("OutForGeofence");
        public static string Longitude => GetString("Longitude");
        public static string LocationSaved => GetString("LocationSaved");
        public static string LocationLeaveFailedFor => GetString("LocationLeaveFailedFor");
        public static string LocationEnterFailedFor => GetString("LocationEnterFailedFor");
        public static string LeavingArea => GetString("LeavingArea");
        public static string Latitude => GetString("Latitude");
        public static string HomeForGeofence => GetString("HomeForGeofence");
        /// <summary>
        /// Uses the GeofincingTitle spelling to match the key registered in Init.
        /// </summary>
        public static string GeofincingTitle => GetString("GeofincingTitle");
        public static string GeofencingRadius => GetString("GeofencingRadius");
        public static string GeofenceMessage => GetString("GeofenceMessage");
        public static string ErrorFindingGPS => GetString("ErrorFindingGPS");
        public static string EnteringArea => GetString("EnteringArea");
        public static string DeactivateGeofenceService => GetString("DeactivateGeofenceService");
        public static string AverageTempForSummerModePT59 => GetString("AverageTempForSummerModePT59");
        public static string AverageTempForHeatingModePT59 => GetString("AverageTempForHeatingModePT59");
        public static string ActivateGeofenceService => GetString("ActivateGeofenceService");

        /// <summary>
        /// Single entry point for all properties, and the only place where registration is
        /// triggered automatically.
        /// </summary>
        static string GetString(string key)
        {
            // For example, the first read of Latitude finds _initialized false, runs Init to
            // register all keys, and then looks up "Latitude". Later reads skip straight to the
            // lookup.
            if (!_initialized)
            {
                Init();
            }

            // Returns whatever ResManager holds for the key. The result for a key that was never
            // registered is decided by ResManager, not here.
            return WebModels.ResManager.GetString(key);
        }
    }
}

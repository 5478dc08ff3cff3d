/*
 * Supplies this app's localized texts through static string properties backed by the shared
 * ResManager dictionary. Init registers each key with a dictionary that maps ResManager's language
 * codes to texts. Each property passes its key to GetString, which runs Init when the Initialized
 * flag is still false and then asks ResManager for the text. Registration must therefore happen
 * before any lookup, and GetString makes sure it does. Each key is a plain string written twice,
 * once in Init and once in its property, so the two must match character for character.
 */
using WebModels;

namespace Pt41Shared
{
    /// <summary>
    /// Registers this app's texts in the shared ResManager dictionary. Each property below looks
    /// its text up again on every read, so nothing is cached here.
    /// </summary>
    public static class Pt41SharedStrings
    {
        /// <summary>
        /// Not synchronized. First reads on several threads at once can each run Init.
        /// </summary>
        private static bool Initialized;

        /// <summary>
        /// Can be called at startup, and GetString also calls it on the first read. A second call
        /// registers every key again, and how a repeated key is handled is up to AddItemToDict.
        /// </summary>
        public static void Init()
        {
            // Every entry carries all four languages. Its key must match the string passed by the
            // property below.
            ResManager.AddItemToDict(@"Boiler",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Boiler" },
                    { ResManager.CZ, "Kotel" },
                    { ResManager.PL, "Kocioł" },
                    { ResManager.DE, "Heizung" }
                });
            // The key is a short name, and the English text is longer. Screens get the text only
            // through the ClipAccordingCurrentUnit property.
            ResManager.AddItemToDict(@"ClipAccordingCurrentUnit",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Switching the pump only to the current unit" },
                    { ResManager.CZ, "Spínání čerpadla pouze podle aktuální jednotky" },
                    { ResManager.PL, "Przełączanie pompy tylko na bieżące urządzenie" },
                    { ResManager.DE, "Einschalten der Pumpe  nur nach der aktuellen Einheit." }
                });
            // A key needs no relation to its English text. "Current" happens to match it, but
            // Downturn below does not.
            ResManager.AddItemToDict(@"Current",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Current" },
                    { ResManager.CZ, "Aktuální" },
                    { ResManager.PL, "Aktualny" },
                    { ResManager.DE, "aktuell" }
                });
            // Renaming a property does not rename its key. The key string here and the literal
            // passed in the property at the end of the class must change together.
            ResManager.AddItemToDict(@"Downturn",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Downturn" },
                    { ResManager.CZ, "Útlum" },
                    { ResManager.PL, "Tłumienie" },
                    { ResManager.DE, "Absenkung" }
                });
            // The key is spelled "HystersisValveBoiler" both here and in the property. Renaming
            // one without the other breaks the lookup.
            ResManager.AddItemToDict(@"HystersisValveBoiler",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "The hysteresis between opening the valve and switch-on the pump and boiler" },
                    { ResManager.CZ, "Hystereze mezi sepnutim ventilu a zapnutím čerpadla a kotle" },
                    { ResManager.PL, "Histereza między otwarciem zaworu a włączeniem pompy i kotła" },
                    { ResManager.DE,
                        "Die Hysterese zwischen dem Einschalten des Ventils und der Pumpe und der Heizung." }
                });
            // The key names the setting (NotPriorityZone), while the text shown is "No priority".
            // Adding a language means adding an entry here with the matching ResManager code.
            ResManager.AddItemToDict(@"NotPriorityZone",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "No priority" },
                    { ResManager.CZ, "Není prioritní" },
                    { ResManager.PL, "Bez priorytetu" },
                    { ResManager.DE, "Hat keine Priorität." }
                });
            // Pump and Boiler are separate keys with their own entries. A caller needing both
            // texts reads two properties, each resolved on its own.
            ResManager.AddItemToDict(@"Pump",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Pump" },
                    { ResManager.CZ, "Čerpadlo" },
                    { ResManager.PL, "Pompa" },
                    { ResManager.DE, "Pumpe" }
                });
            // The key is TemperatureSensor, not Sensor. A lookup with the shorter name would not
            // find this entry.
            ResManager.AddItemToDict(@"TemperatureSensor",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Temperature sensor" },
                    { ResManager.CZ, "Teplotní čidlo" },
                    { ResManager.PL, "Czujnik temperatury" },
                    { ResManager.DE, "Temperatursensor" }
                });
            // All four languages use a similar word here. It still needs its own entry per
            // language code, just like the other keys.
            ResManager.AddItemToDict(@"Thermostat",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Thermostat" },
                    { ResManager.CZ, "Termostat" },
                    { ResManager.PL, "Termostat" },
                    { ResManager.DE, "Thermostat" }
                });
            // The three operating-time keys are registered together here. Their properties are
            // grouped together below as well.
            ResManager.AddItemToDict(@"OperationTime",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Operating time" },
                    { ResManager.CZ, "Doba provozu" },
                    { ResManager.PL, "Czas pracy" },
                    { ResManager.DE, "Arbeitszeit" }
                });
            // The key keeps the spelling "Actualise", while the English text says "Actualize".
            // Only the key has to match the property.
            ResManager.AddItemToDict(@"ActualiseOperationTime",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Actualize operating time" },
                    { ResManager.CZ, "Aktualizovat dobu provozu" },
                    { ResManager.PL, "Aktualizacja czas pracy" },
                    { ResManager.DE, "Aktualisieren Arbeitszeit" }
                });
            // Like every entry, this one gives each of ResManager.EN, CZ, PL and DE its own text.
            ResManager.AddItemToDict(@"ResetOperationTime",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Reset operating time" },
                    { ResManager.CZ, "Vynulovat dobu provozu" },
                    { ResManager.PL, "Zresetuj czas pracy" },
                    { ResManager.DE, "Reset Arbeitszeit" }
                });
            // Zone is also the name of an alias in ConnectedDeviceType. This entry is a separate
            // text key, and it is looked up only by this string.
            ResManager.AddItemToDict(@"Zone",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Zone" },
                    { ResManager.CZ, "Zona" },
                    { ResManager.PL, "Strefa" },
                    { ResManager.DE, "Zone" }
                });
            // The key follows the property name IsWindowUsed, not the config property
            // IsWindowModeUsed.
            ResManager.AddItemToDict(@"IsWindowUsed",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Use window mode" },
                    { ResManager.CZ, "Používat režim okno" },
                    { ResManager.PL, "Priorytet" },
                    { ResManager.DE, "Użyj trybu okna" }
                });
            // This is the last registration, so it runs just before Initialized is set. A new key
            // added after the flag is set would still be registered in the same call, but it
            // belongs above the flag.
            ResManager.AddItemToDict(@"WindowTempChange",
                new System.Collections.Generic.Dictionary<string, string>()
                {
                    { ResManager.EN, "Temperature change" },
                    { ResManager.CZ, "Změna teploty" },
                    { ResManager.PL, "Zmiana temperatury" },
                    { ResManager.DE, "Temperaturänderung" }
                });
            // Set only after every key is registered. If a registration throws, it stays false and
            // the next read runs Init again.
            Initialized = true;
        }

        /// <summary>
        /// Each read calls GetString again, so the text comes from whatever ResManager returns at
        /// that moment.
        /// </summary>
        public static string OperationTime => GetString("OperationTime");
        public static string ActualiseOperationTime => GetString("ActualiseOperationTime");
        public static string ResetOperationTime => GetString("ResetOperationTime");

        /// <summary>
        /// There are fifteen properties in all, and each uses one of the fifteen keys registered in
        /// Init.
        /// </summary>
        public static string IsWindowUsed => GetString("IsWindowUsed");
        public static string WindowTempChange => GetString("WindowTempChange");
        public static string Boiler => GetString("Boiler");
        public static string ClipAccordingCurrentUnit => GetString("ClipAccordingCurrentUnit");
        public static string Current => GetString("Current");
        public static string Downturn => GetString("Downturn");
        public static string HystersisValveBoiler => GetString("HystersisValveBoiler");
        public static string NotPriorityZone => GetString("NotPriorityZone");
        public static string Pump => GetString("Pump");
        public static string TemperatureSensor => GetString("TemperatureSensor");
        public static string Thermostat => GetString("Thermostat");
        public static string Zone => GetString("Zone");

        /// <summary>
        /// Registers the texts on first use, so callers need not call Init themselves.
        /// </summary>
        static string GetString(string key)
        {
            // Example: the first read of Pump finds Initialized false, so Init registers all
            // fifteen keys and sets the flag. A later read of Zone then skips straight to the
            // lookup.
            if (!Initialized)
                Init();
            // What comes back for a key that was never registered is decided by
            // ResManager.GetString, not here.
            return ResManager.GetString(key);
        }
    }
}

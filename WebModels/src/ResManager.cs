using System.Collections.Generic;

namespace WebModels
{
    /// <summary>
    /// Texts of the apps in every language they offer: each key holds one text per language short
    /// cut, and GetString answers in the language currently selected.
    /// </summary>
    public static class ResManager
    {
        public const string EN = "en";
        public const string CZ = "cs";
        public const string PL = "pl";
        public const string DE = "de";

        /// <summary>
        /// In the order of the app's language index (LanguageHelper, the language picker).
        /// </summary>
        public static List<string> PossibleLanguages { get; } = new List<string> { EN, CZ, PL, DE };

        public static string CurrentLangShortCut { get; set; } = EN;

        static readonly Dictionary<string, Dictionary<string, string>> _texts = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// A key registered again (the strings classes may run their Init twice) replaces the texts.
        /// </summary>
        public static void AddItemToDict(string key, Dictionary<string, string> dict)
        {
            lock (_texts)
            {
                _texts[key] = dict;
            }
        }

        /// <summary>
        /// The text in the current language, else the English one, else the key itself.
        /// </summary>
        public static string GetString(string key)
        {
            lock (_texts)
            {
                if (!_texts.TryGetValue(key, out var dict))
                {
                    return key;
                }
                if (CurrentLangShortCut != null && dict.TryGetValue(CurrentLangShortCut, out var text))
                {
                    return text;
                }
                return dict.TryGetValue(EN, out var english) ? english : key;
            }
        }
    }
}

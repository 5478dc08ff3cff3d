/*
 * Sets the app's current language code from the stored language index, falling back to the
 * device's UI language.
 */
using SharedProjectQuamemex.CustomTypes;
using System.Globalization;
using WebModels;
using Xamarin.Essentials;

namespace SharedProjectQuamemex.Helpers
{
    ///<summary>Language helper.</summary>
    public class LanguageHelper
    {
        ///<summary>Loads locale language from DB.</summary>
        public static void LoadLanguageFromIndex()
        {
            var config = SharedConfig.Instance;

            // Indexes 0 to 3 map to fixed codes. Any other value, such as -1, goes to the default
            // branch.
            switch (config.LanguageIndex)
            {
                case 0: ResManager.CurrentLangShortCut = "en"; break;
                case 1: ResManager.CurrentLangShortCut = "cs"; break;
                case 2: ResManager.CurrentLangShortCut = "pl"; break;
                case 3: ResManager.CurrentLangShortCut = "de"; break;
                default:
                    CultureInfo locale = CultureInfo.InstalledUICulture;

                    // For example, a device culture of de-AT gives de. If that code is in
                    // PossibleLanguages, it is used and its index stored, so the next start takes
                    // a fixed case. Otherwise English is used and its index is stored.
                    if (ResManager.PossibleLanguages.Contains(locale.TwoLetterISOLanguageName))
                    {
                        ResManager.CurrentLangShortCut = locale.TwoLetterISOLanguageName;
                        SharedConfig.Instance.LanguageIndex = ResManager.PossibleLanguages.IndexOf(locale.TwoLetterISOLanguageName);
                    }
                    else
                    {
                        ResManager.CurrentLangShortCut = ResManager.EN;
                        SharedConfig.Instance.LanguageIndex = ResManager.PossibleLanguages.IndexOf(ResManager.EN);
                    }
                    break;
            }
        }
    }
}

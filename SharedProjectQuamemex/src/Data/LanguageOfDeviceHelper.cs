/*
 * Lists device languages for the shared enum helper, choosing the list by the type of the
 * currently selected device. It keeps one process-wide instance.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;
using WebModels.Enums;

namespace SharedProjectQuamemex.Data
{
    public class LanguageOfDeviceHelper : EnumHelperBase<LanguageOfDeviceHelper.DeviceLanguage>
    {
	    public enum DeviceLanguage
	    {
		    /// <summary>
		    /// Translated and PT32GSM share English's value 2, and SecondLanguage shares Poland's
		    /// value 1. As dictionary keys or stored values they cannot be told apart from those.
		    /// </summary>
		    Czech = 0, Poland = 1, English = 2, German = 3, Russian = 4, Slovakia = 5,
		    // Default languages the apps pass in.
		    Translated = English, PT32GSM = English, SecondLanguage = Poland
	    }

	    private static LanguageOfDeviceHelper instance;

	    /// <summary>
	    /// Only the first call creates the instance, so the defaultLanguage passed by later calls
	    /// is ignored.
	    /// </summary>
	    public static LanguageOfDeviceHelper GetInstance(DeviceLanguage defaultLanguage)
	    {
			return instance ?? (instance = new LanguageOfDeviceHelper(defaultLanguage));
	    }

	    public LanguageOfDeviceHelper(DeviceLanguage defaultValue) : base(defaultValue)
	    {
		}

	    /// <summary>
	    /// The dictionary is rebuilt on every access, so the list follows a change of selected
	    /// device.
	    /// </summary>
	    public override Dictionary<DeviceLanguage, string> ConverterDict=> GetLanguagesDict();

		/// <summary>
		/// Needs Application.Current to be an AppBase with a selected device, since the cast and
		/// the property chain are evaluated on every read.
		/// </summary>
		private Dictionary<DeviceLanguage, string> GetLanguagesDict()
		{
						// Quamemex devices offer four languages. A stored Poland or Slovakia then
						// maps to an empty string.
						if (((AppBase)Xamarin.Forms.Application.Current).AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType == DeviceType.Quamemex)
						{
							// Here a language's position in EnumItemsSource differs from its enum
							// value: German is item 2 but has value 3.
							return new Dictionary<DeviceLanguage, string>()
							{
								{DeviceLanguage.Czech, "Česky"},
								{DeviceLanguage.English, "English"},
								{DeviceLanguage.German, "Deutsch"},
								{DeviceLanguage.Russian, "Rusian"}
							};
						}
						
						// All six languages appear in enum order, so each position equals the enum
						// value.
						return new Dictionary<DeviceLanguage, string>()
						{
							{DeviceLanguage.Czech, "Česky"},
							{DeviceLanguage.Poland, "Polski"},
							{DeviceLanguage.English, "English"},
							{DeviceLanguage.German, "Deutsch"},
							{DeviceLanguage.Russian, "Rusian"},
							{DeviceLanguage.Slovakia, "Slovenčina"}
						};
		}
    }

}

/*
 * Provides translated display text for the OpenTherm boiler screens. Init hands each text key,
 * with its English, Czech, German and Polish wording, to ResManager, and each static property
 * fetches one of those texts by key through GetString. A property read goes to GetString, which
 * runs Init on first use if nothing has called it yet, and then asks ResManager.GetString for the
 * key. The only state held here is the _initialized flag; the texts themselves live in ResManager.
 * Callers can call Init at startup or rely on the lazy call; either way Init has run before the
 * first lookup made through this class.
 */
using WebModels;

namespace OpenthermDataProject;

/// <summary>
/// Static holder, so every caller shares the one flag and the one set of entries given to
/// ResManager; there is nothing to construct or dispose.
/// </summary>
public static class OtStrings
{
   /// <summary>
   /// False until Init runs, either directly or from the first property read. It then stays true
   /// for the rest of the process, because nothing in this class clears it.
   /// </summary>
   static bool _initialized;
   /// <summary>
   /// Public so startup code can load the texts up front; GetString also reaches it lazily. It does
   /// not check the flag itself, so each direct call passes every entry to ResManager.AddItemToDict
   /// again.
   /// </summary>
   public static void Init()
   {
      // The flag is set before any entry is added, so a later GetString will not call Init again
      // even if this method did not reach its end.
      _initialized = true;
      // Each call pairs one key with a target-typed collection of language code and text pairs,
      // using the ResManager.EN, CZ, DE and PL codes; every entry in this method supplies all
      // four. The key string must match the literal used by the matching property further down,
      // because lookups go by that string alone.
      ResManager.AddItemToDict("ActualUtTempInBoiler", new(){ {ResManager.EN,"Actual temperature HW in the boiler"},{ResManager.CZ,"Aktuální teplota UT v kotli"},{ ResManager.DE, "aktuelle Temperatur des Heizkreislaufs im Kessel"}, {ResManager.PL, "Aktualna temperatura WG  w kotle" } });
      ResManager.AddItemToDict("BackWaterTemp", new(){ { ResManager.EN, "Return temperature" },{ResManager.CZ,"Teplota zpátečky" } , { ResManager.DE, "Rücklauftemperatur" } ,{ ResManager.PL, "Temperatura powrotu" }});
      ResManager.AddItemToDict("BoilerIsHeatingToTuv", new(){ {ResManager.EN,"The boiler heats into the DHW" } , {ResManager.CZ,"Kotel topí do TUV" } , { ResManager.DE, "Kessel heizt in die Warmwasserbereitung" } ,{ ResManager.PL, "Kocioł  grzeje CWU" } });
      ResManager.AddItemToDict("BoilerIsHeatingToUt", new(){ { ResManager.EN, "Boiler heats into the HW"},{ResManager.CZ,"Kotel topí do UT"  }, { ResManager.DE, "Kessel heizt in den Heizkreislauf" }, { ResManager.PL, "Kocioł  grzeje WG" }});
      ResManager.AddItemToDict("BoilerType", new(){ {ResManager.EN,"Boiler type"  },{ResManager.CZ,"Typ kotle"  }, { ResManager.DE, "Typ des Kessels" }, { ResManager.PL, "Typ kotła" }});
      ResManager.AddItemToDict("BuildingIsolation", new(){ {ResManager.EN,"Building isolation"  },{ResManager.CZ,"Izolace budovy" }, { ResManager.DE, "Gebäudeisolierung" }, { ResManager.PL, "Izolacja budynku" }});
      ResManager.AddItemToDict("BuildingIsolationBad", new(){ {ResManager.EN,"Bad"  },{ResManager.CZ,"Špatná"  }, { ResManager.DE, "schwach" }, { ResManager.PL, "Słaba" }});
      ResManager.AddItemToDict("BuildingIsolationGood", new(){ {ResManager.EN,"Good"  }, { ResManager.CZ, "Dobrá"  }, { ResManager.DE, "gut" }, { ResManager.PL, "Dobra" } });
      ResManager.AddItemToDict("BuildingIsolationMiddle", new(){ { ResManager.EN, "Middle"  }, { ResManager.CZ, "Střední"  }, { ResManager.DE, "mittel" }, { ResManager.PL, "Średna" } });
      ResManager.AddItemToDict("DesiredUtTemp", new(){ {ResManager.EN,"Desired HW temp"  },{ResManager.CZ,"Požadovaná teplota UT" } , { ResManager.DE, "Vorlauftemperatur Heizkreis" }, { ResManager.PL, "Żądana temperatura  WG" } });
      ResManager.AddItemToDict("EquithermCurveCorrection", new(){ { ResManager.EN, "Equitherm curve correction"  }, { ResManager.CZ, "Korekce topné křivky"  }, { ResManager.DE, "Korrektur der Heizkurve" }, { ResManager.PL, "Korekta krzywej grzewczej" } });
      ResManager.AddItemToDict("EquithermCurveNumber", new(){ { ResManager.EN, "Equitherm curve number"  }, { ResManager.CZ, "Číslo topné křivky:"  }, { ResManager.DE, "Nummer der Heizkurve:" }, { ResManager.PL, "Numer krzywej grzewczej:" } });
      ResManager.AddItemToDict("EquithermModeActive", new(){ { ResManager.EN, "Equithermal mode active"  }, { ResManager.CZ, "Ekvitermní režim aktivní"  }, { ResManager.DE, "witterungsgeführter Modus aktiv" }, { ResManager.PL, "Aktywny tryb pogodowy" } });
      ResManager.AddItemToDict("EquithermRegulation", new(){ { ResManager.EN, "Equitherm regulation"  }, { ResManager.CZ, "Ekvitermní regulace"  }, { ResManager.DE, "witterungsgeführte Regelung" }, { ResManager.PL, "Regulacja pogodowa" } });
      // The key name and the displayed unit differ. The unit shown comes only from the text
      // values, while the key must stay as written so that FlowOfTuvPerSecond below still finds
      // it.
      ResManager.AddItemToDict("FlowOfTuvPerSecond", new(){ { ResManager.EN, "DHW flow (liters/minute)" }, { ResManager.CZ, "Průtok TUV(litrů/minuta)" }, { ResManager.DE, "Durchfluss Warmwasserbereitung (Liter/Minute)" }, { ResManager.PL, "Natężenie przepływu CWU (litry/minuta)" } });
      ResManager.AddItemToDict("ModulationPercentageOt", new(){ { ResManager.EN, "Percentage of modulation"  }, { ResManager.CZ, "Procento modulace"  }, { ResManager.DE, "Prozentsatz der Modulation" }, { ResManager.PL, "Procent modulacji" } });
      ResManager.AddItemToDict("OpenThermSetting", new(){ { ResManager.EN, "OpenTherm settings"  }, { ResManager.CZ, "Nastavení OpenTherm"  }, { ResManager.DE, "OpenTherm Einstellungen" }, { ResManager.PL, "Ustawienia OpenTherm" }});
      ResManager.AddItemToDict("OtCommunicationError", new(){ {ResManager.EN,"OT communication error"  }, {ResManager.CZ,"Chyba komunikace OT"}, { ResManager.DE,"Fehler der OPEN THERM Kommunikation" },{ ResManager.PL, "Błąd komunikacji OT" } });
      ResManager.AddItemToDict("OutdoorTemp", new(){ {ResManager.EN,"Outdoor temp"  }, {ResManager.CZ,"Venkovní teplota"  }, {ResManager.DE,"Aussentemperatur"  }, { ResManager.PL, "Temperatura zewnętrzna" } });
      ResManager.AddItemToDict("ResetTuvClock", new(){ {ResManager.EN,"Reset DHW clocks"  },{ResManager.CZ,"Resetovat hodiny TUV"  }, { ResManager.DE, "Stunden der Warmwasserbereitung resetten" }, { ResManager.PL, "Zresetuj zegar CWU" }});
      ResManager.AddItemToDict("ResetUtClock", new(){ {ResManager.EN,"Reset HW clocks"  },{ResManager.CZ,"Resetovat hodiny UT"  }, { ResManager.DE, "Stunden des Heizkreislaufs resetten" }, { ResManager.PL, "Zresetuj zegar WG" }});
      ResManager.AddItemToDict("TempComputedBeforeUtLimitation", new(){ { ResManager.EN, "Required HW temperature before restriction"  }, { ResManager.CZ, "Požadovaná teplota UT před omezením"  }, { ResManager.DE, "Solltemperatur des Heizkreislaufs vor der Begrenzung" }, { ResManager.PL, "Wymagana temperatura WG przed ograniczeniem" } });
      ResManager.AddItemToDict("TelreriaElectro", new(){ { ResManager.EN, "Telreria electro boiler"  }, { ResManager.CZ, "Telreria elektro kotle"  }, { ResManager.DE, "Elektrotherme" }, { ResManager.PL, "Kocioł elektryczny Telreria" } });
      ResManager.AddItemToDict("TelreriaGas", new(){ {ResManager.EN,"Telreria gas boiler"  }, { ResManager.CZ,"Telreria plynové kotle"  }, { ResManager.DE, "Gastherme" }, { ResManager.PL, "Kocioł gazowy Telreria" } });
      ResManager.AddItemToDict("TuTemp", new(){ {ResManager.EN,"Heating water temperature range"  },{ResManager.CZ,"Rozsah teploty vody v topném systému"  }, { ResManager.DE,"Wassertemperatur in der Heizungsanlage"  }, { ResManager.PL, "Temperatura wody w systemie grzewczym" } });
      ResManager.AddItemToDict("Tuv", new(){ {ResManager.EN,"DHW"  },{ResManager.CZ,"TUV"  }, {ResManager.DE,"WWB"}, { ResManager.PL, "CWU" } });
      ResManager.AddItemToDict("TuvActive", new(){ {ResManager.EN,"DHW active"  }, {ResManager.CZ,"TUV aktivní"  }, { ResManager.DE, "Warmwasserbereitung aktiv" }, { ResManager.PL, "Aktywna CWU" } });
      // TuvActiveFor has its own key, although its Czech, German and Polish texts equal those of
      // TuvActive; only the English text differs between the two.
      ResManager.AddItemToDict("TuvActiveFor", new(){ { ResManager.EN, "DHW active for"  }, { ResManager.CZ, "TUV aktivní"  }, { ResManager.DE, "Warmwasserbereitung aktiv" }, { ResManager.PL, "Aktywna CWU" } });
      ResManager.AddItemToDict("TuvDetail", new(){ {ResManager.EN,"DHW detail"  },{ResManager.CZ,"Tuv detail" }, { ResManager.DE, "Warmwasserbereitung detail" }, { ResManager.PL, "Szczegóły CWU" } });
      ResManager.AddItemToDict("TuvTemp", new(){ {ResManager.EN, "Desired DHW temp"  },{ ResManager.CZ, "Požadovaná teplota TUV"  }, { ResManager.DE, "Vorlauftemperatur Warmwasserbereitung" }, { ResManager.PL, "Temperatura ciepłej wody" } });
      ResManager.AddItemToDict("Universal", new(){ {ResManager.EN,"Universal"  },{ResManager.CZ,"Univerzální"  }, {ResManager.DE,"universal"  }, { ResManager.PL, "Universala" } });
      ResManager.AddItemToDict("UtActiveFor", new(){ { ResManager.EN, "HW active for"  }, { ResManager.CZ, "UT aktivní"  }, { ResManager.DE, "Heizkreislauf aktiv" }, { ResManager.PL, "Aktywna WG" } });
      // All four codes carry the same text here, so this lookup gives the same result whichever of
      // the four codes is used.
      ResManager.AddItemToDict("OtInfo",new(){{ResManager.EN,"OpenTherm info"},{ResManager.CZ,"OpenTherm info"},{ResManager.DE,"OpenTherm info"},{ResManager.PL,"OpenTherm info"} });
      // From here on the pairs list PL before DE. Order inside an initializer does not change
      // which text belongs to which code, because each pair names its code explicitly.
      ResManager.AddItemToDict("ReactionSpeed",new(){{ResManager.EN,"Reaction speed"},{ResManager.CZ,"Rychlost reakce"},{ResManager.PL,"Szybkość reakcji"},{ResManager.DE,"Reaktionsgeschwindigkeit"} });
      ResManager.AddItemToDict("TuvProgram",new(){{ResManager.EN,"DHW Program"},{ResManager.CZ,"TUV Program"},{ResManager.PL,"WWB Program"},{ResManager.DE,"CWU Programm"} });
      ResManager.AddItemToDict("OutdoorTempMeasureError",new(){ { ResManager.EN, "Outdoor temp measurement error" }, { ResManager.CZ, "Chyba měření venkovní teploty" }, { ResManager.PL, "Błąd pomiaru temperatury zewnętrznej" }, { ResManager.DE, "Fehler bei der Messung der Außentemperatur" }  });
      ResManager.AddItemToDict("AverageOutdoorTemp",new(){ { ResManager.EN, "Average outdoor temperature" }, { ResManager.CZ, "Průměrná venkovní teplota" }, { ResManager.PL, "Średnia temperatura zewnętrzna" }, { ResManager.DE, "Durchschnittliche Außentemperatur" }  });
      ResManager.AddItemToDict("ActualTuvTemp",new(){ { ResManager.EN, "Actual DHW temp" }, { ResManager.CZ, "Aktuální teplota TUV" }, { ResManager.PL, "Temperatura ciepłej wody" }, { ResManager.DE, "Aktuelle Warmwasserbereitung" }  });
      ResManager.AddItemToDict("PressureInBoiler",new(){ { ResManager.EN, "Water pressure in the boiler" }, { ResManager.CZ, "Tlak topné vody" }, { ResManager.PL, "Ciśnienie wody w kotle" }, { ResManager.DE, "Wasserdruck im Kessel" }  });
      ResManager.AddItemToDict("TuvIsNotWorkingInHolidayMode",new(){ { ResManager.EN, "In holiday mode, hot water is not heated" }, { ResManager.CZ, "V režimu dovolená nedochází k ohřevu TUV" }, { ResManager.PL, "W trybie wakacyjnym ciepła woda nie jest podgrzewana" }, { ResManager.DE, "Im Urlaubsmodus wird das heiße Wasser nicht erwärmt" }  });
      // Last entry. A key added after it also needs its own property below, or it can be reached
      // only by calling ResManager directly.
      ResManager.AddItemToDict("OpenthermErrorsHistory",new(){ { ResManager.EN, "Error history" }, { ResManager.CZ, "Historie chyb" }, { ResManager.PL, "Historia błędów" }, { ResManager.DE, "Fehlerhistorie" }  });
   }

   /// <summary>
   /// Each property is a computed getter with no backing field. Every read goes through GetString
   /// and returns whatever ResManager.GetString gives for the key at that moment, so nothing is
   /// cached in this class. The property name and its key literal are the same throughout. Adding a
   /// text means adding both an Init entry and a property with that key.
   /// </summary>
   public static string OpenthermErrorsHistory=>GetString("OpenthermErrorsHistory");
   public static string TuvIsNotWorkingInHolidayMode=>GetString("TuvIsNotWorkingInHolidayMode");
   public static string PressureInBoiler=> GetString("PressureInBoiler");
   public static string ActualTuvTemp=> GetString("ActualTuvTemp");
   public static string AverageOutdoorTemp => GetString("AverageOutdoorTemp");
   public static string OutdoorTempMeasureError => GetString("OutdoorTempMeasureError");
   public static string ReactionSpeed => GetString("ReactionSpeed");
   public static string TuvProgram => GetString("TuvProgram");
   public static string OtInfo => GetString("OtInfo");
   public static string UtActiveFor => GetString("UtActiveFor");
   public static string Universal => GetString("Universal");
   public static string TuvTemp => GetString("TuvTemp");
   public static string TuvDetail => GetString("TuvDetail");
   public static string TuvActiveFor => GetString("TuvActiveFor");
   public static string TuvActive => GetString("TuvActive");
   public static string Tuv => GetString("Tuv");
   public static string TuTemp => GetString("TuTemp");
   public static string TelreriaGas => GetString("TelreriaGas");
   public static string TelreriaElectro => GetString("TelreriaElectro");
   public static string TempComputedBeforeUtLimitation => GetString("TempComputedBeforeUtLimitation");
   public static string ResetUtClock => GetString("ResetUtClock");
   public static string ResetTuvClock => GetString("ResetTuvClock");
   public static string OutdoorTemp => GetString("OutdoorTemp");
   public static string OtCommunicationError => GetString("OtCommunicationError");
   public static string OpenThermSetting => GetString("OpenThermSetting");
   public static string ModulationPercentageOt => GetString("ModulationPercentageOt");
   public static string FlowOfTuvPerSecond => GetString("FlowOfTuvPerSecond");
   public static string EquithermRegulation => GetString("EquithermRegulation");
   public static string EquithermModeActive => GetString("EquithermModeActive");
   public static string EquithermCurveNumber => GetString("EquithermCurveNumber");
   public static string EquithermCurveCorrection => GetString("EquithermCurveCorrection");
   public static string DesiredUtTemp => GetString("DesiredUtTemp");
   public static string BuildingIsolationMiddle => GetString("BuildingIsolationMiddle");
   public static string BuildingIsolationGood => GetString("BuildingIsolationGood");
   public static string BuildingIsolationBad => GetString("BuildingIsolationBad");
   public static string BuildingIsolation => GetString("BuildingIsolation");
   public static string BoilerType => GetString("BoilerType");
   public static string BoilerIsHeatingToUt => GetString("BoilerIsHeatingToUt");
   public static string BoilerIsHeatingToTuv => GetString("BoilerIsHeatingToTuv");
   public static string BackWaterTemp => GetString("BackWaterTemp");
   public static string ActualUtTempInBoiler => GetString("ActualUtTempInBoiler");

   /// <summary>
   /// Single lookup path for every property. For example, the first read of OtStrings.Tuv with Init
   /// never called finds _initialized false, runs Init to load every entry, then returns
   /// ResManager.GetString("Tuv"). A second read of any property goes straight to the lookup.
   /// </summary>
   static string GetString(string key)
   {
      // Prevents a lookup before any entry has been added. This lets the properties work even when
      // no startup code called Init.
      if(!_initialized)
      {
         // After this call the flag is true, so later reads skip this branch.
         Init();
      }
      // The key is passed through unchanged. What happens for a key with no entry is decided by
      // ResManager, not by this class.
      return ResManager.GetString(key);
   }
}

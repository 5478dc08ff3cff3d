/*
 * Pairs each member of two enums with the text shown for it, through the ConverterDict that
 * EnumHelperBase requires, and passes a starting value to the base constructor. The boiler helper
 * takes that value from its caller, while the isolation helper always starts at Middle.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace OpenthermDataProject
{
    public class BoilerTypeHelper : SharedProjectQuamemex.Data.EnumHelperBase<BoilerTypeHelper.BoilerType>
    {
        public enum BoilerType
        {
            Universal,
            ThermonaGas,
            ThermonaElectro,
            Ferolli,
            Viewssmann,
            Dakon,
            DeDietrich,
            ACV
        }

        /// <summary>
        /// Only the first three boiler types use OtStrings resources; the rest display the enum
        /// member's own name, so Dakon shows as the text Dakon.
        /// </summary>
        public override Dictionary<BoilerType, string> ConverterDict { get; } = new Dictionary<BoilerType, string>()
        {
            { BoilerType.Universal, OtStrings.Universal },
            { BoilerType.ThermonaGas, OtStrings.TelreriaGas },
            { BoilerType.ThermonaElectro, OtStrings.TelreriaElectro },
            { BoilerType.Ferolli, BoilerType.Ferolli.ToString() },
            { BoilerType.Viewssmann, BoilerType.Viewssmann.ToString() },
            { BoilerType.Dakon, BoilerType.Dakon.ToString() },
            { BoilerType.DeDietrich, BoilerType.DeDietrich.ToString() },
            { BoilerType.ACV, BoilerType.ACV.ToString() }
        };

        public BoilerTypeHelper(BoilerType defaultValue) : base(defaultValue)
        {
        }
    }

    public class BuildIsolationHelper : SharedProjectQuamemex.Data.EnumHelperBase<BuildIsolationHelper.BuildinIsolation>
    {
        public enum BuildinIsolation
        {
            /// <summary>
            /// Values run 1 to 3 from worst to best isolation, with no member for 0.
            /// </summary>
            Bad = 1,
            Middle = 2,
            Good = 3
        }

        public override Dictionary<BuildinIsolation, string> ConverterDict { get; } = new Dictionary<BuildinIsolation, string>()
        {
            { BuildinIsolation.Bad, OtStrings.BuildingIsolationBad },
            { BuildinIsolation.Middle, OtStrings.BuildingIsolationMiddle },

             { BuildinIsolation.Good, OtStrings.BuildingIsolationGood }

        };

        public BuildIsolationHelper() : base(BuildinIsolation.Middle)
        {
        }
    }
}

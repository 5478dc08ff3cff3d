/*
 * Maps PT59 zone modes to localized display names for EnumHelperBase, which is built with a
 * default mode.
 */
using System.Collections.Generic;
using SharedProjectQuamemex.LocalizationManager;

namespace SharedProjectQuamemex.Data
{
    public class Pt59PZModeHelper:EnumHelperBase<Pt59PZModeHelper.Pt59PzMode>
    {
        public enum Pt59PzMode
        {
            Normal=0,
            EarlyStart=1,
            SummerMode=2,
            ConstUT=3,
            AutoSummerMode=4,
            // Names the PT32 app uses for the modes above.
            OpenthermSetOffsetAroundUt=ConstUT,
            TempBased=ConstUT,
            pt59HomogenousHeating=AutoSummerMode
        }

        public Pt59PZModeHelper(Pt59PzMode defaultValue) : base(defaultValue)
        {
        }


        /// <summary>
        /// Aliases share values with ConstUT and AutoSummerMode. Adding an alias as a key would
        /// make Add throw a duplicate-key ArgumentException whenever an instance is built. The
        /// strings are read once per instance.
        /// </summary>
        public override Dictionary<Pt59PzMode, string> ConverterDict { get; } = new Dictionary<Pt59PzMode, string>()
        {
            {Pt59PzMode.Normal, SharedStrings.NormalMode},
            {Pt59PzMode.EarlyStart, SharedStrings.EarlyStart},
            {Pt59PzMode.SummerMode, SharedStrings.SummerMode},
            {Pt59PzMode.ConstUT, SharedStrings.ConstUtMode},
            {Pt59PzMode.AutoSummerMode, SharedStrings.AutoSummerMode},
        };
    }
}

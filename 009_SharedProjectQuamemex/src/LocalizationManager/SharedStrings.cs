using System.Resources;

namespace SharedProjectQuamemex.LocalizationManager
{
    public static partial class SharedStrings
    {
        #region fields & s. properties

        /// <summary>
        /// Static, so one flag is shared app-wide; it starts false.
        /// </summary>
        private static bool Initialized = false;
        #endregion
    }
}

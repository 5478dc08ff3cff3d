/*
 * Holds app-wide bindable data for this app, passing the title lookup dictionary to the shared
 * base class, fixing IsOpt to false and exposing a computed USB connection flag.
 */
using System;
using System.Collections.Generic;
using SharedProjectQuamemex.Data;

namespace Pt41Mqtt.Data
{
    public class Pt41AppWidthDataNoGeneric : AppWidthDataBaseNotGeneric
    {
        #region Constructors

        public Pt41AppWidthDataNoGeneric(Dictionary<Type, Func<string>> getTitleDict) : base(getTitleDict) { }

        #endregion Constructors

        #region Properties

        public override bool IsOpt => false;

        /// <summary>
        /// True only when a device is connected but not over USB. For example, connected=true and
        /// USB=false gives true, and connected=false gives false whatever the USB state.
        /// </summary>
        public bool IsNoUsbDeviceConnected => ComProtocolConfig.Instance.IsAnyDeviceConnected && !ComProtocolConfig.Instance.IsUsbConnected;

        #endregion Properties
    }
}

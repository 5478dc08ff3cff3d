/*
 * Hooks this app into the shared property-changed base with an Init that adds no setup of its own.
 */
using SharedProjectQuamemex.Data;

namespace Pt41Mqtt.Data
{
    public class Pt41PropertyChangedHandlerNotGen : AppPropertyChangedNotGenericBase
    {
        #region Methods

        public override void Init()
        {
        }
        #endregion Methods
    }
}

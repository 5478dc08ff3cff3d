/*
 * App-specific property-change handler whose Init does nothing.
 */
using SharedProjectQuamemex.Data;

namespace Pt32WifiMqtt.Data
{
    public class Pt32PropertyChangedHandlerNotGen : AppPropertyChangedNotGenericBase
    {
        public override void Init()
        {
        }
    }
}

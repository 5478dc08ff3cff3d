/*
 * Empty class with only a parameterless constructor; it decodes nothing.
 */
namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesOperationTimeResponse
    {
        public AllZonesOperationTimeResponse()
        {
        }
    }
}

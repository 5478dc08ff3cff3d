/*
 * Handles the E3/AF response exactly like E3/AA by reusing that class's save function. Only the
 * second type byte differs.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesTenthsFlagsWithDataUpdateResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xAF;
        public override uint CorrectResponsePayloadLength => 32;
        /// <summary>
        /// Each read of this property creates a new AllZonesTenthsFlagsResponse and returns its
        /// SaveAllZonesTenthsFlags delegate.
        /// </summary>
        public override Func<byte[], Task> SaveAsyncFunction => new AllZonesTenthsFlagsResponse().SaveAsyncFunction;
    }
}

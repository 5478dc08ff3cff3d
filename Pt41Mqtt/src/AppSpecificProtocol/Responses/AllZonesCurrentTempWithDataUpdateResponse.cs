/*
 * Treats the E3/AE response exactly like E3/A9 by borrowing that class's save function. Only the
 * type bytes differ.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class AllZonesCurrentTempWithDataUpdateResponse : ResponseSavingDataAsync
    {
        public override byte FirstTypeByte => 0xE3;
        public override byte SecondTypeByte => 0xAE;
        public override uint CorrectResponsePayloadLength => 32;
        /// <summary>
        /// Each read of this property creates a new AllZonesCurrentTempResponse and returns its
        /// SaveAllZonesCurrentTemp.
        /// </summary>
        public override Func<byte[], Task> SaveAsyncFunction => new AllZonesCurrentTempResponse().SaveAsyncFunction;
    }
}

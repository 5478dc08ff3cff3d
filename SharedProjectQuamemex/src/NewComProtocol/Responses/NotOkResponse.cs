using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// The device refused the request (for example a wrong service password): 0x38 0x01, payload
    /// [t1, t2] of the request. Counts as an error reply.
    /// </summary>
    public class NotOkResponse : ResponseWithNoData
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0x01;
    }
}

using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// The device did what was asked: 0x38 0x00, payload [t1, t2] of the request.
    /// </summary>
    public class OkResponse : ResponseWithNoData
    {
        public override byte FirstTypeByte => 0x38;
        public override byte SecondTypeByte => 0x00;
    }
}

using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;

namespace SharedProjectQuamemex.NewComProtocol.Responses
{
    /// <summary>
    /// Reply to a Multimessage: 0xCD 0x4D, payload = the inner reply frames one after another,
    /// each [t1, t2, 0, length] + payload (see Multimessage).
    /// </summary>
    public class MultiResponse : ResponsesWithDynamicResponseLength
    {
        public override byte FirstTypeByte => 0xCD;
        public override byte SecondTypeByte => 0x4D;
    }
}

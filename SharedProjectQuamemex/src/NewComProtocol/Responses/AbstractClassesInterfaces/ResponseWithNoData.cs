namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    /// <summary>
    /// Status reply without data of its own: the payload is only the answered request's type
    /// bytes [t1, t2].
    /// </summary>
    public abstract class ResponseWithNoData : ResponseBase, IResponseWithTypeInside
    {
        public override uint CorrectResponsePayloadLength => 2;
    }
}

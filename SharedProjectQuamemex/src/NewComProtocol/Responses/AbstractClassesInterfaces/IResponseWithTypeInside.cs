namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    /// <summary>
    /// A status reply whose payload holds the type bytes [t1, t2] of the request it answers.
    /// </summary>
    public interface IResponseWithTypeInside
    {
    }
}

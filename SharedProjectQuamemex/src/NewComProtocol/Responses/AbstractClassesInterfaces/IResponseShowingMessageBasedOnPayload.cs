/*
 * Turns response payload bytes into message data for display.
 */
using SharedProjectQuamemex.CustomTypes;

namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    public interface IResponseShowingMessageBasedOnPayload
    {
        ResponseWithMessageData GetMesssage(byte[] data);
    }
}

/*
 * Chainable messages expose their expected response payload length and their data without
 * identification.
 */
namespace SharedProjectQuamemex.NewComProtocol
{
    public interface IMessageAbleToBeChained
    {
        int ExpectedResponsePayloadLength { get; }
        byte[] GetDataWithoutIdentification();
    }
}

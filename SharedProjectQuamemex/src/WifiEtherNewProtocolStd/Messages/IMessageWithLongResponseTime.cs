/*
 * Gives messages that need a longer wait their own response timeout.
 */
namespace SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages
{
    public interface IMessageWithLongResponseTime
    {
        int ResponseTimeout { get; }
    }
}

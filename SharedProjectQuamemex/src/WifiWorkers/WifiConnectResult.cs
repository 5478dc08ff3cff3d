/*
 * Pairs an error flag with a message text; the constructor sets both, and both stay settable
 * afterwards.
 */
namespace SharedProjectQuamemex.WifiWorkers
{
    public class WifiConnectResult
    {
        public WifiConnectResult(bool isError, string message)
        {
            IsError = isError;
            Message = message;
        }

        public bool IsError { get; set; }

        public string Message { get; set; }
    }
}

/*
 * Carries the SSIDs found by a scan, in a list created empty and never reassigned, plus an error
 * message.
 */
using System.Collections.Generic;

namespace SharedProjectQuamemex.WifiWorkers
{
    public class FindNetworkResult
    {
        public FindNetworkResult()
        {
            SSID = new List<string>();
        }

        public List<string> SSID { get; }

        public string ErrorMessage { get; set; }
    }
}

namespace SharedProjectQuamemex.NewComProtocol
{
    /// <summary>
    /// Fixed sizes of the protocol. An RM04 scan reply holds 64-byte network records: SSID
    /// [0..31], security text [32..47], signal as 3 ASCII digits [48..50], Wi-Fi mode text [51..63].
    /// </summary>
    public static class ProtocolConstants
    {
        public const int NumberOdBytesInSerachNetworkMessage = 64;
        public const int StartPositionSsidSerachNetworkMessage = 0;
        public const int NumberOdBytesInSsidSerachNetworkMessage = 32;
        public const int StartPositionSecuritySerachNetworkMessage = 32;
        public const int NumberOdBytesInSecuritySerachNetworkMessage = 16;
        public const int StartPositionSignalSerachNetworkMessage = 48;
        public const int NumberOdBytesInSignalSerachNetworkMessage = 3;
        public const int StartPositionWifiModeSerachNetworkMessage = 51;
        public const int NumberOdBytesInWifiModeSerachNetworkMessage = 13;

        /// <summary>
        /// Length of the program name in the program layout (SendProgramMessage).
        /// </summary>
        public const int ProgramNameLength = 16;
    }
}

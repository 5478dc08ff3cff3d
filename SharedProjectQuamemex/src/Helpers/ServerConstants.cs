namespace SharedProjectQuamemex.Helpers
{
    /// <summary>
    /// Addresses of the web server and the MQTT broker. They are settable so that a host can point
    /// the app at another server before the first request or connection is made.
    /// </summary>
    public static class ServerConstants
    {
        /// <summary>
        /// Without a trailing slash; every request appends "/api/...".
        /// </summary>
        public static string BaseUrl { get; set; } = "https://www.vendor.example";

        public static string HistoryBaseUrl { get; set; } = "https://www.vendor.example";

        /// <summary>
        /// Status the server answers a login with while the account's e-mail is not verified. The
        /// reply body is still read.
        /// </summary>
        public static int UserNotVerifiedStatusCode { get; set; } = 403;

        /// <summary>
        /// Broker of the device connection (MqttDataSender).
        /// </summary>
        public static string MqttBrokerHost { get; set; } = "mqtt.broker.example";

        /// <summary>
        /// Broker address used by the one-shot senders and the device list.
        /// </summary>
        public static string MqttBrokerIpAddress { get; set; } = "203.0.113.10";

        /// <summary>
        /// TLS port of both broker addresses.
        /// </summary>
        public static int MqttBrokerPort { get; set; } = 8883;
    }
}

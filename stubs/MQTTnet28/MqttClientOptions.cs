// A stand-in of the outside package MQTTnet 2.8 (client API), written from the callers in SharedProjectQuamemex and
// Pt32WifiMqtt: the client options, their builder and the TLS parameters with the 2.8 certificate
// validation callback, turned into MQTTnet 5 options when a client connects.
extern alias v5;
using System;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using M5 = v5::MQTTnet;

namespace MQTTnet.Client
{
    /// <summary>
    /// Empty in this stub, unlike 2.8, where the options interface exposes the client id,
    /// clean-session flag, credentials and channel options; callers cannot read these settings
    /// through it.
    /// </summary>
    public interface IMqttClientOptions
    {
    }

    public class MqttClientOptionsBuilderTlsParameters
    {
        public bool UseTls { get; set; }
        public SslProtocols SslProtocol { get; set; } = SslProtocols.Tls12;
        public bool AllowUntrustedCertificates { get; set; }
        public Func<X509Certificate, X509Chain, SslPolicyErrors, IMqttClientOptions, bool> CertificateValidationCallback { get; set; }
    }

    /// <summary>
    /// Internal here, while 2.8's MqttClientOptions is public; callers can get one only from
    /// MqttClientOptionsBuilder.Build.
    /// </summary>
    internal class MqttClientOptions : IMqttClientOptions
    {
        public string Server { get; set; }
        public int? Port { get; set; }
        public string ClientId { get; set; } = Guid.NewGuid().ToString("N");
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool CleanSession { get; set; } = true;
        public MqttClientOptionsBuilderTlsParameters Tls { get; set; }

        internal M5.MqttClientOptions ToMqtt5Options()
        {
            bool useTls = Tls != null && Tls.UseTls;
            // Without a port, the MQTT port of the transport is used; 10 s was 2.8's communication
            // timeout.
            var builder = new M5.MqttClientOptionsBuilder()
                .WithTcpServer(Server, Port ?? (useTls ? 8883 : 1883))
                .WithClientId(ClientId)
                .WithCleanSession(CleanSession)
                .WithTimeout(TimeSpan.FromSeconds(10));
            if (UserName != null) builder.WithCredentials(UserName, Password);
            if (useTls)
            {
                var tls = Tls;
                builder.WithTlsOptions(o =>
                {
                    o.UseTls().WithSslProtocols(tls.SslProtocol).WithAllowUntrustedCertificates(tls.AllowUntrustedCertificates);
                    if (tls.CertificateValidationCallback != null)
                        o.WithCertificateValidationHandler(e => tls.CertificateValidationCallback(e.Certificate, e.Chain, e.SslPolicyErrors, this));
                });
            }
            return builder.Build();
        }
    }

    public class MqttClientOptionsBuilder
    {
        private readonly MqttClientOptions _options = new MqttClientOptions();

        public MqttClientOptionsBuilder WithTcpServer(string server, int? port = null)
        {
            _options.Server = server;
            _options.Port = port;
            return this;
        }

        public MqttClientOptionsBuilder WithTls()
        {
            return WithTls(new MqttClientOptionsBuilderTlsParameters { UseTls = true });
        }

        /// <summary>As in 2.8, the parameters take effect only when UseTls is set.</summary>
        public MqttClientOptionsBuilder WithTls(MqttClientOptionsBuilderTlsParameters parameters)
        {
            _options.Tls = parameters;
            return this;
        }

        public MqttClientOptionsBuilder WithCredentials(string username, string password)
        {
            _options.UserName = username;
            _options.Password = password;
            return this;
        }

        public MqttClientOptionsBuilder WithClientId(string clientId)
        {
            _options.ClientId = clientId;
            return this;
        }

        public MqttClientOptionsBuilder WithCleanSession(bool value = true)
        {
            _options.CleanSession = value;
            return this;
        }

        public IMqttClientOptions Build()
        {
            if (_options.Server == null) throw new InvalidOperationException("A server must be set.");
            return _options;
        }
    }
}

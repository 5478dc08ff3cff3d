// A stand-in of the cloud MQTT broker that the apps reach at ServerConstants.MqttBrokerHost /
// MqttBrokerIpAddress : MqttBrokerPort; it is not that broker. MQTTnet.Server 5 on 127.0.0.1, TLS 1.2
// with a server certificate for localhost / 127.0.0.1 issued at start by a local CA that this
// machine's user then trusts (the CurrentUser Root store, which .NET on Linux reads when it builds a
// chain), so the apps' unchanged certificate checks pass, revocation check included: the certificate
// names a CRL that the broker serves on 127.0.0.1. The CA leaves the store on Stop and no key is
// written anywhere. Logins are checked against the accounts added (each device's MQTT login and
// password). One front port takes TLS and plain MQTT (the device list view of Pt32WifiMqtt connects without
// TLS to the same port): it looks at the
// first byte of a connection (0x16 starts a TLS handshake) and hands it to the matching endpoint.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet.Protocol;
using MQTTnet.Server;

namespace Devices
{
    public sealed class MqttBroker : IDisposable
    {
        private const string CaSubject = "CN=Devices stand-in local CA";
        private static readonly byte[] HttpEnd = { 13, 10, 13, 10 };

        private readonly ConcurrentDictionary<string, string> _accounts = new ConcurrentDictionary<string, string>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private MqttServer _server;
        private TcpListener _front;
        private X509Certificate2 _ca;
        private int _tlsPort;
        private TcpListener _crlServer;
        private byte[] _crl;

        public string Host => "127.0.0.1";
        /// <summary>The port for the apps (ServerConstants.MqttBrokerPort).</summary>
        public int Port { get; private set; }
        /// <summary>Plain MQTT on 127.0.0.1, for the device stand-ins in this process.</summary>
        public int PlainPort { get; private set; }

        /// <summary>Starts the broker; port 0 = a free port.</summary>
        public static MqttBroker Start(int port = 0)
        {
            var broker = new MqttBroker();
            broker.StartAsync(port).GetAwaiter().GetResult();
            return broker;
        }

        /// <summary>A login the broker lets in (a device's TopicsHelper login and MQTT password, or
        /// the fixed login of the device list view, given as a setting).</summary>
        public void AddAccount(string login, string password)
        {
            _accounts[login] = password;
        }

        private async Task StartAsync(int port)
        {
            var serverCertificate = IssueCertificates();
            // Another process may take a free port between the look-up and the bind: try again.
            for (int attempt = 1; ; attempt++)
            {
                PlainPort = FreePort();
                _tlsPort = FreePort();
                var options = new MqttServerOptionsBuilder()
                    .WithDefaultEndpoint().WithDefaultEndpointBoundIPAddress(IPAddress.Loopback).WithDefaultEndpointBoundIPV6Address(IPAddress.None).WithDefaultEndpointPort(PlainPort)
                    .WithEncryptedEndpoint().WithEncryptedEndpointBoundIPAddress(IPAddress.Loopback).WithEncryptedEndpointBoundIPV6Address(IPAddress.None).WithEncryptedEndpointPort(_tlsPort)
                    .WithEncryptionCertificate(serverCertificate)
                    .WithEncryptionSslProtocol(SslProtocols.Tls12)
                    .Build();
                _server = new MqttServerFactory().CreateMqttServer(options);
                _server.ValidatingConnectionAsync += e =>
                {
                    if (e.UserName == null || !_accounts.TryGetValue(e.UserName, out var password) || password != e.Password)
                        e.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
                    return Task.CompletedTask;
                };
                try
                {
                    await _server.StartAsync();
                    break;
                }
                catch (Exception) when (attempt < 5)
                {
                    _server.Dispose();
                }
            }
            _front = new TcpListener(IPAddress.Loopback, port);
            _front.Start();
            Port = ((IPEndPoint)_front.LocalEndpoint).Port;
            _ = Task.Run(AcceptAsync);
        }

        private async Task AcceptAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                Socket client;
                try
                {
                    client = await _front.AcceptSocketAsync(_stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => ForwardAsync(client));
            }
        }

        private async Task ForwardAsync(Socket client)
        {
            using (client)
            {
                try
                {
                    var first = new byte[1];
                    if (await client.ReceiveAsync(first, SocketFlags.Peek, _stop.Token) == 0) return;
                    bool isTls = first[0] == 0x16;
                    using var inner = new TcpClient();
                    await inner.ConnectAsync(IPAddress.Loopback, isTls ? _tlsPort : PlainPort, _stop.Token);
                    using var clientStream = new NetworkStream(client);
                    using var innerStream = inner.GetStream();
                    await Task.WhenAny(clientStream.CopyToAsync(innerStream, _stop.Token), innerStream.CopyToAsync(clientStream, _stop.Token));
                }
                catch (Exception)
                {
                    // A connection that breaks is simply closed, as a broker closes it.
                }
            }
        }

        /// <summary>A CA for this run, trusted by this machine's user, and a server certificate from it.</summary>
        private X509Certificate2 IssueCertificates()
        {
            DateTimeOffset now = DateTimeOffset.UtcNow;
            using var caKey = RSA.Create(2048);
            var caRequest = new CertificateRequest($"{CaSubject} {now:yyyyMMddHHmmss} {Guid.NewGuid():N}", caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
            // A name of its own for each run: .NET keeps downloaded CRLs by their issuer's name.
            using var ca = caRequest.CreateSelfSigned(now.AddHours(-1), now.AddDays(2));
            _crl = new CertificateRevocationListBuilder().Build(ca, 1, now.AddDays(2), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1, now.AddHours(-1));
            _crlServer = new TcpListener(IPAddress.Loopback, 0);
            _crlServer.Start();
            _ = Task.Run(ServeCrlAsync);

            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            names.AddIpAddress(IPAddress.Loopback);
            names.AddIpAddress(IPAddress.IPv6Loopback);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(ca, true, false));
            request.CertificateExtensions.Add(CertificateRevocationListBuilder.BuildCrlDistributionPointExtension(new[] { $"http://127.0.0.1:{((IPEndPoint)_crlServer.LocalEndpoint).Port}/ca.crl" }));
            using var issued = request.Create(ca, now.AddHours(-1), now.AddDays(1), RandomNumberGenerator.GetBytes(12));

            _ca = X509CertificateLoader.LoadCertificate(ca.Export(X509ContentType.Cert));
            using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            // CAs of earlier runs that ended without Stop are dropped once expired.
            foreach (var old in store.Certificates.Where(x => x.Subject.StartsWith(CaSubject) && x.NotAfter < DateTime.Now).ToList()) store.Remove(old);
            store.Add(_ca);
            using var withKey = issued.CopyWithPrivateKey(key);
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pfx), null);
        }

        /// <summary>Answers every HTTP request with the CA's (empty) revocation list.</summary>
        private async Task ServeCrlAsync()
        {
            while (!_stop.IsCancellationRequested)
            {
                try
                {
                    using var client = await _crlServer.AcceptTcpClientAsync(_stop.Token);
                    var stream = client.GetStream();
                    var request = new System.Collections.Generic.List<byte>();
                    var buffer = new byte[1024];
                    while (request.Count < 8192 && !request.TakeLast(4).SequenceEqual(HttpEnd))
                    {
                        int read = await stream.ReadAsync(buffer, _stop.Token);
                        if (read == 0) break;
                        request.AddRange(buffer.Take(read));
                    }
                    byte[] header = System.Text.Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: application/pkix-crl\r\nContent-Length: {_crl.Length}\r\nConnection: close\r\n\r\n");
                    await stream.WriteAsync(header.Concat(_crl).ToArray(), _stop.Token);
                }
                catch (Exception)
                {
                    if (_stop.IsCancellationRequested) return;
                }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Stop()
        {
            if (_stop.IsCancellationRequested) return;
            _stop.Cancel();
            _front?.Stop();
            _crlServer?.Stop();
            _server?.StopAsync().GetAwaiter().GetResult();
            _server?.Dispose();
            if (_ca != null)
            {
                using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadWrite);
                store.Remove(_ca);
            }
        }

        public void Dispose() => Stop();
    }
}

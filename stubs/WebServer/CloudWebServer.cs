// A stand-in of the cloud web server that the apps call at ServerConstants.BaseUrl; it is not that
// server. Written from its callers (SharedProjectQuamemex/src/Helpers/HttpClientManager.cs, HttpClientMethodsHelper.cs,
// SharedCommand/ConnectCommands.cs) and the contract TelmeNo.Contract: only the calls that the app makes, plain
// HTTP on 127.0.0.1, state in memory, and account e-mails written as text files to an outbox folder
// (the confirmation mail holds the api/auth/verify link that verifies the account).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using TelmeNo.Contract.Requests;
using TelmeNo.Contract.Responses;
using WebModels.Dtos.BothWays;
using WebModels.Dtos.Requests;
using WebModels.Dtos.Requests.Device;
using WebModels.Models;

namespace WebServer
{
    public sealed class CloudWebServer : IDisposable
    {
        /// <summary>Login reply status while the account's e-mail is not verified (the app's ServerConstants.UserNotVerifiedStatusCode).</summary>
        public const int UserNotVerifiedStatusCode = 403;

        private readonly WebApplication _app;
        private readonly object _lock = new object();
        private readonly List<User> _users = new List<User>();
        private readonly List<Device> _devices = new List<Device>();
        private readonly HashSet<(int UserId, int DeviceId)> _links = new HashSet<(int, int)>();
        private readonly List<(int UserId, FcmData Data)> _fcm = new List<(int, FcmData)>();
        private readonly Dictionary<string, int> _tokens = new Dictionary<string, int>();
        private int _lastUserId, _lastDeviceId, _lastFcmId, _mailCount;

        /// <summary>For example http://127.0.0.1:5123 (no trailing slash), the value for ServerConstants.BaseUrl.</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Folder where account e-mails are written, one text file each.</summary>
        public string OutboxFolder { get; private set; }

        /// <summary>Starts the server on 127.0.0.1 at the port (0 = a free port). Without a folder the outbox is
        /// webserver-outbox-PORT in the temp folder.</summary>
        public static CloudWebServer Start(int port = 0, string outboxFolder = null)
        {
            var server = new CloudWebServer(port);
            server._app.StartAsync().GetAwaiter().GetResult();
            server.BaseUrl = server._app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First().TrimEnd('/');
            server.OutboxFolder = outboxFolder ?? Path.Combine(Path.GetTempPath(), "webserver-outbox-" + new Uri(server.BaseUrl).Port);
            Directory.CreateDirectory(server.OutboxFolder);
            return server;
        }

        public void Stop()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
        }

        public void Dispose() => Stop();

        /// <summary>dotnet run --project stubs/WebServer -- [port] [outbox folder]</summary>
        public static void Main(string[] args)
        {
            using var server = Start(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? args[1] : null);
            Console.WriteLine($"Web server stand-in at {server.BaseUrl}, outbox {server.OutboxFolder}. Ctrl+C stops it.");
            var stop = new ManualResetEventSlim();
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, e => { e.Cancel = true; stop.Set(); });
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
        }

        private CloudWebServer(int port)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            // Started inside a test or the phone host: leave that process's Ctrl+C and SIGTERM alone.
            builder.Services.AddSingleton<IHostLifetime, OwnerLifetime>();
            builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
            // PascalCase names, numbers for enums, unknown fields ignored, names matched case-insensitively.
            builder.Services.ConfigureHttpJsonOptions(o =>
            {
                o.SerializerOptions.PropertyNamingPolicy = null;
                o.SerializerOptions.PropertyNameCaseInsensitive = true;
                o.SerializerOptions.NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals;
            });
            _app = builder.Build();
            MapOpenRoutes(_app);
            var api = _app.MapGroup("/api").AddEndpointFilter(async (ctx, next) =>
            {
                string header = ctx.HttpContext.Request.Headers.Authorization.ToString();
                int userId;
                lock (_lock)
                {
                    if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) || !_tokens.TryGetValue(header.Substring(7).Trim(), out userId))
                        return Results.Text("Not logged in.", statusCode: 401);
                }
                ctx.HttpContext.Items["UserId"] = userId;
                return await next(ctx);
            });
            MapUserRoutes(api);
            MapDeviceRoutes(api);
        }

        /// <summary>Register, login, confirmation mail, its verify link and the forgot-password page: no token.</summary>
        private void MapOpenRoutes(WebApplication app)
        {
            app.MapPost("/api/Auth/registerIdentity", (RegisterUserRequest r) =>
            {
                lock (_lock)
                {
                    if (string.IsNullOrWhiteSpace(r?.Login) || string.IsNullOrEmpty(r.Password))
                        return Results.Text("Login and password are required.", statusCode: 400);
                    if (FindUser(r.Login) != null)
                        return Results.Text("A user with this login already exists.", statusCode: 400);
                    _users.Add(new User { Id = ++_lastUserId, Login = r.Login.Trim(), Password = r.Password, Country = r.Country, PhoneNumber = r.PhoneNumber, VerifyCode = Guid.NewGuid().ToString("N") });
                    return Results.Json(new { });
                }
            });
            app.MapPost("/api/Auth/login", (AuthenticationRequest r) =>
            {
                lock (_lock)
                {
                    var user = FindUser(r?.UserName);
                    if (user == null || user.Password != r.Password)
                        return Results.Text("Incorrect login or password.", statusCode: 400);
                    if (!user.IsVerified)
                        return Results.Json(new { }, statusCode: UserNotVerifiedStatusCode);
                    string token = Guid.NewGuid().ToString("N");
                    _tokens[token] = user.Id;
                    return Results.Json(new AuthenticationResponse(user.Id, user.Login, user.Country, user.PhoneNumber, token,
                        _fcm.Where(x => x.UserId == user.Id).Select(x => x.Data).ToList()));
                }
            });
            app.MapPost("/api/Auth/sendConfirmEmail", ([FromBody] string login) =>
            {
                User user;
                int number;
                lock (_lock)
                {
                    user = FindUser(login);
                    if (user == null)
                        return Results.Text("No user with this login.", statusCode: 400);
                    number = ++_mailCount;
                }
                string link = $"{BaseUrl}/api/auth/verify?userId={user.Id}&code={user.VerifyCode}";
                string file = Path.Combine(OutboxFolder, $"{number:D4}-confirm-{string.Concat(user.Login.Split(Path.GetInvalidFileNameChars()))}.txt");
                File.WriteAllText(file, $"To: {user.Login}\nSubject: Confirm your e-mail address\n\nOpen this link to verify your account:\n{link}\n");
                return Results.Json(new { });
            });
            app.MapGet("/api/auth/verify", (int userId, string code) =>
            {
                lock (_lock)
                {
                    var user = _users.FirstOrDefault(x => x.Id == userId);
                    if (user == null || user.VerifyCode != code)
                        return Results.Text("Unknown or outdated verification link.", statusCode: 400);
                    user.IsVerified = true;
                    return Results.Content("<html><body><p>Your account is verified. You can log in now.</p></body></html>", "text/html");
                }
            });
            app.MapGet("/api/Auth/forgotPassword", () => Results.Content(
                "<html><body><h1>Forgotten password</h1><p>This stand-in of the web server does not recover passwords.</p></body></html>", "text/html"));
        }

        private void MapUserRoutes(RouteGroupBuilder api)
        {
            api.MapPost("/UserEmail/changePswd", (ChangePasswdRequest r, HttpContext c) =>
            {
                lock (_lock)
                {
                    var user = _users.FirstOrDefault(x => x.Id == r.UserId);
                    if (user == null)
                        return Results.Text("User not found.", statusCode: 404);
                    user.Password = r.NewPassword;
                    string token = c.Request.Headers.Authorization.ToString().Substring(7).Trim();
                    return Results.Json(new AuthenticationResponse(user.Id, user.Login, user.Country, user.PhoneNumber, token,
                        _fcm.Where(x => x.UserId == user.Id).Select(x => x.Data).ToList()));
                }
            });
            api.MapPost("/User/update", (UserData r) =>
            {
                lock (_lock)
                {
                    var user = _users.FirstOrDefault(x => x.Id == r.Id);
                    if (user == null)
                        return Results.Text("User not found.", statusCode: 404);
                    if (!string.IsNullOrWhiteSpace(r.Login) && FindUser(r.Login) is User other && other != user)
                        return Results.Text("A user with this login already exists.", statusCode: 400);
                    if (!string.IsNullOrWhiteSpace(r.Login))
                        user.Login = r.Login.Trim();
                    user.Country = r.Country;
                    user.PhoneNumber = r.PhoneNumber;
                    return Results.Json(true);
                }
            });
            api.MapPost("/User/delete", ([FromBody] int userId) =>
            {
                lock (_lock)
                {
                    if (_users.RemoveAll(x => x.Id == userId) == 0)
                        return Results.Text("User not found.", statusCode: 404);
                    _links.RemoveWhere(x => x.UserId == userId);
                    _fcm.RemoveAll(x => x.UserId == userId);
                    foreach (var token in _tokens.Where(x => x.Value == userId).Select(x => x.Key).ToList())
                        _tokens.Remove(token);
                    return Results.Json(true);
                }
            });
            api.MapPost("/Fcm/AddUpdate", (FcmData r, HttpContext c) =>
            {
                int userId = (int)c.Items["UserId"];
                lock (_lock)
                {
                    var stored = _fcm.FirstOrDefault(x => x.UserId == userId && x.Data.DeviceIdentifier == r.DeviceIdentifier && x.Data.AppType == r.AppType).Data;
                    if (stored == null)
                    {
                        stored = new FcmData { Id = ++_lastFcmId, DeviceIdentifier = r.DeviceIdentifier, AppType = r.AppType };
                        _fcm.Add((userId, stored));
                    }
                    stored.FcmToken = r.FcmToken;
                    return Results.Json(stored);
                }
            });
            api.MapPost("/Fcm/Delete", ([FromBody] int id) =>
            {
                lock (_lock)
                {
                    if (_fcm.RemoveAll(x => x.Data.Id == id) == 0)
                        return Results.Text("Push registration not found.", statusCode: 404);
                    return Results.Json(true);
                }
            });
        }

        private void MapDeviceRoutes(RouteGroupBuilder api)
        {
            // Registers a device by its unique number: a new one gets an id and the caller as its admin.
            api.MapPost("/Device", (Device r, HttpContext c) =>
            {
                lock (_lock)
                {
                    var device = _devices.FirstOrDefault(x => x.UniqueIdentifier == r.UniqueIdentifier);
                    if (device == null)
                    {
                        device = new Device { DeviceId = ++_lastDeviceId, Name = r.Name, Latitude = r.Latitude, Longitude = r.Longitude, Radius = r.Radius, IsUsingGeofence = r.IsUsingGeofence };
                        _devices.Add(device);
                    }
                    if (device.AdminId == 0 || !_users.Any(x => x.Id == device.AdminId))
                        device.AdminId = (int)c.Items["UserId"];
                    if (!string.IsNullOrWhiteSpace(r.Name))
                        device.Name = r.Name;
                    device.UniqueIdentifier = r.UniqueIdentifier;
                    device.DeviceType = r.DeviceType;
                    device.MqttPass = r.MqttPass;
                    device.FirmwareVersion = r.FirmwareVersion;
                    device.FirmwareVersionString = r.FirmwareVersionString;
                    device.FirmwareVersionStringFromDevice = r.FirmwareVersionStringFromDevice;
                    device.IpAddress = r.IpAddress;
                    device.PortNumber = r.PortNumber;
                    return Results.Json(device);
                }
            });
            api.MapGet("/UsersDevices/{userId:int}", (int userId) =>
            {
                lock (_lock)
                    return Results.Json(_devices.Where(x => _links.Contains((userId, x.DeviceId))).ToList());
            });
            api.MapGet("/DevicesUsers/{deviceId:int}", (int deviceId) =>
            {
                lock (_lock)
                    return Results.Json(_users.Where(x => _links.Contains((x.Id, deviceId)))
                        .Select(x => new UserData { Id = x.Id, Login = x.Login, Country = x.Country, PhoneNumber = x.PhoneNumber }).ToList());
            });
            api.MapPost("/UserDevices/Register", (UserDeviceDto r) =>
            {
                lock (_lock)
                {
                    var device = _devices.FirstOrDefault(x => x.DeviceId == r.DeviceId);
                    if (device == null || !_users.Any(x => x.Id == r.UserId))
                        return Results.Text("User or device not found.", statusCode: 404);
                    _links.Add((r.UserId, r.DeviceId));
                    return Results.Json(device);
                }
            });
            api.MapPost("/UserDevices/Delete", (UserDeviceDto r) =>
            {
                lock (_lock)
                {
                    if (!_links.Remove((r.UserId, r.DeviceId)))
                        return Results.Text("The user is not paired with the device.", statusCode: 404);
                    return Results.Json(true);
                }
            });
            api.MapPost("/Device/Rename", (RenameDeviceRequest r) =>
            {
                lock (_lock)
                {
                    var device = _devices.FirstOrDefault(x => x.DeviceId == r.DeviceId);
                    if (device == null)
                        return Results.Text("Device not found.", statusCode: 404);
                    device.Name = r.Name;
                    return Results.Json(true);
                }
            });
            api.MapPost("/Device/UpdateGeofence", (UpdateGeofenceRequest r) =>
            {
                lock (_lock)
                {
                    var device = _devices.FirstOrDefault(x => x.DeviceId == r.DeviceId);
                    if (device == null)
                        return Results.Text("Device not found.", statusCode: 404);
                    device.Latitude = r.Latitude;
                    device.Longitude = r.Longitude;
                    device.Radius = r.Radius;
                    device.IsUsingGeofence = r.IsUsingGeofence;
                    return Results.Json(new { });
                }
            });
        }

        private User FindUser(string login)
        {
            return login == null ? null : _users.FirstOrDefault(x => string.Equals(x.Login, login.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private sealed class OwnerLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        }

        private sealed class User
        {
            public int Id;
            public string Login, Password, Country, PhoneNumber, VerifyCode;
            public bool IsVerified;
        }

        /// <summary>The device as the app sends and reads it (the fields of its DeviceModelBase).</summary>
        public sealed class Device
        {
            public int DeviceId { get; set; }
            public int AdminId { get; set; }
            public string Name { get; set; }
            public int UniqueIdentifier { get; set; }
            public int DeviceType { get; set; }
            public string MqttPass { get; set; }
            public uint FirmwareVersion { get; set; }
            public string FirmwareVersionString { get; set; }
            public string FirmwareVersionStringFromDevice { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public double Radius { get; set; }
            public bool IsUsingGeofence { get; set; }
            public string IpAddress { get; set; }
            public int PortNumber { get; set; }
        }
    }
}

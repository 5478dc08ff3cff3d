// A stand-in of the Android USB data sender that the platform hands the App: the App's
// IUsbDataSender (SharedProjectQuamemex EventDrivenDataSenders) over a DeviceLink to a device stand-in. Compiled by
// the project that references both SharedProjectQuamemex and stubs/Devices (the phone stand-in), not by Devices.
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.EventDrivenDataSenders;

namespace Devices
{
    public class UsbDataSenderLink : IUsbDataSender
    {
        private readonly DeviceLink _link;

        public UsbDataSenderLink(DeviceLink link)
        {
            _link = link;
        }

        public EventHandler OnConnected { get; set; }
        public EventHandler<bool> OnDisconnected { get; set; }
        public InnerDataSenderType SenderType => InnerDataSenderType.Usb;

        public Task EstablishConnectionAsync(bool isConnectingToWiFiEther)
        {
            _link.Clear();
            OnConnected?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public Task DisconnectAsync(bool isRestarting)
        {
            OnDisconnected?.Invoke(this, isRestarting);
            return Task.CompletedTask;
        }

        public Task SendData(byte[] data, int maxTimeToSendData)
        {
            _link.Write(data);
            return Task.CompletedTask;
        }

        public Task<byte[]> ReadDataAsync(int length, int maxTimeToReceiveResp, bool isCancelExpected)
        {
            return _link.ReadAsync(length, maxTimeToReceiveResp);
        }

        /// <summary>Before a retry, the bytes of an answer nobody read are dropped.</summary>
        public Task FixRetrying()
        {
            _link.Clear();
            return Task.CompletedTask;
        }
    }
}

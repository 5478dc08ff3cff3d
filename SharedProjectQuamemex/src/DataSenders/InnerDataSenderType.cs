/*
 * Names the transport kinds behind a data sender, plus None for no transport.
 */
namespace SharedProjectQuamemex.DataSenders
{
    public enum InnerDataSenderType
    {
        Usb,
        Wifi,
        Mqtt,
        WifiBluetooth,
        None
    }
}

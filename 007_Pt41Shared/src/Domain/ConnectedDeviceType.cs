namespace Pt41Shared.Domain
{
    /// <summary>
    /// Values are numbered 0 to 3 in this order. Inserting a member shifts the numbers of later
    /// ones.
    /// </summary>
    public enum ConnectedDeviceType
    {
        Thermostat,
        Pump,
        Boiler,
        Sensor
    }
}

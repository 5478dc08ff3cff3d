namespace Pt41Shared.Domain
{
    /// <summary>
    /// Values are numbered 0 to 4 in this order. Inserting a member shifts the numbers of later
    /// ones. The app's code names some types by other names; those are aliases of the same value:
    /// a wall switch thermostat, a zone sensor (what the device reports for a zone with something
    /// connected), and the pump and boiler that zones 7 and 8 start as.
    /// </summary>
    public enum ConnectedDeviceType
    {
        Thermostat,
        Pump,
        Boiler,
        Sensor,
        NothingConnected,

        Switch = Thermostat,
        jedna = Thermostat,
        SensorPt1000 = Sensor,
        SensorOrNo = Sensor,
        Zone = Sensor,
        TempZone = Sensor,
        IcoZone = Pump,
        IcaZone = Boiler
    }
}

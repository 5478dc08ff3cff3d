namespace SharedProjectQuamemex.NewComProtocol.Responses.ConstantResponses
{
    /// <summary>
    /// Regulation type byte of the device.
    /// </summary>
    public enum RegulationType : byte
    {
        Pid = 0x44,
        Hysteresis = 0x48,
        PiSelected = 0x50
    }
}

namespace Pt32WifiMqtt.ViewModels
{
    /// <summary>
    /// Passed to the shared service-mode commands as the length of the service password: the PT32
    /// takes a password of 4 characters (SendPt32ServicePasswordMessage).
    /// </summary>
    public enum Pt32ItemIndex
    {
        Service = 4
    }
}

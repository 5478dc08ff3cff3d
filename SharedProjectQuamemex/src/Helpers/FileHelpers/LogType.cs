/*
 * Categorizes log entries as error, info or event.
 */
namespace SharedProjectQuamemex.Helpers.FileHelpers
{
    public enum LogType
    {
        Error,
        Info,
        Event
    }
}

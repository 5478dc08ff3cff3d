/*
 * Decides from response bytes whether to show an alert, and supplies its title and message text.
 */
namespace SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces
{
    public interface IResponseShowingAlert
    {
        bool ShouldShowAlert(byte[] data);

        string GetMesssage(byte[] data);

        string GetAlertTitle(byte[] data);
    }
}

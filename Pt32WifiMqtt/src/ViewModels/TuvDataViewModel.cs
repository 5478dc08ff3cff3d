/*
 * Gives TuvDataView bindings direct access to the shared ComProtocolConfig singleton.
 */
using SharedProjectQuamemex.Data;
using Xamarin.Forms;

namespace Pt32WifiMqtt.ViewModels
{
    public class TuvDataViewModel : Pt32ViewModelBase
    {
        public ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
    }
}

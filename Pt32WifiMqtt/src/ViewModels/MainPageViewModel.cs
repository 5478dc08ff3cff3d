/*
 * Empty view model for the main page; all behavior comes from Pt32ViewModelBase.
 */
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.Pages;

namespace Pt32WifiMqtt.ViewModels
{
    public class MainPageViewModel : Pt32ViewModelBase
    {
        public MainPageViewModel()
        {
        }
    }
}

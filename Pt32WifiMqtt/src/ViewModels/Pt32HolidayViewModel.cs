/*
 * Empty view model for the holiday page, relying wholly on Pt32ViewModelBase.
 */
namespace Pt32WifiMqtt.ViewModels
{
    public class Pt32HolidayViewModel : Pt32ViewModelBase
    {
        public Pt32HolidayViewModel()
        {
        }
    }
}

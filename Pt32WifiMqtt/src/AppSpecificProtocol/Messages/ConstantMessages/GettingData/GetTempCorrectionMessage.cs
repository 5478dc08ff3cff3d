/*
 * Requests the temperature correction constant with bytes 0xcb 0x54. It is usable for every device
 * except Pt1000.
 */
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using WebModels.Enums;
using Xamarin.Forms;

namespace Pt32WifiMqtt.AppSpecificProtocol.Messages.ConstantMessages.GettingData
{
    public class GetTempCorrectionMessage : ConstantMessageGettingDataBase
    {

        public override bool CanBeUsed
        {
            get
            {
                // The device is read through Application.Current cast to AppBase, so the cast
                // throws if the running app is of another type.
                if (((SharedProjectQuamemex.Pages.AppBase)Application.Current).AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType == DeviceType.Pt1000)
                {
                    return false;
                }
                return true;
            }
        }

        public override byte FirstTypeByte => 0xcb;

        public override byte SecondTypeByte => 0x54;
    }
}

/*
 * Requests the periodic block of OpenTherm operating data, and is only usable when the running app
 * reports the OPT feature.
 */
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using Xamarin.Forms;

namespace OpenthermDataProject.OtCommunicationProtocol.Messages.GettingData
{
	public class GetOpenthermDataMessage : MessageGettingData, IMessageAbleToBeChained
	{
		public override bool CanBeUsed
		{
			get
			{
				// Application.Current must be an AppBase, otherwise this cast throws
				// InvalidCastException.
				return ((SharedProjectQuamemex.Pages.AppBase)Application.Current).AppWidthDataBaseNotGeneric.IsOpt;
			}
		}
		public override byte FirstTypeByte => 0;
		public override byte SecondTypeByte => 54;

		/// <summary>
		/// 21 equals the longest payload the response chain accepts, the one
		/// OpenthermData21LengthResponse parses.
		/// </summary>
		public int ExpectedResponsePayloadLength => 21;
	}
}

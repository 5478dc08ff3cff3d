/*
 * Backs the OpenTherm settings screen. It exposes the shared OtConfig and ComProtocolConfig so
 * controls can edit them directly, and offers commands that enqueue the matching send message
 * after an edit. The messages hold no values and read OtConfig only when GetPayload runs. The
 * bound value must therefore already be updated when a command fires. Each command is created on
 * first access, cached in its backing field, and can always execute.
 */
using OpenthermDataProject;
using OpenthermDataProject.OtCommunicationProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.DataSenders;
using SharedProjectQuamemex.NewComProtocol.Messages.ConstantMessages.SendingData;
using SharedProjectQuamemex.SkiasVisuals.ViewModels;
using Xamarin.Forms;

namespace OpenthermDataProject.ViewModels
{
	public class OtConstantsViewModel : ViewModelBaseForSharedProject
	{
		private Command _minTuTouchEndedCommand;
		/// <summary>
		/// The ?? assignment builds the command once, so every later access returns the same
		/// instance.
		/// </summary>
		public Command MinTuTouchEndedCommand => _minTuTouchEndedCommand ?? (_minTuTouchEndedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMinUtTempMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _maxTuTouchEndedCommand;
		public Command MaxTuTouchEndedCommand => _maxTuTouchEndedCommand ?? (_maxTuTouchEndedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendMaxUtMessage(), true);
		}, () =>
		{
			return true;
		}));

		/// <summary>
		/// These return the singletons themselves, so bindings write straight into the shared
		/// configuration that the send messages read.
		/// </summary>
		public OtConfig OtConfig => OtConfig.Instance;
		public ComProtocolConfig ComProtocolConfig => ComProtocolConfig.Instance;
		/// <summary>
		/// Both helpers are created once per view model instance.
		/// </summary>
		public BoilerTypeHelper BolBoilerTypeHelper { get; } = new BoilerTypeHelper(BoilerTypeHelper.BoilerType.Universal);
		public BuildIsolationHelper BuildIsolationHelper { get; } = new BuildIsolationHelper();

		private Command _isEquithermChangedCommand;
		public Command IsEquithermChangedCommand => _isEquithermChangedCommand ?? (_isEquithermChangedCommand = new Command(() =>
		{
			// A zero curve number would be sent as a zero byte, which the device side reads as
			// "equitherm off". Example: the user enables equitherm while the number is 0, so it
			// becomes 1 and the payload is [1].
			if (OtConfig.IsEquithermSelected && OtConfig.EquithermCurveNumber == 0)
			{
				OtConfig.EquithermCurveNumber = 1;
			}
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendEquithermCurveNumberMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _curveNumberChangedCommand;

		public Command CurveNumberChangedCommand => _curveNumberChangedCommand ?? (_curveNumberChangedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendEquithermCurveNumberMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _isEquithermAutoSelectedCommand;

		public Command IsEquithermAutoSelectedCommand => _isEquithermAutoSelectedCommand ?? (_isEquithermAutoSelectedCommand = new Command(() =>
		{
			// The same shift message serves both the auto toggle and the correction edit. It sends
			// zero for auto or the encoded correction otherwise.
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendEquithermShiftMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _equithermCurveCorrectionCommand;

		public Command EquithermCurveCorrectionCommand => _equithermCurveCorrectionCommand ?? (_equithermCurveCorrectionCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendEquithermShiftMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _piIntervalLengthTouchEndedCommand;

		/// <summary>
		/// The message type lives in the shared project, and its payload is built there.
		/// </summary>
		public Command PiIntervalLengthTouchEndedCommand => _piIntervalLengthTouchEndedCommand ?? (_piIntervalLengthTouchEndedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiIntervalLengthMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _piBandwidthTouchEndedCommand;

		public Command PiBandwidthTouchEndedCommand => _piBandwidthTouchEndedCommand ?? (_piBandwidthTouchEndedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiBandwidthMessage(), true);
		}, () =>
		{
			return true;
		}));


		private Command _RegulationSpeedTouchEndedCommand;

		public Command RegulationSpeedTouchEndedCommand => _RegulationSpeedTouchEndedCommand ?? (_RegulationSpeedTouchEndedCommand = new Command(() =>
		{
			MessagesWaitingToBeSendManager.GetInstance().AddMessage(new SendPiBandwidthMessage(), true);
		}, () =>
		{
			return true;
		}));
	}
}

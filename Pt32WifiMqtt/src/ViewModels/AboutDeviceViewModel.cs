/*
 * Turns the device "about" screen's actions into Xamarin.Forms commands. Each command is created
 * the first time its property is read and cached in its backing field, so bindings keep one
 * instance. Most commands give protocol messages to CurrentApp.DataSenderManager and drive the
 * shared DialogsManager loading overlay, showing it before a send and hiding it in the send's
 * completion callback. Pairing chains a test message, a five-second wait and a status query, and
 * judges the result by the shared IsSignalBad flag. Import and export move the app data object to
 * or from a file. Every can-execute delegate returns true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pt32WifiMqtt.AppSpecificProtocol;
using Pt32WifiMqtt.AppSpecificProtocol.Messages;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Messages;
using Xamarin.Forms;
using SharedProjectQuamemex.Helpers;
using static SharedProjectQuamemex.Helpers.DialogsManager;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.Models;

namespace Pt32WifiMqtt.ViewModels
{
	public class AboutDeviceViewModel : Pt32ViewModelBase
	{
		Command _testReleCommand;
        public Command TestReleCommand
        {
            get
            {
                return _testReleCommand
                  ?? (_testReleCommand = new Command(async () =>
                      {
                          // Sends the relay test with no completion callback and no overlay, so
                          // the user gets no feedback from this command.
                          await CurrentApp.DataSenderManager.SendMessage(new Pt32TestMessage(Pt32TestMessage.TestType.Rele));

                      },
                  () =>
                  {
                      return true;
                  }));
            }
        }

        Command _ActualiseNetworkDataCommand;
        public Command ActualiseNetworkDataCommand
        {
            get
            {
                return _ActualiseNetworkDataCommand
                  ?? (_ActualiseNetworkDataCommand = new Command(async () =>
                      {
                          // The overlay covers the whole batch of six queries. The callback hides
                          // it without checking data.IsError, so it closes on success and on
                          // failure alike.
                          DialogsManager.MyShowLoading(SharedStrings.Working);
                          await CurrentApp.DataSenderManager.SendMessages(new List<MessageBase>()
                          {
                              new GetSsidMessage(),
                              new GetApSSIDMessage(),
                              new GetMacAddressMessage(),
                              new GetPortNumberMessage(),
                              SharedProjectQuamemex.Helpers.ComProtocolHelpers.GetCorrectMesageBasedOnModuleTypeHelper.GetConfigurationStateMessage(),
                              new GetCurrentDeviceConfigMessage()
                          },
                              (data) =>
                              {
                                  DialogsManager.MyHideLoading();
                              });
                      },
                  () =>
                  {
                      return true;
                  }));
            }
        }


        Command _pairCommand;
        public Command PairCommand
        {
            get
            {
                return _pairCommand
                  ?? (_pairCommand = new Command(async () =>
                  {
                      // This prompt is awaited, so nothing is sent until the user dismisses it.
                      await DialogsManager.ShowOkMeesage(SharedStrings.Pair, SharedStrings.PutDeviceToPairMode, DialogsManager.DialogType.Message);
                      DialogsManager.MyShowLoading(SharedStrings.Pair);
						// The test type depends on the selected device. An Atlantic device gets
						// OtCarrierMode and any other device type gets EttOff.
						await CurrentApp.DataSenderManager.SendMessage(new Pt32TestMessage(CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.DeviceType == WebModels.Enums.DeviceType.Atlantic  ?  Pt32TestMessage.TestType.OtCarrierMode : Pt32TestMessage.TestType.EttOff), 
                          async (callbackData) =>
                          {
                              if (!callbackData.IsError)
                              {                              
                                  // Waits a fixed 5000 ms after a successful test message before
                                  // querying thermostat status and hardware id.
                                  await Task.Delay(5000);
                                  await CurrentApp.DataSenderManager.SendMessages(new List<MessageBase>()
                                    {
                                        MessagesHelper.GetGetThermStatusMessage(),
                                        new GetHardwareIdMessage()
                                    }, (data) =>
                                      {
                                          if (!data.IsError)
                                          {
                                              // Success is judged from the flag in the shared
                                              // Pt32SpecificData instance, not from the callback
                                              // data. If the batch reports an error, no dialog is
                                              // shown and only the overlay is closed.
                                              if (!Pt32SpecificData.GetInstance().Pt32AppWidthDataNotGen.IsSignalBad)
                                              {
                                                  DialogsManager.ShowSuccess(SharedStrings.Ok);
                                              }
                                              else
                                              {
                                                  DialogsManager.ShowError(SharedStrings.Error);
                                              }
                                          }
                                          // Runs on both branches, so the overlay started before
                                          // pairing is always closed once the second batch reports
                                          // back.
                                          DialogsManager.MyHideLoading();
                                      });
                              }
                              else
                              {
                                  // When the first send fails the second batch never runs, so this
                                  // branch has to show the error and hide the overlay itself.
                                  DialogsManager.ShowError(SharedStrings.Error);
                                  DialogsManager.MyHideLoading();
                              }
                          });
                  },
                  () =>
                  {
                      return true;
                  }));
            }
        }

        Command _resetActivityTimeCommand;
        public Command ResetActivityTimeCommand
        {
            get
            {
                return _resetActivityTimeCommand
                  ?? (_resetActivityTimeCommand = new Command(async () =>
                  {
                     // Passing true selects the reset form of the clock message. The actualise
                     // command below sends the same message with false.
                     await CurrentApp.DataSenderManager.SendMessage(new UtClockManageMessage(true));
                  },
                  () =>
                  {
                      return true;
                  }));
            }
        }

        Command _actualiseActivityTimeCommand;
        public Command ActualiseActivityTimeCommand
        {
            get
            {
                return _actualiseActivityTimeCommand
                  ?? (_actualiseActivityTimeCommand = new Command(async () =>
                  {
                      DialogsManager.MyShowLoading(SharedStrings.Working);
                      // Unlike the reset command, this one shows an overlay and closes it in the
                      // callback whatever the outcome.
                      await CurrentApp.DataSenderManager.SendMessage(new UtClockManageMessage(false), (callbackData) =>
                      {
                          DialogsManager.MyHideLoading();
                      });
                  },
                  () =>
                  {
                      return true;
                  }));
            }
        }


        Command _exportCommand;
        public Command ExportCommand
        {
            get
            {
                return _exportCommand
                  ?? (_exportCommand = new Command(async () =>
                  {
                      try
                      {
                          // Any exception from GetFile, the helper or the export lands in the
                          // catch. Success is shown only after the awaited export returns.
                          var fileContent = CurrentApp.AppSpecificData.AppDataObject.GetFile();
                          ImportExportHelper sender = new ImportExportHelper();
                          await sender.ExportToFileOrEmail(fileContent, CurrentApp.AppWidthDataBaseNotGeneric.SelectedDevice.Name);
                          DialogsManager.ShowSuccess(SharedStrings.Ok);
                      }
                      catch (Exception)
                      {
                          DialogsManager.ShowError(SharedStrings.Error);
                      }
                  },
                  () =>
                  {
                      return true;
                  }));
            }
        }

        Command _importFileCommand;
        public Command ImportFileCommand
        {
            get
            {
                return _importFileCommand
                  ?? (_importFileCommand = new Command(async () =>
                  {
                      try
                      {
                          // DependencyService.Get returns null when no implementation is
                          // registered, and the permission step is then skipped entirely.
                          var getter = DependencyService.Get<IAndroidPermissionGetter>();
                          if (getter != null)
                          {

                              // When a getter exists, the file is loaded below only after the
                              // permission callback reports no error.
                              var permissionResult = new TaskCompletionSource<bool>();
                              getter.GetExternalStoragePermission(
                                  (wasError) =>
                                  {
                                      // The TaskCompletionSource turns the callback into an
                                      // awaitable result. TrySetResult ignores any later
                                      // invocation of the callback.
                                      permissionResult.TrySetResult(wasError);
                                  });
                              // The awaited value is the error flag, so true aborts the import
                              // before any data is loaded.
                              if (await permissionResult.Task)
                                  return;
                          }
                          // A false result returns silently, without any dialog.
                          var success = await CurrentApp.AppSpecificData.AppDataObject.LoadDataFromFileContent();
                          if (success == false)
                              return;
                          // With no connected device, the loaded data is only marked as imported
                          // and nothing is sent.
                          if (ComProtocolConfig.Instance.IsAnyDeviceConnected == false)
                          {
                              CurrentApp.AppSpecificData.AppWidthDataNotGen.WasFileImported = true;
                              DialogsManager.ShowSuccess(SharedStrings.Ok);
                              return;
                          }
                          DialogsManager.MyShowLoading(SharedStrings.SendingDataToDeviceLoading);


                          // The callback hides the overlay first and reports success only when
                          // there is no error. An errored send shows no dialog from here.
                          await CurrentApp.DataSenderManager.SendMessages(CurrentApp.AppSpecificData.MessagesContainer.MessagesToBeSendFromPcToDevice,
                          (data) =>
                          {
                              DialogsManager.MyHideLoading();
                              if (!data.IsError)
                              {
                                  DialogsManager.ShowSuccess(SharedStrings.Ok);
                              }
                          });
                      }
                      catch
                      {
                          DialogsManager.ShowError(SharedStrings.Error);
                      }
                  },
                  () =>
                  {
                      return true;
                  }));
            }
        }
    }
}

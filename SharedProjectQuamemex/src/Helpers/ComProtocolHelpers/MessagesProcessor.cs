/*
 * Turns one received byte message into a response object and acts on it. For a top-level message
 * it first strips the identification, then derives the response type and the payload from the same
 * bytes. It runs every handler whose type check matches, and feeds multiresponse slices back
 * through itself. Finally, it reports the outcome and an error flag to MessagesResponsesManager.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.Pages;
using SharedProjectQuamemex.Helpers.FileHelpers;
using SharedProjectQuamemex.NewComProtocol.Responses;
using Xamarin.Forms;
using SharedProjectQuamemex.WifiEtherNewProtocolStd.Responses;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public static class MessagesProcessor
    {
        /// <summary>
        /// Captured once, on the class's first use, so Application.Current must already be an
        /// AppBase by then; otherwise the cast throws while the type initializes.
        /// </summary>
        private static readonly AppBase CurrentApp = (AppBase)Application.Current;

        /// <summary>
        /// Inner multimessage responses skip the identification step and the report to
        /// MessagesResponsesManager. Only the top-level call reports.
        /// </summary>
        public static async Task ProcessResponse(byte[] bytes, bool isCalledFromMultimessage = false)
        {
            // Only the error message branch and the typed-response check below change this flag,
            // and it is passed as the last argument of ResponseReceived.
            bool isError = false;
            if (!isCalledFromMultimessage)
            {
                ComProtocolHelper.GetIdentificationFromResponseIfIncluded(bytes);
                // Both parse calls below read this trimmed array, so the trimming has to happen
                // before them.
                bytes = ComProtocolHelper.GetDataWithoutIdentification(bytes);
            }

            ResponseBase response = ComProtocolHelper.GetResponseFromData(bytes);
            byte[] payload = MessagesParser.GetPayloadFromReceivedData(bytes);

            // A response may implement several of these interfaces, and every matching handler
            // runs in this order.
            if (response is GetProgramResponse getProgramResponse)
            {
                // Awaited, so the program and its related data are saved before any later handler
                // in this method runs.
                await getProgramResponse.SaveDataFromProgramResponseAsync(payload, CurrentApp.AppSpecificData.ProgramRepository.SaveProgramFunc, CurrentApp.AppSpecificData.ProgramRepository.GetProgramById, CurrentApp.AppSpecificData.TimeTempRepo);
            }

            if (response is ISavingDataSync syncSaveResponse)
            {
                // When a response implements both save interfaces, this synchronous save runs
                // before the asynchronous one.
                syncSaveResponse.SaveAction.Invoke(payload);
            }

            if (response is ISavingDataAsync asyncSaveResponse)
            {
                await asyncSaveResponse.SaveAsyncFunction(payload);
            }

            if (response is IResponseShowingMessageBasedOnPayload messageShowingResponse)
            {
                var message = messageShowingResponse.GetMesssage(payload);
                // Any message type other than Succes or Info falls through to the last branch and
                // counts as an error.
                if(message.MessageTyp == CustomTypes.MessageType.Succes)
                {
                    DialogsManager.ShowSuccess(message.Message);
                }
                else if(message.MessageTyp == CustomTypes.MessageType.Info)
                {
                    DialogsManager.ShowToast(message.Message);
                }
                else
                {
                    // Error text is shown only to users with the SoftwareTester role, but isError
                    // is set for everyone.
                    if (AuthHelper.SelectedUserHasRole("SoftwareTester"))
                    {
                        DialogsManager.ShowError(message.Message);
                    }
                    isError = true;
                }
            }

            if (response is IResponseShowingAlert alertShowingResponse)
            {
                if (alertShowingResponse.ShouldShowAlert(payload))
                {
                    // Awaited, so the rest of the processing, including the final report, waits
                    // for the returned dialog task.
                    await DialogsManager.ShowOkMeesage(alertShowingResponse.GetAlertTitle(payload), alertShowingResponse.GetMesssage(payload), DialogsManager.DialogType.Info);
                }
            }

            if (response is MultiResponse)
            {
                // Each inner slice keeps its own 4-byte header, so it parses like a top-level
                // response.
                List<byte[]> innerResponsesPayloads = MessagesParser.GetInnerResponsesPayloadsFomMultimessagePayload(payload);
                foreach (byte[] responsesPayload in innerResponsesPayloads)
                {
                    try
                    {
                        // Inner responses run one after another. A failing one is logged and the
                        // rest still run.
                        await MessagesProcessor.ProcessResponse(responsesPayload, true);
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is written, and the exception is not
                        // rethrown.
                        Logger.GetInstance().LogToFile(LogType.Error, ex.Message);
                    }
                }
            }

            if (response is IResponseWithTypeInside)
            {
                // For typed responses this overrides any isError set by the message handling
                // above.
                if (response is OkResponse || response is TestAndWifiNotConnectedResponse)
                {
                    isError = false;
                }
                else
                {
                    isError = true;
                }
                if (!isCalledFromMultimessage)
                {
                    // Example: a top-level OkResponse reports (response, false, true, false), and
                    // any other typed response reports isError as true.
                    await MessagesResponsesManager.GetInstance().ResponseReceived(response, false, true, isError);
                }
            }
            else
            {
                if (!isCalledFromMultimessage)
                {
                    // Example: a top-level untyped response whose message was an error reports
                    // (response, true, false, true). A successful one reports false as the last
                    // argument.
                    await MessagesResponsesManager.GetInstance().ResponseReceived(response, true, false, isError);
                }
            }
        }
    }
}

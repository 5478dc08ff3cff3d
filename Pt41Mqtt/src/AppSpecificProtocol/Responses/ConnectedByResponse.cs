/*
 * Handles the controller's one-byte reply with type bytes 227/156, which carries the number of
 * connected zones. The count is saved synchronously into Pt41SharedConfig, and any change resets
 * the program counter in ComProtocolConfig. If zones were added while no initial data transfer is
 * running, it shows a loading dialog and requests the program of each new zone. The dialog is
 * hidden once the fire-and-forget batch calls back.
 */
using System;
using System.Collections.Generic;
using Pt41Mqtt.Data;
using Pt41Mqtt.Domain;
using Newtonsoft.Json.Linq;
using SharedProjectQuamemex.Helpers;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.QuamemexModels;
using Pt41Shared;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using Xamarin.Forms;

namespace Pt41Mqtt.AppSpecificProtocol.Responses
{
    public class ConnectedByResponse : ResponseSavingDataSync
    {
        public override byte FirstTypeByte
        {
            get { return 227; }
        }

        public override byte SecondTypeByte
        {
            get { return 156; }
        }

        public override uint CorrectResponsePayloadLength
        {
            get { return 1; }
        }

        public override Action<byte[]> SaveAction
        {
            get { return SaveConnectedBy; }
        }

        private void SaveConnectedBy(byte[] payload)
        {
            if (VerifyPayload(payload))
            {
                // A zero count is ignored, so the stored count and the program counter stay
                // untouched.
                if (payload[0] > 0)
                {
                    // The old count is kept so the code can detect a change and work out which
                    // zone ids are new.
                    var prevZonesCount = Pt41SharedConfig.Instance.ConnectedZonesCount;
                    Pt41SharedConfig.Instance.ConnectedZonesCount = payload[0];
                    // Any change, up or down, resets the program counter to 0. Only growth leads
                    // to programs being fetched.
                    if (prevZonesCount != Pt41SharedConfig.Instance.ConnectedZonesCount)
                    {
                        ComProtocolConfig.Instance.ProgramCounter = 0;
                    }

                    // Programs are fetched only when the count grew and the initial data transfer
                    // is not in progress.
                    if (!currentApp.AppWidthDataBaseNotGeneric.IsTransferingInitialData && Pt41SharedConfig.Instance.ConnectedZonesCount > prevZonesCount)
                    {
                        var messages = new List<MessageBase>();
                        DialogsManager.MyShowLoading(SharedStrings.Loading);
                        // Requests ids from prev+1 up to the new count inclusive. For example,
                        // going from 3 to 5 zones requests zones 4 and 5, looked up by an id equal
                        // to the zone number.
                        for (var i = prevZonesCount + 1; i <= Pt41SharedConfig.Instance.ConnectedZonesCount; i++)
                        {
                            var zone = Pt41SpecificData.GetInstance().Repositories.ZoneRepository.GetById(i);
                            messages.Add(new GetProgramMessage(zone));
                        }
                        // The callback hides the loading dialog shown above, so showing and hiding
                        // stay paired for this batch.
                        currentApp.DataSenderManager.SendMessagesFireForget(messages, (data) =>
                        {
                            DialogsManager.MyHideLoading();
                        }, false);
                    }
                }
            }
        }

        /// <summary>
        /// Captured from Application.Current when the response object is created. It gives access
        /// to the transfer flag and the data sender used above.
        /// </summary>
        App currentApp = (App)Application.Current;
    }
}

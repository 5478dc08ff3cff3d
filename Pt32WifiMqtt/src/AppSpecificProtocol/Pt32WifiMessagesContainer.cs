/*
 * Sets up the shared message container with the response sets this app recognises: OpenTherm,
 * Wi-Fi/Ethernet, app-specific and base-protocol responses.
 */
using System.Collections.Generic;
using System.Linq;
using OpenthermDataProject;
using Pt32WifiMqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.WifiEtherNewProtocolStd;

namespace Pt32WifiMqtt.AppSpecificProtocol
{
    public class Pt32WifiMessagesContainer : MessagesContainerBase
    {
        /// <summary>
        /// The lambda runs only when invoked, so it fetches the programs waiting to be sent at that
        /// moment, through Pt32SpecificData.GetInstance() rather than the appSpecificData argument;
        /// Cast throws if any item is not a ProgramModel.
        /// </summary>
        public Pt32WifiMessagesContainer(Pt32SpecificData appSpecificData)
            : base(
            new List<PossibleResponsesBase>()
            {
                new OtPossibleResponses(), new WifiEtherPossibleResponses(), new Pt32WifiPossibleResponses(),
                new BaseProtocolPossibleResponses(() => Pt32SpecificData.GetInstance().Repositories.ProgramRepository.GetProgramsToBeSend().Cast<ProgramModel>().ToList())
            }, null, appSpecificData)
        {
        }
    }
}

/*
 * Builds the Pt41 message container by handing the base class three response catalogues:
 * WiFi/Ethernet, Pt41-specific and base protocol. The base protocol catalogue gets the zone list
 * as a delegate rather than a list, and the base constructor also receives null and the
 * app-specific data.
 */
using System.Collections.Generic;
using System.Linq;
using Pt41Mqtt.Data;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.QuamemexModels;
using SharedProjectQuamemex.Helpers.ComProtocolHelpers;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WifiEtherNewProtocolStd;
using Pt41Mqtt.AppSpecificProtocol.Responses;
using SharedProjectQuamemex.NewComProtocol.Messages;
using Pt41Mqtt.Domain;
using Pt41Mqtt.AppSpecificProtocol.Responses.ConstantResponses;
using Pt41Mqtt.AppSpecificProtocol.Responses.OperationTime;
using SharedProjectQuamemex.NewComProtocol.Responses;
using Pt41Shared;

namespace Pt41Mqtt.AppSpecificProtocol
{
    public class Pt41MessagesContainer : MessagesContainerBase
    {
        public Pt41MessagesContainer(AppSpecificDataBase appSpecificData) : base(
            new List<PossibleResponsesBase>()
            {
                new WifiEtherPossibleResponses(),
                new Pt41PossibleResponses(),
                new BaseProtocolPossibleResponses(() => Pt41SpecificData.GetInstance().Repositories.ZoneRepository
                    .GetAll().Where(x => x.Id <= Pt41SharedConfig.Instance.ConnectedZonesCount).Cast<ProgramModel>()
                    .ToList()),
            },
            null, appSpecificData)
        {
        }
    }
}

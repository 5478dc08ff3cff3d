/*
 * Gathers the response factories and outgoing message sets of several PossibleResponsesBase
 * providers for the communication layer. Response lookup tables keyed by id are built lazily from
 * all providers on first access and then cached. Each message-list property collects messages from
 * every provider afresh and passes them through GetListOfMessagesWithMultimessages, which drops
 * unusable messages, narrows them while a Wi-Fi/Ethernet device is connected, and packs chainable
 * ones into Multimessage batches placed ahead of the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.CustomTypes;
using SharedProjectQuamemex.NewComProtocol;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Messages;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using SharedProjectQuamemex.WiFiEtherConfiguration.Data;
using SharedProjectQuamemex.Data;

namespace SharedProjectQuamemex.Helpers.ComProtocolHelpers
{
    public abstract class MessagesContainerBase
    {
        /// <summary>
        /// Providers are read in list order; that order decides which factory is kept for a
        /// repeated response id and the order of gathered messages.
        /// </summary>
        private readonly List<PossibleResponsesBase> _possibleResponsesList;
        private readonly Type _notSendInitialForThis;
        /// <summary>
        /// Both lookup tables stay null until their getter first runs; after that, changes to the
        /// provider list are not reflected.
        /// </summary>
        private Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> _possibleDynamicLengthResponses = null;
        private Dictionary<uint, Func<ResponseBase>> _possibleResponses = null;
        /// <summary>
        /// Passed to every Multimessage.CanAddMessage call during batching.
        /// </summary>
        private AppSpecificDataBase appSpecificData;

        protected MessagesContainerBase(List<PossibleResponsesBase> possibleResponsesList, Type notSendInitialForThis, AppSpecificDataBase appSpecificData)
        {
            _possibleResponsesList = possibleResponsesList;
            _notSendInitialForThis = notSendInitialForThis;
            this.appSpecificData = appSpecificData;
        }

        /// <summary>
        /// Built on first read from every provider's dynamic-length factories, keyed by ushort id;
        /// later reads return the same dictionary instance.
        /// </summary>
        public Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>> PossibleDynamicLengthResponses
        {
            get
            {
                if (_possibleDynamicLengthResponses != null)
                {
                    return _possibleDynamicLengthResponses;
                }
                _possibleDynamicLengthResponses = new Dictionary<ushort, Func<ResponsesWithDynamicResponseLength>>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    foreach (System.Collections.Generic.KeyValuePair<ushort, System.Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponsesWithDynamicResponseLength>> item in param.GetPossibleResponsesWithDynamicLength())
                    {
                        _possibleDynamicLengthResponses.Add(item.Key, item.Value);
                    }
                }
                return _possibleDynamicLengthResponses;
            }
        }

        /// <summary>
        /// Same lazy pattern keyed by uint id, but a repeated id is caught rather than thrown out
        /// of the getter.
        /// </summary>
        public Dictionary<uint, Func<ResponseBase>> PossibleResponses
        {
            get
            {
                if (_possibleResponses != null)
                {
                    return _possibleResponses;
                }
                _possibleResponses = new Dictionary<uint, Func<ResponseBase>>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    foreach (System.Collections.Generic.KeyValuePair<uint, System.Func<SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces.ResponseBase>> item in param.GetPossibleResponsesWithLength())
                    {
                        // On a repeated id Add throws; the catch calls the newer factory once and
                        // discards its result, so the table keeps the earlier provider's factory.
                        try
                        {
                            _possibleResponses.Add(item.Key, item.Value);
                        }
                        catch
                        {
                            item.Value.Invoke();
                        }
                    }
                }
                return _possibleResponses;
            }
        }

        /// <summary>
        /// Example: chainable A, B, C and unchainable D, where A and B share one batch and C fits
        /// no batch, give [Multimessage(A, B), D, C].
        /// </summary>
        public List<MessageBase> GetListOfMessagesWithMultimessages(List<MessageBase> messages)
        {
            if (messages == null || messages.Count == 0)
            {
                return new List<MessageBase>();
            }
            List<Multimessage> addedMultimessages = new List<Multimessage>();
            // Connection state is read once per call, so every message in this pass is filtered
            // against the same value.
            bool isWifiConnected = WifiEtherConfig.Instance.IsWifiEtherDeviceConnected;
            messages = messages.Where((MessageBase x) => x.CanBeUsed).ToList();
            if (isWifiConnected)
            {
                // While a Wi-Fi/Ethernet device is connected, only Samsung-module and RM04-module
                // configuration messages pass.
                messages = messages.Where((MessageBase x) => x is ISamsungModuleConfigurationMessage || x is IRM04ModuleConfigMessage).ToList();
            }
            List<IMessageAbleToBeChained> messagesAbleToBeChained = messages.Where((MessageBase x) => x is IMessageAbleToBeChained && x.CanBeChained).Cast<IMessageAbleToBeChained>().ToList();
            // Except yields distinct elements, so a message listed twice among the unchainable
            // ones appears once.
            List<MessageBase> messagesNotAbleToBeChained = messages.Except(messagesAbleToBeChained.Cast<MessageBase>()).ToList();
            foreach (IMessageAbleToBeChained messageBase in messagesAbleToBeChained)
            {
                // Greedy first fit: each chainable message joins the earliest batch that accepts
                // it.
                Multimessage multimessage = addedMultimessages.FirstOrDefault((Multimessage x) => x.CanAddMessage(messageBase, appSpecificData));
                if (multimessage == null)
                {
                    Multimessage multimessage2 = new Multimessage(new List<IMessageAbleToBeChained>());
                    // A message that even an empty batch rejects is sent on its own, after the
                    // other unchainable messages.
                    if (multimessage2.CanAddMessage(messageBase, appSpecificData))
                    {
                        multimessage2.InnerMessages.Add(messageBase);
                        addedMultimessages.Add(multimessage2);
                    }
                    else
                    {
                        messagesNotAbleToBeChained.Add((MessageBase)messageBase);
                    }
                }
                else
                {
                    multimessage.InnerMessages.Add(messageBase);
                }
            }
            // Batches come first in creation order, then the unchainable messages.
            return addedMultimessages.Cast<MessageBase>().Concat(messagesNotAbleToBeChained).ToList();
        }

        /// <summary>
        /// Each message property rebuilds its list on every read, concatenating providers in list
        /// order before batching.
        /// </summary>
        public List<MessageBase> MessagesToBeSendIfCounterIsTheSame
        {
            get
            {
                List<MessageBase> result = new List<MessageBase>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    result = result.Concat(param.GetMessagesToBeSendIfCounterIsTheSame()).ToList();
                }
                return GetListOfMessagesWithMultimessages(result);
            }
        }

        public List<MessageBase> MessagesToBeSendFromDeviceToPc
        {
            get
            {
                List<MessageBase> result = new List<MessageBase>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    result = result.Concat(param.GetAllDataFromDeviceMessages()).ToList();
                }
                return GetListOfMessagesWithMultimessages(result);
            }
        }

        public List<MessageBase> MessagesToBeSendFromPcToDevice
        {
            get
            {
                List<MessageBase> result = new List<MessageBase>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    result = result.Concat(param.SendAllDataToDeviceMessages()).ToList();
                }
                return GetListOfMessagesWithMultimessages(result);
            }
        }

        public List<MessageBase> InitialMessages
        {
            get
            {
                List<MessageBase> result = new List<MessageBase>();
                foreach (PossibleResponsesBase param in _possibleResponsesList)
                {
                    // Reduces to: include the provider unless its runtime type equals
                    // _notSendInitialForThis; when that is null, every provider contributes.
                    if (!(_notSendInitialForThis != null) || !(_notSendInitialForThis == param.GetType()))
                    {
                        result = result.Concat(param.GetInitialMessages()).ToList();
                    }
                }
                return GetListOfMessagesWithMultimessages(result);
            }
        }
    }
}

/*
 * Tracks batches of outgoing device messages, each batch with one completion callback, and matches
 * incoming responses to them. A batch is registered with AddMessagesWithCallback.
 * SendingMessageToDevice stamps each message as it goes out. ResponseReceived finds the first
 * batch holding a matching item and resends that message on an error or a bad payload, up to the
 * limits the response gives; otherwise it records the response and, once the batch reports it is
 * done, removes the batch and raises its callback. CanSendMessageMqtt and GetMessagesToBeResend
 * read the unanswered items together with the send and response times kept here, to throttle
 * sending and to choose what to resend.
 */
using SharedProjectQuamemex.LocalizationManager;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.NewComProtocol.Responses.AbstractClassesInterfaces;
using Xamarin.Forms;
using SharedProjectQuamemex.Pages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SharedProjectQuamemex.Helpers;

namespace SharedProjectQuamemex.NewComProtocol.CallbacksServices
{
    public class MessagesResponsesManager
    {
        private List<MessagesResponsesCallbackData> messagesRespCallbacks;
        // The batch list is changed on the main thread, on the sending thread and on the thread of
        // a reply, so it is only read or changed under this lock.
        private readonly object callbacksLocker = new object();
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards.
        /// </summary>
        private static MessagesResponsesManager instance;
        /// <summary>
        /// Taken once at construction; its DataSenderManager is used to resend messages after an
        /// error or a bad payload.
        /// </summary>
        private AppBase currentApp = (AppBase)Application.Current;
        public DateTime LastMessageSendAt { get; set; }
        public DateTime LastResponseReceivedAt { get; set; }
        /// <summary>
        /// Set to the send time of an item whose reply asked for a payload retry;
        /// GetMessagesToBeResend uses it as a cutoff while replies are still arriving.
        /// </summary>
        public DateTime LastSuccesfullMessageSendAt { get; set; }

        private MessagesResponsesManager()
        {
            this.messagesRespCallbacks = new List<MessagesResponsesCallbackData>();
        }

        public static MessagesResponsesManager GetInstance()
        {
            if (instance == null)
            {
                instance = new MessagesResponsesManager();
            }
            return instance;
        }

        /// <summary>
        /// Three sent, unanswered messages give true; four or more give false.
        /// </summary>
        public bool CanSendMessageMqtt()
        {
            // Replies outstanding: messages sent and not answered (a batch's later messages wait unsent).
            return this.GetMessagesWithNoResponse().Count(x => x.WasSent) < 4;
        }

        /// <summary>
        /// The 8-second window gives two modes. If no response came in the last 8 s, items sent
        /// more than 8 s ago are returned; otherwise only items sent before
        /// LastSuccesfullMessageSendAt are returned. Either way an item needs fewer than 2
        /// no-response retries, and this method does not raise that count. Example: last response
        /// 10 s ago, item sent 9 s ago with 1 retry, so it is returned.
        /// </summary>
        public List<MessagesResponseDataItem> GetMessagesToBeResend()
        {
            List<MessagesResponseDataItem> messagesResponses = this.GetMessagesWithNoResponse();
            if (this.LastResponseReceivedAt.AddSeconds(8) < DateTime.Now)
            {
                return messagesResponses.Where(x => x.RetriesCountBecauseOfNoResponse < 2 && x.MessageSendAt < DateTime.Now.AddSeconds(-8)).ToList();
            }

            return messagesResponses.Where(x => x.RetriesCountBecauseOfNoResponse < 2 && x.MessageSendAt < this.LastSuccesfullMessageSendAt).ToList();
        }

        /// <summary>
        /// Joins the unanswered items of every batch, keeping batch order.
        /// </summary>
        private List<MessagesResponseDataItem> GetMessagesWithNoResponse()
        {
            List<MessagesResponseDataItem> messagesResponses = new List<MessagesResponseDataItem>();

            foreach (MessagesResponsesCallbackData msgsRespData in this.GetCallbacksCopy())
            {
                messagesResponses.AddRange(msgsRespData.GetMessagesWithoutResponse());
            }
            return messagesResponses;
        }

        /// <summary>
        /// Callers loop over this copy without holding the lock, so removals elsewhere do not
        /// change the list they are iterating.
        /// </summary>
        private List<MessagesResponsesCallbackData> GetCallbacksCopy()
        {
            lock (this.callbacksLocker)
            {
                return new List<MessagesResponsesCallbackData>(this.messagesRespCallbacks);
            }
        }

        /// <summary>
        /// A null or empty list registers nothing, so the callback is never called. Each message is
        /// wrapped in a new item with WasSent unset.
        /// </summary>
        public void AddMessagesWithCallback(List<MessageBase> messages, Action<CallbackData> callback)
        {
            if (messages == null || messages.Count == 0)
            {
                return;
            }
            List<MessagesResponseDataItem> msgResponseItems = new List<MessagesResponseDataItem>();
            foreach (var msg in messages)
            {
                msgResponseItems.Add(new MessagesResponseDataItem() { Message = msg });
            }
            MessagesResponsesCallbackData callbackResponsesData = new MessagesResponsesCallbackData(msgResponseItems, callback);
            lock (this.callbacksLocker)
            {
                this.messagesRespCallbacks.Add(callbackResponsesData);
            }
        }

        public void SendingMessageToDevice(MessageBase message)
        {
            // Set even when the message belongs to no registered batch.
            this.LastMessageSendAt = DateTime.Now;
            MessagesResponseDataItem msgRspItem = null;
            // The lambda writes msgRspItem through the out parameter, so after FirstOrDefault it
            // holds the item from the first batch that matched.
            if (this.GetCallbacksCopy().FirstOrDefault(x => x.TryGetMessageResponseItem(message, out msgRspItem)) != null && msgRspItem != null)
            {
                msgRspItem.MessageSendAt = DateTime.Now;
                msgRspItem.WasSent = true;
            }
        }

        public void RaiseCallbacksOfDoneItems()
        {
            foreach (MessagesResponsesCallbackData msgRespCallbck in this.GetCallbacksCopy())
            {
                if (msgRespCallbck.GetIsDoneCorrectly())
                {
                    // The batch is removed under the lock, but its callback runs outside it, so
                    // the callback can call back into this manager without blocking on the lock.
                    lock (this.callbacksLocker)
                    {
                        this.messagesRespCallbacks.Remove(msgRespCallbck);
                    }
                    msgRespCallbck.RaiseCallback();
                }
            }
        }
        public async Task ResponseReceived(ResponseBase responseFromReceived, bool shouldCheckPayload, bool wasFromInnerMessage, bool isError)
        {
            // Updated for every response, whether or not it matches a batch.
            this.LastResponseReceivedAt = DateTime.Now;
            foreach (MessagesResponsesCallbackData msgsRespsCallbckData in this.GetCallbacksCopy())
            {
                MessagesResponseDataItem msgResponseDataItem = msgsRespsCallbckData.GetMessageResponseItem(responseFromReceived, shouldCheckPayload, wasFromInnerMessage);
                if (msgResponseDataItem != null)
                {
                    if (isError)
                    {
                        // The count is raised before the resend. With a limit of 2, the first two
                        // errors each resend the message; the third shows an error and falls
                        // through to the payload check and processing.
                        if (msgResponseDataItem.RetriesCountBecauseOfWrongData < responseFromReceived.MaxRetryCountBecauseOfWrongData)
                        {
                            msgResponseDataItem.RetriesCountBecauseOfWrongData++;
                            // After a 300 ms pause the same message is resent, and the method
                            // returns without processing this reply.
                            await Task.Delay(300);
                            this.currentApp.DataSenderManager.SendMessagePrivateFireForget(msgResponseDataItem.Message);
                            return;
                        }
                        else
                        {
                            DialogsManager.ShowError(SharedStrings.Error);
                        }
                    }

                    if (responseFromReceived.ShouldTryAgainBecauseOfPayload(msgResponseDataItem.Message))
                    {
                        this.LastSuccesfullMessageSendAt = msgResponseDataItem.MessageSendAt;
                        // Here the count is raised before the check. With a limit of 3, the first
                        // two bad payloads resend the message; the third shows an error and the
                        // reply is processed anyway.
                        msgResponseDataItem.RetriesCountBecauseOfBadPayload++;
                        if (msgResponseDataItem.RetriesCountBecauseOfBadPayload < responseFromReceived.MaxRetryCountBecauseOfPayload)
                        {
                            await Task.Delay(300);
                            this.currentApp.DataSenderManager.SendMessagePrivateFireForget(msgResponseDataItem.Message);
                            return;
                        }
                        else
                        {
                            DialogsManager.ShowError(SharedStrings.Error);
                        }
                    }

                    // Reached for a good reply, or after retries are used up.
                    msgsRespsCallbckData.ProcessResponse(msgResponseDataItem, responseFromReceived, isError);

                    if (msgsRespsCallbckData.GetIsDoneCorrectly())
                    {
                        lock (this.callbacksLocker)
                        {
                            this.messagesRespCallbacks.Remove(msgsRespsCallbckData);
                        }
                        msgsRespsCallbckData.RaiseCallback();
                    }
                    // The reply is taken by the first batch that matches it.
                    return;
                }
            }
        }

        /// <summary>
        /// The list is copied and cleared in one locked step, and callbacks run afterwards outside
        /// the lock. With false, pending batches are dropped without any callback.
        /// </summary>
        public void ClearAll(bool shouldRaiseCallbacks = true)
        {
            List<MessagesResponsesCallbackData> msgsRespsCbsData;
            lock (this.callbacksLocker)
            {
                msgsRespsCbsData = new List<MessagesResponsesCallbackData>(this.messagesRespCallbacks);
                this.messagesRespCallbacks.Clear();
            }
            if (shouldRaiseCallbacks)
            {
                foreach (MessagesResponsesCallbackData msgsRespsCbData in msgsRespsCbsData)
                {
                    msgsRespsCbData.FireCallback();
                }
            }
        }
    }
}

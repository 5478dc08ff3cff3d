/*
 * A single shared queue of outgoing messages, held in a HashSet and guarded by a static lock, so a
 * message equal to one already queued takes its place. AddMessage can start a send at once.
 * SendTheMessages drains the queue through PopMessages and passes the batch to the application's
 * DataSenderManager. It sets IsRefreshing when a device is connected and clears it in the send
 * callback. MessagesCount follows the queue size and, like IsRefreshing, raises PropertyChanged
 * for bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SharedProjectQuamemex.Data;
using SharedProjectQuamemex.NewComProtocol.CallbacksServices;
using SharedProjectQuamemex.NewComProtocol.Messages.AbstractClassesInterfaces;
using SharedProjectQuamemex.Pages;
using Xamarin.Forms;

namespace SharedProjectQuamemex.DataSenders
{
    public class MessagesWaitingToBeSendManager : INotifyPropertyChanged
    {
        private readonly HashSet<MessageBase> _messagesWaiting;
        /// <summary>
        /// Created on the first GetInstance call and kept for the life of the process.
        /// </summary>
        private static MessagesWaitingToBeSendManager instance;
        private bool _isRefreshing;
        private int _messagesCount;

        private MessagesWaitingToBeSendManager()
        {
            _messagesWaiting = new HashSet<MessageBase>();
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            private set
            {
                lock (IsRefreshingLocker)
                {
                    Set(ref _isRefreshing, value);
                }
            }
        }

        private static readonly object MessagesWaitingLocker = new object();
        private static readonly object IsRefreshingLocker = new object();

        public static MessagesWaitingToBeSendManager GetInstance()
        {
            if (instance == null)
            {
                instance = new MessagesWaitingToBeSendManager();
            }
            return instance;
        }

        public void AddMessages(IEnumerable<MessageBase> messages, bool shouldSendIfNotConnected = true)
        {
            foreach (var messageBase in messages)
            {
                AddMessage(messageBase, shouldSendIfNotConnected);
            }
        }

        public void AddMessage(MessageBase message, bool shouldSendIfNotConnected = true)
        {
            lock (MessagesWaitingLocker)
            {
                // Removing first makes the newly passed object the stored one, because HashSet.Add
                // alone keeps the existing equal element and returns false.
                _messagesWaiting.Remove(message);
                _messagesWaiting.Add(message);
                // The send only starts when no device is connected and the caller allows it.
                // SendTheMessagesFireForget runs synchronously up to its first await, so when the
                // app has a DataSenderManager, PopMessages re-enters this lock on the same thread
                // and empties the queue, this message included, before MessagesCount is set below.
                if (!ComProtocolConfig.Instance.IsAnyDeviceConnected && shouldSendIfNotConnected)
                {
                    SendTheMessagesFireForget();
                }

                MessagesCount = _messagesWaiting.Count;
            }
        }

        public int MessagesCount
        {
            get => _messagesCount;
            private set => Set(ref _messagesCount, value);
        }

        /// <summary>
        /// Copies and clears in one locked step, so a message added concurrently ends up either in
        /// this batch or in the queue, never lost between them.
        /// </summary>
        public List<MessageBase> PopMessages()
        {
            lock (MessagesWaitingLocker)
            {
                var messages = new List<MessageBase>(_messagesWaiting);
                _messagesWaiting.Clear();
                MessagesCount = _messagesWaiting.Count;
                return messages;
            }
        }

        /// <summary>
        /// Callers cannot await this; the only sign of completion is the callback.
        /// </summary>
        public async void SendTheMessagesFireForget(Action<CallbackData> callback = null)
        {
            await SendTheMessages(callback);
        }

        public async Task SendTheMessages(Action<CallbackData> callback = null)
        {
            var app = (AppBase)Application.Current;
            if (app.DataSenderManager != null)
            {
                var messages = PopMessages();
                if (messages.Count != 0)
                {
                    // IsRefreshing is raised only when a device is connected, but the callback
                    // below clears it either way.
                    if (ComProtocolConfig.Instance.IsAnyDeviceConnected)
                    {
                        IsRefreshing = true;
                    }

                    await app.DataSenderManager.SendMessages(messages, data =>
                    {
                        IsRefreshing = false;
                        callback?.Invoke(data);
                    }, false);
                }
                else
                {
                    // With an empty queue, SendMessages is still called, but with no callback, so
                    // the caller's callback is not invoked on this path.
                    await app.DataSenderManager.SendMessages(messages, null, false);
                }
            }
        }

        public void ClearMessages()
        {
            lock (MessagesWaitingLocker)
            {
                _messagesWaiting.Clear();
                MessagesCount = 0;
            }
        }

        public bool GetIsMessageWaitingByType(Type messageType)
        {
            // The exact runtime type is compared, so subclasses of messageType do not count; the
            // check runs on a snapshot copy.
            return GetMessages().Any(x => x.GetType() == messageType);
        }

        public List<MessageBase> GetMessages()
        {
            lock (MessagesWaitingLocker)
            {
                return new List<MessageBase>(_messagesWaiting);
            }
        }

        public void RaisePropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Returns true only when the value changed and PropertyChanged was raised.
        /// </summary>
        public bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
                return false;

            if (Equals(storage, value))
                return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}

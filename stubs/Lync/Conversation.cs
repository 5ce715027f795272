// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Conversation): the conversations of the
// stand-in client, their participants and modalities. State changes happen at once; their events
// are posted in order to a thread pool thread.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Lync.Model.Conversation
{
    using Microsoft.Lync.Model.Conversation.AudioVideo;

    /// <summary>
    /// Only the two modalities this stub builds; the SDK's enum has more, such as content sharing
    /// and application sharing.
    /// </summary>
    public enum ModalityTypes
    {
        InstantMessage,
        AudioVideo
    }

    public enum ModalityState
    {
        Invalid,
        Disconnected,
        Connecting,
        Notified,
        Joining,
        ConnectingToCaller,
        Connected,
        Suspended,
        OnHold,
        Forwarding,
        Transferring
    }

    /// <summary>
    /// Only None here, where the SDK offers a range of reasons; this stub's Reject and
    /// BeginDisconnect ignore the reason they are given.
    /// </summary>
    public enum ModalityDisconnectReason
    {
        None
    }

    public enum ConversationState
    {
        Active,
        Terminated
    }

    /// <summary>
    /// A single action, where the SDK's enum lists many conversation actions.
    /// </summary>
    public enum ConversationAction
    {
        AddParticipants
    }

    /// <summary>
    /// Two properties only, where the SDK defines many more; each Conversation here fills in just
    /// these two keys.
    /// </summary>
    public enum ConversationProperty
    {
        IsPolycomExtensions,
        TargetParticipantUri
    }

    public class ConversationManagerEventArgs : EventArgs
    {
        internal ConversationManagerEventArgs(Conversation conversation)
        {
            Conversation = conversation;
        }

        public Conversation Conversation { get; private set; }
    }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        internal ModalityStateChangedEventArgs(ModalityState oldState, ModalityState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ModalityState OldState { get; private set; }
        public ModalityState NewState { get; private set; }
    }

    public class ConversationActionAvailabilityEventArgs : EventArgs
    {
        internal ConversationActionAvailabilityEventArgs(ConversationAction action, bool isAvailable)
        {
            Action = action;
            IsAvailable = isAvailable;
        }

        public ConversationAction Action { get; private set; }
        public bool IsAvailable { get; private set; }
    }

    public class ConversationManager
    {
        private readonly LyncClient m_client;
        private readonly List<Conversation> m_conversations = new List<Conversation>();

        internal ConversationManager(LyncClient client)
        {
            m_client = client;
        }

        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public event EventHandler<ConversationManagerEventArgs> ConversationRemoved;

        /// <summary>
        /// A copy, so handlers may walk it while conversations come and go.
        /// </summary>
        public IList<Conversation> Conversations
        {
            get
            {
                lock (m_conversations)
                {
                    return new ReadOnlyCollection<Conversation>(m_conversations.ToArray());
                }
            }
        }

        internal LyncClient Client
        {
            get { return m_client; }
        }

        internal Conversation AddConversation(IEnumerable<Contact> remotes, ModalityState audioState)
        {
            Conversation conversation = new Conversation(this, remotes);
            // The audio state is set before anyone hears of the conversation; its change event
            // follows the added event.
            Modality audio = conversation.Modalities[ModalityTypes.AudioVideo];
            ModalityState oldState = audio.Exchange(audioState);
            lock (m_conversations)
            {
                m_conversations.Add(conversation);
            }
            LyncClient.Post(() =>
            {
                EventHandler<ConversationManagerEventArgs> handler = ConversationAdded;
                if (handler != null)
                {
                    handler(this, new ConversationManagerEventArgs(conversation));
                }
            });
            audio.RaiseStateChanged(oldState, audioState);
            return conversation;
        }

        internal void RemoveConversation(Conversation conversation)
        {
            lock (m_conversations)
            {
                if (!m_conversations.Remove(conversation))
                {
                    return;
                }
            }
            conversation.State = ConversationState.Terminated;
            LyncClient.Post(() =>
            {
                EventHandler<ConversationManagerEventArgs> handler = ConversationRemoved;
                if (handler != null)
                {
                    handler(this, new ConversationManagerEventArgs(conversation));
                }
            });
        }

        /// <summary>
        /// Conversations whose far end's URI contains the number; all of them for an empty number.
        /// </summary>
        internal List<Conversation> Find(string number)
        {
            return Conversations.Where(c => c.Participants.Skip(1).Any(p => p.Contact.Uri.Contains(number))).ToList();
        }
    }

    public class Participant
    {
        internal Participant(Contact contact)
        {
            Contact = contact;
        }

        public Contact Contact { get; private set; }
    }

    public class Conversation
    {
        internal Conversation(ConversationManager manager, IEnumerable<Contact> remotes)
        {
            Manager = manager;
            State = ConversationState.Active;
            // The signed-in user comes first, the far end after.
            List<Participant> participants = new List<Participant>();
            participants.Add(new Participant(manager.Client.Self));
            participants.AddRange(remotes.Select(r => new Participant(r)));
            Participants = new ReadOnlyCollection<Participant>(participants);

            Dictionary<ModalityTypes, Modality> modalities = new Dictionary<ModalityTypes, Modality>();
            modalities.Add(ModalityTypes.InstantMessage, new Modality(this));
            modalities.Add(ModalityTypes.AudioVideo, new AVModality(this));
            Modalities = modalities;

            Dictionary<ConversationProperty, object> properties = new Dictionary<ConversationProperty, object>();
            properties.Add(ConversationProperty.IsPolycomExtensions, null);
            properties.Add(ConversationProperty.TargetParticipantUri, participants[1].Contact);
            Properties = properties;
        }

        public event EventHandler<ConversationActionAvailabilityEventArgs> ActionAvailabilityChanged;

        public ConversationState State { get; internal set; }

        public IList<Participant> Participants { get; private set; }

        public IDictionary<ModalityTypes, Modality> Modalities { get; private set; }

        public IDictionary<ConversationProperty, object> Properties { get; private set; }

        internal ConversationManager Manager { get; private set; }

        internal string RemoteUri
        {
            get { return string.Join(",", Participants.Skip(1).Select(p => p.Contact.Uri)); }
        }

        internal void SetActionAvailability(ConversationAction action, bool isAvailable)
        {
            LyncClient.Post(() =>
            {
                EventHandler<ConversationActionAvailabilityEventArgs> handler = ActionAvailabilityChanged;
                if (handler != null)
                {
                    handler(this, new ConversationActionAvailabilityEventArgs(action, isAvailable));
                }
            });
        }
    }

    public class Modality
    {
        private readonly object m_lock = new object();
        private ModalityState m_state = ModalityState.Disconnected;

        internal Modality(Conversation conversation)
        {
            Conversation = conversation;
        }

        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;

        public Conversation Conversation { get; private set; }

        public ModalityState State
        {
            get { return m_state; }
        }

        public void Accept()
        {
            Change(ModalityState.Notified, ModalityState.Connected, "accept");
        }

        public void Reject(ModalityDisconnectReason reason)
        {
            Change(ModalityState.Notified, ModalityState.Disconnected, "reject");
            Conversation.Manager.RemoveConversation(Conversation);
        }

        public IAsyncResult BeginHold(AsyncCallback callback, object state)
        {
            Change(ModalityState.Connected, ModalityState.OnHold, "hold");
            return new AsyncOperation(null, callback, state);
        }

        public IAsyncResult BeginRetrieve(AsyncCallback callback, object state)
        {
            Change(ModalityState.OnHold, ModalityState.Connected, "retrieve");
            return new AsyncOperation(null, callback, state);
        }

        public IAsyncResult BeginDisconnect(ModalityDisconnectReason reason, AsyncCallback callback, object state)
        {
            if (State == ModalityState.Disconnected)
            {
                throw new InvalidOperationException("The modality is already disconnected.");
            }
            Conversation.Manager.Client.Log("disconnect " + Conversation.RemoteUri);
            Terminate();
            return new AsyncOperation(null, callback, state);
        }

        public void EndHold(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        public void EndRetrieve(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        public void EndForward(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        public void EndDisconnect(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        /// <summary>
        /// The call is over: the modality disconnects and the conversation goes.
        /// </summary>
        internal void Terminate()
        {
            SetState(ModalityState.Disconnected);
            Conversation.Manager.RemoveConversation(Conversation);
        }

        private void Change(ModalityState expected, ModalityState newState, string action)
        {
            lock (m_lock)
            {
                if (m_state != expected)
                {
                    throw new InvalidOperationException(string.Format("Cannot {0} in state {1}.", action, m_state));
                }
                Conversation.Manager.Client.Log(action + " " + Conversation.RemoteUri);
                SetState(newState);
            }
        }

        internal void SetState(ModalityState newState)
        {
            RaiseStateChanged(Exchange(newState), newState);
        }

        internal ModalityState Exchange(ModalityState newState)
        {
            lock (m_lock)
            {
                ModalityState oldState = m_state;
                m_state = newState;
                return oldState;
            }
        }

        internal void RaiseStateChanged(ModalityState oldState, ModalityState newState)
        {
            LyncClient.Post(() =>
            {
                EventHandler<ModalityStateChangedEventArgs> handler = ModalityStateChanged;
                if (handler != null)
                {
                    handler(this, new ModalityStateChangedEventArgs(oldState, newState));
                }
            });
        }
    }
}

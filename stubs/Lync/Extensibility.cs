// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Extensibility): starting a conversation
// from the stand-in client. The call is recorded as "start <uri>" and rings the far end
// (Connecting) until a driver line "answer" or "end" comes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Lync.Model.Extensibility
{
    using Microsoft.Lync.Model.Conversation;

    public enum AutomationModalities
    {
        Audio = 1
    }

    public enum AutomationModalitySettings
    {
    }

    public class ConversationWindow
    {
        internal ConversationWindow(Conversation conversation)
        {
            Conversation = conversation;
        }

        public Conversation Conversation { get; private set; }
    }

    public class Automation
    {
        private readonly LyncClient m_client;

        internal Automation(LyncClient client)
        {
            m_client = client;
        }

        public IAsyncResult BeginStartConversation(AutomationModalities modalities, IEnumerable<string> participantUris, IEnumerable<KeyValuePair<AutomationModalitySettings, object>> contextData, AsyncCallback callback, object state)
        {
            List<Contact> remotes = participantUris.Select(uri => Contact.FromNumber(uri, null)).ToList();
            if (remotes.Count == 0)
            {
                throw new ArgumentException("No one to call.", "participantUris");
            }
            m_client.Log("start " + string.Join(",", remotes.Select(r => r.Uri)));
            Conversation conversation = m_client.ConversationManager.AddConversation(remotes, ModalityState.Connecting);
            return new AsyncOperation(new ConversationWindow(conversation), callback, state);
        }

        public ConversationWindow EndStartConversation(IAsyncResult asyncResult)
        {
            return (ConversationWindow)AsyncOperation.End(asyncResult);
        }
    }
}

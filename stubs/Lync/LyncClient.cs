// Stand-in for the Lync client SDK (Microsoft.Lync.Model) and the running Lync client: one
// signed-in client with only the members TaldeRia calls. Events are raised in order on a thread
// pool thread, as the client raises them off the UI thread.
// Driving it: Execute(line) from a test, or lines appended to <TALDERIA_LYNC_DIR>/commands.txt
// (polled): "ring <number> [name]", "answer [number]", "end [number]", "farhold [number]",
// "farresume [number]", "signout", "signin". What the program does (accept, reject, hold,
// retrieve, disconnect, dtmf, start) is printed as "Lync <action> <uri>" and appended to
// <TALDERIA_LYNC_DIR>/actions.log.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Lync.Model.Device;
using Microsoft.Lync.Model.Extensibility;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        Uninitialized,
        SignedOut,
        SigningIn,
        SignedIn,
        SigningOut
    }

    public enum ClientCapabilities
    {
        None = 0,
        Audio = 1
    }

    public enum ContactInformationType
    {
        DisplayName
    }

    public class ClientStateChangedEventArgs : EventArgs
    {
        internal ClientStateChangedEventArgs(ClientState oldState, ClientState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public ClientState OldState { get; private set; }
        public ClientState NewState { get; private set; }
    }

    public class Contact
    {
        private readonly string m_displayName;

        internal Contact(string uri, string displayName)
        {
            Uri = uri;
            m_displayName = displayName;
        }

        public string Uri { get; private set; }

        public object GetContactInformation(ContactInformationType type)
        {
            switch (type)
            {
                case ContactInformationType.DisplayName:
                    return m_displayName;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }

        // A number becomes a tel: URI; a URI is kept as it is.
        internal static Contact FromNumber(string number, string name)
        {
            string uri = number.Contains(":") ? number : "tel:" + number;
            return new Contact(uri, string.IsNullOrEmpty(name) ? number : name);
        }
    }

    public class LyncClient
    {
        private static readonly object s_lock = new object();
        private static LyncClient s_client;
        private static readonly Queue<Action> s_events = new Queue<Action>();
        private static bool s_dispatching;

        private readonly Conversation.ConversationManager m_conversationManager;
        private readonly DeviceManager m_deviceManager = new DeviceManager();
        private readonly List<string> m_actions = new List<string>();
        private readonly string m_folder;
        private ClientState m_state = ClientState.SignedIn;
        private long m_readOffset;

        private LyncClient()
        {
            Self = new Contact("sip:" + Environment.UserName + "@localhost", Environment.UserName);
            m_conversationManager = new Conversation.ConversationManager(this);
            m_folder = Environment.GetEnvironmentVariable("TALDERIA_LYNC_DIR");
            if (!string.IsNullOrEmpty(m_folder))
            {
                Directory.CreateDirectory(m_folder);
                // Only lines appended after the client started are read.
                string commands = Path.Combine(m_folder, "commands.txt");
                m_readOffset = File.Exists(commands) ? new FileInfo(commands).Length : 0;
                Thread poller = new Thread(PollCommands);
                poller.IsBackground = true;
                poller.Start();
            }
        }

        /// <summary>
        /// Always returns the same client, created on the first call and starting signed in,
        /// whether or not a Lync client is running; the Lync SDK's GetClient throws
        /// ClientNotFoundException when no Lync client is running.
        /// </summary>
        public static LyncClient GetClient()
        {
            lock (s_lock)
            {
                if (s_client == null)
                {
                    s_client = new LyncClient();
                }
                return s_client;
            }
        }

        public static Automation GetAutomation()
        {
            return new Automation(GetClient());
        }

        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        public ClientState State
        {
            get { return m_state; }
        }

        public ClientCapabilities Capabilities
        {
            get { return m_state == ClientState.SignedIn ? ClientCapabilities.Audio : ClientCapabilities.None; }
        }

        public Conversation.ConversationManager ConversationManager
        {
            get { return m_conversationManager; }
        }

        public DeviceManager DeviceManager
        {
            get { return m_deviceManager; }
        }

        // This client acts for no one else.
        public IList<LyncClient> DelegatorClients
        {
            get { return new ReadOnlyCollection<LyncClient>(new LyncClient[0]); }
        }

        public void EndShutdown(IAsyncResult asyncResult)
        {
            AsyncOperation.End(asyncResult);
        }

        internal Contact Self { get; private set; }

        /// <summary>
        /// Lines of what the program did, oldest first (stand-in only).
        /// </summary>
        public string[] Actions
        {
            get
            {
                lock (m_actions)
                {
                    return m_actions.ToArray();
                }
            }
        }

        /// <summary>
        /// Runs one driver line, as the far end or the user of the client would (stand-in only).
        /// </summary>
        public void Execute(string line)
        {
            string[] parts = line.Trim().Split(new char[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return;
            }
            string number = parts.Length > 1 ? parts[1] : string.Empty;
            switch (parts[0].ToLowerInvariant())
            {
                case "ring":
                    m_conversationManager.AddConversation(new Contact[] { Contact.FromNumber(number, parts.Length > 2 ? parts[2] : null) }, Conversation.ModalityState.Notified);
                    break;
                case "answer":
                    foreach (Conversation.Conversation c in m_conversationManager.Find(number))
                    {
                        if (c.Modalities[Conversation.ModalityTypes.AudioVideo].State == Conversation.ModalityState.Connecting)
                        {
                            c.Modalities[Conversation.ModalityTypes.AudioVideo].SetState(Conversation.ModalityState.Connected);
                        }
                    }
                    break;
                case "end":
                    foreach (Conversation.Conversation c in m_conversationManager.Find(number))
                    {
                        c.Modalities[Conversation.ModalityTypes.AudioVideo].Terminate();
                    }
                    break;
                case "farhold":
                case "farresume":
                    foreach (Conversation.Conversation c in m_conversationManager.Find(number))
                    {
                        // The far end holding the call takes away adding participants.
                        c.SetActionAvailability(Conversation.ConversationAction.AddParticipants, parts[0].ToLowerInvariant() == "farresume");
                    }
                    break;
                case "signout":
                    SetState(ClientState.SignedOut);
                    break;
                case "signin":
                    SetState(ClientState.SignedIn);
                    break;
                default:
                    Console.WriteLine("Lync unknown command: " + line);
                    break;
            }
        }

        /// <summary>
        /// The state changes in one step and raises one StateChanged event, for example SignedIn to
        /// SignedOut; the Lync client passes through SigningOut (or SigningIn when signing in) and
        /// raises an event for each step.
        /// </summary>
        private void SetState(ClientState newState)
        {
            ClientState oldState = m_state;
            m_state = newState;
            Post(() =>
            {
                EventHandler<ClientStateChangedEventArgs> handler = StateChanged;
                if (handler != null)
                {
                    handler(this, new ClientStateChangedEventArgs(oldState, newState));
                }
            });
        }

        internal void Log(string action)
        {
            lock (m_actions)
            {
                m_actions.Add(action);
                Console.WriteLine("Lync " + action);
                if (!string.IsNullOrEmpty(m_folder))
                {
                    File.AppendAllText(Path.Combine(m_folder, "actions.log"), action + Environment.NewLine);
                }
            }
        }

        private void PollCommands()
        {
            string path = Path.Combine(m_folder, "commands.txt");
            while (true)
            {
                if (File.Exists(path))
                {
                    byte[] data;
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        // A file that got shorter was written anew: read it from the start.
                        if (stream.Length < m_readOffset)
                        {
                            m_readOffset = 0;
                        }
                        stream.Seek(m_readOffset, SeekOrigin.Begin);
                        data = new byte[stream.Length - m_readOffset];
                        int read = 0;
                        while (read < data.Length)
                        {
                            read += stream.Read(data, read, data.Length - read);
                        }
                    }
                    // Only whole lines are taken; a line still being written waits for its end.
                    int end = Array.LastIndexOf(data, (byte)'\n');
                    if (end >= 0)
                    {
                        m_readOffset += end + 1;
                        foreach (string line in Encoding.UTF8.GetString(data, 0, end + 1).Split('\n'))
                        {
                            Execute(line);
                        }
                    }
                }
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Raises events one after the other on a thread pool thread, in the order they were posted.
        /// </summary>
        internal static void Post(Action raise)
        {
            lock (s_events)
            {
                s_events.Enqueue(raise);
                if (s_dispatching)
                {
                    return;
                }
                s_dispatching = true;
            }
            ThreadPool.QueueUserWorkItem(delegate
            {
                while (true)
                {
                    Action next;
                    lock (s_events)
                    {
                        if (s_events.Count == 0)
                        {
                            s_dispatching = false;
                            return;
                        }
                        next = s_events.Dequeue();
                    }
                    next();
                }
            });
        }
    }

    /// <summary>
    /// The result of a Begin call. The work is done when it is returned; the callback is posted
    /// after the events the work raised.
    /// </summary>
    internal class AsyncOperation : IAsyncResult
    {
        private readonly ManualResetEvent m_done = new ManualResetEvent(true);

        internal AsyncOperation(object result, AsyncCallback callback, object state)
        {
            Result = result;
            AsyncState = state;
            if (callback != null)
            {
                LyncClient.Post(() => callback(this));
            }
        }

        internal object Result { get; private set; }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return m_done; }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }

        internal static object End(IAsyncResult asyncResult)
        {
            AsyncOperation operation = asyncResult as AsyncOperation;
            if (operation == null)
            {
                throw new ArgumentException("Not a result of this client.", "asyncResult");
            }
            return operation.Result;
        }
    }
}

// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Conversation.AudioVideo): the audio part
// of a stand-in conversation. Tones sent are recorded as "dtmf <uri> <tones>".
using System;

namespace Microsoft.Lync.Model.Conversation.AudioVideo
{
    public class AVModality : Modality
    {
        internal AVModality(Conversation conversation)
            : base(conversation)
        {
            AudioChannel = new AudioChannel(this);
        }

        public AudioChannel AudioChannel { get; private set; }
    }

    public class AudioChannel
    {
        private readonly AVModality m_modality;

        internal AudioChannel(AVModality modality)
        {
            m_modality = modality;
        }

        public IAsyncResult BeginSendDtmf(string tones, AsyncCallback callback, object state)
        {
            if (m_modality.State != ModalityState.Connected)
            {
                throw new InvalidOperationException("Tones need a connected call.");
            }
            m_modality.Conversation.Manager.Client.Log("dtmf " + m_modality.Conversation.RemoteUri + " " + tones);
            return new AsyncOperation(null, callback, state);
        }
    }
}

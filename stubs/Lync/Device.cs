// Stand-in for the Lync client SDK (Microsoft.Lync.Model.Device): the client's audio devices. The
// stand-in has one device, the default output of the machine.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Lync.Model.Device
{
    public class AudioDevice
    {
        internal AudioDevice(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class DeviceManager
    {
        private readonly ReadOnlyCollection<AudioDevice> m_audioDevices;

        internal DeviceManager()
        {
            m_audioDevices = new ReadOnlyCollection<AudioDevice>(new AudioDevice[] { new AudioDevice("Default") });
            ActiveAudioDevice = m_audioDevices[0];
        }

        public IList<AudioDevice> AudioDevices
        {
            get { return m_audioDevices; }
        }

        public AudioDevice ActiveAudioDevice { get; set; }
    }
}

// Stand-in for Managed DirectSound (Microsoft.DirectX.DirectSound): one sound device, the console.
// A SecondaryBuffer reads the WAV file it is given (a file that is not a PCM WAV makes it throw)
// and "plays" it by writing "DirectSound play <file> <duration ms>" to the console and to Trace.
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectSound
{
    public enum CooperativeLevel
    {
        Normal = 1
    }

    public enum BufferPlayFlags
    {
        Default = 0
    }

    public class DeviceInformation
    {
        internal DeviceInformation(Guid driverGuid, string description)
        {
            DriverGuid = driverGuid;
            Description = description;
        }

        public Guid DriverGuid { get; private set; }
        public string Description { get; private set; }
    }

    public class DevicesCollection : IEnumerable
    {
        // The only device: the default output, which is the console here.
        private readonly DeviceInformation[] m_devices = { new DeviceInformation(Guid.Empty, "Primary Sound Driver (console)") };

        public IEnumerator GetEnumerator()
        {
            return m_devices.GetEnumerator();
        }

        internal bool Contains(Guid driverGuid)
        {
            return Array.Exists(m_devices, d => d.DriverGuid == driverGuid);
        }
    }

    public class Device : IDisposable
    {
        private Control m_owner;
        private CooperativeLevel m_level;

        public Device()
            : this(Guid.Empty)
        {
        }

        public Device(Guid driverGuid)
        {
            if (!new DevicesCollection().Contains(driverGuid))
            {
                throw new ArgumentException("No sound device " + driverGuid, "driverGuid");
            }
            DriverGuid = driverGuid;
        }

        internal Guid DriverGuid { get; private set; }

        /// <summary>
        /// This stub only stores the owner and level. DirectSound applies them to the device, and
        /// there the owner's window handle is used.
        /// </summary>
        public void SetCooperativeLevel(Control owner, CooperativeLevel level)
        {
            m_owner = owner;
            m_level = level;
        }

        public void Dispose()
        {
            m_owner = null;
        }
    }

    public class BufferDescription : IDisposable
    {
        public bool GlobalFocus { get; set; }
        public bool ControlVolume { get; set; }
        public bool ControlPan { get; set; }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// This stub reads only the sound's length from the file, whereas DirectSound loads the samples
    /// into the buffer. The description's flags are not applied to anything.
    /// </summary>
    public class SecondaryBuffer : IDisposable
    {
        private readonly string m_fileName;
        private readonly int m_durationMs;

        public SecondaryBuffer(string fileName, BufferDescription description, Device device)
        {
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            m_fileName = fileName;
            m_durationMs = ReadDurationMs(fileName);
        }

        /// <summary>
        /// Priority and flags are ignored here. The line is written at once, and the buffer never
        /// starts, ends or loops, unlike a DirectSound buffer, which plays the loaded samples.
        /// </summary>
        public void Play(int priority, BufferPlayFlags flags)
        {
            string line = string.Format("DirectSound play {0} {1}", m_fileName, m_durationMs);
            Console.WriteLine(line);
            Trace.WriteLine(line);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Length of the sound in a RIFF/WAVE file: bytes of the data chunk over bytes per second
        /// of the fmt chunk.
        /// </summary>
        private static int ReadDurationMs(string fileName)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName), Encoding.ASCII))
            {
                if (reader.BaseStream.Length < 12 || new string(reader.ReadChars(4)) != "RIFF")
                {
                    throw new InvalidDataException(fileName + " is not a WAV file.");
                }
                reader.ReadUInt32();
                if (new string(reader.ReadChars(4)) != "WAVE")
                {
                    throw new InvalidDataException(fileName + " is not a WAV file.");
                }
                uint bytesPerSecond = 0;
                while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
                {
                    string id = new string(reader.ReadChars(4));
                    uint size = reader.ReadUInt32();
                    long next = reader.BaseStream.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        ushort format = reader.ReadUInt16();
                        reader.ReadUInt16();
                        reader.ReadUInt32();
                        bytesPerSecond = reader.ReadUInt32();
                        // PCM, plain or in the extensible header.
                        if ((format != 1 && format != 0xFFFE) || bytesPerSecond == 0)
                        {
                            throw new InvalidDataException(fileName + " is not PCM sound.");
                        }
                    }
                    else if (id == "data")
                    {
                        if (bytesPerSecond == 0)
                        {
                            throw new InvalidDataException(fileName + " has data before its format.");
                        }
                        return (int)(size * 1000L / bytesPerSecond);
                    }
                    reader.BaseStream.Seek(next, SeekOrigin.Begin);
                }
                throw new InvalidDataException(fileName + " has no sound data.");
            }
        }
    }
}

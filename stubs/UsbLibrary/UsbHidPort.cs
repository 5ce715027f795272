// Stands in for the USB HID driver library of the phone base. Its "device" is the base stand-in
// program (stubs/PhoneBase) reached over TCP on 127.0.0.1, port from the environment variable
// TALDERIA_BASE_PORT (default 47001). Reports of 64 bytes travel over the connection as they are.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    public class SpecifiedDevice
    {
        public const int ReportLength = 64;
        private TcpClient m_client;
        private NetworkStream m_stream;

        internal SpecifiedDevice(TcpClient client)
        {
            m_client = client;
            m_stream = client.GetStream();
        }

        public int OutputReportLength
        {
            get { return ReportLength; }
        }

        public void SendData(byte[] data)
        {
            // A report written to a base that has just gone is lost, as on an unplugged device;
            // the reader thread reports the removal.
            try
            {
                m_stream.Write(data, 0, data.Length);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        // One input report, or null once the base has closed the connection.
        internal byte[] ReadReport()
        {
            byte[] report = new byte[ReportLength];
            int got = 0;
            try
            {
                while (got < ReportLength)
                {
                    int n = m_stream.Read(report, got, ReportLength - got);
                    if (n == 0)
                        return null;
                    got += n;
                }
            }
            catch (IOException) { return null; }
            catch (ObjectDisposedException) { return null; }
            return report;
        }

        internal void Close()
        {
            m_client.Close();
        }
    }

    public class UsbHidPort
    {
        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event DataRecievedEventHandler OnDataRecieved;

        private SpecifiedDevice m_device;
        private Thread m_watcher;
        // Read once, so a port keeps watching for its own base.
        private int m_port = Port;

        public SpecifiedDevice SpecifiedDevice
        {
            get { return m_device; }
        }

        public static int Port
        {
            get
            {
                int port;
                return int.TryParse(Environment.GetEnvironmentVariable("TALDERIA_BASE_PORT"), out port) ? port : 47001;
            }
        }

        // Connects to the base when none is attached; raises OnSpecifiedDeviceArrived on success.
        // No base listening leaves SpecifiedDevice null without an exception. From then on the
        // port watches for the base as the system tells of a device plugged in later: a base that
        // starts (or comes back) later is connected within a second.
        public void CheckDevicePresent()
        {
            Connect();
            if (m_watcher != null)
                return;
            m_watcher = new Thread(delegate ()
            {
                while (true)
                {
                    Thread.Sleep(1000);
                    Connect();
                }
            });
            m_watcher.IsBackground = true;
            m_watcher.Start();
        }

        private void Connect()
        {
            if (m_device != null)
                return;
            TcpClient client = new TcpClient();
            try
            {
                client.Connect(IPAddress.Loopback, m_port);
            }
            catch (SocketException)
            {
                client.Close();
                return;
            }
            SpecifiedDevice device = new SpecifiedDevice(client);
            m_device = device;
            if (OnSpecifiedDeviceArrived != null)
                OnSpecifiedDeviceArrived(this, EventArgs.Empty);
            Thread reader = new Thread(delegate () { Read(device); });
            reader.IsBackground = true;
            reader.Start();
        }

        // Raises OnDataRecieved for each report on this thread; when the base goes, the device is
        // dropped and OnSpecifiedDeviceRemoved raised.
        private void Read(SpecifiedDevice device)
        {
            byte[] report;
            while ((report = device.ReadReport()) != null)
            {
                if (OnDataRecieved != null)
                    OnDataRecieved(this, new DataRecievedEventArgs(report));
            }
            device.Close();
            m_device = null;
            if (OnSpecifiedDeviceRemoved != null)
                OnSpecifiedDeviceRemoved(this, EventArgs.Empty);
        }
    }
}

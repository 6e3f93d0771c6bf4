/*
 * Stand-in for National Instruments' NI-488.2 .NET assembly (NationalInstruments.NI4882.dll),
 * which no registry serves. It holds only the members CGpibIf calls. There is no GPIB board
 * here: when the environment variable NI4882_STANDIN_HOST names a meter as host:port (e.g.
 * 127.0.0.1:3300, the stand-in meter), a Device talks to it over TCP; otherwise creating a
 * Device fails as it does on a machine without a GPIB board.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace NationalInstruments.NI4882
{
    /// <summary>I/O timeout steps of a device (value = milliseconds).</summary>
    public enum TimeoutValue
    {
        T1s = 1000,
        T3s = 3000,
        T10s = 10000,
        T30s = 30000,
    }

    /// <summary>A GPIB instrument at a primary/secondary address on a board.</summary>
    public class Device : IDisposable
    {
        /// <summary>Environment variable naming the host:port the device is reached at.</summary>
        public const string HostVariable = "NI4882_STANDIN_HOST";

        private TcpClient m_Client;
        private NetworkStream m_Stream;
        private TimeoutValue m_IOTimeout = TimeoutValue.T10s;

        public Device(int boardNumber, byte primaryAddress, byte secondaryAddress)
        {
            string host = Environment.GetEnvironmentVariable(HostVariable);
            if (string.IsNullOrEmpty(host))
            {
                throw new InvalidOperationException(string.Format("GPIB board {0} not found (no NI-488.2 driver or board).", boardNumber));
            }
            int colon = host.LastIndexOf(':');
            m_Client = new TcpClient(host.Substring(0, colon), int.Parse(host.Substring(colon + 1)));
            m_Client.NoDelay = true;
            m_Stream = m_Client.GetStream();
            IOTimeout = m_IOTimeout;
        }

        /// <summary>Timeout of each write and read.</summary>
        public TimeoutValue IOTimeout
        {
            get { return m_IOTimeout; }
            set
            {
                m_IOTimeout = value;
                m_Client.SendTimeout = (int)value;
                m_Client.ReceiveTimeout = (int)value;
            }
        }

        /// <summary>Largest count a read returns.</summary>
        public int DefaultBufferSize
        {
            get { return 1000; }
        }

        /// <summary>Bytes moved by the last write or read.</summary>
        public int LastCount { get; private set; }

        public void Write(byte[] data)
        {
            m_Stream.Write(data, 0, data.Length);
            LastCount = data.Length;
        }

        /// <summary>Reads what the device sends, at most count bytes; throws on timeout.</summary>
        public byte[] ReadByteArray(int count)
        {
            byte[] buff = new byte[count];
            int read = m_Stream.Read(buff, 0, count);
            if (read <= 0)
            {
                throw new IOException("GPIB read: the device closed the connection.");
            }
            LastCount = read;
            Array.Resize(ref buff, read);
            return buff;
        }

        public void Dispose()
        {
            if (m_Client != null)
            {
                m_Client.Close();
            }
        }
    }
}

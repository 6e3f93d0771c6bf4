/*
 * Drives a serial port behind IComm. SetParam parses the number out of a name such as COM3 and
 * stores it with the line settings. Open builds and opens a SerialPort from those settings and
 * sets its timeouts from timeout_sec, and SendData and RecieveData then move bytes through it.
 * Open does nothing and returns false while baudRate is 0 or less, so the settings must be filled
 * in first. Errors are printed to the console and reported through return values.
 */
using System;
using System.Globalization;
using System.IO.Ports;

namespace EvnoVia
{
    public class CSerialPortIf : IComm
    {
        private SerialPort device;
        /// <summary>
        /// Kept from Open and applied again to the base stream before each send and receive.
        /// </summary>
        private int m_TimeoutSec;
        public string portName { get; set; }
        public int portNo { get; set; }
        public int baudRate { get; set; }
        public Parity parity { get; set; }
        public int dataBits { get; set; }
        public StopBits stopBits { get; set; }

        public CSerialPortIf()
        {

        }
        ~CSerialPortIf()
        {
            this.Close();
        }
        public int KBytePerSec()
        {
            // Integer division: 9600 baud gives 9600/8 = 1200, then 1200/1000 = 1; any rate below
            // 8000 gives 0.
            return baudRate / 8 / 1000;
        }
        public bool SetParam(string port_name, int baud_rate, Parity parity, int data_bits, StopBits stop_bits)
        {
            bool ret = false;


            // Only the text COM is removed, so COM12 parses to 12. A name that leaves no integer
            // fails and leaves every stored setting unchanged.
            if (NumStringUtility.TryParseIntByInvariantCulture(port_name.Replace("COM", ""), out int port_no, NumberStyles.Integer))
            {
                this.portNo = port_no;
                this.portName = port_name;
                this.baudRate = baud_rate;
                this.parity = parity;
                this.dataBits = data_bits;
                this.stopBits = stop_bits;
                ret = true;
            }

            return ret;

        }
        public bool Open(int timeout_sec)
        {
            bool res = false;
            m_TimeoutSec = timeout_sec;
            try
            {
                if (this.baudRate > 0)
                {
                    device = new SerialPort(this.portName, this.baudRate, this.parity, this.dataBits, this.stopBits);
                    device.Open();
                    res = true;
                    // Seconds become milliseconds, so 2 gives 2000.
                    device.ReadTimeout = (m_TimeoutSec * 1000);
                    device.WriteTimeout = (m_TimeoutSec * 1000);

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("SerialPort.Open: Exception caught.{0} ", e);
            }

            return res;
        }
        private void device_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("debug:SerialPort.PinChanged: =>" + e + "<  name:" + this.portName);
        }

        private void device_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("debug:SerialPort.ErrorReceived: =>" + e + "<  name:" + this.portName);
        }

        public bool Close()
        {
            try
            {
                if (device != null)
                {
                    if (device.IsOpen)
                    {
                        // The base stream is closed before the port itself.
                        device.BaseStream.Close();

                        device.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("SerialPort.Close: Exception caught.{0} ", e);
            }

            return true;
        }

        public int SendData(byte[] Data, int Length)
        {
            int ret = 0;
            try
            {
                System.IO.Stream stream = device.BaseStream;
                // The stored timeout is applied again before each write, so the port's write
                // timeout does not depend on an earlier call.
                stream.WriteTimeout = (this.m_TimeoutSec * 1000);
                if (stream.CanWrite)
                {
                    // The write goes through SerialPort.Write, while the timeout and the CanWrite
                    // check use its base stream.
                    device.Write(Data, 0, Length);
                    ret = Length;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("SerialPort.SendData: Exception caught.{0} ", e);
            }


            return ret;
        }
        public int RecieveData(ref byte[] Data, int Length, bool no_wait = false)
        {
            int ret = 0;

            try
            {
                device.BaseStream.ReadTimeout = (this.m_TimeoutSec * 1000);
                if ((device.Handshake == Handshake.RequestToSend) || (device.Handshake == Handshake.RequestToSendXOnXOff))
                {
                    device.RtsEnable = true;
                }
                // Keeps reading while the driver still holds bytes. The first Read blocks for up
                // to the read timeout, and the loop ends once Length bytes are gathered or the
                // input buffer is empty. For example, Length 10 with 4 bytes buffered returns 4
                // unless more arrived during that first Read.
                do
                {
                    // Each Read fills Data from offset ret and asks only for the rest, so Data
                    // must hold at least Length bytes.
                    ret += device.Read(Data, ret, Length - ret);
                    if ((Length - ret) <= 0)
                    {
                        break;
                    }
                }
                while (device.BytesToRead > 0);

            }
            catch (Exception e)
            {
                Console.WriteLine("SerialPort.RecieveData: Exception caught.{0} ", e);
                // When nothing was read before the exception, bytes still buffered are read into
                // Data up to Length, and their count is returned.
                if (ret == 0)
                {
                    int available = device.BytesToRead;
                    if (available > 0)
                    {
                        ret = device.Read(Data, 0, Math.Min(Length, available));
                    }
                }
            }
            return ret;

        }

        public string GetOptionString(string name)
        {
            string ret = String.Empty;
            // With no port name set, every query returns an empty string.
            if (this.portName != null)
            {
                switch (name)
                {
                    case "ADDRESS":
                        // The name without COM, so COM3 gives 3.
                        ret = this.portName.Replace("COM", "");
                        break;
                    case "TYPE":
                    default:
                        ret = "COM";
                        break;
                }
            }

            return ret;
        }
    }


}

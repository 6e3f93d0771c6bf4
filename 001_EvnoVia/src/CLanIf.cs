/*
 * Talks to an instrument over TCP behind IComm. Open first pings IpAddr, up to four tries with a
 * 30 ms timeout each, and only then connects a TcpClient to IpAddr and PortNo with send and
 * receive timeouts from timeout_sec and Nagle batching off. SendData and RecieveData then work on
 * that client's NetworkStream. Errors are written to the console and turned into false, 0 or -1
 * results. GetMacAddress pings again and asks the Windows ARP helper for the hardware address,
 * which GetOptionString exposes under MAC.
 */
using System;
using System.CodeDom;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace EvnoVia
{
    public class CLanIf : IComm
    {
        /// <summary>
        /// Created by Open and set back to null by Close; SendData and RecieveData need it to be
        /// non-null.
        /// </summary>
        private TcpClient m_Client;
        public string IpAddr { get; set; }
        public int PortNo { get; set; }

        public CLanIf()
        {
        }
        ~CLanIf()
        {
            this.Close();
        }
        public int KBytePerSec()
        {
            // Evaluates to 12500, the byte rate in thousands per second of a 100 Mbit/s link.
            return 100 * 1000 / 8;// 100M bps
        }
        public bool Open(int timeout_sec)
        {
            bool ret = false;
            // Seconds become milliseconds for the TcpClient timeouts, so 3 gives 3000; a value of
            // 0 leaves them at 0, which TcpClient treats as no timeout.
            int timeout = timeout_sec * 1000;
            try
            {
                Ping pingSender = new Ping();
                int timeout2 = 30;
                int count = 0;
                int MaxCount = 3;
                PingReply reply = pingSender.Send(IpAddr, timeout2);
                // The first ping plus at most three retries, so an unreachable host costs about
                // four 30 ms timeouts before Open gives up.
                while (reply.Status != IPStatus.Success)
                {
                    reply = pingSender.Send(IpAddr, timeout2);
                    count++;
                    if (count >= MaxCount)
                    {
                        break;
                    }
                }
                pingSender.Dispose();

                if (reply.Status == IPStatus.Success)
                {

                    // The TcpClient constructor connects synchronously, so a refused or
                    // unreachable port surfaces as the SocketException caught below and Open
                    // returns false.
                    m_Client = new TcpClient(IpAddr, PortNo);
                    m_Client.ReceiveTimeout = timeout;
                    m_Client.SendTimeout = timeout;
                    // Short commands go out at once instead of waiting to be coalesced with later
                    // writes.
                    m_Client.NoDelay = true;
                    ret = true;
                }
                else
                {
                    Console.WriteLine("LAN.Open: ping unreach");
                    ret = false;
                }

            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("LAN.Open: ArgumentNullException: {0}", e);
            }
            catch (SocketException e)
            {
                Console.WriteLine("LAN.Open: SocketException: {0}", e);
            }
            catch (Exception e)
            {
                Console.WriteLine("LAN.Open: Exception caught.{0} ", e);
            }
            return ret;
        }
        public bool Close()
        {

            try
            {
                if (m_Client != null)
                {
                    if (m_Client.Connected)
                    {
                        NetworkStream stream = m_Client.GetStream();
                        m_Client.Close();
                        stream.Close();
                    }
                    else
                    {
                        m_Client.Close();
                    }
                    m_Client = null;

                    // Close blocks for 300 ms whenever a client existed, so reopening straight
                    // after closing is delayed by that much.
                    System.Threading.Thread.Sleep(300);

                }
            }
            catch (ObjectDisposedException e)
            {
                Console.WriteLine("LAN.Close: ObjectDisposedException: {0}", e);
            }
            catch (InvalidOperationException e)
            {
                Console.WriteLine("LAN.Close: InvalidOperationException: {0}", e);
            }
            catch (Exception e)
            {
                Console.WriteLine("LAN.Close: Exception caught.{0} ", e);
            }
            finally
            {
                // Acts only when an exception stopped the block above before m_Client was cleared.
                if (m_Client != null)
                {
                    m_Client.Close();
                    m_Client = null;
                }

            }

            return true;
        }

        public int SendData(byte[] Data, int Length)
        {
            int ret = 0;
            try
            {
                NetworkStream stream = m_Client.GetStream();
                // When the stream reports that it cannot write, nothing is sent and 0 is returned.
                if (stream.CanWrite)
                {
                    stream.Write(Data, 0, Length);
                    ret = Length;
                }

            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("LAN.SendData: ArgumentNullException: {0}", e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine("LAN.SendData: ArgumentOutOfRangeException: {0}", e);
            }
            catch (System.IO.IOException e)
            {
                Console.WriteLine("LAN.SendData: IoException: {0}", e);
            }
            catch (ObjectDisposedException e)
            {
                Console.WriteLine("LAN.SendData: ObjectDisposedException caught.{0} ", e);
            }
            catch (Exception e)
            {
                Console.WriteLine("LAN.SendData: Exception caught.{0} ", e);
            }
            return ret;
        }
        public int RecieveData(ref byte[] Data, int Length, bool no_wait)
        {
            int ret = 0;


            try
            {
                NetworkStream stream = m_Client.GetStream();
                if (stream.CanRead)
                {

                    // Reads until Length bytes have arrived or the stream has nothing more
                    // buffered. Without no_wait the first Read blocks for up to ReceiveTimeout;
                    // with no_wait an empty stream returns 0 at once. For example, Length 100 with
                    // 60 bytes buffered reads 60, finds no more data available and returns 60.
                    do
                    {
                        if (no_wait)
                        {
                            if (!stream.DataAvailable)
                            {
                                break;
                            }
                        }
                        // Each Read writes at offset ret and asks only for the remainder, so Data
                        // must hold at least Length bytes.
                        ret += stream.Read(Data, ret, Length - ret);
                        if (ret >= Length)
                        {
                            break;
                        }
                    }
                    while (stream.DataAvailable);

                }
                else
                {
                    Console.WriteLine("LAN.ReadData: stream.CanRead is false!!");
                    // -1 tells an unreadable stream apart from a read that got 0 bytes.
                    ret = -1;
                }

            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("LAN.ReadData: ArgumentNullException: {0}", e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine("LAN.ReadData: ArgumentOutOfRangeException: {0}", e);
            }
            catch (System.IO.IOException e)
            {
                Console.WriteLine("LAN.ReadData: IoException: {0}", e);
            }
            catch (ObjectDisposedException e)
            {
                Console.WriteLine("LAN.ReadData: ObjectDisposedException caught.{0} ", e);
            }
            catch (Exception e)
            {
                Console.WriteLine("LAN.ReadData: Exception caught.{0} ", e);
            }

            return ret;
        }
        /// SendARP
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int dstIp, int srcIp, byte[] mac, ref int macLen);
        /// <summary>
        /// 機器のMACアドレスを取得
        /// </summary>
        /// <returns>null_pattern以外が返ったら機器が存在</returns>
        public string GetMacAddress()
        {
            string null_pattern = "---";
            string retStr = null_pattern;
            Ping pingSender = new Ping();
            // A 500 ms ping timeout, longer than the 30 ms tries used by Open.
            int timeout = 50 * 10;
            // Send the ping and get a reply.
            PingReply reply = pingSender.Send(IpAddr, timeout);
            pingSender.Dispose();
            if (reply.Status == IPStatus.Success)
            {
                IPAddress remote = IPAddress.Parse(IpAddr);

                byte[] mac = new byte[6];
                int len = mac.Length;

                // The four address bytes are packed into an int in the same memory order for
                // SendARP; a nonzero result means no MAC was found, and the null pattern is
                // returned.
                if (SendARP(BitConverter.ToInt32(remote.GetAddressBytes(), 0), 0, mac, ref len) != 0)
                    return null_pattern;
                // Six lowercase two-digit hex bytes joined by hyphens, such as 00-1a-2b-3c-4d-5e.
                retStr = String.Format($"{mac[0]:x2}-{mac[1]:x2}-{mac[2]:x2}-{mac[3]:x2}-{mac[4]:x2}-{mac[5]:x2}");
            }
            return retStr;
        }
        public string GetOptionString(string name)
        {
            string ret = String.Empty;
            
            switch (name)
            {
                case "ADDRESS":
                    ret = IpAddr;
                    break;
                case "MAC":
                    // Each MAC query sends a fresh ping and ARP request, so it can block for up to
                    // the 500 ms ping timeout.
                    ret = GetMacAddress();
                    break;
                case "TYPE":
                default:
                    ret= "LAN"; 
                    break;
            }

            return ret;
        }

    }
}

/*
 * Stand-in for a HIOKI PW3335 power meter on its LAN port (TCP 3300); no meter is attached to
 * these machines. It answers the messages the program (EvnoVia CCommTarget / CPw3337 / CPw3335)
 * sends: every message is one line; a message holding a query ('?') gets one reply line, its
 * query answers joined by ';'; other messages get none. Readings come from a text file, one per
 * line (see steady.txt), replayed one per ":MEAS:NORM:VALUE2?" query, the last line held.
 *
 *   mono PowerMeterStandIn.exe <readingsFile> [port]      (listens on 127.0.0.1, port 3300)
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PowerMeterStandIn
{
    /// <summary>A PW3335 answering on 127.0.0.1; its state is kept across connections.</summary>
    public class StandInMeter
    {
        #region Fields

        /// <summary>Positional columns of a readings line.</summary>
        private static readonly string[] m_Columns = { "U", "I", "P", "PF", "FREQU", "UCF", "ICF", "UTHD" };

        /// <summary>Items that have a _MAX and a _MIN.</summary>
        private static readonly string[] m_MaxMinItems = { "U", "I", "P", "S", "PF", "FREQU", "UCF", "ICF", "IPK", "UTHD" };

        private readonly string m_ReadingsFile;
        private readonly int m_Port;
        private readonly object m_Lock = new object();
        private readonly List<TcpClient> m_Clients = new List<TcpClient>();
        private readonly Stopwatch m_Clock = Stopwatch.StartNew();
        private TcpListener m_Listener;
        private List<Dictionary<string, string>> m_Readings;
        private int m_Index = -1;

        /// <summary>Settings by short header (e.g. "VOLT:RANG"), answered by their queries.</summary>
        private Dictionary<string, string> m_Settings;

        private string m_IntegState;
        private double m_IntegSeconds;
        private double m_Wh;
        private double m_IntegLast;

        #endregion

        #region Public

        /// <param name="readingsFile">text file of readings, one per line</param>
        /// <param name="port">TCP port on 127.0.0.1</param>
        public StandInMeter(string readingsFile, int port)
        {
            m_ReadingsFile = readingsFile;
            m_Port = port;
            Reset();
        }

        /// <summary>Reads the readings file and starts listening.</summary>
        public void Start()
        {
            m_Readings = new List<Dictionary<string, string>>();
            foreach (string line in File.ReadAllLines(m_ReadingsFile))
            {
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                {
                    m_Readings.Add(ParseReading(line));
                }
            }
            m_Listener = new TcpListener(IPAddress.Loopback, m_Port);
            m_Listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and closes every open connection.</summary>
        public void Stop()
        {
            m_Listener.Stop();
            lock (m_Clients)
            {
                foreach (TcpClient client in m_Clients)
                {
                    client.Close();
                }
                m_Clients.Clear();
            }
        }

        #endregion

        #region Connections

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    lock (m_Clients)
                    {
                        m_Clients.Add(client);
                    }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        /// <summary>Splits the incoming bytes into lines and writes one reply line per query message.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buff = new byte[4096];
                string pending = string.Empty;
                int read;
                while ((read = stream.Read(buff, 0, buff.Length)) > 0)
                {
                    pending += Encoding.ASCII.GetString(buff, 0, read);
                    int lf;
                    while ((lf = pending.IndexOf('\n')) >= 0)
                    {
                        string message = pending.Substring(0, lf).Replace("\r", "").Trim();
                        pending = pending.Substring(lf + 1);
                        string reply;
                        lock (m_Lock)
                        {
                            reply = Answer(message);
                        }
                        if (reply != null)
                        {
                            byte[] send = Encoding.ASCII.GetBytes(reply + "\r\n");
                            stream.Write(send, 0, send.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the client went away or Stop closed it
            }
            finally
            {
                lock (m_Clients)
                {
                    m_Clients.Remove(client);
                }
                client.Close();
            }
        }

        #endregion

        #region Messages

        /// <summary>Carries out one message; returns its reply line, or null when it holds no query.</summary>
        private string Answer(string message)
        {
            List<string> answers = new List<string>();
            foreach (string unit in message.Split(';'))
            {
                string text = unit.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                int space = text.IndexOf(' ');
                string header = (space < 0) ? text : text.Substring(0, space);
                string arg = (space < 0) ? string.Empty : text.Substring(space + 1).Trim();
                bool query = header.EndsWith("?");
                header = ShortHeader(header.TrimEnd('?'));

                if (header == "*RST")
                {
                    Reset();
                }
                else if (header == "INTE:STAT")
                {
                    Integrate();
                    if (query)
                    {
                        answers.Add(m_IntegState);
                    }
                    else if (arg.ToUpperInvariant() == "RESET")
                    {
                        m_IntegState = "RESET";
                        m_IntegSeconds = 0;
                        m_Wh = 0;
                    }
                    else if (arg.ToUpperInvariant() == "START" || arg.ToUpperInvariant() == "STOP")
                    {
                        m_IntegState = arg.ToUpperInvariant();
                    }
                }
                else if (query && header == "MEAS:NORM:VALU2")
                {
                    answers.Add(Measure(arg));
                }
                else if (query)
                {
                    string value;
                    answers.Add(m_Settings.TryGetValue(header, out value) ? value : "0");
                }
                else
                {
                    m_Settings[header] = arg;
                }
            }
            return (message.IndexOf('?') >= 0) ? string.Join(";", answers) : null;
        }

        /// <summary>Short form of a header: each node cut to 4 letters plus its digits, e.g. ":INTEG:STATe" -> "INTE:STAT".</summary>
        private static string ShortHeader(string header)
        {
            string[] nodes = header.TrimStart(':').ToUpperInvariant().Split(':');
            for (int k = 0; k < nodes.Length; k++)
            {
                string node = nodes[k];
                int digits = node.Length;
                while (digits > 0 && char.IsDigit(node[digits - 1]))
                {
                    digits--;
                }
                nodes[k] = node.Substring(0, Math.Min(digits, 4)) + node.Substring(digits);
            }
            return string.Join(":", nodes);
        }

        /// <summary>Power-on state: default settings and replies, integration reset.</summary>
        private void Reset()
        {
            m_Settings = new Dictionary<string, string>
            {
                { "*IDN", "HIOKI,PW3335,STANDIN,V1.00,000000001" },
                { "*OPT", "0,0,0" },
                { "SPMO", "0" },
                { "RESP", "200ms" },
                { "SYNC:CONT", "OFF" },
                { "HOLD", "OFF" },
                { "VOLT:RANG", "150.00" },
                { "CURR:RANG", "1.00" },
            };
            m_IntegState = "RESET";
            m_IntegSeconds = 0;
            m_Wh = 0;
        }

        #endregion

        #region Readings

        /// <summary>Reads "U I P PF f Ucf Icf Uthd [NAME=value ...]" and fills S, IPK and every max/min.</summary>
        private static Dictionary<string, string> ParseReading(string line)
        {
            Dictionary<string, string> reading = new Dictionary<string, string>();
            int column = 0;
            foreach (string token in line.Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = token.IndexOf('=');
                if (eq > 0)
                {
                    reading[token.Substring(0, eq).ToUpperInvariant()] = token.Substring(eq + 1);
                }
                else if (column < m_Columns.Length)
                {
                    reading[m_Columns[column++]] = token;
                }
            }
            if (!reading.ContainsKey("S"))
            {
                reading["S"] = Format(Number(reading, "U") * Number(reading, "I"));
            }
            if (!reading.ContainsKey("IPK"))
            {
                reading["IPK"] = Format(Number(reading, "ICF") * Number(reading, "I"));
            }
            foreach (string item in m_MaxMinItems)
            {
                foreach (string suffix in new[] { "_MAX", "_MIN" })
                {
                    if (!reading.ContainsKey(item + suffix) && reading.ContainsKey(item))
                    {
                        reading[item + suffix] = reading[item];
                    }
                }
            }
            return reading;
        }

        /// <summary>Answers ":MEAS:NORM:VALUE2? item,item,..." with the next reading, item by item.</summary>
        private string Measure(string items)
        {
            Integrate();
            if (m_Index < m_Readings.Count - 1)
            {
                m_Index++;
            }
            List<string> values = new List<string>();
            foreach (string name in items.ToUpperInvariant().Split(','))
            {
                string item = name.Trim();
                string value;
                if (item == "WP")
                {
                    value = Format(m_Wh);
                }
                else if (item == "TIME")
                {
                    int s = (int)m_IntegSeconds;
                    value = string.Format("{0}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
                }
                else if (item == "URANGE1" || item == "IRANGE1")
                {
                    value = m_Settings[(item == "URANGE1") ? "VOLT:RANG" : "CURR:RANG"];
                }
                else if (m_Index < 0 || !m_Readings[m_Index].TryGetValue(item, out value))
                {
                    value = "0";
                }
                values.Add(value);
            }
            return string.Join(",", values);
        }

        /// <summary>Brings WP and TIME up to now while integration runs, with the P of the current reading.</summary>
        private void Integrate()
        {
            double now = m_Clock.Elapsed.TotalSeconds;
            if (m_IntegState == "START")
            {
                double p = (m_Index < 0) ? 0 : Number(m_Readings[m_Index], "P");
                m_IntegSeconds += now - m_IntegLast;
                m_Wh += p * (now - m_IntegLast) / 3600;
            }
            m_IntegLast = now;
        }

        private static double Number(Dictionary<string, string> reading, string item)
        {
            double value;
            string text;
            return (reading.TryGetValue(item, out text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) ? value : 0;
        }

        private static string Format(double value)
        {
            return value.ToString("G10", CultureInfo.InvariantCulture);
        }

        #endregion
    }

    /// <summary>Console entry: mono PowerMeterStandIn.exe &lt;readingsFile&gt; [port]</summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono PowerMeterStandIn.exe <readingsFile> [port]");
                return 2;
            }
            int port = (args.Length > 1) ? int.Parse(args[1]) : 3300;
            new StandInMeter(args[0], port).Start();
            Console.WriteLine("PW3335 stand-in listening on 127.0.0.1:{0}, readings from {1}", port, args[0]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}

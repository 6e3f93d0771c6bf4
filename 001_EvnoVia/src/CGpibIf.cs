/*
 * Wraps a GPIB instrument behind IComm. Open builds a Device from boardNumber and GpibAddr with
 * secondary address 0, and maps a timeout in seconds to one of the library's fixed timeout steps;
 * SendData and RecieveData then move byte arrays through that device. Failures are printed to the
 * console and come back as false or 0 rather than as exceptions, so callers must check return
 * values. Close disposes the device and also runs from the finalizer.
 */
using System;
using NationalInstruments.NI4882;

namespace EvnoVia
{
    public class CGpibIf : IComm
    {

        /// <summary>
        /// Primary address handed to the Device in Open; changing it afterwards has no effect until
        /// Open runs again.
        /// </summary>
        public byte GpibAddr { get; set; }
        public int boardNumber { get; set; }
        private Device device;
        public CGpibIf()
        {
            // Board 0 is used unless the caller sets boardNumber before Open.
            boardNumber = 0;
        }
        ~CGpibIf()
        {
            this.Close();
        }
        public int KBytePerSec()
        {
            return 1000;
        }
        public bool Open(int timeout_sec)
        {
            bool ret = false;
            try
            {
                int boardIndex = this.boardNumber;

                byte primaryAddress = GpibAddr;
                byte secondaryAddress = 0;
                TimeoutValue timeoutSetting = TimeoutValue.T3s;

                device = new Device(boardIndex, primaryAddress, secondaryAddress);

                // The seconds value is rounded up to the next fixed step: 0 or negative gives T1s,
                // 2 gives T3s, 5 gives T10s, and anything above 10 gives T30s.
                if (timeout_sec <= 1)
                {
                    timeoutSetting = TimeoutValue.T1s;
                }
                else if (timeout_sec <= 3)
                {
                    timeoutSetting = TimeoutValue.T3s;
                }
                else if (timeout_sec <= 10)
                {
                    timeoutSetting = TimeoutValue.T10s;
                }
                else
                {
                    timeoutSetting = TimeoutValue.T30s;
                }

                device.IOTimeout = timeoutSetting;

                ret = true;

            }
            catch (Exception e)
            {
                Console.WriteLine("GPIB.Open: Exception caught.{0} ", e);
            }

            return ret;
        }
        public bool Close()
        {
            try
            {
                if (device != null)
                {
                    device.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("GPIB.Close: Exception caught.{0} ", e);
            }

            return true;
        }

        public int SendData(byte[] Data, int Length)
        {
            int ret = 0;
            try
            {
                // Writes only the first Length bytes of the array.
                byte[] sendBuf = Data;
                // A copy is made only when Length is shorter than the array; otherwise the
                // caller's array is written as is.
                if (Length < Data.Length)
                {
                    sendBuf = new byte[Length];
                    Array.Copy(Data, sendBuf, Length);
                }
                device.Write(sendBuf);
                ret = Length;


            }
            catch (Exception e)
            {
                Console.WriteLine("GPIB.SendData: Exception caught.{0} ", e);
            }


            return ret;
        }
        public int RecieveData(ref byte[] Data, int Length, bool no_wait = false)
        {
            int ret = 0;

            try
            {
                // The request is capped at the device's default buffer size, so one call returns
                // at most that many bytes even when Length is larger.
                if(device.DefaultBufferSize< Length)
                {
                    Length = device.DefaultBufferSize;
                }
                // Data is replaced by the array the library returns instead of being filled in
                // place, and the count comes from LastCount.
                Data = device.ReadByteArray(Length);
                ret = device.LastCount;


            }
            catch (Exception e)
            {
                Console.WriteLine("GPIB.RecieveData: Exception caught.{0} ", e);
            }

            return ret;

        }
        public string GetOptionString(string name)
        {
            string ret = String.Empty;
            switch (name)
            {
                case "BOARD_ID":
                    ret = this.boardNumber.ToString();
                    break;
                case "ADDRESS":
                    ret = this.GpibAddr.ToString();
                    break;
                case "TYPE":
                // TYPE and any unknown name both give GPIB.
                default:
                    ret = "GPIB";
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Turns the two-character texts backslash-n and backslash-r into newline and carriage
        /// return; InsertCommonEscapeSequences does the reverse.
        /// </summary>
        private string ReplaceCommonEscapeSequences(string s)
        {
            return s.Replace("\\n", "\n").Replace("\\r", "\r");
        }

        private string InsertCommonEscapeSequences(string s)
        {
            return s.Replace("\n", "\\n").Replace("\r", "\\r");
        }

    }
}

/*
 * Talks to USB488-class instruments through a Windows device path that is opened like a file.
 * EnumDevice walks the SetupAPI interface list for a fixed interface GUID and reads each entry's
 * path and friendly name. It then opens the entry, checks through driver IOCTLs that the interface
 * class matches Usb.USB_DEVICE_CLASS_MEAS_INSTRUMENT and that a class request completes, and
 * returns a Usb488Dev for each accepted entry. A CUsb488If built from such a record opens the path
 * for overlapped I/O in Open, and SendData and RecieveData run begin/end pairs on the resulting
 * FileStream, the one piece of state those methods share. Failures are printed to the console and
 * turned into false, 0 or -1 results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;


namespace EvnoVia
{
    public class CUsb488If : IComm
    {
        /// <summary>
        /// Record made by EnumDevice: the path Open passes to CreateFile, the enumeration index,
        /// and a display name taken from the friendly name or the product id in the path.
        /// </summary>
        public class Usb488Dev
        {
            public byte Usb488Id { get; internal set; }
            public string Name { get; internal set; }
            public string DevicePath { get; internal set; }

            public Usb488Dev()
            {
                this.Usb488Id = 0;
                this.Name = string.Empty;
                this.DevicePath = string.Empty;
            }
            public Usb488Dev(string dev_path, byte usb488id, string disp_name)
            {
                this.DevicePath = dev_path;
                this.Name = disp_name;
                this.Usb488Id = usb488id;
            }
        };
        /// <summary>
        /// Interface GUID that EnumDevice passes to both SetupDiGetClassDevs and
        /// SetupDiEnumDeviceInterfaces.
        /// </summary>
        private static Guid usb488guid = new Guid("EE7E1956-56DB-4006-8086-F6394F6F6479");
        private static Guid usb488DeviceClassguid = new Guid("5B0BBB58-D494-46d8-BED4-3B49B1DF2318");
        private const string usb488DevClass = "USB488H";

        /// <summary>
        /// Null while closed; IsOpend and every I/O method test this field.
        /// </summary>
        private FileStream m_Stream;

        private UInt32 m_TimeoutSec;
        private Usb488Dev dev_info;

        /// <summary>
        /// The default record has an empty path, which CreateFile cannot open, so Open fails unless
        /// a path is supplied through one of the other constructors.
        /// </summary>
        public CUsb488If()
        {
            this.dev_info = new Usb488Dev();
            this.dev_info.Usb488Id = 0;
            this.dev_info.DevicePath = string.Empty;
        }
        public CUsb488If(Usb488Dev _dev_info)
        {
            this.dev_info = _dev_info;
        }
        public CUsb488If(string dev_path, byte usb488id, string disp_name)
        {
            dev_info = new Usb488Dev(dev_path, usb488id, disp_name);
        }
        ~CUsb488If()
        {
            this.Close();
        }
        public int KBytePerSec()
        {
            return 1000;
        }

        /// <summary>
        /// Open state is judged only by whether m_Stream is set, not by asking the device.
        /// </summary>
        private bool IsOpend()
        {
            bool ret = false;
            if (m_Stream != null)
            {
                ret = true;
            }
            return ret;
        }
        public bool Open(int timeout_sec)
        {
            bool ret = false;
            // A 2 MiB buffer for the FileStream that wraps the device handle.
            int buffer_size = 2 * 1024 * 1024;
            try
            {
                UInt32 DesiredAccess = (Win32Calls.GENERIC_READ | Win32Calls.GENERIC_WRITE);
                // Share mode 0 opens the device exclusively, so another open of the same path
                // fails while this stream exists.
                UInt32 ShareMode = 0;
                UInt32 SecurityAttributes = 0;
                UInt32 flags = 0x48000000; // FILE_FLAG_OVERLAPPED | FILE_FLAG_SEQUENTIAL_SCAN

                Win32Calls.WIN32Error err = Win32Calls.GetLastError();
                // ownsHandle is true, so closing the FileStream also releases the raw handle.
                SafeFileHandle handle = new SafeFileHandle(
                                Win32Calls.CreateFile(
                                this.dev_info.DevicePath,
                                DesiredAccess,
                                ShareMode,
                                SecurityAttributes,
                                Win32Calls.OPEN_EXISTING,
                                flags,
                                0),
                                true);
                if (handle.IsInvalid)
                {
                    // An invalid handle becomes an exception built from the last Win32 error; the
                    // catch below prints it, leaving m_Stream null and the result false.
                    System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(System.Runtime.InteropServices.Marshal.GetHRForLastWin32Error());
                }
                else
                {
                    // isAsync true matches the overlapped flag given to CreateFile, which the
                    // BeginWrite and BeginRead calls below rely on.
                    m_Stream = new FileStream(handle, FileAccess.ReadWrite, buffer_size, true);
                }

                m_TimeoutSec = (uint)timeout_sec;

                // The result is true exactly when m_Stream was assigned above.
                ret = IsOpend();
            }
            catch (Exception e)
            {
                Console.WriteLine("USB488.Open: Exception caught.{0} ", e);
            }

            return ret;
        }
        /// <summary>
        /// Safe to call more than once: m_Stream is cleared after closing, so later calls skip the
        /// close and still return true.
        /// </summary>
        public bool Close()
        {
            try
            {
                if (this.IsOpend())
                {
                    m_Stream.Close();
                }
                m_Stream = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("USB488.Close: Exception caught.{0} ", e);
            }

            return true;
        }

        public int SendData(byte[] Data, int Length)
        {
            int ret = 0;
            try
            {
                if (IsOpend())
                {
                    Object state = new Object();
                    if (m_Stream.CanWrite)
                    {
                        // The write is started and waited on at once, making the call synchronous;
                        // all Length bytes from offset 0 go out as one request.
                        System.IAsyncResult asyncResult = m_Stream.BeginWrite(Data, ret, Length - ret, null, state);
                        m_Stream.EndWrite(asyncResult);
                        ret = Length;
                        // Pushes out anything the FileStream still holds after the completed
                        // write.
                        m_Stream.Flush();
                    }

                }
            }
            catch (Exception e)
            {
                Console.WriteLine("USB488.SendData: Exception caught.{0} ", e);
            }
            return ret;
        }
        public int RecieveData(ref byte[] Data, int Length, bool no_wait = false)
        {
            int ret;
            int count;




            ret = 0;
            count = 0;
            try
            {
                if (IsOpend())
                {
                    object state = new object();

                    // Issues reads until Length bytes have arrived. A read of 0 ends the loop once
                    // some data has been gathered, or at once with no_wait; with no data yet and
                    // no_wait false, it reads again. For example, Length 64 with reads returning
                    // 20 and then 0 gives 20.
                    while (true)
                    {
                        // Each read fills Data from offset ret and asks only for the remaining
                        // bytes, so Data must hold at least Length bytes.
                        System.IAsyncResult asyncResult = m_Stream.BeginRead(Data, ret, (Length - ret), null, state);
                        // EndRead blocks until the device completes this read.
                        int n = m_Stream.EndRead(asyncResult);

                        if ((n == 0) && ((ret > 0) || no_wait))
                        {
                            break;
                        }

                        ret += n;
                        if (ret >= Length)
                        {
                            break;
                        }
                        count++;

                    }
                }
                else
                {
                    Console.WriteLine("LAN.ReadData: stream.CanRead is false!!");
                    // -1 marks a call made while no stream is open.
                    ret = -1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("USB488.RecieveData: Exception caught.{0} ", e);
            }

            return ret;
        }

        public string GetOptionString(string name)
        {
            string ret = String.Empty;
            switch (name)
            {
                case "ADDRESS":
                    // The enumeration index stored in Usb488Id, returned as decimal text.
                    ret = this.dev_info.Usb488Id.ToString();
                    break;
                case "PATH":
                    ret = this.dev_info.DevicePath;
                    break;
                case "TYPE":
                default:
                    ret = "USB488";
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




        /// <summary>
        /// Static, so no open instance is needed. For each interface index it reads the detail path
        /// and friendly name, probes the device with two IOCTLs, and adds a Usb488Dev only for
        /// entries that pass both. Rejected or unopenable entries advance Index and set Found back
        /// to true to continue. The while loop ends whenever Found is left false, which happens
        /// when no interface exists at Index and also when a later step fails without going through
        /// one of those skip paths.
        /// </summary>
        public unsafe static List<Usb488Dev> EnumDevice()
        {
            List<Usb488Dev> dev_list = new List<Usb488Dev>(new Usb488Dev[0]);
            IntPtr hCollection = IntPtr.Zero;



            try
            {
                // Retrieve a collection for all interface devices
                // connected to the system which match the given GUID.
                Win32Calls.WIN32Error Code;
                dev_list.Clear();
                hCollection = Win32Calls.SetupDiGetClassDevs(
                    ref usb488guid,
                    0,
                    IntPtr.Zero,
                    Win32Calls.DIGCF_PRESENT | Win32Calls.DIGCF_INTERFACEDEVICE);
                Code = Win32Calls.GetLastError();

                // -1 is INVALID_HANDLE_VALUE, the failure result of SetupDiGetClassDevs; the list
                // then comes back empty.
                long hCount = hCollection.ToInt64();
                if (hCount != -1)
                {
                    // Get each member of the retrieved collection.
                    bool Found = true;

                    UInt32 Index = 0;

                    while (Found)
                    {   // Retrieve one member of the collection.

                        Win32Calls.SP_DEVICE_INTERFACE_DATA DevIntfData = new Win32Calls.SP_DEVICE_INTERFACE_DATA();

                        // SetupAPI needs cbSize set to the structure's size before the call.
                        DevIntfData.cbSize = Marshal.SizeOf(DevIntfData);

                        Found = Win32Calls.SetupDiEnumDeviceInterfaces(
                                        hCollection,
                                        IntPtr.Zero,
                                        ref usb488guid,
                                        Index,
                                        ref DevIntfData);
                        Code = Win32Calls.GetLastError();

                        if (Found)
                        {
                            // Class GUID Get..
                            int RequiredSize = 0;
                            IntPtr ClassGuid = IntPtr.Zero;
                            uint ClassGuidSize = 0;
                            Win32Calls.SP_DEVINFO_DATA DevInfoData = new Win32Calls.SP_DEVINFO_DATA();
                            DevInfoData.cbSize = (uint)Marshal.SizeOf(DevInfoData);



                            // The first detail call passes no buffer and serves only to report
                            // RequiredSize for the allocation below.
                            Found = Win32Calls.SetupDiGetDeviceInterfaceDetail(
                                        hCollection,
                                        ref DevIntfData,
                                        IntPtr.Zero,
                                        0,
                                        ref RequiredSize,
                                        IntPtr.Zero);

                            Code = Win32Calls.GetLastError();

                            // allocate a function class device data structure to
                            // receive the information about this particular device.

                            // First allocate a large enough buffer.
                            IntPtr pIntfDetail = Marshal.AllocHGlobal(RequiredSize);
                            // The detail structure's cbSize depends on process bitness: 4 plus the
                            // character size in a 32-bit process, so 6 with two-byte characters,
                            // and 8 in a 64-bit process.
                            Marshal.WriteInt32(
                                pIntfDetail,
                                (IntPtr.Size == 4) ? (4 + Marshal.SystemDefaultCharSize) : 8);

                            UInt32 nLength = (uint)RequiredSize;

                            ClassGuidSize = (uint)Marshal.SizeOf(DevInfoData);
                            // The devinfo structure is marshalled to unmanaged memory so the
                            // second call can fill it in; it is copied back and freed right after
                            // that call.
                            ClassGuid = Marshal.AllocCoTaskMem((int)Marshal.SizeOf(DevInfoData));

                            Marshal.StructureToPtr(DevInfoData, ClassGuid, true);
                            Found = Win32Calls.SetupDiGetDeviceInterfaceDetail(
                                        hCollection,
                                        ref DevIntfData,
                                        pIntfDetail,
                                        nLength,
                                        ref RequiredSize,
                                        ClassGuid);

                            Code = Win32Calls.GetLastError();


                            DevInfoData = (Win32Calls.SP_DEVINFO_DATA)Marshal.PtrToStructure(ClassGuid, DevInfoData.GetType());
                            Marshal.FreeCoTaskMem(ClassGuid);
                            // Retrieve Device Path.
                            if (Found)
                            {
                                // Skip a header of buffer(4 bytes fixed),
                                // Marshal.PtrToStringAuto cannot access cbSize and returns lack of strings.

                                string DevicePath = Marshal.PtrToStringAuto(
                                    new IntPtr(pIntfDetail.ToInt64() + 4));
                                uint RegType = 0;
                                uint ReqSize = 0;
                                string USBClass = string.Empty;



                                // The first query is made with no buffer. The buffer below is
                                // sized from the required size, and 255 bytes are used when it is 0.
                                Found = Win32Calls.SetupDiGetDeviceRegistryProperty(hCollection, ref DevInfoData,
                                    12,// SPDRP_FRIENDLYNAME
                                    out ReqSize,
                                    null,
                                    0,
                                    out RegType);
                                Code = Win32Calls.GetLastError();
                                if (ReqSize <= 0)
                                {
                                    // force a default buffer size
                                    ReqSize = 0xff;
                                    Found = true;
                                }

                                byte[] USBClassByte = new byte[ReqSize];

                                if (Win32Calls.SetupDiGetDeviceRegistryProperty(hCollection, ref DevInfoData,
                                        12,// SPDRP_FRIENDLYNAME
                                        out ReqSize, USBClassByte, (uint)USBClassByte.GetLength(0), out RegType))
                                {
                                    // The friendly name is decoded as UTF-16 over the returned
                                    // byte count, without its terminating null.
                                    USBClass = Encoding.Unicode.GetString(
                                        USBClassByte, 0,
                                        (int)ReqSize).TrimEnd('\0');
                                }
                                else
                                {
                                    Code = Win32Calls.GetLastError();
                                }

                                // An empty path skips the probe open, so nothing is added for this
                                // entry.
                                if (DevicePath.Length > 0)
                                {
                                    UInt32 DesiredAccess = Win32Calls.GENERIC_READ | Win32Calls.GENERIC_WRITE;
                                    // Unlike Open, this probe open shares read and write access,
                                    // so it can succeed while another handle to the device is held
                                    // with sharing.
                                    UInt32 ShareMode = Win32Calls.FILE_SHARE_WRITE | Win32Calls.FILE_SHARE_READ;
                                    UInt32 SecurityAttributes = 0;

                                    IntPtr DevHandle = Win32Calls.CreateFile(
                                        DevicePath,					// file to open
                                        DesiredAccess,				// access mode
                                        ShareMode,					// share mode
                                        SecurityAttributes, // Security Attributes
                                        Win32Calls.OPEN_EXISTING,	// open existing
                                        Win32Calls.FILE_FLAG_NO_BUFFERING | Win32Calls.FILE_FLAG_OVERLAPPED,
                                        0);				// No template Handle
                                    Code = Win32Calls.GetLastError();
                                    // -1 is INVALID_HANDLE_VALUE; such an entry goes to the skip
                                    // branch below.
                                    if (DevHandle.ToInt32() != -1)
                                    {
                                        Win32Calls.USB_INTERFACE_DESCRIPTOR InfDiscBuf;
                                        IntPtr lp;
                                        uint OutSize;

                                        // The descriptor lives on the stack, which is why the
                                        // method is unsafe; its address serves as the IOCTL output
                                        // buffer.
                                        lp = new IntPtr(&InfDiscBuf);

                                        Found = Win32Calls.DeviceIoControl(DevHandle,
                                          Usb488kCalls.USB488K_IOCTL_GET_INTERFACE_DESC,
                                          IntPtr.Zero,
                                          (uint)0,
                                          lp,
                                          (uint)Marshal.SizeOf(InfDiscBuf),
                                          out OutSize,
                                          IntPtr.Zero);

                                        Code = Win32Calls.GetLastError();

                                        // An entry whose IOCTL fails, or whose interface class is
                                        // not Usb.USB_DEVICE_CLASS_MEAS_INSTRUMENT, is closed and
                                        // skipped, with Found reset so the loop moves on to the
                                        // next Index.
                                        if ((!Found) || (InfDiscBuf.bInterfaceClass != Usb.USB_DEVICE_CLASS_MEAS_INSTRUMENT))
                                        {
                                            Win32Calls.CloseHandle(DevHandle);
                                            Index++;
                                            Found = true;
                                            continue;
                                        }
                                        // The probe handle was opened with FILE_FLAG_OVERLAPPED,
                                        // so the class request is given a packed NativeOverlapped
                                        // carrying a manual-reset event that signals its
                                        // completion.
                                        Overlapped ovlapState = new Overlapped();

                                        NativeOverlapped* ovlap = ovlapState.Pack(null, null);

                                        ovlap->EventHandle = Win32Calls.CreateEvent(IntPtr.Zero, true, false, String.Empty);
                                        Code = Win32Calls.GetLastError();


                                        Usb488kCalls.CLASS_REQ classRequest = new Usb488kCalls.CLASS_REQ();
                                        classRequest.bmRequestType = 0x20;
                                        classRequest.bRequested = 0x0a; //test class data request size
                                        classRequest.wValue = 0;
                                        classRequest.wIndex = 0;
                                        classRequest.wLength = 2;

                                        // Receives the two-byte reply requested through wLength;
                                        // only whether the request completes is used below.
                                        UInt16 OutDataBuffer = 0;


                                        Found = Win32Calls.DeviceIoControl(DevHandle, Usb488kCalls.USB488K_IOCTL_GET_CLASSREQ_DATA,
                                                                    (IntPtr)(&classRequest), (uint)Marshal.SizeOf(classRequest),
                                                                    (IntPtr)(&OutDataBuffer), (uint)Marshal.SizeOf(OutDataBuffer),
                                                                    out OutSize, (IntPtr)ovlap);
                                        Code = Win32Calls.GetLastError();
                                        if (Found)
                                        {
                                            Found = true;

                                        }
                                        else
                                        {
                                            // A pending request is waited on for up to 3000 ms. On
                                            // timeout the I/O is cancelled, the handle closed and
                                            // the entry skipped; any other wait result counts as
                                            // success. A failure other than ERROR_IO_PENDING
                                            // leaves Found false, so the entry is not added and
                                            // the while loop exits after this pass.
                                            if (Code == Win32Calls.WIN32Error.ERROR_IO_PENDING)
                                            {
                                                uint timeout = 3000;
                                                uint stat = Win32Calls.WaitForSingleObject(ovlap->EventHandle, timeout);
                                                Code = Win32Calls.GetLastError();
                                                if ((uint)stat == Win32Calls.WAIT_TIMEOUT)
                                                {
                                                    Win32Calls.CancelIo(DevHandle);
                                                    Win32Calls.CloseHandle(DevHandle);
                                                    Index++;
                                                    Found = true;
                                                    continue;
                                                }
                                                else
                                                {
                                                    Found = true;
                                                }
                                            }
                                        }

                                        Win32Calls.CloseHandle((IntPtr)ovlap->EventHandle);



                                        if (Found)
                                        {

                                            // The default model name is the four characters after
                                            // pid_ in the path, so a path containing pid_1234
                                            // gives 1234.
                                            string model_name = DevicePath.Substring(DevicePath.IndexOf("pid_") + 4, 4);
                                            // When a friendly name exists, a fixed maker prefix is
                                            // removed from it, the longer form first, and only the
                                            // text before the first space is kept; if neither
                                            // prefix is present, the whole friendly name is cut at
                                            // its first space. For example, the prefix followed by
                                            // ABC123 (USB) becomes ABC123.
                                            if (!String.IsNullOrEmpty(USBClass))
                                            {
                                                string strHEAD = "BRILAVEL POWER ANALYZER ";
                                                string strHEAD1 = "BRILAVEL ";
                                                if (USBClass.IndexOf(strHEAD) >= 0)
                                                {
                                                    model_name = USBClass.Replace(strHEAD, string.Empty);
                                                }
                                                else if (USBClass.IndexOf(strHEAD1) >= 0)
                                                {
                                                    model_name = USBClass.Replace(strHEAD1, string.Empty);
                                                }

                                                int n = model_name.IndexOf(' ');
                                                if (n > 0)
                                                {
                                                    model_name = model_name.Remove(n);
                                                }
                                            }

                                            // Usb488Id is the interface index at which the device
                                            // was found, cast to byte, so an index above 255 wraps
                                            // around.
                                            Usb488Dev dev_inf = new Usb488Dev(DevicePath, (byte)Index, model_name);
                                            dev_list.Add(dev_inf);


                                            // Index moves on here for accepted entries; rejected
                                            // entries move it on in their own skip paths.
                                            Index++;
                                        }

                                        Win32Calls.CloseHandle(DevHandle);

                                    }
                                    else
                                    {
                                        // A device that cannot be opened is skipped as well.
                                        Index++;
                                        Found = true;
                                    }

                                }

                            }

                            Marshal.FreeHGlobal(pIntfDetail);

                        }
                    }

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("USB488.EnumDevice: Exception caught.{0} ", e);
            }
            finally
            {
                // Releases the device information list whenever SetupDiGetClassDevs returned a
                // nonzero value.
                if (hCollection != IntPtr.Zero)
                {
                    Win32Calls.SetupDiDestroyDeviceInfoList(hCollection);
                }
            }

            return dev_list;
        }

    }


    /// <summary>
    /// USB class codes; EnumDevice compares each interface's class against
    /// USB_DEVICE_CLASS_MEAS_INSTRUMENT.
    /// </summary>
    internal class Usb
    {
        public static byte USB_DEVICE_CLASS_RESERVED = 0x00;  // 予約済み
        public static byte USB_DEVICE_CLASS_AUDIO = 0x01;  // オーディオ デバイス
        public static byte USB_DEVICE_CLASS_COMMUNICATIONS = 0x02;// 通信デバイス
        public static byte USB_DEVICE_CLASS_HUMAN_INTERFACE = 0x03;// ヒューマン インターフェイス デバイス
        public static byte USB_DEVICE_CLASS_MONITOR = 0x04;// モニタ デバイス
        public static byte USB_DEVICE_CLASS_PHYSICAL_INTERFACE = 0x05;// 物理的なインターフェイス デバイス
        public static byte USB_DEVICE_CLASS_POWER = 0x06;// パワー デバイス
        public static byte USB_DEVICE_CLASS_PRINTER = 0x07;// プリンタ
        public static byte USB_DEVICE_CLASS_STORAGE = 0x08;// ストレージ デバイス
        public static byte USB_DEVICE_CLASS_HUB = 0x09;// ハブ
        public static byte USB_DEVICE_CLASS_MEAS_INSTRUMENT = 0xFE;// 計測機器 (アプリケーション固有)
        public static byte USB_DEVICE_CLASS_VENDOR_SPECIFIC = 0xFF;// ベンダー固有
    }

}

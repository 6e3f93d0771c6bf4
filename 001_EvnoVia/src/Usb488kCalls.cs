using System.Runtime.InteropServices;

namespace EvnoVia
{
    /// <summary>
    /// Requests of the USB488 kernel driver used by CUsb488If.EnumDevice (DeviceIoControl).
    /// </summary>
    internal static class Usb488kCalls
    {
        /// <summary>
        /// CTL_CODE(FILE_DEVICE_UNKNOWN, function, METHOD_BUFFERED, FILE_ANY_ACCESS) with the first
        /// vendor function numbers (0x800 up).
        /// </summary>
        private const uint FILE_DEVICE_UNKNOWN = 0x00000022;
        public const uint USB488K_IOCTL_GET_INTERFACE_DESC = (FILE_DEVICE_UNKNOWN << 16) | (0x800 << 2);
        public const uint USB488K_IOCTL_GET_CLASSREQ_DATA = (FILE_DEVICE_UNKNOWN << 16) | (0x801 << 2);

        /// <summary>
        /// USB class request (setup packet) sent through USB488K_IOCTL_GET_CLASSREQ_DATA
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CLASS_REQ
        {
            public byte bmRequestType;
            public byte bRequested;
            public ushort wValue;
            public ushort wIndex;
            public ushort wLength;
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace EvnoVia
{
    /// <summary>
    /// IPAddressControlのフィールド変更通知
    /// </summary>
    public delegate void FieldChangedHandler(object sender, FieldChangedEventArgs e);

    /// <summary>
    /// FieldChangedHandlerの引数
    /// </summary>
    public class FieldChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 通信インターフェース
    /// </summary>
    public interface IComm
    {
        /// <summary>
        /// The default of 5 applies only to callers using the IComm type; an implementing class's
        /// own default is ignored for calls made through the interface.
        /// </summary>
        bool Open(int timeout = 5);
        bool Close();
        int SendData(byte[] Data, int Length);
        /// <summary>
        /// Data is passed by ref, so an implementation may replace the caller's array rather than
        /// only fill it.
        /// </summary>
        int RecieveData(ref byte[] Data, int Length, bool no_wait = false);
        int KBytePerSec();
        string GetOptionString(string name);
    }

    /// <summary>
    /// コモンコントロール初期化情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct InitCommonControlsEX
    {
        /// <summary>
        /// Size must be set to the byte size of this struct before it is passed to native code.
        /// </summary>
        public int Size;
        public int Icc;
    }

    /// <summary>
    /// IPAddressControlイベント通知用
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NmIPAddress
    {
        /// <summary>
        /// Hdr must stay the first field so this struct can be read from the same pointer as a
        /// plain Nmhdr.
        /// </summary>
        public Nmhdr  Hdr;
        public int    Field;
        public int    Value;
    }

    /// <summary>
    /// Windowsコントロールイベント通知用
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Nmhdr
    {
        public IntPtr HWndFrom;
        /// <summary>
        /// UIntPtr matches the pointer-sized id field, keeping the layout correct in both 32-bit
        /// and 64-bit processes.
        /// </summary>
        public UIntPtr IdFrom;
        public int   Code;
    }

    /// <summary>
    /// 値の変更可能な、グラフの初期化情報
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct InstWaveChartSetting
    {
        /// <summary>
        /// Show tooltip in mouse cursor.
        /// </summary>
        public bool ToolTip;
        /// <summary>
        /// Chart Area is integrated in the inside of Picture.
        /// </summary>
        public bool IsDockedInsideChartArea;
        /// <summary>
        /// One scroll action size.
        /// </summary>
        public double SmallScrollSize;
        /// <summary>
        /// Minimum length of the scroll bar.
        /// </summary>
        public double SmallScrollMinSize;
        /// <summary>
        /// Cursor vertical line interval in x axis.
        /// </summary>
        public double CursorIntervalXRate;
    };

    /// <summary>
    /// 測定応答の項目
    /// </summary>
    internal struct MEAS_Q_RSP
    {
        public string label;
        public USE_TYPE use_type;
    }

    /// <summary>
    /// 測定応答の用途
    /// </summary>
    internal enum USE_TYPE
    {
        NONE = 0,
        DISP,
        FILE
    }



    /// <summary>
    /// HARMONICS transport information.
    /// </summary>
    public enum HARM_ITEM_TYPE
    {
        ITEM_LEVEL = 0,
        ITEM_PERCENT,
        ITEM_PHASE_ANGLE,
        /// <summary>
        /// NUM stays last so its value equals the count of item kinds before it (3), for sizing
        /// arrays and loops.
        /// </summary>
        NUM             //最後はこれを入力する
    }


    /// <summary>
    /// IECetc template measure data pattern
    /// </summary>
    public enum IEC62301MEAS_DATA_PATTERN
    {
        NORMAL,
        DUMMY_LIMIT_P,
    }

    public enum IPField
    {
        OctetOne,
        OctetTwo,
        OctetThree,
        OctetFour
    }
}

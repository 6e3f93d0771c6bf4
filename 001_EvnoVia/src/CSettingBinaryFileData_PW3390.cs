/*
 * Parses a fixed-layout binary settings image into nested marshaled structs and exposes each
 * setting as instrument-style answer text. The constructors copy the caller's bytes,
 * InitializeBinaryFileData marshals them into m_binarydata_3390, and StructureDatatoByteArrayData
 * marshals that struct back out to a new byte array. Property getters turn stored codes into text
 * through the m_cmd_ lookup tables, decode fixed-width text and byte-ordered numbers, and copy the
 * raw values into the view object exposed by binaryDataViewCls_PW3390 as they run.
 * GetQueryAnswerStringFromBinaryData maps query strings such as ":CURR{0}:RANG" onto those getters
 * and returns one element of the decoded result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace EvnoVia
{
    /// <summary>
    /// Holds one settings image and answers questions about it. The inherited
    /// m_binaryData_byteArray is the source, and m_binarydata_3390 is its marshaled form, written
    /// in this class only by InitializeBinaryFileData. Every getter below reads that struct rather
    /// than the byte array, so the bytes must be marshaled before any getter or query is used.
    /// </summary>
    public class CSettingBinaryFileData_PW3390 : CSettingBinaryFileData
    {
        #region 構造体宣言
        /// <summary>
        /// 時間情報取得
        /// </summary>
        [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        internal struct EPTIME_3390
        {
            /// <summary>
            /// Seconds count kept as four raw bytes. PW3390_start_time_ep and PW3390_stop_time_ep
            /// pass them through ConvertBytesEndian before BitConverter.ToUInt32 reads them, so
            /// declaring the field as UInt32 would skip that step and change the value read.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] sec; /* エポック秒(秒)      */
            /// <summary>
            /// Two raw bytes that the same getters read as an Int16 after ConvertBytesEndian; the
            /// result goes only into the view object and never into the returned text.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] msec; /* エポック秒(ミリ秒)  */
            /// <summary>
            /// Pads the struct to 8 bytes (4 + 2 + 2), which is the space start_time_ep and
            /// stop_time_ep each take inside PW3390_SETTING_SET_MEAS.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] EPTIME_padding;
        }
        /// <summary>
        /// セーブデータ用 バイナリデータフォーマットメインクラス
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING
        {
            /// <summary>
            /// With Pack = 1 the marshaler inserts no gaps, so the declared order and sizes alone
            /// fix every byte offset in the image. Inserting, moving or resizing any field shifts
            /// everything after it and misreads existing images. SetVersionInfo takes the first 16
            /// bytes (4 + 12).
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            internal PW3390_SETTING_VERSIONINFO SetVersionInfo;
            /// <summary>
            /// Starts at offset 16. Adding up its field sizes gives 588 bytes, so it ends at offset
            /// 604 of the whole image.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            internal PW3390_SETTING_SET_MEAS SetMeas;
            /// <summary>
            /// 42 bytes: 16 reserved, ten single-byte settings and 16 more reserved, so the running
            /// offset reaches 646.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            internal PW3390_SETTING_SET_SYS SetSys;
            /// <summary>
            /// Two filler bytes move the offset from 646 to 648, a multiple of four, where SetDisp
            /// begins; dropping them would shift SetDisp, SetSave and the tail by two bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] padding;
            /// <summary>
            /// 296 bytes from offset 648. No getter in this class reads SetDisp; it is carried from
            /// the input bytes into m_binarydata_3390 and back out through
            /// StructureDatatoByteArrayData.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            internal PW3390_SETTING_SET_DISP SetDisp;
            /// <summary>
            /// 262 bytes from offset 944, ending at offset 1206.
            /// </summary>
            [MarshalAs(UnmanagedType.Struct)]
            internal PW3390_SETTING_SET_SAVE SetSave;
            /// <summary>
            /// Moves the offset from 1206 to 1208, again a multiple of four, ahead of the final
            /// reserve block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] padding2;
            /// <summary>
            /// Last 64 reserved bytes, bringing Marshal.SizeOf of the whole struct to 1272;
            /// InitializeBinaryFileData reads that many bytes from the input array.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            internal Byte[] yobi;
        }
        /// <summary>
        /// 表示用途の設定データ
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING_SET_DISP
        {
            /* 表示 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] reserve1;
            /// <summary>
            /// Single-byte display codes follow the 16 reserved bytes. Nothing in this class maps
            /// these codes to text, so their ranges are not checked here.
            /// </summary>
            internal Byte function;
            internal Byte meas_page;
            internal Byte ch_tab;
            internal Byte ch_content;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
            internal Byte[] harm_bar_ch;
            internal Byte harm_bar_linlog;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 7)]
            internal Byte[] harm_list_ch;
            internal Byte harm_item;
            internal Byte harm_list_style;
            internal Byte harm_vect_linlog;
            internal Byte harm_ord; /* 2013/7/5追加 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] vect_disp;
            internal Byte vect_mag;
            /* def behind moved to there */
            internal Byte sel_num;
            internal Byte sel_disp;
            /// <summary>
            /// The four sel_item arrays are 8, 16, 32 and 64 bytes long, twice the number in each
            /// name, and sit back to back for 120 bytes in all.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] sel_item4;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] sel_item8;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 32)]
            internal Byte[] sel_item16;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 64)]
            internal Byte[] sel_item32;
            internal Byte wave_view;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] wave_u_draw;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] wave_i_draw;
            internal Byte wave_zoom_x; /* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
	internal Byte wave_zoom_uy;/* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
	internal Byte wave_zoom_iy;/* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
            internal Byte fft_x_linlog;
            internal Byte fft_y_linlog;
            internal Byte fft_zoom_y;
	/// <summary>
	/// Filler byte that moves the offset within SetDisp from 181 to 182, so the Int16 xy_xitem that
	/// follows starts on an even offset.
	/// </summary>
	internal Byte fft_zoom_y_padding;/* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/	
            /// <summary>
            /// Int16 fields here are marshaled directly in the host's byte order, unlike the Byte[]
            /// numbers in SetMeas that the getters pass through ConvertBytesEndian; code that
            /// decodes this block has to keep the two conventions apart.
            /// </summary>
            internal Int16 xy_xitem; /* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Int16[] xy_yitem; /* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
            internal Byte xy_plot_meth; /* 2013/7/5追加 */
            internal Byte wir_chk_view; /* 2013/7/5追加 */
            /// <summary>
            /// Two Int16 values that end at offset 194 within SetDisp, followed by two single bytes
            /// that reach 196.
            /// </summary>
            internal Int16 wir_phase_limit; /* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
            internal Int16 wir_phase_gap; /* 2013/7/25「バイナリ形式ファイルフォーマット書き換え.doc」変更*/
            internal Byte series_view;
            internal Byte series_view_padding;
            /// <summary>
            /// Sixteen Int16 entries, 32 bytes; series_item after it has the same count, so the
            /// pair spans offsets 196 to 260 within SetDisp.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Int16[] series_sto_item;
            /* series_sto_itemの数だけ要素を保持する */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Int16[] series_item;
            internal Byte set_page;
            internal Byte file_page;
	        /// <summary>
	        /// Two filler bytes take SetDisp from 262 to 264 before the eight Int32 reserve values
	        /// (32 bytes), giving its 296-byte total.
	        /// </summary>
	        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] file_page_padding;
	
            /* 2013/7/5追加 追加情報分 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Int32[] reserve2;
        }
        /// <summary>
        /// 測定設定用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING_SET_MEAS
        {
            /* 計測 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64)]
            internal Byte[] yobi;
            /// <summary>
            /// Wiring code at offset 64 within SetMeas, right after the 64-byte reserve block;
            /// PW3390_wiring decodes it through m_cmd_MODE.
            /// </summary>
            internal Byte wiring;
            /// <summary>
            /// Four-element byte arrays in this block hold one value per channel, index 0 to 3;
            /// that index is the sub_index_x passed to GetQueryAnswerStringFromBinaryData.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] syncsrc;
            /// <summary>
            /// Single code shared by all channels, decoded with the same m_cmd_SOURx table as
            /// syncsrc and answered for ":HARM:SOUR".
            /// </summary>
            internal Byte syncharm;
            /// <summary>
            /// Mapped to SLAVE for 0 or MASTER for 1 by PW3390_is_master; event_type after it goes
            /// through m_cmd_SYNC_EVEN.
            /// </summary>
            internal Byte is_master;
            internal Byte event_type;
            internal Byte auto_type;         /* 2013/6/2追加 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] uauto;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] iauto;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] urange;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] irange_in;	/* 2013/6/2変更 */
            /// <summary>
            /// PW3390_irange decodes this array through m_cmd_CURRx_RANG, whose keys start at 10
            /// rather than 0.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] irange_out;	/* 2013/6/2変更 */
        	internal Byte sens_detect;	/* 2013/6/2追加 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] sensor;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] sens_ct7000s_type;/* 2013/7/16追記 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] sens_phase_correct;	/* 2013/6/2変更 */
            /// <summary>
            /// Four 8-byte text fields, one per channel, decoded by PW3390_spc_khz_asc with NUL
            /// characters stripped; the 7-byte spc_deg_asc fields below are handled the same way by
            /// PW3390_spc_deg_asc.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
            internal Byte[] spc_khz_asc_ch1;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
            internal Byte[] spc_khz_asc_ch2;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
            internal Byte[] spc_khz_asc_ch3;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=8)]
            internal Byte[] spc_khz_asc_ch4;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] spc_deg_asc_ch1;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] spc_deg_asc_ch2;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] spc_deg_asc_ch3;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] spc_deg_asc_ch4;		/* 2013/6/2変更 */
            /// <summary>
            /// Mapped to WEAK, STRONG or OFF for 0, 1 or 2 by PW3390_zcfilt.
            /// </summary>
            internal Byte zcfilt;
            internal Byte is_deltay;
            internal Byte lower_freq;
            /// <summary>
            /// u_lpf supplies the returned text of PW3390_lpf; i_lpf is copied raw into the view in
            /// the same loop.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] u_lpf;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] i_lpf;		/* 2013/6/2変更 */
            /// <summary>
            /// Averaging code 0 to 5, decoded by PW3390_average through m_cmd_AVE_MODE.
            /// </summary>
            internal Byte average;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] integ_type;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] urect;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] irect;
            internal Byte zsp_level;
            internal Byte itg_level;        /* 2013/6/2追加 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] freq_ui;
            internal Byte thd_fr;
            internal Byte op_exp;
            internal Byte unb_exp;
            /// <summary>
            /// Three entries, not four; PW3390_pin copies them into the view's separate pin_1,
            /// pin_2 and pin_3 fields, and pout below works the same way.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
            internal Byte[] pin;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
            internal Byte[] pout;
            /* FFT関連 */
            internal Byte fft_secdiv;
            internal Byte fft_calc;         /* 2013/6/2追加 */
            internal Byte fft_point;
            internal Byte fft_ch;
            internal Byte fft_window;
            /// <summary>
            /// Lower FFT limit code 0 to 10, decoded through m_cmd_FFT_LOW and answered for
            /// ":FFT:LOW".
            /// </summary>
            internal Byte fft_bottom;       /* 2013/6/2追記 */
            /* インターバル */
            internal Byte interval;
            /* タイマー */
            internal Byte timer;
            /// <summary>
            /// Three filler bytes after the 1-byte timer move the offset within SetMeas from 213 to
            /// 216, so the four timer_val bytes that follow start on a multiple of four.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
            internal Byte[] timer_padding;
            /* マニュアル */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
	        internal Byte[] timer_val;
            /// <summary>
            /// Flag decoded by PW3390_time_ctrl through m_cmd_OFFON and answered for ":STIM:CONT".
            /// </summary>
            internal Byte time_ctrl;
            /// <summary>
            /// Filler from 221 to 224, so the two 8-byte time structs that follow start at 224 and
            /// 232 within SetMeas.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
	        internal Byte[] time_ctrl_padding;
            /// <summary>
            /// Each EPTIME_3390 sits inline as 8 bytes; its own Pack = 1 layout decides how the
            /// seconds and milliseconds bytes line up.
            /// </summary>
            internal  EPTIME_3390 start_time_ep;
            internal  EPTIME_3390 stop_time_ep;
            /* 2013/6/2 レンジ値変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] vt;
            /// <summary>
            /// vt, ct and sc are each 16 bytes holding four 4-byte values, one per channel;
            /// PW3390_vt and PW3390_ct turn vt and ct into floats for the view.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] ct;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] sc;
            /// <summary>
            /// Per-channel 8-byte text forms of the VT values; PW3390_vt returns these strings, not
            /// the floats.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] vt_asc_ch1;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] vt_asc_ch2;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] vt_asc_ch3;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] vt_asc_ch4;		/* 2013/6/2変更 */
            /// <summary>
            /// Same 8-byte text layout for the CT values, returned by PW3390_ct.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ct_asc_ch1;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ct_asc_ch2;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ct_asc_ch3;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ct_asc_ch4;		/* 2013/6/2変更 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] sc_asc_ch1;		/* 2013/6/2 追記 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] sc_asc_ch2;		/* 2013/6/2 追記 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] sc_asc_ch3;		/* 2013/6/2 追記 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] sc_asc_ch4;		/* 2013/6/2 追記 */
        
            /// <summary>
            /// Raw flag returned as-is by PW3390_is_da, with no table lookup and no view update;
            /// is_motor after it is handled the same way.
            /// </summary>
            internal Byte is_da;	/*2013/7/16.追記*/
            internal Byte is_motor;	/*2013/7/16.追記*/
            /* 2013/7/5（金）個別アダプタシートの変更（1） */
            internal Byte m_sync;    /*  2013/7/5追加 */
            internal Byte m_lpf;    /*  2013/7/5追加 */
            internal Byte ma_intype;    /*  2013/7/5追加 */
            /// <summary>
            /// Filler from 389 to 392 so the 4-byte ma_cfreq starts on a multiple of four.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 3)]
            internal Byte[] ma_intype_padding;
            /// <summary>
            /// Four-byte integers read after ConvertBytesEndian; PW3390_ma_cfreqwfreq formats
            /// ma_cfreq and ma_wfreq together as one answer.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] ma_cfreq;	/*2013/7/11 追記*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] ma_wfreq;	/*2013/7/11 追記*/
            internal Byte ma_unit;    /*  2013/7/5追加 */
            internal Byte ma_range;    /*  2013/7/5追加 */
            /// <summary>
            /// Filler from 402 to 404 ahead of the 4-byte ma_sc.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] ma_range_padding;
            /// <summary>
            /// ma_sc is a 4-byte float meant for the view, and ma_sc_asc after it is the 8-byte
            /// text returned by PW3390_ma_sc_asc; ma_torque and ma_torque_asc pair up the same way.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] ma_sc;	/*2013/7/11 変更*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ma_sc_asc;	/*2013/7/11 変更*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] ma_torque;	/*2013/7/11 追記*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] ma_torque_asc;	/*2013/7/11 追記*/
            /* Bコネクタ */
            internal Byte mb_intype;    /*  2013/7/5追加 */
            internal Byte mb_unit;    /*  2013/7/5追加 */
            /// <summary>
            /// Decoded by PW3390_mb_range with m_cmd_EXTA_RANG, the same table PW3390_ma_range
            /// uses.
            /// </summary>
            internal Byte mb_range;    /*  2013/7/5追加 */
            /// <summary>
            /// Filler from 431 to 432 ahead of the 2-byte mb_ppc.
            /// </summary>
            internal Byte mb_range_padding;
            /// <summary>
            /// Two bytes read as UInt16 by PW3390_mb_ppc, followed by two filler bytes that bring
            /// the offset to 436.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] mb_ppc;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] mb_ppc_padding;
            /// <summary>
            /// Float and text pair for the B connector, used by PW3390_mb_sc_asc just as ma_sc and
            /// ma_sc_asc are used for A.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] mb_sc;	/*2013/7/11 追記*/
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
            internal Byte[] mb_sc_asc;	/*2013/7/11 追記*/
            /* 2013/7/5（金）個別アダプタシートの変更（1） 完了 */
            /* 2013/7/5（金）個別アダプタシートの変更（2） 開始 */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] freq_max;
            /// <summary>
            /// Decoded through m_cmd_EXTB_PULS_CHZ; mz_poles after it is printed as a two-digit
            /// number by PW3390_mz_poles.
            /// </summary>
            internal Byte mz_use;    /*  2013/7/5追加 */
            internal Byte mz_poles;    /*  2013/7/5追加 */
            internal Byte _as;    /*  2013/7/5追加 */
            internal Byte as_mag;    /*  2013/7/5追加 */
            /// <summary>
            /// Two bytes plus two filler bytes, ending at offset 460 within SetMeas.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] slip;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
            internal Byte[] slip_padding;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] mot_ph_ofs;
            /* 2013/7/5（金）個別アダプタシートの変更（2） 完了 */
            /* 2013/7/5（金）個別アダプタシートの変更（3） 開始 */
 	    internal  Byte da_integ_mag;	/* 2013/6/2変更 */
	    /// <summary>
	    /// da_monitor is decoded through m_cmd_OFFON; da_monitor_scale after it indexes
	    /// m_cmd_AOUT_MON_SCAL and is followed by one filler byte.
	    /// </summary>
	    internal  Byte da_monitor;	/* 2013/6/2変更 */
	    internal  Byte da_monitor_scale;	/* 2013/6/2変更 */
	    internal  Byte da_monitor_scale_padding;
	    /// <summary>
	    /// Sixteen 2-byte item codes, 32 bytes in all, split and decoded by PW3390_da_outitem.
	    /// </summary>
	    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=32)]
 	    internal  Byte[] da_outitem;	/*2013/7/3,2013/7/11 変更*/
 	    /// <summary>
 	    /// The two 12-byte blocks end the named fields of SetMeas at offset 524, before its 64
 	    /// reserved bytes.
 	    /// </summary>
 	    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
	    internal  Byte[] eta_child;	/*2013/7/3,2013/7/11 変更*/
 	    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
	    internal  Byte[] eta_mather;	/*2013/7/3,2013/7/11 変更*/
	    /* 2013/7/5（金）個別アダプタシートの変更（3） 完了 */
	    [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=64)]
            internal Byte[] reserve2;
        }
        /// <summary>
        /// セーブ用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING_SET_SAVE
        {
            /* セーブ */
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=16)]
            internal Byte[] reserve1;
            /// <summary>
            /// Output-item fields of 4, 7 or 3 bytes. Of this block, the getters in this class
            /// decode auto_save_mode, screen_shot_media, save_dir, screen_save_dir and csv_select.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] f;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] urms;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] umn;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] uac;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] udc;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ufnd;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] upkp;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] upkm;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] uthd;
            internal Byte uunb;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] irms;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] imn;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] iac;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] idc;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ifnd;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ipkp;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ipkm;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ithd;
            internal Byte iunb;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] p;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] s;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] q;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] pf;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] ph;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ihp;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ihm;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ih;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] wpp;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] wpm;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] wp;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
            internal Byte[] effi;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=3)]
            internal Byte[] loss;
            internal Byte temp;
            /* モータ計測時のみ有効 */
            internal Byte chA;
            internal Byte chB;
            internal Byte pm;
            internal Byte slip;
            internal Byte out_deg;
            internal Byte min_deg;
            internal Byte max_deg;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] uk;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] theta_uk;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] ik;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] theta_ik;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] pk;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] theta_pk;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] hduk;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=4)]
            internal Byte[] hdik;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=7)]
            internal Byte[] hdpk;
            internal Byte harm_src_freq;
            /* FFT計測有効時有 */
            internal Byte fft_peak;
            /* その他 */
            internal Byte auto_save_mode;
            internal Byte screen_shot_media;
            /// <summary>
            /// 12-byte text fields decoded with every NUL character removed by PW3390_save_dir and
            /// PW3390_screen_save_dir.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
            internal Byte[] save_dir;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst=12)]
            internal Byte[] screen_save_dir;
            internal Byte etime;
            internal Byte msec;
            /// <summary>
            /// Mapped to CSV for 0 or SSV for 1 by PW3390_csv_select; it is the last byte of
            /// SetSave, at offset 261 within it.
            /// </summary>
            internal Byte csv_select; 
	    }
        /// <summary>
        /// システム設定用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING_SET_SYS
        {
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] reserve1;
            /// <summary>
            /// The ten single-byte settings sit between two 16-byte reserve blocks; the getters
            /// decode lang, color_scheme, beep, back_light and start_page from them.
            /// </summary>
            internal Byte id;
            internal Byte cfov_indicate;
            internal Byte color_scheme;
            internal Byte start_page;
            internal Byte back_light;
            internal Byte brightness;
            internal Byte fan_on_temp;
            internal Byte beep;
            internal Byte lang;
            internal Byte temp_unit;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 16)]
            internal Byte[] reserve2;
        }
        /// <summary>
        /// バージョン情報用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct PW3390_SETTING_VERSIONINFO
        {
            /// <summary>
            /// 4-byte text decoded by PW3390_FarmVersion; the 12-byte verNo after it completes the
            /// 16-byte header.
            /// </summary>
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 4)]
            internal Byte[] Farmversion;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 12)]
            internal Byte[] verNo;
        }
        #endregion

        /// <summary>
        /// Marshaled copy of the input image. PtrToStructure gives it fresh arrays, so it shares no
        /// storage with m_binaryData_byteArray, and StructureDatatoByteArrayData serializes this
        /// struct rather than returning the byte array.
        /// </summary>
        private PW3390_SETTING m_binarydata_3390;

        /// <summary>
        /// Exposes the view object that the getters below fill while they run; a view field is
        /// loaded from the image when its getter is called, for example through
        /// GetQueryAnswerStringFromBinaryData.
        /// </summary>
        public CSettingBinaryFileDataViewClass_PW3390 binaryDataViewCls_PW3390
        {
            get { return m_binaryDataViewCls_PW3390; }
        }

        /// <summary>
        /// Lookup tables from stored codes to answer text. When a code is missing,
        /// Dictionary.TryGetValue sets its out string to null, so most getters return null for that
        /// element instead of the string.Empty they start with.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_OFFON = new Dictionary<byte, string>() { { 0, "OFF" }, { 1, "ON" } };
        /// <summary>
        /// Sensor type codes; code 11 marks a channel whose text PW3390_GetOPTInfo takes from
        /// m_cmd_CURRx_TYPE_CT9920 instead of this table.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_CURRx_TYPE = new Dictionary<byte, string>() {
            { 0, "AC50" }, { 1, "ACDC50" }, { 2, "AC20" }, { 3, "AC200" }, { 4, "ACDC200" }, { 5, "ACDC500" },
            { 6, "ACDC200" }, { 7, "AC500" }, { 8, "ACDC5" }, { 9, "ACDC1000" }, { 10, "ACDC2000" }, { 11, "CT9920" } };
        /// <summary>
        /// Indexed by sens_ct7000s_type, codes 0 to 8; PW3390_sensor uses this table for every
        /// channel.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_CURRx_TYPE_CT9920 = new Dictionary<byte, string>() {
            { 0, "CT7642" }, { 1, "CT7742" }, { 2, "CT7044" }, { 3, "CT7045" }, { 4, "CT7046" },
            { 5, "100uV/A" }, { 6, "1mV/A" }, { 7, "10mV/A" }, { 8, "100mV/A" } };
        /// <summary>
        /// Wiring codes 0 to 7 map to TYPE1 to TYPE8, so a stored 2 answers "TYPE3".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_MODE = new Dictionary<byte, string>() {
            { 0, "TYPE1" }, { 1, "TYPE2" }, { 2, "TYPE3" }, { 3, "TYPE4" }, { 4, "TYPE5" }, { 5, "TYPE6" }, { 6, "TYPE7" }, { 7, "TYPE8" } };
        /// <summary>
        /// Shared by PW3390_syncsrc, PW3390_syncharm and PW3390_m_sync.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_SOURx = new Dictionary<byte, string>() {
            { 0, "U1" }, { 1, "U2" }, { 2, "U3" }, { 3, "U4" }, { 4, "I1" }, { 5, "I2" }, { 6, "I3" }, { 7, "I4" },
            { 8, "DC50ms" }, { 9, "DC100ms" }, { 10, "EXT" }, { 11, "SLAVE" } };
        /// <summary>
        /// Voltage range codes 0 to 7; a stored 5 answers "300.00".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_VOLTx_RANG = new Dictionary<byte, string>() {
            { 0, "6.00" }, { 1, "15.00" }, { 2, "30.00" }, { 3, "60.00" }, { 4, "150.00" }, { 5, "300.00" }, { 6, "600.00" }, { 7, "1500.00" } };
        /// <summary>
        /// Keys start at 10, not 0, so an irange_out code below 10 or above 34 has no entry and
        /// yields null.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_CURRx_RANG = new Dictionary<byte, string>() {
            { 10, "0.10" }, { 11, "0.20" }, { 12, "0.40" }, { 13, "0.50" }, { 14, "0.80" }, { 15, "1.00" }, { 16, "2.00" },
            { 17, "4.00" }, { 18, "5.00" }, { 19, "8.00" }, { 20, "10.00" }, { 21, "20.00" }, { 22, "40.00" }, { 23, "50.00" },
            { 24, "80.00" }, { 25, "100.00" }, { 26, "200.00" }, { 27, "400.00" }, { 28, "500.00" }, { 29, "800.00" },
            { 30, "1000.00" }, { 31, "2000.00" }, { 32, "4000.00" }, { 33, "8000.00" }, { 34, "20000.00" } };
        /// <summary>
        /// Filter codes 0 to 3; 0 answers "OFF".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_LPFx = new Dictionary<byte, string>() { { 0, "OFF" }, { 1, "100kHz" }, { 2, "5kHz" }, { 3, "500Hz" } };
        protected Dictionary<byte, string> m_cmd_INTEG_MODEx = new Dictionary<byte, string>() { { 0, "RMS" }, { 1, "DC" } };
        protected Dictionary<byte, string> m_cmd_FREQ_SOURx = new Dictionary<byte, string>() { { 0, "U" }, { 1, "I" } };
        /// <summary>
        /// Codes 0 to 5 for the lower frequency limit, answered for ":FREQ:LOW"; a stored 3 gives
        /// "5Hz".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_FREQ_LOW = new Dictionary<byte, string>() {
            { 0, "0.5Hz" }, { 1, "1Hz" }, { 2, "2Hz" }, { 3, "5Hz" }, { 4, "10Hz" }, { 5, "20Hz" } };
        protected Dictionary<byte, string> m_cmd_HARM_THD = new Dictionary<byte, string>() { { 0, "F" }, { 1, "R" } };
        protected Dictionary<byte, string> m_cmd_OPER = new Dictionary<byte, string>() { { 0, "TYPE1" }, { 1, "TYPE2" } };
        protected Dictionary<byte, string> m_cmd_CALCx_PIN = new Dictionary<byte, string>() {
            { 0, "P1" }, { 1, "P2" }, { 2, "P3" }, { 3, "P4" }, { 4, "P12" }, { 5, "P34" }, { 6, "P123" }, { 7, "Pm" } };
        /// <summary>
        /// Same entries as m_cmd_CALCx_PIN, kept as a separate table for the output side.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_CALCx_POUT = new Dictionary<byte, string>() {
            { 0, "P1" }, { 1, "P2" }, { 2, "P3" }, { 3, "P4" }, { 4, "P12" }, { 5, "P34" }, { 6, "P123" }, { 7, "Pm" } };
        /// <summary>
        /// Sampling codes 0 to 7; 0 gives "500kS".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_FFT_SAMP = new Dictionary<byte, string>() {
            { 0, "500kS" }, { 1, "250kS" }, { 2, "125kS" }, { 3, "100kS" }, { 4, "50kS" }, { 5, "25kS" }, { 6, "20kS" }, { 7, "10kS" } };
        /// <summary>
        /// FFT point codes 0 to 5; a stored 3 gives "10000".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_FFT_POIN = new Dictionary<byte, string>() {
            { 0, "1000" }, { 1, "2000" }, { 2, "5000" }, { 3, "10000" }, { 4, "20000" }, { 5, "50000" } };
        /// <summary>
        /// Codes 0 to 10 for the lower FFT limit in 1KHz steps.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_FFT_LOW = new Dictionary<byte, string>() {
            { 0, "0KHz" }, { 1, "1KHz" }, { 2, "2KHz" }, { 3, "3KHz" }, { 4, "4KHz" }, { 5, "5KHz" },
            { 6, "6KHz" }, { 7, "7KHz" }, { 8, "8KHz" }, { 9, "9KHz" }, { 10, "10KHz" } };
        protected Dictionary<byte, string> m_cmd_FFT_ITEM = new Dictionary<byte, string>() { { 0, "CH1" }, { 1, "CH2" }, { 2, "CH3" }, { 3, "CH4" } };
        /// <summary>
        /// Averaging codes 0 to 5, with 0 meaning OFF.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_AVE_MODE = new Dictionary<byte, string>() {
            { 0, "OFF" }, { 1, "FAST" }, { 2, "MID" }, { 3, "SLOW" }, { 4, "SLOW2" }, { 5, "SLOW3" } };
        protected Dictionary<byte, string> m_cmd_FILT = new Dictionary<byte, string>() { { 0, "WEAK" }, { 1, "STRONG" }, { 2, "OFF" } };
        protected Dictionary<byte, string> m_cmd_AUTO = new Dictionary<byte, string>() { { 0, "NARROW" }, { 1, "WIDE" } };
        /// <summary>
        /// Codes 0 to 14 are intervals from 50ms to 60min, and 15 is OFF.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_INTER = new Dictionary<byte, string>() {
            { 0, "50ms" }, { 1, "100ms" }, { 2, "200ms" }, { 3, "500ms" }, { 4, "1s" }, { 5, "5s" }, { 6, "10s" }, { 7, "15s" },
            { 8, "30s" }, { 9, "1min" }, { 10, "5min" }, { 11, "10min" }, { 12, "15min" }, { 13, "30min" }, { 14, "60min" }, { 15, "OFF" } };
        protected Dictionary<byte, string> m_cmd_SYNC_CONT = new Dictionary<byte, string>() { { 0, "SLAVE" }, { 1, "MASTER" } };
        protected Dictionary<byte, string> m_cmd_SYNC_EVEN = new Dictionary<byte, string>() { { 0, "HOLD" }, { 1, "SAVE" }, { 2, "COPY" } };
        protected Dictionary<byte, string> m_cmd_SAVE_MEDI = new Dictionary<byte, string>() { { 0, "MEMORY" }, { 1, "CARD" } };
        protected Dictionary<byte, string> m_cmd_LANG = new Dictionary<byte, string>() { { 0, "JAPANESE" }, { 1, "ENGLISH" }, { 2, "CHINESE" } };
        protected Dictionary<byte, string> m_cmd_DISP_SET_COL = new Dictionary<byte, string>() {
            { 0, "COLOR1" }, { 1, "COLOR2" }, { 2, "COLOR3" }, { 3, "COLOR4" }, { 4, "COLOR5" } };
        /// <summary>
        /// Codes 0 and 1 are OFF and ON, and 2 to 6 are timeouts.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_BACK = new Dictionary<byte, string>() {
            { 0, "OFF" }, { 1, "ON" }, { 2, "1min" }, { 3, "5min" }, { 4, "10min" }, { 5, "30min" }, { 6, "60min" } };
        protected Dictionary<byte, string> m_cmd_DISP_SET_STAR = new Dictionary<byte, string>() { { 0, "WIRING" }, { 1, "BACKUP" } };
        protected Dictionary<byte, string> m_cmd_ZERO = new Dictionary<byte, string>() { { 0, "OFF" }, { 1, "0.1%" }, { 2, "0.5%" } };
        /// <summary>
        /// Separator code for saved output, read by PW3390_csv_select.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_SAVE_SEP = new Dictionary<byte, string>() { { 0, "CSV" }, { 1, "SSV" } };
        protected Dictionary<byte, string> m_cmd_EXTA_SLIP = new Dictionary<byte, string>() { { 0, "f1" }, { 1, "f2" }, { 2, "f3" }, { 3, "f4" } };
        /// <summary>
        /// Shared by PW3390_ma_range and PW3390_mb_range: 0, 1 and 2 give "1", "5" and "10".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_EXTA_RANG = new Dictionary<byte, string>() { { 0, "1" }, { 1, "5" }, { 2, "10" } };
        /// <summary>
        /// Code 0 maps to the empty string, so a stored 0 yields "", which differs from the null an
        /// unknown code yields.
        /// </summary>
        protected Dictionary<byte, string> m_cmd_EXTA_UNIT = new Dictionary<byte, string>() {
            { 0, "" }, { 1, "V" }, { 2, "Nm" }, { 3, "mNm" }, { 4, "kNm" }, { 5, "kgfm" }, { 6, "kgfcm" }, { 7, "rpm" }, { 8, "Hz" } };
        /// <summary>
        /// Keyed by the frequency value itself (100, 500, 1000, 5000) rather than by a small code.
        /// </summary>
        protected Dictionary<int, string> m_cmd_EXTB_PULS_FREQQ = new Dictionary<int, string>() {
            { 100, "100Hz" }, { 500, "500Hz" }, { 1000, "1kHz" }, { 5000, "5kHz" } };
        protected Dictionary<byte, string> m_cmd_EXTB_PULS_CHZ = new Dictionary<byte, string>() { { 0, "OFF" }, { 1, "ON" }, { 2, "BPHASE" } };
        /// <summary>
        /// Also keyed by frequency; PW3390_freq_max looks up the whole 4-byte integer from freq_max
        /// here, so 1000 gives "1kHz" and 2000 finds no entry.
        /// </summary>
        protected Dictionary<int, string> m_cmd_AOUT_FREQ = new Dictionary<int, string>() {
            { 100, "100Hz" }, { 500, "500Hz" }, { 1000, "1kHz" }, { 5000, "5kHz" } };
        /// <summary>
        /// Integration scale codes 0 to 10; 0 gives "1/10" and 10 gives "10000".
        /// </summary>
        protected Dictionary<byte, string> m_cmd_AOUT_INTEG = new Dictionary<byte, string>() {
            { 0, "1/10" }, { 1, "1/2" }, { 2, "1" }, { 3, "5" }, { 4, "10" }, { 5, "50" },
            { 6, "100" }, { 7, "500" }, { 8, "1000" }, { 9, "5000" }, { 10, "10000" } };
        protected Dictionary<byte, string> m_cmd_AOUT_MON_SCAL = new Dictionary<byte, string>() { { 0, "1" }, { 1, "2" } };
        /// <summary>
        /// Keyed by short to match the Int16 codes PW3390_da_outitem reads. Keys 19 to 21, 60 to 62
        /// and 130 map to the empty string, which shows up as an empty field between commas in the
        /// answer.
        /// </summary>
        protected Dictionary<short, string> m_cmd_AOUT_ITEM = new Dictionary<short, string>() {
            { 0, "OFF" },
            { 1, "Urms1" }, { 2, "Urms2" }, { 3, "Urms3" }, { 4, "Urms4" }, { 5, "Urms12" }, { 6, "Urms34" }, { 7, "Urms123" },
            { 8, "Umn1" }, { 9, "Umn2" }, { 10, "Umn3" }, { 11, "Umn4" }, { 12, "Umn12" }, { 13, "Umn34" }, { 14, "Umn123" },
            { 15, "Uac1" }, { 16, "Uac2" }, { 17, "Uac3" }, { 18, "Uac4" }, { 19, "" }, { 20, "" }, { 21, "" },
            { 22, "Udc1" }, { 23, "Udc2" }, { 24, "Udc3" }, { 25, "Udc4" },
            { 26, "Ufnd1" }, { 27, "Ufnd2" }, { 28, "Ufnd3" }, { 29, "Ufnd4" },
            { 30, "PUpk1" }, { 31, "PUpk2" }, { 32, "PUpk3" }, { 33, "PUpk4" },
            { 34, "MUpk1" }, { 35, "MUpk2" }, { 36, "MUpk3" }, { 37, "MUpk4" },
            { 38, "Uthd1" }, { 39, "Uthd2" }, { 40, "Uthd3" }, { 41, "Uthd4" },
            { 42, "Irms1" }, { 43, "Irms2" }, { 44, "Irms3" }, { 45, "Irms4" }, { 46, "Irms12" }, { 47, "Irms34" }, { 48, "Irms123" },
            { 49, "Imn1" }, { 50, "Imn2" }, { 51, "Imn3" }, { 52, "Imn4" }, { 53, "Imn12" }, { 54, "Imn34" }, { 55, "Imn123" },
            { 56, "Iac1" }, { 57, "Iac2" }, { 58, "Iac3" }, { 59, "Iac4" }, { 60, "" }, { 61, "" }, { 62, "" },
            { 63, "Idc1" }, { 64, "Idc2" }, { 65, "Idc3" }, { 66, "Idc4" },
            { 67, "Ifnd1" }, { 68, "Ifnd2" }, { 69, "Ifnd3" }, { 70, "Ifnd4" },
            { 71, "PIpk1" }, { 72, "PIpk2" }, { 73, "PIpk3" }, { 74, "PIpk4" },
            { 75, "MIpk1" }, { 76, "MIpk2" }, { 77, "MIpk3" }, { 78, "MIpk4" },
            { 79, "Ithd1" }, { 80, "Ithd2" }, { 81, "Ithd3" }, { 82, "Ithd4" },
            { 83, "P1" }, { 84, "P2" }, { 85, "P3" }, { 86, "P4" }, { 87, "P12" }, { 88, "P34" }, { 89, "P123" },
            { 90, "Q1" }, { 91, "Q2" }, { 92, "Q3" }, { 93, "Q4" }, { 94, "Q12" }, { 95, "Q34" }, { 96, "Q123" },
            { 97, "S1" }, { 98, "S2" }, { 99, "S3" }, { 100, "S4" }, { 101, "S12" }, { 102, "S34" }, { 103, "S123" },
            { 104, "PF1" }, { 105, "PF2" }, { 106, "PF3" }, { 107, "PF4" }, { 108, "PF12" }, { 109, "PF34" }, { 110, "PF123" },
            { 111, "DEG1" }, { 112, "DEG2" }, { 113, "DEG3" }, { 114, "DEG4" }, { 115, "DEG12" }, { 116, "DEG34" }, { 117, "DEG123" },
            { 118, "FREQ1" }, { 119, "FREQ2" }, { 120, "FREQ3" }, { 121, "FREQ4" },
            { 122, "Eff1" }, { 123, "Eff2" }, { 124, "Eff3" },
            { 125, "Loss1" }, { 126, "Loss2" }, { 127, "Loss3" },
            { 128, "UUNB123" }, { 129, "IUNB123" }, { 130, "" },
            { 131, "ExtA" }, { 132, "ExtB" }, { 133, "Pm" }, { 134, "Slip" },
            { 135, "PIH1" }, { 136, "PIH2" }, { 137, "PIH3" }, { 138, "PIH4" },
            { 139, "MIH1" }, { 140, "MIH2" }, { 141, "MIH3" }, { 142, "MIH4" },
            { 143, "IH1" }, { 144, "IH2" }, { 145, "IH3" }, { 146, "IH4" },
            { 147, "PWP1" }, { 148, "PWP2" }, { 149, "PWP3" }, { 150, "PWP4" }, { 151, "PWP12" }, { 152, "PWP34" }, { 153, "PWP123" },
            { 154, "MWP1" }, { 155, "MWP2" }, { 156, "MWP3" }, { 157, "MWP4" }, { 158, "MWP12" }, { 159, "MWP34" }, { 160, "MWP123" },
            { 161, "WP1" }, { 162, "WP2" }, { 163, "WP3" }, { 164, "WP4" }, { 165, "WP12" }, { 166, "WP34" }, { 167, "WP123" },
            { 168, "HU1P" }, { 169, "HU2P" }, { 170, "HU3P" }, { 171, "HU4P" },
            { 172, "HI1P" }, { 173, "HI2P" }, { 174, "HI3P" }, { 175, "HI4P" },
            { 176, "Urf1" }, { 177, "Urf2" }, { 178, "Urf3" }, { 179, "Urf4" },
            { 180, "Irf1" }, { 181, "Irf2" }, { 182, "Irf3" }, { 183, "Irf4" } };

        /// <summary>
        /// Created with the object; the byte-array constructor replaces it with another new
        /// instance, while the copy constructor keeps this one.
        /// </summary>
        protected CSettingBinaryFileDataViewClass_PW3390 m_binaryDataViewCls_PW3390 = new CSettingBinaryFileDataViewClass_PW3390();

#region 式を見ながらコード作ろう
        /// <summary>
        /// Builds from a raw image. The array must hold at least the 1272 bytes that Marshal.SizeOf
        /// reports for PW3390_SETTING, because InitializeBinaryFileData reads that many from its
        /// start.
        /// </summary>
        public CSettingBinaryFileData_PW3390(Byte[] _binaryDataByteArray) : base()
        {
            // Copies the caller's bytes so later changes to their array do not reach
            // m_binaryData_byteArray.
            m_binaryData_byteArray = new Byte[_binaryDataByteArray.Length];
            Array.Copy(_binaryDataByteArray, this.m_binaryData_byteArray, _binaryDataByteArray.Length);
            // Has to run after the copy, since it marshals from m_binaryData_byteArray.
            InitializeBinaryFileData();
            // Replaces the view object the field initializer made; no getter has run yet, so
            // nothing stored in the old one is lost.
            m_binaryDataViewCls_PW3390 = new CSettingBinaryFileDataViewClass_PW3390();
        }

        /// <summary>
        /// Copy constructor. The argument is cast to CSettingBinaryFileData_PW3390, so another
        /// subclass throws InvalidCastException and null throws NullReferenceException on the
        /// member access; only the byte array is taken over, and the struct is marshaled again from
        /// the copy.
        /// </summary>
        public CSettingBinaryFileData_PW3390(CSettingBinaryFileData souceData) : base()
        {
            m_binaryData_byteArray = new Byte[((CSettingBinaryFileData_PW3390)souceData).m_binaryData_byteArray.Length];
            Array.Copy(((CSettingBinaryFileData_PW3390)souceData).m_binaryData_byteArray, this.m_binaryData_byteArray, ((CSettingBinaryFileData_PW3390)souceData).m_binaryData_byteArray.Length);
            // Rebuilds m_binarydata_3390 from the copied bytes; the view object stays the one from
            // the field initializer.
            InitializeBinaryFileData();
        }

        /// <summary>
        /// Marshals the copied image into m_binarydata_3390, reading Marshal.SizeOf(PW3390_SETTING)
        /// bytes from the first byte of the array, 1272 by the layout above.
        /// </summary>
        protected override void InitializeBinaryFileData()
        {
            // Pinning stops the garbage collector from moving the array while its raw address is
            // in use.
            GCHandle hGC = GCHandle.Alloc(this.m_binaryData_byteArray, GCHandleType.Pinned);
            // PtrToStructure builds new managed arrays for every ByValArray field, each exactly
            // SizeConst long, so later GetLength(0) calls see 4 for the per-channel arrays, 3 for
            // pin and pout, 32 for da_outitem.
            m_binarydata_3390 = (PW3390_SETTING)Marshal.PtrToStructure( hGC.AddrOfPinnedObject(), typeof(PW3390_SETTING));
            // Released right away; the struct's arrays are separate copies and do not depend on
            // the pinned buffer.
            hGC.Free();

        }
        /// <summary>
        /// Serializes m_binarydata_3390 into a new array laid out like PW3390_SETTING; bytes past
        /// the struct size in the input array are not carried over.
        /// </summary>
        internal override Byte[] StructureDatatoByteArrayData()
        {
            // Size comes from the struct layout, not from the length of m_binaryData_byteArray.
            Byte[] bytes = new Byte[Marshal.SizeOf(this.m_binarydata_3390)];
            GCHandle hGC = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            try
            {
                // fDeleteOld is false because the destination is a fresh managed array with no
                // earlier marshaled content to release.
                Marshal.StructureToPtr(this.m_binarydata_3390, hGC.AddrOfPinnedObject(), false);
            }
            finally
            {
                // In finally so the pin is released even if marshaling throws.
                hGC.Free();
            }

            // The caller receives a new array; later calls produce another one.
            return bytes;
        }

        /// <summary>
        /// Answers one query by running the matching property getter and returning a one-element
        /// array. Patterns containing {0} are matched as literal text, so the caller passes the
        /// template and selects the channel through sub_index_x. Returns false with retString still
        /// null when no case matches.
        /// </summary>
        internal override bool GetQueryAnswerStringFromBinaryData(int sub_index_x, int sub_index_y, string strQueryString, string strQueryStringLong, out string[] retString)
        {
            bool bfnd = false;
            retString = null;
            // Each case calls a getter that decodes the whole field, so besides producing the
            // answer it refreshes the matching fields of the view object.
            switch (strQueryString)
            {
                // sub_index_x, not the digit in the query text, chooses the element; values
                // outside 0 to 3 throw IndexOutOfRangeException from the four-element result.
                case ":CURR1:TYPE":
                case ":CURR2:TYPE":
                case ":CURR3:TYPE":
                case ":CURR4:TYPE":
                    retString = new string[1];
                    // Uses PW3390_sensor, which takes each channel's text from sens_ct7000s_type,
                    // not PW3390_GetOPTInfo.
                    retString[0] = this.PW3390_sensor[sub_index_x];
                    break;
                case ":CURR1:CORR":
                case ":CURR2:CORR":
                case ":CURR3:CORR":
                case ":CURR4:CORR":
                    retString = new string[1];
                    retString[0] = this.PW3390_sens_phase_correct[sub_index_x];
                    break;
                case ":CURR1:FREQ":
                case ":CURR2:FREQ":
                case ":CURR3:FREQ":
                case ":CURR4:FREQ":
                    retString = new string[1];
                    // Both the kHz and the degree answers are the stripped text fields, not
                    // numbers.
                    retString[0] = this.PW3390_spc_khz_asc[sub_index_x];
                    break;
                case ":CURR1:DEGR":
                case ":CURR2:DEGR":
                case ":CURR3:DEGR":
                case ":CURR4:DEGR":
                    retString = new string[1];
                    retString[0] = this.PW3390_spc_deg_asc[sub_index_x];
                    break;
                case ":MODE":
                    retString = new string[1];
                    retString[0] = this.PW3390_wiring;
                    break;
                // Example: ":SOUR{0}" with sub_index_x 1 returns the text for syncsrc[1]; a stored
                // 4 there answers "I1".
                case ":SOUR{0}":
                    retString = new string[1];
                    retString[0] = this.PW3390_syncsrc[sub_index_x];
                    break;
                case ":VOLT{0}:AUTO":
                    retString = new string[1];
                    retString[0] = this.PW3390_uauto[sub_index_x];
                    break;
                case ":VOLT{0}:RANG":
                    retString = new string[1];
                    retString[0] = this.PW3390_urange[sub_index_x];
                    break;
                case ":VOLT{0}:MEAN":
                    retString = new string[1];
                    retString[0] = this.PW3390_urect[sub_index_x];
                    break;
                case ":SCAL{0}:VT":
                    retString = new string[1];
                    // Returns the text form of the VT value; the float form only goes into the
                    // view.
                    retString[0] = this.PW3390_vt[sub_index_x];
                    break;
                case ":CURR{0}:AUTO":
                    retString = new string[1];
                    retString[0] = this.PW3390_iauto[sub_index_x];
                    break;
                case ":CURR{0}:RANG":
                    retString = new string[1];
                    // Answers from irange_out through m_cmd_CURRx_RANG.
                    retString[0] = this.PW3390_irange[sub_index_x];
                    break;
                case ":CURR{0}:MEAN":
                    retString = new string[1];
                    retString[0] = this.PW3390_irect[sub_index_x];
                    break;
                case ":SCAL{0}:CT":
                    retString = new string[1];
                    retString[0] = this.PW3390_ct[sub_index_x];
                    break;
                case ":LPF{0}":
                    retString = new string[1];
                    // Answers from u_lpf; the same getter also copies i_lpf into the view.
                    retString[0] = this.PW3390_lpf[sub_index_x];
                    break;
                case ":INTEG:MODE{0}":
                    retString = new string[1];
                    retString[0] = this.PW3390_integ_type[sub_index_x];
                    break;
                case ":FREQ:SOUR{0}":
                    retString = new string[1];
                    retString[0] = this.PW3390_freq_ui[sub_index_x];
                    break;
                case ":FREQ:LOW":
                    retString = new string[1];
                    retString[0] = this.PW3390_lower_freq;
                    break;
                case ":HARM:SOUR":
                    retString = new string[1];
                    retString[0] = this.PW3390_syncharm;
                    break;
                case ":HARM:THD":
                    retString = new string[1];
                    retString[0] = this.PW3390_thd_fr;
                    break;
                case ":DELT":
                    retString = new string[1];
                    retString[0] = this.PW3390_is_deltay;
                    break;
                case ":OPER":
                    retString = new string[1];
                    retString[0] = this.PW3390_op_exp;
                    break;
                case ":CALC{0}:PIN":
                    retString = new string[1];
                    // pin and pout have three entries, so sub_index_x must be 0 to 2 for these two
                    // cases.
                    retString[0] = this.PW3390_pin[sub_index_x];
                    break;
                case ":CALC{0}:POUT":
                    retString = new string[1];
                    retString[0] = this.PW3390_pout[sub_index_x];
                    break;
                case ":FFT:SAMP":
                    retString = new string[1];
                    retString[0] = this.PW3390_fft_secdiv;
                    break;
                case ":FFT:POIN":
                    retString = new string[1];
                    retString[0] = this.PW3390_fft_point;
                    break;
                case ":FFT:LOW":
                    retString = new string[1];
                    retString[0] = this.PW3390_fft_bottom;
                    break;
                case ":FFT:ITEM":
                    retString = new string[1];
                    retString[0] = this.PW3390_fft_ch;
                    break;
                case ":FFT:WIND":
                    retString = new string[1];
                    retString[0] = this.PW3390_fft_window;
                    break;
                case ":AVE:MODE":
                    retString = new string[1];
                    retString[0] = this.PW3390_average;
                    break;
                case ":FILT":
                    retString = new string[1];
                    retString[0] = this.PW3390_zcfilt;
                    break;
                case ":AUTO":
                    retString = new string[1];
                    retString[0] = this.PW3390_auto_type;
                    break;
                case ":INTER":
                    retString = new string[1];
                    retString[0] = this.PW3390_interval;
                    break;
                case ":TIME:CONT":
                    retString = new string[1];
                    retString[0] = this.PW3390_timer;
                    break;
                case ":TIME:TIME":
                    retString = new string[1];
                    // Answer has the form hhhh,mm,ss built by PW3390_timer_val.
                    retString[0] = this.PW3390_timer_val;
                    break;
                case ":STIM:CONT":
                    retString = new string[1];
                    retString[0] = this.PW3390_time_ctrl;
                    break;
                case ":STIM:STAR":
                    retString = new string[1];
                    // Start and stop answers are year,month,day,hour,minute strings; seconds and
                    // milliseconds are not part of them.
                    retString[0] = this.PW3390_start_time_ep;
                    break;
                case ":STIM:STOP":
                    retString = new string[1];
                    retString[0] = this.PW3390_stop_time_ep;
                    break;
                case ":SYNC:CONT":
                    retString = new string[1];
                    retString[0] = this.PW3390_is_master;
                    break;
                case ":SYNC:EVEN":
                    retString = new string[1];
                    retString[0] = this.PW3390_event_type;
                    break;
                case ":SAVE:MEDI":
                    retString = new string[1];
                    retString[0] = this.PW3390_screen_shot_media;
                    break;
                case ":SAVE:FOLD":
                    retString = new string[1];
                    retString[0] = this.PW3390_screen_save_dir;
                    break;
                case ":CARD:AUTO:SAVE":
                    retString = new string[1];
                    retString[0] = this.PW3390_auto_save_mode;
                    break;
                case ":SAVE:AUTO:FOLD":
                    retString = new string[1];
                    retString[0] = this.PW3390_save_dir;
                    break;
                case ":LANG":
                    retString = new string[1];
                    retString[0] = this.PW3390_lang;
                    break;
                case ":DISP:SET:COL":
                    retString = new string[1];
                    retString[0] = this.PW3390_color_scheme;
                    break;
                case ":BEEP":
                    retString = new string[1];
                    retString[0] = this.PW3390_beep;
                    break;
                case ":BACK":
                    retString = new string[1];
                    retString[0] = this.PW3390_back_light;
                    break;
                case ":DISP:SET:STAR":
                    retString = new string[1];
                    retString[0] = this.PW3390_start_page;
                    break;
                case ":ZERO":
                    retString = new string[1];
                    retString[0] = this.PW3390_zsp_level;
                    break;
                case ":SAVE:SEP":
                    retString = new string[1];
                    retString[0] = this.PW3390_csv_select;
                    break;
                case ":EXTA:SOUR":
                    retString = new string[1];
                    retString[0] = this.PW3390_m_sync;
                    break;
                case ":EXTA:LPF":
                    retString = new string[1];
                    retString[0] = this.PW3390_m_lpf;
                    break;
                case ":EXTA:SLIP":
                    retString = new string[1];
                    retString[0] = this.PW3390_slip;
                    break;
                case ":EXTA:FREQ":
                    retString = new string[1];
                    // Answers with the OFF/ON text of ma_intype.
                    retString[0] = this.PW3390_ma_intype;
                    break;
                case ":EXTA:SCAL":
                    retString = new string[1];
                    // Scale and torque answers are the stored text, not the float fields.
                    retString[0] = this.PW3390_ma_sc_asc;
                    break;
                case ":EXTA:UNIT":
                    retString = new string[1];
                    retString[0] = this.PW3390_ma_unit;
                    break;
                case ":EXTA:FREQ:TORQ":
                    retString = new string[1];
                    retString[0] = this.PW3390_ma_torque_asc;
                    break;
                case ":EXTA:FREQ:RANG":
                    retString = new string[1];
                    // Both frequencies come back in one string, for example "01000,00500".
                    retString[0] = this.PW3390_ma_cfreqwfreq;
                    break;
                case ":EXTB:PULS":
                    retString = new string[1];
                    retString[0] = this.PW3390_mb_intype;
                    break;
                case ":EXTB:RANG":
                    retString = new string[1];
                    retString[0] = this.PW3390_mb_range;
                    break;
                case ":EXTB:SCAL":
                    retString = new string[1];
                    retString[0] = this.PW3390_mb_sc_asc;
                    break;
                case ":EXTB:UNIT":
                    retString = new string[1];
                    retString[0] = this.PW3390_mb_unit;
                    break;
                case ":EXTB:PULS:FREQ":
                    retString = new string[1];
                    // ":EXTB:PULS:FREQ" here and ":AOUT:FREQ" below both answer from freq_max
                    // through m_cmd_AOUT_FREQ.
                    retString[0] = this.PW3390_freq_max;
                    break;
                case ":EXTB:PULS:NUMB":
                    retString = new string[1];
                    // Five-digit zero-padded pulse count from mb_ppc.
                    retString[0] = this.PW3390_mb_ppc;
                    break;
                case ":EXTB:PULS:MOT":
                    retString = new string[1];
                    retString[0] = this.PW3390_mz_poles;
                    break;
                case ":EXTB:PULS:CHZ":
                    retString = new string[1];
                    retString[0] = this.PW3390_mz_use;
                    break;
                case ":AOUT:MON":
                    retString = new string[1];
                    retString[0] = this.PW3390_da_monitor;
                    break;
                case ":AOUT:FREQ":
                    retString = new string[1];
                    retString[0] = this.PW3390_freq_max;
                    break;
                case ":AOUT:INTEG":
                    retString = new string[1];
                    retString[0] = this.PW3390_da_integ_mag;
                    break;
                case ":AOUT:MON:SCAL":
                    retString = new string[1];
                    retString[0] = this.PW3390_da_monitor_scale;
                    break;
                case ":AOUT:ITEM":
                    retString = new string[1];
                    // Answer is one comma-separated list of sixteen item names, not one element
                    // per item.
                    retString[0] = this.PW3390_da_outitem;
                    break;
            }
            // True whenever a case ran, even if the element is null because a code had no table
            // entry.
            bfnd = (retString != null);
            return bfnd;
        }

        /// <summary>
        /// Describes each channel's sensor for option info. Code 11 in sensor[i] sends the lookup
        /// to m_cmd_CURRx_TYPE_CT9920 with sens_ct7000s_type[i]; any other code goes through
        /// m_cmd_CURRx_TYPE. Example: sensor {0, 11, 3, 3} with sens_ct7000s_type[1] = 6 gives
        /// {"AC50", "1mV/A", "AC200", "AC200"}. Unlike the other getters, this one writes nothing
        /// into the view object.
        /// </summary>
        public override string[] PW3390_GetOPTInfo
        {
            get {
                // Result length follows the marshaled array, four entries.
                string[] ssens = new string[m_binarydata_3390.SetMeas.sensor.GetLength(0)];

                if (m_binarydata_3390.SetMeas.sensor != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.sensor.GetLength(0);i++)
                    {
                        string ssSens = string.Empty;
                        if (m_binarydata_3390.SetMeas.sensor[i] == (byte)11)
                        {//CT9920
                            if (m_binarydata_3390.SetMeas.sens_ct7000s_type != null)
                            {
                                // A type code with no entry leaves this element null.
                                this.m_cmd_CURRx_TYPE_CT9920.TryGetValue(m_binarydata_3390.SetMeas.sens_ct7000s_type[i], out ssSens);
                                ssens[i] = ssSens;
                            }
                        }
                        else
                        {
                            // Any sensor code other than 11 is looked up here; a code with no
                            // entry leaves the element null.
                            this.m_cmd_CURRx_TYPE.TryGetValue(m_binarydata_3390.SetMeas.sensor[i], out ssSens);
                            ssens[i] = ssSens;
                        }
                    }
                }
                return ssens; }
        }

        /// <summary>
        /// Per-channel sensor text for the ":CURRn:TYPE" queries. Every channel's text comes from
        /// sens_ct7000s_type through m_cmd_CURRx_TYPE_CT9920, whatever its sensor code; sensor[i]
        /// is only copied into the view next to the type byte.
        /// </summary>
        public override string[] PW3390_sensor
        {
            get{
                string[] ssens = new string[m_binarydata_3390.SetMeas.sensor.GetLength(0)];
                if (m_binarydata_3390.SetMeas.sensor != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.sensor.GetLength(0);i++)
                    {
                        string ssSens = string.Empty;
                        // Whether anything is filled depends on the type array; when it exists,
                        // every element gets a lookup result.
                        if (m_binarydata_3390.SetMeas.sens_ct7000s_type != null)
                        {
                            this.m_cmd_CURRx_TYPE_CT9920.TryGetValue(m_binarydata_3390.SetMeas.sens_ct7000s_type[i], out ssSens);
                            ssens[i] = ssSens;

                            if (m_binaryDataViewCls_PW3390 != null)
                            {
                                // The view receives the raw codes at the same index, not the text.
                                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.sensor[i] = m_binarydata_3390.SetMeas.sensor[i];
                                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.sens_ct7000s_type[i] = m_binarydata_3390.SetMeas.sens_ct7000s_type[i];
                            }

                        }
                    }
                }
                return (ssens);
                        }
        }
        /// <summary>
        /// OFF/ON text for each channel's phase-correction flag, with the raw byte copied into the
        /// view; values other than 0 and 1 give null.
        /// </summary>
        public override string[] PW3390_sens_phase_correct
        {
            get {
                string[] ssens_phase_correct = new string[m_binarydata_3390.SetMeas.sens_phase_correct.GetLength(0)];
                if (m_binarydata_3390.SetMeas.sens_phase_correct != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.sens_phase_correct.GetLength(0); i++)
                    {
                        string ssSens = string.Empty;
                        this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.sens_phase_correct[i], out ssSens);
                        ssens_phase_correct[i] = ssSens;

                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.sens_phase_correct[i] 
                                = m_binarydata_3390.SetMeas.sens_phase_correct[i];
                        }
                    }
                }
                return  ssens_phase_correct; }
        }
        /// <summary>
        /// Four per-channel texts decoded from fixed 8-byte fields. The encoding comes from
        /// CCommTarget.GetEncodeForFileOutput(false), and every NUL character is removed, so a
        /// field holding "1.000" followed by three zero bytes becomes "1.000".
        /// </summary>
        public override string[] PW3390_spc_khz_asc {
            get {
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                string[] ssSPC_KHz   = new string[]{
                    enc.GetString(m_binarydata_3390.SetMeas.spc_khz_asc_ch1).Replace("\0",""),
                    enc.GetString(m_binarydata_3390.SetMeas.spc_khz_asc_ch2).Replace("\0",""),
                    enc.GetString(m_binarydata_3390.SetMeas.spc_khz_asc_ch3).Replace("\0",""),
                    enc.GetString(m_binarydata_3390.SetMeas.spc_khz_asc_ch4).Replace("\0","")}; 

                // The view stores the decoded strings here, not raw bytes, one per channel.
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_khz_asc[0] = ssSPC_KHz[0];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_khz_asc[1] = ssSPC_KHz[1];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_khz_asc[2] = ssSPC_KHz[2];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_khz_asc[3] = ssSPC_KHz[3];
                }

                return ssSPC_KHz;
            }
        }
        /// <summary>
        /// Same decoding as PW3390_spc_khz_asc applied to the 7-byte degree fields.
        /// </summary>
        public override string[] PW3390_spc_deg_asc { 
            get {
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                string[] ssSPC_DEG = new string[]{
                enc.GetString(m_binarydata_3390.SetMeas.spc_deg_asc_ch1).Replace("\0",""),
                enc.GetString(m_binarydata_3390.SetMeas.spc_deg_asc_ch2).Replace("\0",""),
                enc.GetString(m_binarydata_3390.SetMeas.spc_deg_asc_ch3).Replace("\0",""),
                enc.GetString(m_binarydata_3390.SetMeas.spc_deg_asc_ch4).Replace("\0","")}; 

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_deg_asc[0] = ssSPC_DEG[0];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_deg_asc[1] = ssSPC_DEG[1];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_deg_asc[2] = ssSPC_DEG[2];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.spc_deg_asc[3] = ssSPC_DEG[3];
                }
                return ssSPC_DEG; }
        }
        /// <summary>
        /// Single wiring text via m_cmd_MODE; a stored 2 gives "TYPE3", and the raw byte goes into
        /// the view.
        /// </summary>
        public override string PW3390_wiring {
            get{
                string ssSPC_mode = "";
                this.m_cmd_MODE.TryGetValue(m_binarydata_3390.SetMeas.wiring, out ssSPC_mode);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.wiring = m_binarydata_3390.SetMeas.wiring;
                }
                return ssSPC_mode; }
        }
        /// <summary>
        /// Per-channel source text via m_cmd_SOURx: codes 0 to 7 give U1 to U4 and I1 to I4, and 8
        /// to 11 the remaining entries.
        /// </summary>
        public override string[] PW3390_syncsrc {
            get {
                string[] ssSPC_SRC = new string[m_binarydata_3390.SetMeas.syncsrc.GetLength(0)];
                
                if (m_binarydata_3390.SetMeas.syncsrc != null)
                {
                    for (int i=0; i<m_binarydata_3390.SetMeas.syncsrc.GetLength(0);i++)
                    {
                        string sSPC_SRC = string.Empty;
                        m_cmd_SOURx.TryGetValue(m_binarydata_3390.SetMeas.syncsrc[i],out sSPC_SRC);
                        ssSPC_SRC[i] = sSPC_SRC;

                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.syncsrc[i] = m_binarydata_3390.SetMeas.syncsrc[i];
                        }
                    }

                }
                return ssSPC_SRC; }
        }
        /// <summary>
        /// OFF/ON text per channel from uauto; the raw bytes go into the view at the same index.
        /// </summary>
        public override string[] PW3390_uauto {
            get { 
                string[] SPC_UAUTO = new string[m_binarydata_3390.SetMeas.uauto.GetLength(0)];

                if (m_binarydata_3390.SetMeas.uauto != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.uauto.GetLength(0);i++)
                    {
                        string ssSPC_UAUTO = string.Empty;
                        this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.uauto[i], out ssSPC_UAUTO);
                        SPC_UAUTO[i] = ssSPC_UAUTO;
                        if  (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.uauto[i] = m_binarydata_3390.SetMeas.uauto[i];
                        }
                    }

                }
                return SPC_UAUTO; }
        }
        /// <summary>
        /// Voltage range text per channel via m_cmd_VOLTx_RANG, for example code 5 gives "300.00";
        /// codes above 7 give null.
        /// </summary>
        public override string[] PW3390_urange {
            get { 
                string[] SPC_URANGE = new string[m_binarydata_3390.SetMeas.urange.GetLength(0)];
                if (m_binarydata_3390.SetMeas.uauto != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.urange.GetLength(0);i++)
                    {
                        string ssSPC_URANGE = string.Empty;
                        m_cmd_VOLTx_RANG.TryGetValue(m_binarydata_3390.SetMeas.urange[i],out ssSPC_URANGE);
                        SPC_URANGE[i] = ssSPC_URANGE;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.urange[i] = m_binarydata_3390.SetMeas.urange[i];
                        }
                    }

                }
                return SPC_URANGE; }
        }
        /// <summary>
        /// OFF/ON text per channel from urect, with the raw bytes copied into the view.
        /// </summary>
        public override string[] PW3390_urect {
            get {
                string[] SPC_URECT = new string[m_binarydata_3390.SetMeas.urect.GetLength(0)];
                if (m_binarydata_3390.SetMeas.urect != null)
                {
                    for (int i=0 ;i<m_binarydata_3390.SetMeas.urect.GetLength(0);i++)
                    {
                        string ssSPC_URECT = string.Empty;
                        this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.urect[i],out ssSPC_URECT);
                        SPC_URECT[i] = ssSPC_URECT;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.urect[i] = m_binarydata_3390.SetMeas.urect[i];
                        }
                    }

                }
                return SPC_URECT; }
        }
        /// <summary>
        /// Returns the per-channel VT text and, when the view exists, also decodes the 16-byte vt
        /// block into four floats for it.
        /// </summary>
        public override string[] PW3390_vt {
            get {
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                string[] SPC_VT_ASC = new string[]{
                                    enc.GetString(m_binarydata_3390.SetMeas.vt_asc_ch1).Replace("\0",""),
                                    enc.GetString(m_binarydata_3390.SetMeas.vt_asc_ch2).Replace("\0",""),
                                    enc.GetString(m_binarydata_3390.SetMeas.vt_asc_ch3).Replace("\0",""),
                                    enc.GetString(m_binarydata_3390.SetMeas.vt_asc_ch4).Replace("\0","")};

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    // 16 bytes / 4 = 4 values, one per channel.
                    int arrayNum = (m_binarydata_3390.SetMeas.vt.Length ) / 4;
                    float[] sSPC_VT = new float[arrayNum];
                    if (m_binarydata_3390.SetMeas.vt != null)
                    {
                        for (int i=0;i<arrayNum;i++)
                        {
                            byte[] strvt = new byte[4];
                            // Copies bytes i*4 to i*4+3 into the buffer, for example bytes 8 to 11
                            // when i is 2.
                            System.Buffer.BlockCopy(m_binarydata_3390.SetMeas.vt, i * 4, strvt, 0, 4);
                            byte[] retvt = CSettingBinaryFileData.ConvertBytesEndian( strvt);
                            // BitConverter reads in the host's byte order, which is why the four
                            // bytes go through ConvertBytesEndian first.
                            sSPC_VT[i] = BitConverter.ToSingle(retvt, 0);
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.vt[i] = sSPC_VT[i];
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.vt_asc[i] = SPC_VT_ASC[i];

                        }
                    }
                }
                return SPC_VT_ASC; }
        }
        /// <summary>
        /// OFF/ON text per channel from iauto, with the raw bytes copied into the view.
        /// </summary>
        public override string[] PW3390_iauto {
            get {
                string[] SPC_IAUTO = new string[m_binarydata_3390.SetMeas.iauto.GetLength(0)];
                if (m_binarydata_3390.SetMeas.iauto != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.iauto.GetLength(0);i++)
                    {
                        string ssSPC_IAUTO = string.Empty;
                        this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.iauto[i],out ssSPC_IAUTO);
                        SPC_IAUTO[i] = ssSPC_IAUTO;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.iauto[i] = m_binarydata_3390.SetMeas.iauto[i];
                        }
                    }
                }
                return SPC_IAUTO;
                        }
        }
        /// <summary>
        /// Current range text per channel from irange_out via m_cmd_CURRx_RANG; code 15 gives
        /// "1.00", and codes outside 10 to 34 give null.
        /// </summary>
        public override string[] PW3390_irange {
            get {
                string[] SPC_IRANGE = new string[m_binarydata_3390.SetMeas.irange_out.GetLength(0)];
                if (m_binarydata_3390.SetMeas.irange_out != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.irange_out.GetLength(0); i++)
                    {
                        string ssSPC_IRANGE = string.Empty;
                        this.m_cmd_CURRx_RANG.TryGetValue(m_binarydata_3390.SetMeas.irange_out[i], out ssSPC_IRANGE);
                        SPC_IRANGE[i] = ssSPC_IRANGE;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.irange_out[i] 
                                = m_binarydata_3390.SetMeas.irange_out[i];
                        }
                    }
                }
                return  SPC_IRANGE; }
        }
        /// <summary>
        /// OFF/ON text per channel from irect, with the raw bytes copied into the view.
        /// </summary>
        public override string[] PW3390_irect {
            get {
                string[] SPC_IRECT = new string[m_binarydata_3390.SetMeas.irect.GetLength(0)];
                if (m_binarydata_3390.SetMeas.irect != null)
                {
                    for (int i=0;i<m_binarydata_3390.SetMeas.irect.GetLength(0);i++)
                    {
                        string ssSPC_IRECT = string.Empty;
                        this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.irect[i],out ssSPC_IRECT);
                        SPC_IRECT[i] = ssSPC_IRECT;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.irect[i] = m_binarydata_3390.SetMeas.irect[i];
                        }
                    }

                }
                return SPC_IRECT; }
        }
        /// <summary>
        /// Same structure as PW3390_vt, using the ct text fields for the answer and the 16-byte ct
        /// block for the view's floats.
        /// </summary>
        public override string[] PW3390_ct {
            get {
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                string[] SPC_CT_ASC = new string[]{
                        enc.GetString(m_binarydata_3390.SetMeas.ct_asc_ch1).Replace("\0",""),
                        enc.GetString(m_binarydata_3390.SetMeas.ct_asc_ch2).Replace("\0",""),
                        enc.GetString(m_binarydata_3390.SetMeas.ct_asc_ch3).Replace("\0",""),
                        enc.GetString(m_binarydata_3390.SetMeas.ct_asc_ch4).Replace("\0","")};
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    // Again 16 / 4 = 4 floats, one per channel.
                    int arrayNum = m_binarydata_3390.SetMeas.ct.Length / 4;
                    string[] sSPC_CT_ASC = new string[arrayNum];
                    float[] sSPC_CT = new float[arrayNum];
                    if (m_binarydata_3390.SetMeas.ct != null)
                    {
                        for (int i=0;i<arrayNum;i++)
                        {
                            byte[] strct = new byte[4];
                            System.Buffer.BlockCopy(m_binarydata_3390.SetMeas.ct, i * 4, strct, 0, 4);
                            byte[] retct = CSettingBinaryFileData.ConvertBytesEndian(strct);
                            sSPC_CT[i] = BitConverter.ToSingle(retct, 0);

                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ct[i] = sSPC_CT[i];
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ct_asc[i] = SPC_CT_ASC[i];

                        }
                    }
                }

                return SPC_CT_ASC; }
        }
        /// <summary>
        /// Returns the u_lpf filter text per channel via m_cmd_LPFx; the same loop copies i_lpf raw
        /// into the view, so one call refreshes both arrays there.
        /// </summary>
        public override string[] PW3390_lpf {
            get {
                string[] SPC_LPF = new string[m_binarydata_3390.SetMeas.u_lpf.GetLength(0)];
                if (m_binarydata_3390.SetMeas.u_lpf != null)
                {
                    for (int i= 0; i< m_binarydata_3390.SetMeas.u_lpf.GetLength(0);i++)
                    {
                        string ssSPC_LPF = string.Empty;
                        this.m_cmd_LPFx.TryGetValue(m_binarydata_3390.SetMeas.u_lpf[i], out ssSPC_LPF);
                        SPC_LPF[i] = ssSPC_LPF;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.u_lpf[i] 
                                = m_binarydata_3390.SetMeas.u_lpf[i];
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.i_lpf[i]
                                = m_binarydata_3390.SetMeas.i_lpf[i];
                        }
                    }
                }
                return  SPC_LPF; }
        }
        /// <summary>
        /// Integration mode per channel: 0 gives "RMS", 1 gives "DC", with the raw bytes copied
        /// into the view.
        /// </summary>
        public override string[] PW3390_integ_type {
            get {
                string[] SPC_INTEG_MODE = new string[m_binarydata_3390.SetMeas.integ_type.GetLength(0)];
                if (m_binarydata_3390.SetMeas.integ_type != null)
                {
                    for (int i = 0; i < m_binarydata_3390.SetMeas.integ_type.GetLength(0); i++)
                    {
                        string ssSPC_INTEG_MODE = string.Empty;
                        this.m_cmd_INTEG_MODEx.TryGetValue(m_binarydata_3390.SetMeas.integ_type[i], out ssSPC_INTEG_MODE);
                        SPC_INTEG_MODE[i] = ssSPC_INTEG_MODE;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.integ_type[i] = m_binarydata_3390.SetMeas.integ_type[i];
                        }
                    }
                }
                return  SPC_INTEG_MODE; }
        }
        /// <summary>
        /// Frequency source per channel: 0 gives "U", 1 gives "I".
        /// </summary>
        public override string[] PW3390_freq_ui {
            get {
                string[] SPC_FREQ_UI = new string[m_binarydata_3390.SetMeas.freq_ui.GetLength(0)];
                if (m_binarydata_3390.SetMeas.freq_ui != null)
                {
                    for (int i = 0; i < m_binarydata_3390.SetMeas.freq_ui.GetLength(0); i++)
                    {
                        string ssSPC_FREQ_UI = string.Empty;
                        this.m_cmd_FREQ_SOURx.TryGetValue(m_binarydata_3390.SetMeas.freq_ui[i], out ssSPC_FREQ_UI);
                        SPC_FREQ_UI[i] = ssSPC_FREQ_UI;
                        if (m_binaryDataViewCls_PW3390 != null)
                        {
                            this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.freq_ui[i] = m_binarydata_3390.SetMeas.freq_ui[i];
                        }
                    }
                }
                return SPC_FREQ_UI; }
        }
        /// <summary>
        /// Single lower-frequency text; a stored 3 gives "5Hz".
        /// </summary>
        public override string PW3390_lower_freq {
            get {
                string SPC_FREQ_LOW = string.Empty;
                this.m_cmd_FREQ_LOW.TryGetValue(m_binarydata_3390.SetMeas.lower_freq, out SPC_FREQ_LOW);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.lower_freq = m_binarydata_3390.SetMeas.lower_freq;
                }

                return SPC_FREQ_LOW; }
        }
        /// <summary>
        /// Harmonic sync source decoded with the same table as the per-channel sources, so 0 gives
        /// "U1".
        /// </summary>
        public override string PW3390_syncharm {
            get {
                string SPC_SYNCHARM = string.Empty;
                this.m_cmd_SOURx.TryGetValue(m_binarydata_3390.SetMeas.syncharm, out SPC_SYNCHARM);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.syncharm = m_binarydata_3390.SetMeas.syncharm;
                }
                return  SPC_SYNCHARM; }
        }
        /// <summary>
        /// 0 gives "F" and 1 gives "R".
        /// </summary>
        public override string PW3390_thd_fr {
            get {
                string SPC_THD_FR = "";
                this.m_cmd_HARM_THD.TryGetValue(m_binarydata_3390.SetMeas.thd_fr, out SPC_THD_FR);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.thd_fr = m_binarydata_3390.SetMeas.thd_fr;
                }
                return SPC_THD_FR; }
        }
        /// <summary>
        /// Flag text through m_cmd_OFFON; the raw byte goes into the view.
        /// </summary>
        public override string PW3390_is_deltay {
            get {
                string SPC_IS_DELTAY = "";
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.is_deltay,out SPC_IS_DELTAY);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.is_deltay = m_binarydata_3390.SetMeas.is_deltay;
                }
                return SPC_IS_DELTAY; }
        }
        /// <summary>
        /// 0 gives "TYPE1" and 1 gives "TYPE2".
        /// </summary>
        public override string PW3390_op_exp {
            get {
                string SPC_OP_EXP = "";
                this.m_cmd_OPER.TryGetValue(m_binarydata_3390.SetMeas.op_exp, out SPC_OP_EXP);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.op_exp = m_binarydata_3390.SetMeas.op_exp;
                }
                
                return SPC_OP_EXP; }
        }
        /// <summary>
        /// Three entries decoded through m_cmd_CALCx_PIN; the view keeps them in three named fields
        /// instead of an array.
        /// </summary>
        public override string[] PW3390_pin { 
            get {
                string[] SPC_PIN = new string[m_binarydata_3390.SetMeas.pin.GetLength(0)];
                if (m_binarydata_3390.SetMeas.pin != null)
                {
                    for (int i = 0; i < m_binarydata_3390.SetMeas.pin.GetLength(0); i++)
                    {
                        string ssSPC_PIN = string.Empty;
                        this.m_cmd_CALCx_PIN.TryGetValue(m_binarydata_3390.SetMeas.pin[i], out ssSPC_PIN);
                        SPC_PIN[i] = ssSPC_PIN;
                    }
                }
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    // Fixed indexes 0 to 2 match the three-byte pin array.
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pin_1 = m_binarydata_3390.SetMeas.pin[0];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pin_2 = m_binarydata_3390.SetMeas.pin[1];
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pin_3 = m_binarydata_3390.SetMeas.pin[2];
                }
                return SPC_PIN; }
        }
        /// <summary>
        /// Mirrors PW3390_pin for the output side, filling pout_1 to pout_3 in the view.
        /// </summary>
        public override string[] PW3390_pout {
            get { string[] SPC_POUT = new string[m_binarydata_3390.SetMeas.pout.GetLength(0)];
            if (m_binarydata_3390.SetMeas.pout != null)
            {
                for (int i = 0; i < m_binarydata_3390.SetMeas.pout.GetLength(0); i++)
                {
                    string ssSPC_POUT = string.Empty;
                    this.m_cmd_CALCx_POUT.TryGetValue(m_binarydata_3390.SetMeas.pout[i], out ssSPC_POUT);
                    SPC_POUT[i] = ssSPC_POUT;
                }
            }
            if  (m_binaryDataViewCls_PW3390 != null)
            {
                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pout_1 = m_binarydata_3390.SetMeas.pout[0];
                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pout_2 = m_binarydata_3390.SetMeas.pout[1];
                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.pout_3 = m_binarydata_3390.SetMeas.pout[2];
            }
            return SPC_POUT; }
        }
        /// <summary>
        /// Sampling text via m_cmd_FFT_SAMP; a stored 0 gives "500kS".
        /// </summary>
        public override string PW3390_fft_secdiv  {
            get {
                string sspw3390fftsecdiv = string.Empty;
                this.m_cmd_FFT_SAMP.TryGetValue(m_binarydata_3390.SetMeas.fft_secdiv, out sspw3390fftsecdiv);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.fft_secdiv = m_binarydata_3390.SetMeas.fft_secdiv;
                }
                return sspw3390fftsecdiv; }
        }
        /// <summary>
        /// FFT point text; a stored 3 gives "10000".
        /// </summary>
        public override string PW3390_fft_point   {
            get {
                string SPC_FFT_POINTS = string.Empty;
                this.m_cmd_FFT_POIN.TryGetValue(m_binarydata_3390.SetMeas.fft_point, out SPC_FFT_POINTS);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.fft_point = m_binarydata_3390.SetMeas.fft_point;
                }
                return SPC_FFT_POINTS; }
        }
        /// <summary>
        /// Lower FFT limit text; a stored 4 gives "4KHz".
        /// </summary>
        public override string PW3390_fft_bottom {
            get {
                string SPC_FFT_BOTTOM = string.Empty;
                this.m_cmd_FFT_LOW.TryGetValue(m_binarydata_3390.SetMeas.fft_bottom, out SPC_FFT_BOTTOM);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.fft_bottom = m_binarydata_3390.SetMeas.fft_bottom;
                }

                return SPC_FFT_BOTTOM;
                        }
        }
        /// <summary>
        /// FFT channel text: 0 to 3 give "CH1" to "CH4".
        /// </summary>
        public override string PW3390_fft_ch {
            get {
                string SPC_FFT_CH = string.Empty;
                this.m_cmd_FFT_ITEM.TryGetValue(m_binarydata_3390.SetMeas.fft_ch, out SPC_FFT_CH);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.fft_ch = m_binarydata_3390.SetMeas.fft_ch;
                }
                return SPC_FFT_CH; }
        }
        /// <summary>
        /// Returns the window code as its decimal text, for example byte 2 gives "2", with no table
        /// lookup.
        /// </summary>
        public override string PW3390_fft_window {
            get {
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.fft_window = m_binarydata_3390.SetMeas.fft_window;
                }
                return m_binarydata_3390.SetMeas.fft_window.ToString(); }
        }
        /// <summary>
        /// Averaging text; 0 gives "OFF" and 4 gives "SLOW2".
        /// </summary>
        public override string PW3390_average {
            get { string SPC_AVE_MODE = string.Empty;
            this.m_cmd_AVE_MODE.TryGetValue(m_binarydata_3390.SetMeas.average, out SPC_AVE_MODE);
            
            if (m_binaryDataViewCls_PW3390 != null)
            {
                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.average = m_binarydata_3390.SetMeas.average;
            }
            return SPC_AVE_MODE; }
        }
        /// <summary>
        /// Filter strength text from zcfilt.
        /// </summary>
        public override string PW3390_zcfilt {
            get { string SPC_ZEFILT = string.Empty;
            this.m_cmd_FILT.TryGetValue(m_binarydata_3390.SetMeas.zcfilt, out SPC_ZEFILT);
            
            if (m_binaryDataViewCls_PW3390 != null)
            {
                this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.zcfilt = m_binarydata_3390.SetMeas.zcfilt;
            }

            return SPC_ZEFILT; }
        }
        /// <summary>
        /// 0 gives "NARROW" and 1 gives "WIDE".
        /// </summary>
        public override string PW3390_auto_type {
            get {
                string SPC_AUTO_TYPE = string.Empty;
                this.m_cmd_AUTO.TryGetValue(m_binarydata_3390.SetMeas.auto_type, out SPC_AUTO_TYPE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.auto_type = m_binarydata_3390.SetMeas.auto_type;
                }
                return SPC_AUTO_TYPE;
                        }
        }
        /// <summary>
        /// Interval text; 4 gives "1s" and 15 gives "OFF".
        /// </summary>
        public override string PW3390_interval {
            get {
                string SPC_INTER = string.Empty;
                this.m_cmd_INTER.TryGetValue(m_binarydata_3390.SetMeas.interval, out SPC_INTER);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.interval = m_binarydata_3390.SetMeas.interval;
                }
                return SPC_INTER; }
        }
        /// <summary>
        /// Timer on/off text; the timer length is a separate answer from PW3390_timer_val.
        /// </summary>
        public override string PW3390_timer {
            get {
                string SPC_TIMER = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.timer, out SPC_TIMER);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.timer = m_binarydata_3390.SetMeas.timer;
                }
                return SPC_TIMER; }
        }
        /// <summary>
        /// Turns the 4-byte timer value, after ConvertBytesEndian, into an hhhh,mm,ss string by
        /// treating it as a count of seconds.
        /// </summary>
        public override string PW3390_timer_val {
            get {
                string SPC_TIMER_VAL = string.Empty;
                int hour = 0;
                int min=0;
                int sec=0;
                UInt32 strval=0;
                if (m_binarydata_3390.SetMeas.timer_val != null)
                {
                    strval = BitConverter.ToUInt32(
                        CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.timer_val), 0);
                    // Example: 3725 gives hour 1 with 125 left, minute 2 and second 5, formatted
                    // as "0001,02,05"; the hour field is at least four digits and grows past 9999.
                    hour = (int)(strval / 3600);
                    min = (int)((strval % 3600) / 60);
                    sec = (int)((strval % 3600) % 60);
                    SPC_TIMER_VAL =string.Format("{0:D4},{1:D2},{2:D2}",hour,min,sec);
                }

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    // The view gets the numeric value, which stays 0 when the array is null.
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.timer_val = strval;
                }

                return  SPC_TIMER_VAL; }
        }
        /// <summary>
        /// Flag text for the time control setting, answered for ":STIM:CONT".
        /// </summary>
        public override string PW3390_time_ctrl {
            get {
                string SPC_MANUAL = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.time_ctrl, out SPC_MANUAL);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.time_ctrl = m_binarydata_3390.SetMeas.time_ctrl;
                }
               
                return SPC_MANUAL; }
        }
        /// <summary>
        /// Start time text from the 8-byte EPTIME_3390. The seconds go through ConvertBytesEndian
        /// and ToUInt32, then the base class's Sec_To_DateTime turns them into a DateTime,
        /// formatted to the minute as year,month,day,hour,minute.
        /// </summary>
        public override string PW3390_start_time_ep { 
            get {
                string SPC_MANUAL_START_TIME = string.Empty;
                UInt32 secval;
                secval = BitConverter.ToUInt32(
                    CSettingBinaryFileData.ConvertBytesEndian( m_binarydata_3390.SetMeas.start_time_ep.sec), 0);
                System.DateTime dtm = Sec_To_DateTime(secval);
                SPC_MANUAL_START_TIME = string.Format("{0:D4},{1:D2},{2:D2},{3:D2},{4:D2}",
                    dtm.Year,dtm.Month,dtm.Day,dtm.Hour,dtm.Minute);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    // Milliseconds are decoded only for the view; the returned text leaves them
                    // out.
                    short mseconds = BitConverter.ToInt16(
                        CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.start_time_ep.msec), 0);
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.start_time_string = SPC_MANUAL_START_TIME;
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.start_time_ep.sec = (UInt32)secval;
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.start_time_ep.msec = mseconds;

                }

                

                return SPC_MANUAL_START_TIME; }
        }
        /// <summary>
        /// Same steps as PW3390_start_time_ep applied to stop_time_ep, filling the view's stop
        /// fields.
        /// </summary>
        public override string PW3390_stop_time_ep {
            get {
                string SPC_MANUAL_STOP_TIME = string.Empty;
                UInt32 secval;
                secval = BitConverter.ToUInt32(
                    CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.stop_time_ep.sec), 0);
                System.DateTime dtm = Sec_To_DateTime(secval);
                SPC_MANUAL_STOP_TIME = string.Format("{0:D4},{1:D2},{2:D2},{3:D2},{4:D2}",
                    dtm.Year, dtm.Month, dtm.Day, dtm.Hour, dtm.Minute);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    short mseconds = BitConverter.ToInt16(
                        CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.stop_time_ep.msec), 0);
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.stop_time_string = SPC_MANUAL_STOP_TIME;
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.stop_time_ep.sec = (UInt32)secval;
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.stop_time_ep.msec = mseconds;
                }
                     
                return SPC_MANUAL_STOP_TIME; }
        }
        /// <summary>
        /// 0 gives "SLAVE" and 1 gives "MASTER".
        /// </summary>
        public override string PW3390_is_master {
            get {
                string SPC_SYNCCONT = string.Empty;
                this.m_cmd_SYNC_CONT.TryGetValue(m_binarydata_3390.SetMeas.is_master, out SPC_SYNCCONT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.is_master = m_binarydata_3390.SetMeas.is_master;
                }
                        return SPC_SYNCCONT; }
        }
        /// <summary>
        /// 0 to 2 give "HOLD", "SAVE" or "COPY".
        /// </summary>
        public override string PW3390_event_type {
            get {
                string SPC_SYNCELNT = "";
                this.m_cmd_SYNC_EVEN.TryGetValue(m_binarydata_3390.SetMeas.event_type, out SPC_SYNCELNT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.event_type = m_binarydata_3390.SetMeas.event_type;
                }
                return SPC_SYNCELNT; }
        }
        /// <summary>
        /// Reads from SetSave and writes into the view's save block; 0 gives "MEMORY" and 1 gives
        /// "CARD".
        /// </summary>
        public override string PW3390_screen_shot_media {
            get {
                string SPC_COUNT = string.Empty;
                this.m_cmd_SAVE_MEDI.TryGetValue(m_binarydata_3390.SetSave.screen_shot_media, out SPC_COUNT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SAVE.screen_shot_media = m_binarydata_3390.SetSave.screen_shot_media;
                }
                return SPC_COUNT; }
        }
        /// <summary>
        /// Folder text from the 12-byte field, with every NUL removed; the view stores the string,
        /// not the bytes.
        /// </summary>
        public override string PW3390_screen_save_dir {
            get {
                string SPC_DIRECTRY = string.Empty;
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                SPC_DIRECTRY = enc.GetString(m_binarydata_3390.SetSave.screen_save_dir).Replace("\0","");

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SAVE.screen_save_dir = SPC_DIRECTRY;
                }

                return SPC_DIRECTRY; }
        }
        /// <summary>
        /// Auto-save flag text from SetSave.
        /// </summary>
        public override string PW3390_auto_save_mode {
            get {
                string SPC_AUTO = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetSave.auto_save_mode, out SPC_AUTO );
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SAVE.auto_save_mode = m_binarydata_3390.SetSave.auto_save_mode;
                }
                return SPC_AUTO; }
        }
        /// <summary>
        /// Same decoding as PW3390_screen_save_dir, applied to save_dir.
        /// </summary>
        public override string PW3390_save_dir {
            get {
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                string sSPC_AUTO_DIR = enc.GetString(m_binarydata_3390.SetSave.save_dir).Replace("\0","");

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SAVE.save_dir = sSPC_AUTO_DIR;
                }
                
                return sSPC_AUTO_DIR; }
        }
        /// <summary>
        /// Reads from SetSys and writes into the view's system block; 0 to 2 give "JAPANESE",
        /// "ENGLISH" or "CHINESE".
        /// </summary>
        public override string PW3390_lang {
            get {
                string SPC_LANGUAGE = string.Empty;
                this.m_cmd_LANG.TryGetValue(m_binarydata_3390.SetSys.lang, out SPC_LANGUAGE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SYS.lang = m_binarydata_3390.SetSys.lang;
                }
                return SPC_LANGUAGE; }
        }
        /// <summary>
        /// Color scheme code 0 to 4 gives "COLOR1" to "COLOR5".
        /// </summary>
        public override string PW3390_color_scheme {
            get {
                string SPC_COLOR = string.Empty;
                this.m_cmd_DISP_SET_COL.TryGetValue(m_binarydata_3390.SetSys.color_scheme, out SPC_COLOR);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SYS.color_scheme = m_binarydata_3390.SetSys.color_scheme;
                }
                return SPC_COLOR; }
        }
        /// <summary>
        /// Beep flag text from SetSys.
        /// </summary>
        public override string PW3390_beep {
            get {
                string SPC_BEEP = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetSys.beep, out SPC_BEEP);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SYS.beep = m_binarydata_3390.SetSys.beep;
                }
                return SPC_BEEP; }
        }
        /// <summary>
        /// Backlight text; 0 and 1 are OFF and ON, and 2 to 6 are timeouts.
        /// </summary>
        public override string PW3390_back_light {
            get {
                string SPC_BACKLIGHT = string.Empty;
                this.m_cmd_BACK.TryGetValue(m_binarydata_3390.SetSys.back_light, out SPC_BACKLIGHT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SYS.back_light = m_binarydata_3390.SetSys.back_light;
                }
                return SPC_BACKLIGHT; }
        }
        /// <summary>
        /// 0 gives "WIRING" and 1 gives "BACKUP".
        /// </summary>
        public override string PW3390_start_page {
            get {
                string SPC_STARTPAGE = string.Empty;
                this.m_cmd_DISP_SET_STAR.TryGetValue(m_binarydata_3390.SetSys.start_page, 
                    out SPC_STARTPAGE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SYS.start_page 
                        = m_binarydata_3390.SetSys.start_page;
                }
                return SPC_STARTPAGE; }
        }
        /// <summary>
        /// Reads from SetMeas even though it sits among the system answers; 1 gives "0.1%".
        /// </summary>
        public override string PW3390_zsp_level {
            get {
                string SPC_ZSP = string.Empty;
                this.m_cmd_ZERO.TryGetValue(m_binarydata_3390.SetMeas.zsp_level, out SPC_ZSP);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.zsp_level
                        = m_binarydata_3390.SetMeas.zsp_level;
                }
                return  SPC_ZSP; }
        }
        /// <summary>
        /// Separator text from the last byte of SetSave.
        /// </summary>
        public override string PW3390_csv_select {
            get {
                string SPC_CSV = string.Empty;
                this.m_cmd_SAVE_SEP.TryGetValue(m_binarydata_3390.SetSave.csv_select, out SPC_CSV);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_SAVE.csv_select
                        = m_binarydata_3390.SetSave.csv_select;
                }
                return SPC_CSV; }
        }
        /// <summary>
        /// A connector source decoded with the shared m_cmd_SOURx table.
        /// </summary>
        public override string PW3390_m_sync {
            get {
                string SPC_M_SYLC = string.Empty;
                this.m_cmd_SOURx.TryGetValue(m_binarydata_3390.SetMeas.m_sync, out SPC_M_SYLC);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.m_sync
                        = m_binarydata_3390.SetMeas.m_sync;
                }
                return SPC_M_SYLC; }
        }
        /// <summary>
        /// Flag text for the A connector filter.
        /// </summary>
        public override string PW3390_m_lpf {
            get {
                string SPC_M_LFP = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.m_lpf, out SPC_M_LFP);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.m_lpf
                        = m_binarydata_3390.SetMeas.m_lpf;
                }
                return SPC_M_LFP; }
        }
        public override string PW3390_slip {
            get {
                string SPC_SLIP = string.Empty;
                return SPC_SLIP; }
        }
        /// <summary>
        /// Decodes ma_intype through m_cmd_OFFON, the answer for ":EXTA:FREQ".
        /// </summary>
        public override string PW3390_ma_intype {
            get {
                string SPC_MA_INTYPE = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.ma_intype, out SPC_MA_INTYPE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_intype
                        = m_binarydata_3390.SetMeas.ma_intype;
                }
                return SPC_MA_INTYPE; }
        }
        /// <summary>
        /// A connector range text; 0 to 2 give "1", "5" or "10".
        /// </summary>
        public override string PW3390_ma_range {
            get {
                string SPC_MA_RANGE = string.Empty;
                this.m_cmd_EXTA_RANG.TryGetValue(m_binarydata_3390.SetMeas.ma_range, out SPC_MA_RANGE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_range
                        = m_binarydata_3390.SetMeas.ma_range;
                }
                return SPC_MA_RANGE; }
        }
        /// <summary>
        /// Returns the 8-byte scale text; the view also receives the 4-byte ma_sc decoded as a
        /// float after ConvertBytesEndian.
        /// </summary>
        public override string PW3390_ma_sc_asc {
            get {
                string SPC_MA_SCALE = string.Empty;

                SPC_MA_SCALE = CCommTarget.GetEncodeForFileOutput(false).GetString(m_binarydata_3390.SetMeas.ma_sc_asc).Replace("\0", "");
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_sc = 
                        BitConverter.ToSingle(
                        CSettingBinaryFileData.ConvertBytesEndian( m_binarydata_3390.SetMeas.ma_sc),0);
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_sc_asc
                        = SPC_MA_SCALE;
                }
                return SPC_MA_SCALE; }
        }
        /// <summary>
        /// Unit text; 0 gives "" and 2 gives "Nm".
        /// </summary>
        public override string PW3390_ma_unit {
            get {
                string SPC_MA_UNIT = string.Empty;
                this.m_cmd_EXTA_UNIT.TryGetValue(m_binarydata_3390.SetMeas.ma_unit, out SPC_MA_UNIT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_unit =
                        m_binarydata_3390.SetMeas.ma_unit;
                }
                return SPC_MA_UNIT; }
        }
        /// <summary>
        /// Same text-and-float pairing as PW3390_ma_sc_asc, using ma_torque_asc for the answer and
        /// ma_torque for the view.
        /// </summary>
        public override string PW3390_ma_torque_asc {
            get {
                string SPC_MA_TORQUE = string.Empty;

                SPC_MA_TORQUE = CCommTarget.GetEncodeForFileOutput(false).GetString(m_binarydata_3390.SetMeas.ma_torque_asc).Replace("\0", "");
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_torque =
                        BitConverter.ToSingle(
                        CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.ma_torque), 0);
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_torque_asc = SPC_MA_TORQUE;
                }
                return SPC_MA_TORQUE; }
        }
        /// <summary>
        /// Combines two 4-byte integers into one answer. Each goes through ConvertBytesEndian and
        /// ToInt32, then both are zero-padded to five digits: 1000 and 500 give "01000,00500", and
        /// values over 99999 print all their digits.
        /// </summary>
        public override string PW3390_ma_cfreqwfreq {
            get {
                string SPC_FREQ = string.Empty;
                Byte[] strcf = CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.ma_cfreq);
                Byte[] strwf = CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.ma_wfreq);
                int cfreq = BitConverter.ToInt32(strcf, 0);
                int wfreq = BitConverter.ToInt32(strwf, 0);
                SPC_FREQ = string.Format("{0:D5},{1:D5}",cfreq,wfreq);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_cfreq = cfreq;
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.ma_wfreq = wfreq;
                }
                return SPC_FREQ; }
        }
        /// <summary>
        /// Flag text for the B connector input type.
        /// </summary>
        public override string PW3390_mb_intype {
            get {
                string SPC_MB_INTYPE = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.mb_intype, out SPC_MB_INTYPE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_intype =
                        m_binarydata_3390.SetMeas.mb_intype;
                }
                return SPC_MB_INTYPE; }
        }
        /// <summary>
        /// B connector range text from the same table as the A connector.
        /// </summary>
        public override string PW3390_mb_range {
            get {
                string SPC_MB_RANGE = string.Empty;
                this.m_cmd_EXTA_RANG.TryGetValue(m_binarydata_3390.SetMeas.mb_range, out SPC_MB_RANGE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_range =
                        m_binarydata_3390.SetMeas.mb_range;
                }
                return SPC_MB_RANGE; }
        }
        /// <summary>
        /// Same text-and-float pairing as PW3390_ma_sc_asc, for the B connector scale.
        /// </summary>
        public override string PW3390_mb_sc_asc {
            get {
                string SPC_MB_SCALE = string.Empty;
                
                SPC_MB_SCALE = CCommTarget.GetEncodeForFileOutput(false).GetString(m_binarydata_3390.SetMeas.mb_sc_asc).Replace("\0","");
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_sc = 
                        BitConverter.ToSingle(
                        CSettingBinaryFileData.ConvertBytesEndian( m_binarydata_3390.SetMeas.mb_sc),0);
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_sc_asc 
                        = SPC_MB_SCALE;
                }

                return SPC_MB_SCALE; }
        }
        /// <summary>
        /// B connector unit text from the same table as the A connector.
        /// </summary>
        public override string PW3390_mb_unit {
            get {
                string SPC_MB_UNIT = string.Empty;
                this.m_cmd_EXTA_UNIT.TryGetValue(m_binarydata_3390.SetMeas.mb_unit, out SPC_MB_UNIT);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_unit =
                        m_binarydata_3390.SetMeas.mb_unit;
                }
                return SPC_MB_UNIT; }
        }
        /// <summary>
        /// Reads the two bytes as a UInt16, so the count is 0 to 65535, and pads it to five digits:
        /// 60 gives "00060".
        /// </summary>
        public override string PW3390_mb_ppc {
            get {
                string SPC_MB_PPC = string.Empty;

                Byte[] strmbppc = CSettingBinaryFileData.ConvertBytesEndian(m_binarydata_3390.SetMeas.mb_ppc);
                ushort strppc = BitConverter.ToUInt16(strmbppc, 0);
                SPC_MB_PPC = string.Format("{0:D5}", strppc);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mb_ppc = strppc;
                }
                return SPC_MB_PPC; }
        }
        /// <summary>
        /// Prints the pole count with at least two digits, so 4 gives "04" and 12 gives "12".
        /// </summary>
        public override string PW3390_mz_poles {
            get {
                string SPC_MZ_POLES = string.Empty;
                SPC_MZ_POLES = string.Format("{0:D2}", m_binarydata_3390.SetMeas.mz_poles);

                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mz_poles = m_binarydata_3390.SetMeas.mz_poles;
                }
                return SPC_MZ_POLES; }
        }
        /// <summary>
        /// 0 to 2 give "OFF", "ON" or "BPHASE".
        /// </summary>
        public override string PW3390_mz_use {
            get {
                string SPC_MZ_USE = string.Empty;
                this.m_cmd_EXTB_PULS_CHZ.TryGetValue(m_binarydata_3390.SetMeas.mz_use, out SPC_MZ_USE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.mz_use = m_binarydata_3390.SetMeas.mz_use;
                }
                return SPC_MZ_USE; }
        }
        /// <summary>
        /// Monitor flag text; the raw byte goes into the view.
        /// </summary>
        public override string PW3390_da_monitor {
            get {
                string SPC_DA_MON = string.Empty;
                this.m_cmd_OFFON.TryGetValue(m_binarydata_3390.SetMeas.da_monitor, out SPC_DA_MON);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.da_monitor = m_binarydata_3390.SetMeas.da_monitor;
                }
                return SPC_DA_MON; }
        }
        /// <summary>
        /// Reads freq_max as a 4-byte integer and looks it up in m_cmd_AOUT_FREQ, which is keyed by
        /// real frequency values; a value other than 100, 500, 1000 or 5000 gives null, but the
        /// view still gets the number.
        /// </summary>
        public override string PW3390_freq_max {
            get {
                string SPC_FREQ = string.Empty;
                int strufreq = BitConverter.ToInt32(
                    CSettingBinaryFileData.ConvertBytesEndian( m_binarydata_3390.SetMeas.freq_max),0);
                this.m_cmd_AOUT_FREQ.TryGetValue(strufreq, out SPC_FREQ);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.freq_max = strufreq;
                }
                return SPC_FREQ; }
        }
        /// <summary>
        /// Integration scale text; code 0 gives "1/10".
        /// </summary>
        public override string PW3390_da_integ_mag {
            get {
                string SPC_DA_INTEG = string.Empty;
                this.m_cmd_AOUT_INTEG.TryGetValue(m_binarydata_3390.SetMeas.da_integ_mag, out SPC_DA_INTEG);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.da_integ_mag = m_binarydata_3390.SetMeas.da_integ_mag;
                }
                        return SPC_DA_INTEG; }
        }
        /// <summary>
        /// 0 gives "1" and 1 gives "2".
        /// </summary>
        public override string PW3390_da_monitor_scale {
            get {
                string SPC_DA_MON_SCALE = string.Empty;
                this.m_cmd_AOUT_MON_SCAL.TryGetValue(m_binarydata_3390.SetMeas.da_monitor_scale,out SPC_DA_MON_SCALE);
                if (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.da_monitor_scale
                        = m_binarydata_3390.SetMeas.da_monitor_scale;
                }

                return SPC_DA_MON_SCALE; }
        }
        /// <summary>
        /// Builds a comma-separated list of the 16 output items. The 32-byte da_outitem is cut into
        /// 2-byte pieces, each passed through ConvertBytesEndian and read as Int16, then named
        /// through m_cmd_AOUT_ITEM.
        /// </summary>
        public override string PW3390_da_outitem {
            get {
                string SPC_DA_OUT_ITEM = string.Empty;
                // 32 / 2 = 16 item codes.
                int arrayNum = (m_binarydata_3390.SetMeas.da_outitem.Length ) / 2;
                // One 2-byte buffer is reused for every item; BlockCopy overwrites both bytes on
                // each pass.
                Byte[] strout = new byte[2];
                int arraySize = 2;
                Int16[] sSPC_DA_OUT = new Int16[arrayNum];
                for (int i=0;i<arrayNum;i++)
                {
                    string sSPC_DA_OUT_ITEM = "";
                    System.Buffer.BlockCopy(m_binarydata_3390.SetMeas.da_outitem, i * arraySize, strout, 0, arraySize);
                    Int16 striout = BitConverter.ToInt16(
                        CSettingBinaryFileData.ConvertBytesEndian( strout),0);
                    sSPC_DA_OUT[i] = striout;

                    // Known codes add their name and a comma, so codes 1 and 42 add
                    // "Urms1,Irms1,".
                    if (this.m_cmd_AOUT_ITEM.TryGetValue(striout, out sSPC_DA_OUT_ITEM))
                    {
                        SPC_DA_OUT_ITEM = SPC_DA_OUT_ITEM + sSPC_DA_OUT_ITEM + ",";
                    }
                    else
                    {
                        // Unknown codes still add a comma, so positions in the list always line up
                        // with the 16 slots.
                        SPC_DA_OUT_ITEM = SPC_DA_OUT_ITEM + ",";
                    }
                }
                // Every pass ends with a comma, so the last character is one; removing it leaves
                // 16 fields separated by 15 commas.
                if (SPC_DA_OUT_ITEM.LastIndexOf(",") == SPC_DA_OUT_ITEM.Length - 1)
                {
                    SPC_DA_OUT_ITEM = SPC_DA_OUT_ITEM.Remove(SPC_DA_OUT_ITEM.Length - 1);
                }
                if  (m_binaryDataViewCls_PW3390 != null)
                {
                    for (int i=0;i<arrayNum;i++)
                    {
                        // The view receives the numeric codes, including those that had no name.
                        this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_SET_MEAS.da_outitem[i] = sSPC_DA_OUT[i];
                    }
                }
                return SPC_DA_OUT_ITEM; }
        }
        /// <summary>
        /// Returns the stored byte unchanged, so callers can see any value from 0 to 255; nothing
        /// is written into the view.
        /// </summary>
        public override Byte PW3390_is_da {
                 get {
                        return m_binarydata_3390.SetMeas.is_da; }
        }
        /// <summary>
        /// Same raw return as PW3390_is_da, for the is_motor byte.
        /// </summary>
        public override Byte PW3390_is_motor {
                 get {
                        return m_binarydata_3390.SetMeas.is_motor; }
        }

        /// <summary>
        /// Decodes the 4-byte version field with the output encoding, removes NUL characters and
        /// writes the string into the view's version info.
        /// </summary>
        public override string PW3390_FarmVersion{
            get{
                System.Text.Encoding enc = CCommTarget.GetEncodeForFileOutput(false);
                if  (m_binaryDataViewCls_PW3390 != null)
                {
                    this.m_binaryDataViewCls_PW3390.m_PW3390_SETTING_VIEW_VERSIONINFO.Farmversion 
                        = enc.GetString(m_binarydata_3390.SetVersionInfo.Farmversion).Replace("\0","");
                } 
                // Decodes the bytes a second time for the return value; both calls read the same
                // field and give the same text.
                return enc.GetString(m_binarydata_3390.SetVersionInfo.Farmversion).Replace("\0",""); }
        }
        #endregion  //式を見ながら完成

    }
}

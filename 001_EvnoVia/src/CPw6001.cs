/*
 * Models a six-input measuring instrument as a CCommTarget. It keeps this unit's settings next to
 * _Slave copies for a second unit. It turns the current-sensor name shown in the settings UI into
 * a list of current ranges. It talks to the instrument through ExecQuery and SendCommand:
 * PreSetting sends header and transfer options in one command that ends in a query, while
 * GetRangeValue and ExecOPC send single queries and parse the reply text. The copy and clear
 * methods walk the jagged m_MeasItems and m_MeasCSVSaveItems_Pw6001 arrays by group, item,
 * channel, data type and order, setting check states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EvnoVia.Properties;
using System.Xml.Serialization;


namespace EvnoVia
{
    [Serializable()]
    public partial class CPw6001 : CCommTarget
    {
        /// <summary>
        /// Exposed read-only through the ivalidChnum property.
        /// </summary>
        protected int m_ivalidChnum;
        /// <summary>
        /// Sizes m_strSensorName to one entry per input channel, the same six that Initialize
        /// stores in m_InputChNum.
        /// </summary>
        private const int CH_SUM = 6;
        private const int m_MeasQueryItemNumOnceLimit = 32;  /* 一度にQueryする測定項目の要素の最大値 */
        /// <summary>
        /// Also sizes m_MeasQueryArgNorm and m_MeasQueryArgHarm, so both hold 24 slots.
        /// </summary>
        private const int m_MeasQueryArgNumLimit = 24; /* MeasQueryで指定できるQueryのコマンドの値の数 */

        /// <summary>
        /// Kept separately for this unit and the slave unit (m_DualSensor and m_DualSensor_Slave),
        /// both starting as DUALSENSOR_OFF.
        /// </summary>
        public enum DUALSENSOR
        {
            DUALSENSOR_OFF,
            DUALSENSOR_ON
        }

        /// <summary>
        /// One enum serves both m_ExtMode and m_ExtMode_Slave. Members take numbers by position, so
        /// inserting one before an existing member shifts the numeric value of every member after
        /// it.
        /// </summary>
        public enum EXTMODE
        {
            TORQUE,
            SPEED,
            TORQUESPEED,
            SYNC,
            SW,
            MANUAL,
            OUT,
            /// <summary>
            /// Operation modes of the external inputs (":EXT:MODE" SINGLE/DUAL/IND).
            /// </summary>
            SINGLE,
            DUAL,
            IND
        }

        /// <summary>
        /// Index of m_SettingItems that holds the external (motor) input settings.
        /// </summary>
        public enum EXTERNAL_ITEM_INDEX
        {
            EXTERNAL_SETTINGS = 4,
        }

        /// <summary>
        /// EXTEXIST_ON is the zero value, so m_ExtExist and m_ExtExist_Slave, which have no
        /// initializer, start as EXTEXIST_ON.
        /// </summary>
        public enum EXTEXIST
        {
            EXTEXIST_ON,
            EXTEXIST_OFF,
        }

        /// <summary>
        /// RMS is the zero value; both integration-mode arrays below are also filled with RMS
        /// explicitly.
        /// </summary>
        public enum INTEGMODE
        {
            RMS,
            DC
        }

        /// <summary>
        /// SYNC_STAT_N is the zero value, so m_SyncStatus starts as N. SendCommand uses
        /// SYNC_STAT_Y, together with an active m_SyncControl, to choose the longer delay.
        /// </summary>
        public enum SYNC_STAT
        {
            SYNC_STAT_N,
            SYNC_STAT_Y,
        }

        /// <summary>
        /// NONE is the zero value and also what GetWiringSetting returns for any string it does not
        /// know. TYPE1 to TYPE7 match the setting strings "TYPE1" to "TYPE7".
        /// </summary>
        public enum WIRING
        {
            NONE,
            TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W,
            TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W,
            TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W,
            TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M,
            TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W,
            TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W,
            TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W,
        }

        public override Icon TargetIcon
        {
            get { return Resources.PW6001; }
        }

        /// <summary>
        /// Read by SendCommand to choose between its 100 ms and 15 ms pauses.
        /// </summary>
        public SYNC_STAT m_SyncStatus;

        /// <summary>
        /// Each setting from here on comes as a pair: the plain field for this unit and the _Slave
        /// field for the second unit.
        /// </summary>
        internal DUALSENSOR m_DualSensor = DUALSENSOR.DUALSENSOR_OFF;
        internal DUALSENSOR m_DualSensor_Slave = DUALSENSOR.DUALSENSOR_OFF;

        internal WIRING m_Wiring;
        internal WIRING m_Wiring_Slave;

        internal EXTMODE m_ExtMode;
        internal EXTMODE m_ExtMode_Slave;

        internal EXTEXIST m_ExtExist;
        internal EXTEXIST m_ExtExist_Slave;

        /// <summary>
        /// Six entries, one per input channel (CH_SUM), all starting as RMS. The _Slave array below
        /// has the same shape.
        /// </summary>
        internal INTEGMODE[] m_IntegMode = new INTEGMODE[6] {INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS};
        internal INTEGMODE[] m_IntegMode_Slave = new INTEGMODE[6] {INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS,
                                                                       INTEGMODE.RMS};
        /// <summary>
        /// The strSensorName property returns this same array reference, so a caller that writes
        /// into the returned array changes this field.
        /// </summary>
        protected string[] m_strSensorName = new string[CH_SUM];

        internal int m_UnitNum;
        internal int m_UnitNum_Slave;

        public string[] strSensorName
        {
            get { return m_strSensorName; }
        }

        public int ivalidChnum
        {
            get { return m_ivalidChnum; }
        }

        public override int WidthOfSaveItemSetting
        {
            get { return 750; }
        }

        /// <summary>
        /// Builds the capability flags each time it is read. Only the exact, case-sensitive
        /// interface type "LAN" adds LAN_FUNC; "COM" or "GPIB" get the six base flags alone.
        /// </summary>
        public override CCommTarget.FUNCTION Func
        {
            get
            {
                CCommTarget.FUNCTION ret_func = FUNCTION.SETTING | FUNCTION.MEAS | FUNCTION.INTEG | FUNCTION.INTEG_TIME | FUNCTION.WAVE | FUNCTION.HARM;
                if ((m_CommSetting.if_type == "LAN"))
                {
                    ret_func |= FUNCTION.LAN_FUNC;
                }
                return ret_func;
            }
        }

        /// <summary>
        /// The match is exact and case-sensitive. "TYPE3" gives TYPE3_..., while "type3", an empty
        /// string or null matches no case and returns WIRING.NONE; a C# switch on a null string
        /// does not throw.
        /// </summary>
        internal WIRING GetWiringSetting(string setting_string)
        {
            WIRING ret_val = WIRING.NONE;
            switch (setting_string)
            {
                case "TYPE1":
                    ret_val = WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W_1P2W_1P2W;
                    break;
                case "TYPE2":
                    ret_val = WIRING.TYPE2_1P3W3P3W2M_1P2W_1P2W_1P2W_1P2W;
                    break;
                case "TYPE3":
                    ret_val = WIRING.TYPE3_1P3W3P3W2M_1P2W_1P3W3P3W2M_1P2W;
                    break;
                case "TYPE4":
                    ret_val = WIRING.TYPE4_1P3W3P3W2M_1P3W3P3W2M_1P3W3P3W2M;
                    break;
                case "TYPE5":
                    ret_val = WIRING.TYPE5_3P3W3M3V3A3P4W_1P2W_1P2W_1P2W;
                    break;
                case "TYPE6":
                    ret_val = WIRING.TYPE6_3P3W3M3V3A3P4W_1P3W3P3W2M_1P2W;
                    break;
                case "TYPE7":
                    ret_val = WIRING.TYPE7_3P3W3M3V3A3P4W_3P3W3M3V3A3P4W;
                    break;
            }
            return ret_val;
        }

        public int UnitNum
        {
            get { return m_UnitNum; }
        }

        /// <summary>
        /// 20 D/A channels when the DA_OUTPUT flag is set in m_OptInfo, otherwise 0, so callers
        /// that build D/A channel lists get none without that option.
        /// </summary>
        public override int DaChNum
        {
            get
            {

                if (m_OptInfo.HasFlag(OPT_INFO.DA_OUTPUT))
                {
                    return 20;
                }
                else
                {
                    return 0;
                }
            }
        }

        public override int DaTabNo
        {
            get { return 8; }
        }

        /// <summary>
        /// Reads the sensor name from the settings UI, not from the instrument. It finds the
        /// ":CURR{0}:RATE" list item, takes the control at (ch, 0) and returns the combo box text
        /// with spaces trimmed. If that control is not a ComboBox, the cast throws
        /// InvalidCastException.
        /// </summary>
        public override string GetCurrentSensorType(int ch = 0)
        {
            return ((ComboBox)((CSettingListItem)SearchSettingItem(":CURR{0}:RATE", -1)).GetSettingControl(ch, 0)).Text.Trim();

        }

        /// -----------------------------------------------------------------------
        /// <summary>
        /// リストに表示する際パディングをするときに、必要なパディングする文字列を出す。 
        /// </summary>
        /// -----------------------------------------------------------------------
        public override string GetListPadding()
        {
            return list_padding;
        }

        /// -----------------------------------------------------------------------
        /// <summary>
        /// 指定された設定項目の変数リストを出す 
        /// </summary>
        /// <param name="list_no">設定項目のインデックス</param>
        /// <returns>設定項目のインデックスに対応した変数リスト</returns>
        /// -----------------------------------------------------------------------
        public override ArrayList GetVariableList(int list_no, int index, string list_padding = "")
        {
            ArrayList ret_val = null;

            switch (list_no)
            {
                case 0:
                    {
                        ret_val = get_current_range_list(index, list_padding);
                        break;
                    }
                default:
                    break;
            }

            return ret_val;
        }

        /// <summary>
        /// Starts with a single "0" entry of value 0 and replaces it when the trimmed sensor text
        /// matches a known name exactly. So an empty or unknown name yields a one-item list, never
        /// null. Each known name yields six entries, ordered from full scale downward. Each value
        /// is an integer times a decimal step, e.g. 2000 * 0.1 = 200 for "200A".
        /// </summary>
        private ArrayList get_current_range_list(int ch, string list_padding = "")
        {
            ArrayList ret_val = new ArrayList() { new CSettingValue(0 * (decimal)0.1, list_padding + "0", "F") };
            string current_sensor_type = GetCurrentSensorType(ch);

            // The AC and ACDC variants of a rating share one list. Each value equals its label in
            // amperes: 20 * 0.1 = 2.0 for "2A", and 8 * 0.01 = 0.08 for "80mA", which is why the
            // last two use 0.01.
            if(current_sensor_type == "2AC" || current_sensor_type == "2ACDC")
            {
                ret_val =  new ArrayList(){   
                        new CSettingValue(20 * (decimal)0.1, list_padding + "2A", "F"),
                        new CSettingValue(8 * (decimal)0.1, list_padding + "800mA", "F"),
                        new CSettingValue(4 * (decimal)0.1, list_padding + "400mA", "F"),
                        new CSettingValue(2 * (decimal)0.1, list_padding + "200mA", "F"),
                        new CSettingValue(8 * (decimal)0.01, list_padding + "80mA", "F"),
                        new CSettingValue(4 * (decimal)0.01, list_padding + "40mA", "F"),
                    };
            }
            else if (current_sensor_type == "20AC" || current_sensor_type == "20ACDC")
            {
                ret_val =  new ArrayList(){   
                        new CSettingValue(200 * (decimal)0.1, list_padding + "20A", "F"),
                        new CSettingValue(80 * (decimal)0.1, list_padding + "8A", "F"),
                        new CSettingValue(40 * (decimal)0.1, list_padding + "4A", "F"),
                        new CSettingValue(20 * (decimal)0.1, list_padding + "2A", "F"),
                        new CSettingValue(8 * (decimal)0.1, list_padding + "800mA", "F"),
                        new CSettingValue(4 * (decimal)0.1, list_padding + "400mA", "F"),
                    };
            }
            else if (current_sensor_type == "200AC" || current_sensor_type == "200ACDC")
            {
                ret_val =  new ArrayList(){   
                        new CSettingValue(2000 * (decimal)0.1, list_padding + "200A", "F"),    
                        new CSettingValue(800 * (decimal)0.1, list_padding + "80A", "F"),
                        new CSettingValue(400 * (decimal)0.1, list_padding + "40A", "F"),
                        new CSettingValue(200 * (decimal)0.1, list_padding + "20A", "F"),
                        new CSettingValue(80 * (decimal)0.1, list_padding + "8A", "F"),
                        new CSettingValue(40 * (decimal)0.1, list_padding + "4A", "F"),
                    };
            }
            else if (current_sensor_type == "1kAC" || current_sensor_type == "1kACDC")
            {
                // From here on the values reach the kA scale: 10000 * 0.1 = 1000 for "1kA".
                // Decimal arithmetic keeps them exact, with no binary rounding.
                ret_val = new ArrayList() {   
                        new CSettingValue(10000 * (decimal)0.1, list_padding + "1kA", "F"), 
                        new CSettingValue(4000 * (decimal)0.1, list_padding + "400A", "F"),
                        new CSettingValue(2000 * (decimal)0.1, list_padding + "200A", "F"),
                        new CSettingValue(1000 * (decimal)0.1, list_padding + "100A", "F"),
                        new CSettingValue(400 * (decimal)0.1, list_padding + "40A", "F"),
                        new CSettingValue(200 * (decimal)0.1, list_padding + "20A", "F")
                   };
            }
            else if (current_sensor_type == "2kAC" || current_sensor_type == "2kACDC")
            {
                ret_val = new ArrayList() {   
                        new CSettingValue(20000 * (decimal)0.1, list_padding + "2kA", "F"), 
                        new CSettingValue(8000 * (decimal)0.1, list_padding + "800A", "F"),
                        new CSettingValue(4000 * (decimal)0.1, list_padding + "400A", "F"),
                        new CSettingValue(2000 * (decimal)0.1, list_padding + "200A", "F"),
                        new CSettingValue(800 * (decimal)0.1, list_padding + "80A", "F"),
                        new CSettingValue(400 * (decimal)0.1, list_padding + "40A", "F")
                   };
            }
            else if (current_sensor_type == "5AC" || current_sensor_type == "5ACDC" || 
                    current_sensor_type == "1V/A" || current_sensor_type == "CT6700" || 
                    current_sensor_type == "CT6701")
            {
                // Several different sensor names fall into this one branch and all get the same
                // six ranges, 5 A down to 100 mA (1 * 0.1 = 0.1).
                ret_val = new ArrayList() {   
                        new CSettingValue(50 * (decimal)0.1, list_padding + "5A", "F"), 
                        new CSettingValue(20 * (decimal)0.1, list_padding + "2A", "F"),
                        new CSettingValue(10 * (decimal)0.1, list_padding + "1A", "F"),
                        new CSettingValue(5 * (decimal)0.1, list_padding + "500mA", "F"),
                        new CSettingValue(2 * (decimal)0.1, list_padding + "200mA", "F"),
                        new CSettingValue(1 * (decimal)0.1, list_padding + "100mA", "F")
                   };
            }
            else if (current_sensor_type == "50AC" || current_sensor_type == "50ACDC" || 
                current_sensor_type == "100mV/A" || current_sensor_type == "3273" || 
                current_sensor_type == "3276")
            {
                ret_val = new ArrayList() {   
                        new CSettingValue(500 * (decimal)0.1, list_padding + "50A", "F"), 
                        new CSettingValue(200 * (decimal)0.1, list_padding + "20A", "F"),
                        new CSettingValue(100 * (decimal)0.1, list_padding + "10A", "F"),
                        new CSettingValue(50 * (decimal)0.1, list_padding + "5A", "F"),
                        new CSettingValue(20 * (decimal)0.1, list_padding + "2A", "F"),
                        new CSettingValue(10 * (decimal)0.1, list_padding + "1A", "F")
                   };
            }
            else if (current_sensor_type == "500AC" || current_sensor_type == "500ACDC" || 
                current_sensor_type == "10mV/A" || current_sensor_type == "3274" || 
                current_sensor_type == "3275")
            {
                ret_val = new ArrayList() {   
                        new CSettingValue(5000 * (decimal)0.1, list_padding + "500A", "F"), 
                        new CSettingValue(2000 * (decimal)0.1, list_padding + "200A", "F"),
                        new CSettingValue(1000 * (decimal)0.1, list_padding + "100A", "F"),
                        new CSettingValue(500 * (decimal)0.1, list_padding + "50A", "F"),
                        new CSettingValue(200 * (decimal)0.1, list_padding + "20A", "F"),
                        new CSettingValue(100 * (decimal)0.1, list_padding + "10A", "F")
                   };
            }
            else if (current_sensor_type == "5kAC" || current_sensor_type == "5kACDC" || 
                current_sensor_type == "1mV/A")
            {
                ret_val = new ArrayList() {   
                        new CSettingValue(50000 * (decimal)0.1, list_padding + "5kA", "F"), 
                        new CSettingValue(20000 * (decimal)0.1, list_padding + "2kA", "F"),
                        new CSettingValue(10000 * (decimal)0.1, list_padding + "1kA", "F"),
                        new CSettingValue(5000 * (decimal)0.1, list_padding + "500A", "F"),
                        new CSettingValue(2000 * (decimal)0.1, list_padding + "200A", "F"),
                        new CSettingValue(1000 * (decimal)0.1, list_padding + "100A", "F")
                   };
            }
            else if (current_sensor_type == "100uV/A")
            {
                // The only name that reaches the largest list. Its top entry is 500000 * 0.1 =
                // 50000 for "50kA", and its smallest is 1kA.
                ret_val = new ArrayList() {   
                        new CSettingValue(500000 * (decimal)0.1, list_padding + "50kA", "F"), 
                        new CSettingValue(200000 * (decimal)0.1, list_padding + "20kA", "F"),
                        new CSettingValue(100000 * (decimal)0.1, list_padding + "10kA", "F"),
                        new CSettingValue(50000 * (decimal)0.1, list_padding + "5kA", "F"),
                        new CSettingValue(20000 * (decimal)0.1, list_padding + "2kA", "F"),
                        new CSettingValue(10000 * (decimal)0.1, list_padding + "1kA", "F")
                   };
            }

            // Either the matched six-entry list or the one-entry "0" default.
            return ret_val;
        }

        /// <summary>
        /// Sends through the base class, then pauses the calling thread in one case only: interface
        /// "GPIB" with m_IdnData.FarmVersion exactly "V1.02". That pause is 100 ms while sync
        /// control is not OFF and the sync status is Y, and 15 ms otherwise. Other interfaces
        /// return without waiting. If anything throws, the exception is logged and the method
        /// returns 0, or the code from the base call if that call had already finished.
        /// </summary>
        public override int SendCommand(string Command)
        {
            int ret_code = 0;

            try
            {
                ret_code = base.SendCommand(Command);
                int iSyntaxMode = Command.IndexOf(":MODE");

                if (m_CommSetting.if_type == "GPIB" && (m_IdnData.FarmVersion == "V1.02"))
                {
                    if ((m_SyncControl != SYNC_CONT.OFF) && (m_SyncStatus == SYNC_STAT.SYNC_STAT_Y))
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(15);
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("CCommTarget.SendCommand: err: {0}", ex);
            }

            return ret_code;
        }

        /// <summary>
        /// One slot per query-command value (24), one array for normal and one for harmonic
        /// measurement queries.
        /// </summary>
        private string[] m_MeasQueryArgNorm = new string[m_MeasQueryArgNumLimit];
        private string[] m_MeasQueryArgHarm = new string[m_MeasQueryArgNumLimit];
        private string[] m_MeasStatus = new string[2];
        private MEAS_Q_RSP[] m_MeasQRespNorm = new MEAS_Q_RSP[769]; /* PW6001用にサイズを散らばった要素数に変更 */
        private MEAS_Q_RSP[] m_MeasQRespHarm = new MEAS_Q_RSP[769]; /* PW6001用にサイズを散らばった要素数に変更 */


        /// <summary>
        /// True for every interface type except "COM" and "GPIB"; "LAN", for example, gives true.
        /// </summary>
        public override bool WaveDataCondition
        {
            get
            {
                bool ret_val = false;

                if ((m_CommSetting.if_type != "COM") && (m_CommSetting.if_type != "GPIB"))
                {
                    ret_val = true;
                }

                return ret_val;
            }
        }

        protected int m_HarmSettingGrpNo = 3;
        /// <summary>
        /// Display labels and query labels are paired by index: "Motor1" goes with "1", and below
        /// "CH A" goes with "CHA".
        /// </summary>
        protected string[] m_ChlabelString_Motor = new string[2] { "Motor1", "Motor2" };
        protected string[] m_ChlabelStringForQuery_Motor = new string[2] { "1", "2" };

        protected string[] m_ChlabelString_MotorCh = new string[4] { "CH A", "CH B", "CH C", "CH D" };
        protected string[] m_ChlabelStringForQuery_MotorCh = new string[4] { "CHA", "CHB", "CHC", "CHD" };

        /// <summary>
        /// Padding strings of 10, 7, 0 and 4 spaces. list_padding, the 4-space one, is what
        /// GetListPadding returns.
        /// </summary>
        internal const string list_padding_10 = "          ";
        internal const string list_padding_7 = "       ";
        internal const string list_padding_0 = "";
        internal const string list_padding = "    ";
        protected CMeasItem MeasItem = null;

        public string m_WaveStrageMode;
        /// <summary>
        /// Static, so one value is shared by every instance of this class, unlike m_WaveStrageMode
        /// above.
        /// </summary>
        public static string m_WaveStrageLength;

        /// <summary>
        /// Jagged array indexed [group][item]. The XmlArrayItem attributes name every CMeasItem
        /// array type the XmlSerializer may meet when writing or reading it. volatile applies to
        /// the outer array reference only, not to its elements. ClearCSVSaveItem and
        /// CopyCSVSaveSetting walk this array.
        /// </summary>
        [XmlArray()]
        [XmlArrayItem(Type = typeof(CMeasItem[]))]
        [XmlArrayItem(Type = typeof(CMeasItemPw6001[]))]
        [XmlArrayItem(Type = typeof(CMeasItemPw6001InstMaxMin[]))]
        [XmlArrayItem(Type = typeof(CMeasItemPw6001InstOnly[]))]
        [XmlArrayItem(Type = typeof(CMeasItemPw6001Motor[]))]
        [XmlArrayItem(Type = typeof(CMeasItemPw6001MotorCh[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001Integ[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001IntegTime[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001Harm[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001HarmRms[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001HarmCon[]))]
        [XmlArrayItem(Type = typeof(CMeasItem6001HarmPha[]))]
        public volatile CMeasItem[][] m_MeasCSVSaveItems_Pw6001 = null; /* CSVで保存するmeasのサブリスト */
        /// <summary>
        /// Copied from the source target by CopyCSVSaveSetting, after the item check states.
        /// </summary>
        public HARM_ORD_RANGE m_HarmOrd_CSVSaveSetting;
        private double m_drange_value_u;
        private double m_drange_value_i;
        private double m_drange_value_motorA;
        private double m_drange_value_motorB;

        /// <summary>
        /// Each Pin/Pout array holds four strings, all starting as String.Empty. The _slv set below
        /// mirrors them for the slave unit, and the UDF1 to UDF16 arrays have the same four-slot
        /// shape.
        /// </summary>
        private string[] m_Pin1 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pin2 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pin3 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pin4 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pout1 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pout2 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pout3 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_Pout4 = { String.Empty, String.Empty, String.Empty, String.Empty};

        private string[] m_Pin1_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pin2_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pin3_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pin4_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pout1_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pout2_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pout3_slv = { String.Empty, String.Empty, String.Empty, String.Empty };
        private string[] m_Pout4_slv = { String.Empty, String.Empty, String.Empty, String.Empty };

        private string[] m_UDF1 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF2 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF3 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF4 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF5 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF6 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF7 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF8 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF9 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF10 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF11 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF12 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF13 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF14 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF15 = { String.Empty, String.Empty, String.Empty, String.Empty};
        private string[] m_UDF16 = { String.Empty, String.Empty, String.Empty, String.Empty};

        /// <summary>
        /// Holder of the waveform data read from the instrument; the PW6001 part reads none yet.
        /// </summary>
        protected class WAVE_DATA_NATIVE
        {
        }

        protected WAVE_DATA_NATIVE m_WaveDataNative;
        /// <summary>
        /// Several entries end in a space and ":FILE:DEL " has no '?'. Any comparison against these
        /// strings depends on that exact text, trailing space included.
        /// </summary>
        private List<string> ExecQueryCommandStringList = new List<string>(){":FILE:EXIST?", ":FILE:FOLD? ", ":FILE:FILE? ", ":FILE:SIZE? ", ":FILE:DEL ", ":FILE:PICK? "};

        /// <summary>
        /// One measurement item of m_MeasItems tied to its place in the CSV save commands
        /// (the ';'-separated ":DATA:ITEM..." list of the CSV save setting).
        /// </summary>
        public struct MEAS_ITEM_CSV_ITEM_CONV
        {
            public int group;
            public int item_no;
            /// <summary>0: the channel values, 1: the sum values</summary>
            public int type;
            /// <summary>index of the CSV save command (0 = :DATA:ITEM:NORM ... 23 = :DATA:ITEM:HARM:LIST)</summary>
            public int cmd_no;
            /// <summary>item position among the arguments of that command</summary>
            public int arg_no;
            public int ch_offset;
            public int ch_num;

            public MEAS_ITEM_CSV_ITEM_CONV(int _grp, int _item_no, int _type, int _cmd_no, int _arg_no, int _ch_offset, int _ch_num)
            {
                group = _grp;
                item_no = _item_no;
                type = _type;
                cmd_no = _cmd_no;
                arg_no = _arg_no;
                ch_offset = _ch_offset;
                ch_num = _ch_num;
            }
        }

        /// <summary>
        /// No initializer, so it is null until something assigns it.
        /// </summary>
        public MEAS_ITEM_CSV_ITEM_CONV[] m_MeasItemCsvItem_ConvList;

        /// <summary>
        /// For a plain new CPw6001(), C# overload resolution picks this constructor over the one
        /// whose only parameter is optional. Initialize then runs with null, so the display items
        /// are reset. XmlSerializer also needs a public parameterless constructor like this one.
        /// </summary>
        public CPw6001()
        {
            Initialize();
        }

        /// <summary>
        /// Passes original to the base class, then Initialize(original). With a non-null original,
        /// ResetDispItemAll is skipped, so the display items are not reset as they are for a fresh
        /// target.
        /// </summary>
        public CPw6001(CCommTarget original = null)
            : base(original)
        {
            Initialize(original);
        }
        private int Disp_ID_DISP_MEAS_LIST = 1;
        private int Disp_ID_DISP_HARM = 2;

        /// <summary>
        /// Sets 12 channels: the six inputs plus six combined channels. The two label arrays are
        /// paired by index, so "CH12" is queried as "12" and "CH456" as "456". The settings title
        /// is built from m_IdnData.ModelName as it stands during construction, and this method does
        /// not rebuild it later.
        /// </summary>
        private void Initialize(CCommTarget orignal = null)
        {
            m_ChNum = 12;
            m_InputChNum = 6;
            m_ChLabelString = new string[] { "CH1", "CH2", "CH3", "CH4", "CH5", "CH6", "CH12", "CH34", "CH45", "CH56", "CH123", "CH456" };
            m_ChLabelStringForQuery = new string[] { "1", "2", "3", "4", "5", "6", "12", "34", "45", "56", "123", "456" };

            bool try_open_flag = m_Opened;
            Console.WriteLine("CPW6001.Initialize(): start");

            Console.WriteLine("CPW6001.Initialize(): fin.");

            if (orignal == null)
            {
                ResetDispItemAll();
            }

            InisializeInstWaveData();

            m_SettingTitle = "// " + m_IdnData.ModelName + " SettingFile";
            m_DataUpdateRate_Ms = 50;
        }

        /// <summary>
        /// Resets m_SpecialMode, then sends header and transfer options in one string ending with
        /// the ":HEAD?" query. Success only means some non-blank reply came back; the content is
        /// not checked. In ERROR status nothing is sent and the result is false.
        /// </summary>
        public override bool PreSetting()
        {
            bool ret_code = true;
            m_SpecialMode = 0;
            string Command = ":HEAD OFF;:TRAN:SEP 0;:TRAN:TERM 1;:RS232:ANSW OFF;:HEAD?"; /* ヘッダをオフ、LFは行末にするように制御する (CR+LF + Termの制御)  */
            if (m_Status != CCommTarget.STATUS.ERROR)
            {
                string ret_val = ExecQuery(Command);

                if (string.IsNullOrWhiteSpace(ret_val))
                {
                    ret_code = false;
                }
            }
            else
            {
                ret_code = false;

            }
            
            return ret_code;
        }

        /// <summary>
        /// Unchecks every channel and data-type cell of group grp, and every order from 0 through
        /// m_MaxOrd. A grp at or past the outer length, a null array or a null group is ignored.
        /// Example: with 12 channels, 1 data type and an m_MaxOrd of 50, this makes 12
        /// SetSaveSetting calls and 12 * 51 SetSaveSettingOrd calls.
        /// </summary>
        public void ClearCSVSaveItem(int grp)
        {
            if (m_MeasCSVSaveItems_Pw6001 == null)
            {
                return;
            }
            if (grp < m_MeasCSVSaveItems_Pw6001.GetLength(0))
            {
                if (m_MeasCSVSaveItems_Pw6001[grp] != null)
                {
                    int totalsubitemnum = m_MeasCSVSaveItems_Pw6001[grp].GetLength(0);
                    for (int i = 0; i < totalsubitemnum; i++)
                    {
                        int total_chnum = m_MeasCSVSaveItems_Pw6001[grp][i].m_ChNum;
                        int total_datatypenum = m_MeasCSVSaveItems_Pw6001[grp][i].m_DataTypeNum;
                        for (int j = 0; j < total_chnum; j++)
                        {
                            for (int k = 0; k < total_datatypenum; k++)
                            {
                                m_MeasCSVSaveItems_Pw6001[grp][i].SetSaveSetting(CheckState.Unchecked, j, k);
                                // The <= bound includes m_MaxOrd itself, so an item whose m_MaxOrd
                                // is 0 still gets its order-0 state cleared.
                                for (int l = 0; l <= m_MeasCSVSaveItems_Pw6001[grp][i].m_MaxOrd; l++)
                                {
                                    m_MeasCSVSaveItems_Pw6001[grp][i].SetSaveSettingOrd(CheckState.Unchecked, j, k, l);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Copies check states from src_target into this target, cell by cell, using this target's
        /// item counts, channel counts and data-type counts. The source is read at the same [i][j]
        /// and cell indexes. The outer loop stops at the first null group, so later groups are not
        /// copied. Any exception, such as a smaller source, is logged and leaves the copy done only
        /// up to that point.
        /// </summary>
        public override void CopySaveSetting(CCommTarget src_target)
        {
            try
            {
                /* NULLチェック */
                if (m_MeasItems == null)
                {
                    return;
                }
                if (src_target == null)
                {
                    return;
                }
                if (src_target.m_MeasItems == null)
                {
                    return;
                }


                int total_item_sup_no = m_MeasItems.GetLength(0);
                for (int i = 0; i < total_item_sup_no; i++)
                {
                    /* NULLチェック */
                    if (m_MeasItems[i] == null)
                    {
                        break;
                    }
                    int total_item_no = m_MeasItems[i].GetLength(0);
                    for (int j = 0; j < total_item_no; j++)
                    {
                        CMeasItem temp_src_item = src_target.m_MeasItems[i][j];
                        int total_chnum = m_MeasItems[i][j].m_ChNum;
                        int total_datatypenum = m_MeasItems[i][j].m_DataTypeNum;
                        for (int k = 0; k < total_chnum; k++)
                        {
                            for (int l = 0; l < total_datatypenum; l++)
                            {
                                // The two-index GetSaveSetting gives the cell's own state; the
                                // three-index overload below gives the state for one order.
                                m_MeasItems[i][j].SetSaveSetting(temp_src_item.GetSaveSetting(k, l), k, l);
                                for (int m = 0; m <= m_MeasItems[i][j].m_MaxOrd; m++)
                                {
                                    m_MeasItems[i][j].SetSaveSettingOrd(temp_src_item.GetSaveSetting(k, l, m), k, l, m);
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                Console.WriteLine("CCommTarget.CopySaveSetting: err: {0}", ex);
            }
        }

        /// <summary>
        /// Works like CopySaveSetting over the CSV save items, but skips item indexes j that the
        /// source group does not have, leaving those items unchanged. A src_target of another
        /// CCommTarget type makes the cast throw InvalidCastException, which is logged, so nothing
        /// is copied.
        /// </summary>
        public override void CopyCSVSaveSetting(CCommTarget src_target)
        {
            try
            {
                /* NULLチェック */
                if (m_MeasCSVSaveItems_Pw6001 == null)
                {
                    return;
                }
                if ((CPw6001)src_target == null)
                {
                    return;
                }
                if (((CPw6001)src_target).m_MeasCSVSaveItems_Pw6001 == null)
                {
                    return;
                }


                int total_item_sup_no = m_MeasCSVSaveItems_Pw6001.GetLength(0);
                for (int i = 0; i < total_item_sup_no; i++)
                {
                    /* NULLチェック */
                    if (m_MeasCSVSaveItems_Pw6001[i] == null)
                    {
                        break;
                    }
                    int total_item_no = m_MeasCSVSaveItems_Pw6001[i].GetLength(0);
                    for (int j = 0; j < total_item_no; j++)
                    {
                        if (((CPw6001)src_target).m_MeasCSVSaveItems_Pw6001[i].GetLength(0) > j)
                        {
                            CMeasItem temp_src_item = ((CPw6001)src_target).m_MeasCSVSaveItems_Pw6001[i][j];
                            int total_chnum = m_MeasCSVSaveItems_Pw6001[i][j].m_ChNum;
                            int total_datatypenum = m_MeasCSVSaveItems_Pw6001[i][j].m_DataTypeNum;
                            for (int k = 0; k < total_chnum; k++)
                            {
                                for (int l = 0; l < total_datatypenum; l++)
                                {
                                    m_MeasCSVSaveItems_Pw6001[i][j].SetSaveSetting(temp_src_item.GetSaveSetting(k, l), k, l);
                                    for (int m = 0; m <= m_MeasCSVSaveItems_Pw6001[i][j].m_MaxOrd; m++)
                                    {
                                        m_MeasCSVSaveItems_Pw6001[i][j].SetSaveSettingOrd(temp_src_item.GetSaveSetting(k, l, m), k, l, m);
                                    }
                                }
                            }

                        }
                    }
                }
                // Reached only when the loops finish without an exception, or when this target's
                // outer array is empty.
                m_HarmOrd_CSVSaveSetting = ((CPw6001)src_target).m_HarmOrd_CSVSaveSetting;
            }

            catch (Exception ex)
            {
                Console.WriteLine("CCommTarget.CopySaveSetting: err: {0}", ex);
            }
        }
        public override double GetRangeValue(RANGE_TYPE type, int ch = 0)
        {
            double ret_val = 0;
            bool try_open_flag = m_Opened;
            try
            {
                Console.WriteLine("CPW6001.GetRangeValue(): start");
                string Command = string.Empty;
                string ret_str_temp;
                string ch_string = string.Empty;
                if ((type == RANGE_TYPE.U) || (type == RANGE_TYPE.I))
                {
                    if ((ch >= 0) && (ch < m_InputChNum))
                    {
                        ch_string = (ch + 1).ToString();
                    }
                    else
                    {
                        return 0;
                    }
                }
                if (!m_Opened)
                {
                    this.Open();
                }
                switch (type)
                {
                    case RANGE_TYPE.U:
                        Command = String.Format(CultureInfo.InvariantCulture, ":VOLT{0}:RANG?;:SCALE{0}:VT?", ch_string);
                        break;
                    case RANGE_TYPE.I:
                        Command = String.Format(CultureInfo.InvariantCulture, ":CURR{0}:RANG?;:SCALE{0}:CT?", ch_string);
                        break;
                    case RANGE_TYPE.MOTORA:
                        Command = ":EXTA:RANG?;";
                        break;
                    case RANGE_TYPE.MOTORB:
                        Command = ":EXTB:RANG?;";
                        break;
                    default:
                        break;
                }
                ret_str_temp = this.ExecQuery(Command);
                if (!string.IsNullOrWhiteSpace(ret_str_temp))
                {
                    var ret_str = ret_str_temp.Split(';');
                    switch (type)
                    {
                        case RANGE_TYPE.U:
                            ret_val = NumStringUtility.ParseDoubleByInvariantCulture(ret_str[0], NumberStyles.Float | NumberStyles.AllowThousands) *
                                NumStringUtility.ParseDoubleByInvariantCulture(ret_str[1], NumberStyles.Float | NumberStyles.AllowThousands);
                            break;
                        case RANGE_TYPE.I:
                            ret_val = NumStringUtility.ParseDoubleByInvariantCulture(ret_str[0], NumberStyles.Float | NumberStyles.AllowThousands) *
                                NumStringUtility.ParseDoubleByInvariantCulture(ret_str[1], NumberStyles.Float | NumberStyles.AllowThousands);
                            break;
                        case RANGE_TYPE.MOTORA:
                            ret_val = NumStringUtility.ParseDoubleByInvariantCulture(ret_str[0], NumberStyles.Float | NumberStyles.AllowThousands);
                            break;
                        case RANGE_TYPE.MOTORB:
                            ret_val = NumStringUtility.ParseDoubleByInvariantCulture(ret_str[0], NumberStyles.Float | NumberStyles.AllowThousands);
                            break;
                        default:
                            break;
                    }
                }

                /* レンジを取得 (数式がある場合は乗算) ... (5.20CF) */
            }
            catch (Exception ex)
            {
                Console.WriteLine("CPW6001.GetRangeValue: {0}", ex.Message);
            }
            finally
            {
                if (!try_open_flag)
                {
                    this.Close();
                }
            }
            return ret_val;
        }

        /// -----------------------------------------------------------------------
        /// <summary>
        /// *OPC?を実行する
        /// </summary>
        /// <returns>応答が1の場合true</returns>
        /// -----------------------------------------------------------------------
        public bool ExecOPC()
        {
            bool result_flag = false;
            string ret_val = ExecQuery("*OPC?");
            string ret_temp_string = ret_val.Replace("\r", "").Replace("\n", "");
            if (ret_temp_string == "1")
            {
                result_flag = true;
            }
            return result_flag;
        }
    }
}

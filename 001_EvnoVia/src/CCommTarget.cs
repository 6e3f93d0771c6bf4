using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using System.Text;
using System;

namespace EvnoVia
{
    /// <summary>
    /// Base for the per-model targets. An XmlSerializer writes the public fields and settable
    /// properties that lack XmlIgnore, such as m_ID, m_IdnData, m_CommSetting, m_MeasItems,
    /// m_MeasHarmItems, m_HarmOrd and m_DispSetting. The link object, locks, buffers, channel
    /// labels and live state carry XmlIgnore and are rebuilt at run time.
    /// </summary>
    [Serializable]
    public class CCommTarget
    {
        /// <summary>
        /// In this class it sizes only m_MeasValueBuff (256 bytes); the text receive path uses the
        /// much larger RECV_BUFF_SIZE instead.
        /// </summary>
        protected const int m_ReceiveBuffSize = 256;

        /// <summary>
        /// Flags, not a sequence. OperationRequest ORs them into m_OperationRequest, so
        /// UPDATE_ITEM_LIST (2) and UPDATE_VALID_CH (4) can both be pending, and
        /// ExecOperationRequest serves them in a fixed order. Bit 0 is left free.
        /// </summary>
        public enum OPE_REQ
        {
            OPEREQ_UPDATE_ITEM_LIST = 1 << 1,
            OPEREQ_UPDATE_VALID_CH = 1 << 2,
        }

        public enum BEEPER
        {
            BEEPER_ON = 0,
            BEEPER_OFF,
        }

        /// <summary>
        /// True only after IComm.Open has reported success, and until Close runs. Open skips the
        /// link call while this is set, and RecieveResponse and RecieveData read it to decide
        /// whether to report READY, so it has to follow the link's real state.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool m_Opened { get; set; }

        /// <summary>
        /// Target number within the application. SetItemListForDataUpdate compares it with each
        /// calculation factor's m_TargetNo, and the menu builders put it into every list element
        /// they create. It stays -1 until something assigns it.
        /// </summary>
        public int m_ID = -1;
        /// <summary>
        /// Filled by ExecIDN from the *IDN? reply, or by the setting-file header readers.
        /// IsYourSelf compares two targets through it, and the copy constructor gives the copy its
        /// own instance.
        /// </summary>
        public CIdnData m_IdnData = new CIdnData();
        /// <summary>
        /// Raw text of the latest *STB? reply. UploadSetting stores a reading taken before the
        /// group writes, then replaces it with one taken after them.
        /// </summary>
        protected string m_LastStb = string.Empty;

        /// <summary>
        /// ERROR is sticky in SendCommand, RecieveResponse and RecieveData, which move to BUSY only
        /// from a non-error state. A receive that ends with the link still open sets READY, and so
        /// clears an earlier ERROR. GetStatusColor shows red for ERROR only.
        /// </summary>
        public enum STATUS
        {
            ERROR = -1,
            NONE,
            READY,
            BUSY,
        }

        public enum SYNC_CONT
        {
            OFF = 0,
            IN,
            OUT,
            MASTER_HOLD,
            MASTER_SAVE,
            MASTER_COPY,
            SLAVE_HOLD,
            SLAVE_SAVE,
            SLAVE_COPY,
            MASTER_MEAS,
            MASTER_WAVE,
            SLAVE_MEAS,
            SLAVE_WAVE,
        }

        public CCommTarget.SYNC_CONT m_SyncControl;

        public enum UPDATE_VALUE_STEP
        {
            ERR = -1,    //エラーあり
            STANBY = 0,  //スタンバイ（未測定）
            SYNC_LOCK,   //Sync待ち
        }
        /// <summary>
        /// volatile because the I/O methods write it and others such as GetStatusColor read it
        /// without a common lock; writes happen both inside and outside m_CommLock.
        /// </summary>
        public volatile STATUS m_Status = STATUS.NONE;
        public UPDATE_VALUE_STEP m_UpdateValueStep = UPDATE_VALUE_STEP.STANBY;

        public enum INTEG_STATE
        {
            RESET = 0,
            START,
            STOP,
        }

        [System.Xml.Serialization.XmlIgnore]
        protected bool m_HarmOn;

        public enum HOLD_STATE
        {
            OFF = 0,
            ON,
            MAX,
            MIN,
            RESET,
            PEAK,
        }

        /// <summary>
        /// Option bits combined with OR. The OptInfo property returns m_OptInfo together with the
        /// model's DefaultOpt bits.
        /// </summary>
        public enum OPT_INFO
        {
            NONE        = 0x0000,
            GPIB        = 0x0001,
            RS232C      = 0x0002,
            DA_OUTPUT   = 0x0004,
            CURR_SENSOR = 0x0008,
            MOTOR       = 0x0010,
            MOTOR_WAVE  = 0x0020,
            TORQUE      = 0x0040,
            DGMM        = 0x0080,
            PMW_SSR     = 0x0100,
            RS232C_CV1  = 0x0200,
            RS232C_CV2  = 0x0400,
        }

        /// <summary>
        /// Function bits. ALL sets every bit of the uint, and the base Func property returns ALL,
        /// so a target that does not override Func reports every function.
        /// </summary>
        public enum FUNCTION : uint
        {
            NONE                 = 0x0000,
            HARM                 = 0x0001,
            EX_SYNC_PW333x       = 0x0002,
            MAX_MIN_VALUE        = 0x0004,
            MEASVALUELIST_NODISP = 0x0008,
            SYNC_PW6001          = 0x0010,
            LAN_FUNC             = 0x0020,
            SETTING              = 0x0040,
            MEAS                 = 0x0080,
            INTEG                = 0x0100,
            INTEG_TIME           = 0x0200,
            WAVE                 = 0x0400,
            LF2005               = 0x0800,
            PQ3100               = 0x1000,
            ALL                  = 0xFFFFFFFF,
        }

        public enum RANGE_TYPE
        {
            U = 0,
            I,
            MOTORA,
            MOTORB,
        }

        /// <summary>
        /// Keys for GetDecimalInfo; the base implementation answers decimal zero for each of them.
        /// </summary>
        public enum DECIMAL_INFO_CODE
        {
            VT_KETA = 0,
            VT_MAX,
            VT_MIN,
            CT_KETA,
            CT_MAX,
            CT_MIN,
            HARM_ORD_KETA,
            HARM_ORD_MAX,
            HARM_ORD_MIN,
            HARM_ORD_UPPER_MIN,
            GPIB_ADDR_KETA,
            GPIB_ADDR_MAX,
            GPIB_ADDR_MIN,
            SYNC_DETECT_LEVEL_KETA,
            SYNC_DETECT_LEVEL_MAX,
            SYNC_DETECT_LEVEL_MIN,
            AVER_MAX,
            AVER_MIN,
            INTEG_TIME_H_MAX,
            INTEG_ALL_ZERO_HOUR,
            DATAOUT_INTERVAL_H_MAX,
            INTEGER,
            DUMMY,
        }

        protected enum CREATE_MENU_OPTION
        {
            NONE      = 0x0000,
            DA_OUTOUT = 0x0001,
            ADD_OFF   = 0x0002,
            ADD_HARM  = 0x0004,
        }

        /// <summary>
        /// A struct, so copying m_IEC62301, as the copy constructor does, copies the two
        /// references, and both targets then share the same setting and data objects. Both
        /// references start null; the IEC62301Setting and IEC62301Data getters create the objects
        /// on first use.
        /// </summary>
        public struct IEC62301
        {
            public SettingForIEC62301 m_Setting;
            public MeasDataForIEC62301 m_Data;
        }

        /// <summary>
        /// Handler types for ServiceNotifyEvent and ServiceNotifyEvent_FileDownLoad; both events
        /// are raised asynchronously with BeginInvoke.
        /// </summary>
        public delegate void ServiceNotify(object sender);
        public delegate void ServiceNotify_FileDownLoad(object sender);

        /// <summary>
        /// Backing fields for the read-only IntegState and HoldState. Nothing in this class assigns
        /// them, so they keep the zero members RESET and OFF unless a derived class writes them.
        /// </summary>
        protected CCommTarget.INTEG_STATE m_IntegState;
        protected CCommTarget.HOLD_STATE m_HoldState;

        [System.Xml.Serialization.XmlIgnore]
        public CCommTarget.INTEG_STATE IntegState
        {
            get { return m_IntegState; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public CCommTarget.HOLD_STATE HoldState
        {
            get { return m_HoldState; }
        }

        //瞬時値観測用であるがもろもろあって共通になった
        public int Get_RangeValue_Ch { get; set; }

        /// <summary>
        /// Back the read-only range and update-rate properties. This class never assigns them, so
        /// they read 0 unless a derived class does.
        /// </summary>
        protected double m_range_value_u = 0;
        protected double m_range_value_i = 0;
        protected uint   m_DataUpdateRate_Ms = 0;
        // u定格レンジ 読み取り専用
        [System.Xml.Serialization.XmlIgnore]
        public double Range_value_u
        {
            get { return m_range_value_u; }
        }

        // I定格レンジ 読み取り専用
        [System.Xml.Serialization.XmlIgnore]
        public double Range_value_i
        {
            get { return m_range_value_i; }
        }

        // データ更新間隔
        [System.Xml.Serialization.XmlIgnore]
        public uint DataUpdateRate_Ms
        {
            get { return m_DataUpdateRate_Ms; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual bool WaveDataCondition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The active link. It is null until a Set...If method succeeds, replaced on each later
        /// successful call, and reset by Clear. While it is null, Open opens nothing, so
        /// SendCommand and the receive methods do no traffic.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected IComm m_CommIf;

        [System.Xml.Serialization.XmlIgnore]
        public int m_timeout = 1;

        /// <summary>
        /// Channel count. The constructor uses it to size the label arrays, and IsAvailableCh,
        /// GetMeasItemChNo and the harmonic menu use it as a bound. The constructor sizes the
        /// arrays with the value at that moment, 4 from this initializer, because a derived
        /// constructor body only runs afterwards.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int m_ChNum = 4;
        [System.Xml.Serialization.XmlIgnore]
        public int m_InputChNum = 3;
        /// <summary>
        /// This attribute attaches to the InputChNum property that follows; the comment line
        /// between them does not change that.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        //外部入力CHを含まないCHの数

        public int InputChNum
        {
            get
            {
                return m_InputChNum;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual int DaChNum { get { return 0; } }

        [System.Xml.Serialization.XmlIgnore]
        public virtual int DaTabNo { get { return 0; } }


        /// <summary>
        /// Serialized link description that SetCommSetting replays. Each Set...If method rewrites
        /// it: LAN keeps the normalized IP text, the port and CLanIf's MAC text; GPIB keeps
        /// address, then board; COM keeps port name and baud rate; USB488 keeps device path, id and
        /// display name in inf1 to inf3.
        /// </summary>
        public CComSetting m_CommSetting = new CComSetting();

        /// <summary>
        /// Returns false here; setting the instrument clock is left to a derived target.
        /// </summary>
        public virtual bool SetDateTime(DateTime date_time) { return false; }

        /// <summary>
        /// Serializes the individual link calls. SendCommand and RecieveResponse each take it
        /// separately, so another thread can slip in between a query and its reply. Nothing in this
        /// class locks m_CommandSendRecv; GetCommandSendRecvObject hands it out to callers that
        /// need a whole exchange kept together.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected object m_CommLock = new object();

        /// <summary>
        /// Header written as the first line of a saved setting file. LoadSettingFile refuses a file
        /// whose first non-blank line does not start with it; LoadSettingFileText does not check
        /// it.
        /// </summary>
        protected string m_SettingTitle = "// xxxx SettingFile";
        /// <summary>
        /// Description text. ExecIDN builds it only while it is empty: model, optional _options,
        /// then " TYPE:ADDRESS", then the serial. For example, model M, options O and serial S over
        /// a link whose TYPE is T and ADDRESS is A give "M_O T:A S". SaveSettingFile writes it into
        /// the file header.
        /// </summary>
        public string m_InformationString
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SettingFlag
        {
            get { return m_SettingFlag; }
            set { m_SettingFlag = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public byte[] m_MeasValueBuff = new byte[m_ReceiveBuffSize];

        [System.Xml.Serialization.XmlIgnore]
        protected object m_CommandSendRecv = new object();

        /// <summary>
        /// GetMeasDataCsvString holds this lock while it reads values. GetMeasDataSyncObject
        /// exposes the same object, so code that updates the values can take it too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        protected object m_MeasDataSync = new object();

        /// <summary>
        /// DownloadFilePart clears this once the pick-up command succeeds, and sets it to a
        /// resource message before each framing or retry failure. After a -1 result the caller can
        /// read the reason here.
        /// </summary>
        public string m_DownloadFilePart_ErrorMsg = string.Empty;

        [System.Xml.Serialization.XmlIgnore]
        protected object m_IEC62301Lock = new object();

        public CCommTarget.BEEPER m_Beeper = CCommTarget.BEEPER.BEEPER_OFF;
        public string m_Page = string.Empty;

        /// <summary>
        /// Default construction. BuildMeasItemData is virtual and runs here, inside the base
        /// constructor, so an override executes before the derived constructor body: it sees the
        /// derived field initializers but not the values that body assigns.
        /// </summary>
        public CCommTarget()
        {
            m_Opened = false;
            m_InformationString = string.Empty;
            m_Status = CCommTarget.STATUS.NONE;
            IsLoadingSettingFile = false;
            // Sized from m_ChNum at this point. The entries stay null until something fills them,
            // and GetMeasItemChLabel returns such a null entry as it is.
            m_ChLabelString = new string[m_ChNum];
            m_ChLabelStringForQuery = new string[m_ChNum];

            BuildMeasItemData();
        }

        /// <summary>
        /// Copies a target. m_IdnData and the measurement items are copied into new objects, while
        /// m_DispSetting, m_InstWave and the references inside m_IEC62301 are shared with the
        /// source. The channel label arrays are not created here and stay null.
        /// </summary>
        public CCommTarget(CCommTarget original)
        {
            m_Opened               = original.m_Opened;
            m_IdnData              = new CIdnData(original.m_IdnData);
            m_InformationString    = original.m_InformationString;
            m_Status               = original.m_Status;
            m_DispSetting          = original.m_DispSetting;
            m_DispOptionFlag       = original.m_DispOptionFlag;
            HarmOrdTmp             = original.HarmOrdTmp;
            m_OptInfo              = original.m_OptInfo;
            m_HarmOrd              = original.m_HarmOrd;
            IsLoadingSettingFile   = false;

            // Builds a fresh link from the source's settings. Because exec_idn is true, it queries
            // the instrument with *IDN? at once. m_InformationString was already copied, so
            // ExecIDN leaves it alone unless it is empty.
            SetCommSetting(original.m_CommSetting, true);

            // BuildMeasItemData first lets a derived class create its own item layout.
            // CopyMeasItemData then restores the source's settings into those items, or, when none
            // were built, creates plain CMeasItem copies.
            BuildMeasItemData();
            CopyMeasItemData(original.m_MeasItems);

            m_InstWave          = original.m_InstWave;
            m_IEC62301          = original.m_IEC62301;
        }

        /// <summary>
        /// When the object is finalized, calls IComm.Close directly, without m_CommLock and without
        /// resetting m_Opened.
        /// </summary>
        ~CCommTarget()
        {
            if (m_CommIf != null)
            {
                m_CommIf.Close();
            }
        }



        /// <summary>
        /// Channel labels: m_ChLabelString holds display text, and m_ChLabelStringForQuery is used
        /// when GetMeasItemChLabel is asked for query text, as MakeDispItemStringCommon does.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string[] m_ChLabelString;
        [System.Xml.Serialization.XmlIgnore]
        public string[] m_ChLabelStringForQuery;

        /// <summary>
        /// Builds a link from a stored description. if_type must match exactly, in this case; any
        /// other value, including the empty string left by Clear, builds nothing and keeps the
        /// previous m_CommIf. The arguments are read before the Set...If call rewrites
        /// m_CommSetting, so passing this target's own m_CommSetting, as RestoreCommIf does, works.
        /// </summary>
        public void SetCommSetting(CComSetting CommSettingOrg, bool exec_idn = true)
        {
            if (CommSettingOrg.if_type == "LAN")
            {
                // int.Parse is not guarded here, so a non-numeric port raises FormatException to
                // the caller.
                this.SetLanIf(CommSettingOrg.inf1, int.Parse(CommSettingOrg.inf2));
            }
            else if (CommSettingOrg.if_type == "GPIB")
            {
                // Stored as inf1 = address and inf2 = board, so the two are passed in this crossed
                // order to match SetGpibIf's (board, address) parameters.
                this.SetGpibIf(CommSettingOrg.inf2, CommSettingOrg.inf1);
            }
            else if (CommSettingOrg.if_type == "COM")
            {
                // Only port name and baud rate are kept in the settings, so a replayed serial link
                // always uses the defaults: parity None, 8 data bits and one stop bit.
                this.SetSerialPortIf(CommSettingOrg.inf1, int.Parse(CommSettingOrg.inf2));
            }
            else if (CommSettingOrg.if_type == "USB488")
            {
                this.SetUsb488If(CommSettingOrg.inf1, CommSettingOrg.inf2, CommSettingOrg.inf3);
            }   
            // The non-short-circuit & evaluates both sides. ExecIDN runs only when a link exists
            // and exec_idn is true; the existence check also passes for an older link kept when
            // if_type matched nothing.
            if (m_CommIf != null & exec_idn) ExecIDN();
        }
        /// <summary>
        /// Pending request bits, read and changed without a lock.
        /// </summary>
        private CCommTarget.OPE_REQ m_OperationRequest;
        public CCommTarget.OPE_REQ GetOperationRequest
        {
            get
            {
                return m_OperationRequest;
            }
        }

        /// <summary>
        /// 動作要求クリア
        /// </summary>
        public void ClearOperationRequest()
        {
            m_OperationRequest = (CCommTarget.OPE_REQ)0;
        }

        /// <summary>
        /// 動作要求発生
        /// </summary>
        public void OperationRequest(CCommTarget.OPE_REQ ope_req)
        {
            m_OperationRequest |= ope_req;
        }

        /// <summary>
        /// 動作要求の実行
        /// </summary>
        public void ExecOperationRequest()
        {
            // Valid channels are refreshed before the item list, so SetItemListForDataUpdate sees
            // the new channel state. Each bit is cleared before its handler runs, so a handler
            // that raises the same request again leaves it pending for the next call.
            if ((m_OperationRequest & OPE_REQ.OPEREQ_UPDATE_VALID_CH) != 0)
            {
                m_OperationRequest &= ~OPE_REQ.OPEREQ_UPDATE_VALID_CH;
                UpdateValidCH();
            }

            if ((m_OperationRequest & OPE_REQ.OPEREQ_UPDATE_ITEM_LIST) != 0)
            {
                m_OperationRequest &= ~OPE_REQ.OPEREQ_UPDATE_ITEM_LIST;
                SetItemListForDataUpdate();
            }
        }

        /// <summary>
        /// 設定グループ数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int SettingGroupNum
        {
            get
            {
                // Zero when no setting groups were built, as in this class.
                int num = 0;
                if (m_SettingItems != null)
                {
                    num = m_SettingItems.GetLength(0);
                }
                return num;
            }
        }
        /// <summary>
        /// Setting groups. BuildSettingItems in this class sets this to null, and the download,
        /// upload, search and file methods do nothing while it is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.XmlArray()]
        public CSettingItems[] m_SettingItems;

        public virtual void BuildSettingItems(bool force_renew = false)
        {
            m_SettingItems = null;
        }

        public virtual void MeasItemDataChEnable()
        {
        }

        public virtual bool IsAvailableCh(int ch_no)
        {
            return MathEx.IsRangeIn(ch_no, 0, m_ChNum);
        }

        /// <summary>
        /// The base check ignores for_instrument_setting and type, and asks the item whether the
        /// channel is enabled, with true as the second argument. NormalizeSaveSetting clears save
        /// flags wherever this returns false.
        /// </summary>
        public virtual bool IsMeasItemEnable(bool for_instrument_setting, CMeasItem meas_item, int ch_no, int type = 0)
        {
            return meas_item.IsEnable(ch_no, true);
        }

        public virtual void MeasItemHarmDataChEnable()
        {
        }

        public virtual void MeasItemCSVDataDAChEnable()
        {
        }

        public virtual void GetPWSettings()
        {
        }

        public virtual int InstumentSettingInitialPage
        {
            get { return 0; }
        }

        /// <summary>
        /// 測定値の時刻
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.DateTime m_MeasValueTimeStamp;

        [System.Xml.Serialization.XmlIgnore]
        public int m_DataId;

        /// <summary>
        /// Jagged [group][item] array; a group entry may be null. The XmlArrayItem list names each
        /// item array type XmlSerializer may meet here, so an array of a new CMeasItem subclass has
        /// to be added to it before such a target can be serialized. volatile covers only reads and
        /// writes of the outer array reference, not its contents.
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
        [System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw333x[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw333xInstMaxMin[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xInteg[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xIntegTime[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3336_37ChDeg[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3336_37Deg[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xHarm[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xHarmRms[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xHarmCon[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem333xHarmPha[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw3335[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw3335InstMaxMin[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335Deg[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw3335Freq[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw3335Tav[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335Integ[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335IntegTime[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335HarmRms[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335HarmCon[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3335HarmPha[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3332[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3332IntegTime[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3333[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw6001[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw6001InstOnly[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw6001UDF[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw6001Motor[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPw6001MotorCh[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001Integ[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001IntegTime[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001Harm[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001HarmRms[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001HarmCon[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem6001HarmPha[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPq3100[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItemPq3100Harm[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390Norm[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390NormUI[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390NormUIThdRf[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390Integ[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390IntegDcOnly[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390IntegWh[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390IntegLapTime[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390Eff[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390Ext[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390DegUI[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390HarmRms[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390HarmCon[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390HarmPha[])),
         System.Xml.Serialization.XmlArrayItem(Type = typeof(CMeasItem3390HarmFreq[])),
        ]
        public volatile CMeasItem[][] m_MeasItems;

        /// <summary>
        /// Returned by GetCommItemNumAll; this class never assigns it.
        /// </summary>
        public int m_CommItemNum;


        /// <summary>
        /// Harmonic items, indexed by the item_no of a HARM_ITEM_LIST_ELEMENT.
        /// </summary>
        [System.Xml.Serialization.XmlArray()]
        [System.Xml.Serialization.XmlArrayItem(Type = typeof(CHarmItem))]
        public CHarmItem[] m_MeasHarmItems;

        /// <summary>
        /// Order range used by CopyHarmOrdValue2MainValue. SetItemListForDataUpdate overwrites it
        /// with the HarmOrd of each display that has a harmonic list, so the last such display
        /// wins.
        /// </summary>
        public HARM_ORD_RANGE m_HarmOrd;

        [System.Xml.Serialization.XmlIgnore]
        public HARM_ORD_RANGE HarmOrdTmp { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public CDispSetting.MEAS_ITEM_LIST_ELEMENT[] m_MeasQOutputList;
        [System.Xml.Serialization.XmlIgnore]
        public CDispSetting.MEAS_ITEM_LIST_ELEMENT[] m_MeasQOutputListHarm;
        /// <summary>
        /// Per-window display settings, indexed by display number; slots may be null.
        /// SetDispFormSizeAndPosition and SetDispOption grow the array as needed.
        /// </summary>
        public CDispSetting[] m_DispSetting;

        public uint m_DispOptionFlag = 0;

        /// <summary>
        /// 262,144 bytes. RecieveResponse allocates a new buffer of this size on each call and
        /// offers all of it to every read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public const int RECV_BUFF_SIZE = 256 * 1024;

        [System.Xml.Serialization.XmlIgnore]
        public InstWave m_InstWave;

        /// <summary>
        /// Read through SpecialMode; the base UpdateSpecialMode leaves it at 0.
        /// </summary>
        protected int m_SpecialMode = 0;

        /// <summary>
        /// オプション情報
        /// 例）相線有りなら CCommTarget.OPT_INFO.GPIB|CCommTarget.OPT_INFO.RS232C|CCommTarget.OPT_INFO.DA_OUTPUT
        /// </summary>
        protected CCommTarget.OPT_INFO m_OptInfo;

        public virtual System.Drawing.Icon TargetIcon
        {
            get { return Properties.Resources.BRILAVEL; }
        }

        public virtual System.Drawing.Image Image
        {
            get { return null; }
        }

        /// <summary>
        /// Both references start null; use IEC62301Setting and IEC62301Data, which create the
        /// objects on demand.
        /// </summary>
        public CCommTarget.IEC62301 m_IEC62301 = new CCommTarget.IEC62301();
        [System.Xml.Serialization.XmlIgnore]
        public InstWave m_InstWaveforCSVOut;

        /// <summary>
        /// Binary setting image. LoadSettingFileBinaryHeader or CopySettingBinaryData sets it;
        /// LoadSettingFileBinary and SaveSettingFileBinary consume it.
        /// </summary>
        protected CSettingBinaryFileData m_binaryFileData;
        public CSettingBinaryFileData binaryFileData
        {
            get
            {
                return m_binaryFileData;
            }
        }

        /// <summary>
        /// Copies the other target's binary image into a new object whose type is chosen by a
        /// substring of that target's model name. The cast expects the other image to be of the
        /// same type. When neither model substring matches, m_binaryFileData is left unchanged.
        /// </summary>
        public void CopySettingBinaryData(CCommTarget temp_target)
        {
            if (temp_target.m_IdnData.ModelName.Contains("PW3390"))
            {
                m_binaryFileData = new CSettingBinaryFileData_PW3390((CSettingBinaryFileData_PW3390)temp_target.m_binaryFileData);
            }
            else if (temp_target.m_IdnData.ModelName.Contains("PW6001"))
            {
                m_binaryFileData = new CSettingBinaryFileData_PW6001((CSettingBinaryFileData_PW6001)temp_target.m_binaryFileData);
            }
        }

        /// <summary>
        /// Base list with one entry: value 0.1, labelled list_padding + "0", with format "F".
        /// list_no and index are ignored.
        /// </summary>
        public virtual System.Collections.ArrayList GetVariableList(int list_no, int index, string list_padding = "")
        {
            return new System.Collections.ArrayList {
                new CSettingValue((decimal)0.1, list_padding+"0", "F")
            };
        }

        /// <summary>
        /// Every function bit in this class; see FUNCTION.
        /// </summary>
        public virtual CCommTarget.FUNCTION Func
        {
            get { return CCommTarget.FUNCTION.ALL; }
        }

        public object GetCommandSendRecvObject()
        {
            return m_CommandSendRecv;
        }

        public object GetMeasDataSyncObject()
        {
            return m_MeasDataSync;
        }

        public virtual string GetListPadding()
        {
            return string.Empty;
        }

        public virtual int WidthOfSaveItemSetting
        {
            get { return 450; }
        }

        /// <summary>
        /// 表示画面のサイズ・位置取得
        /// </summary>
        public CFormSizeInformation GetDispFormSizeAndPosition(int disp)
        {
            // Returns null when the display number is past the array or its slot is empty.
            CFormSizeInformation ret_val = null;
            if (disp < m_DispSetting.GetLength(0) && m_DispSetting[disp] != null)
            {
                ret_val = m_DispSetting[disp].FormSizeInfo;
            }
            return ret_val;
        }

        /// <summary>
        /// Grows m_DispSetting to disp_no + 1 slots, keeping the old entries, then creates only the
        /// requested slot. For example, with 2 slots and disp_no 4 the array becomes 5 long, slot 4
        /// gets a new CDispSetting, and slots 2 and 3 stay null.
        /// </summary>
        private void CheckAndAdjustDispSettingSize(int disp_no)
        {
            if (disp_no >= m_DispSetting.GetLength(0))
            {
                CDispSetting[] new_setting = new CDispSetting[disp_no + 1];
                CDispSetting[] old_setting = m_DispSetting;
                Array.Copy(old_setting, new_setting, old_setting.GetLength(0));
                m_DispSetting = new_setting;
            }
            if (m_DispSetting[disp_no] == null)
            {
                m_DispSetting[disp_no] = new CDispSetting();
            }
        }

        /// <summary>
        /// 表示画面のサイズ・位置設定
        /// </summary>
        public void SetDispFormSizeAndPosition(int disp, CFormSizeInformation form_size_info)
        {
            // After CheckAndAdjustDispSettingSize the slot holds an object, so the store below
            // takes place.
            CheckAndAdjustDispSettingSize(disp);
            if (m_DispSetting[disp] != null)
            {
                m_DispSetting[disp].FormSizeInfo = form_size_info;
            }
        }

        /// <summary>
        /// Gives 0 for a display past the array, an empty slot or an option number past m_Options.
        /// A stored 0 reads the same, so callers cannot tell an unset option from a zero one.
        /// </summary>
        public uint GetDispOption(int disp, int option_no)
        {
            uint ret_val = 0;
            if (disp < m_DispSetting.GetLength(0) && m_DispSetting[disp] != null && option_no < m_DispSetting[disp].m_Options.GetLength(0))
            {
                ret_val = m_DispSetting[disp].m_Options[option_no];
            }
            return ret_val;
        }

        public void SetDispOption(int disp, int option_no, uint option)
        {
            // Grows the option array to option_no + 1, keeping old values. For example, length 3
            // and option_no 5 give length 6, with options 3 and 4 at 0; the check that follows is
            // then satisfied.
            CheckAndAdjustDispSettingSize(disp);
            if (option_no >= m_DispSetting[disp].m_Options.GetLength(0))
            {
                uint[] new_options = new uint[option_no + 1];
                uint[] old_options = m_DispSetting[disp].m_Options;
                Array.Copy(old_options, new_options, old_options.GetLength(0));
                m_DispSetting[disp].m_Options = new_options;
            }
            if (option_no < m_DispSetting[disp].m_Options.GetLength(0))
            {
                m_DispSetting[disp].m_Options[option_no] = option;
            }
        }

        /// <summary>
        /// Calls ResetDispItem for each display; the base ResetDispItem does nothing.
        /// </summary>
        public void ResetDispItemAll()
        {
            if (m_DispSetting != null)
            {
                for (int disp = 0; disp < m_DispSetting.GetLength(0); disp++)
                {
                    ResetDispItem(disp);
                }
            }
        }

        public virtual void ResetDispItem(int disp)
        {
        }

        public void ClearDispItem(int disp, int grp_value = 0)
        {
            // Calls Clear(grp_value) on the first m_DispItemNum entries of the display's list. An
            // exception is logged, and the entries after it are left as they are.
            try
            {
                if (disp < m_DispSetting.GetLength(0) && m_DispSetting[disp] != null)
                {
                    for (int no = 0; no < m_DispSetting[disp].m_DispItemNum; no++)
                    {
                        m_DispSetting[disp].m_DispItemList[no].Clear(grp_value);
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.ClearDispItem: err: {0}", e);
            }
        }

        public bool SetDispListItem(int disp, int no, CDispSetting.MEAS_ITEM_LIST_ELEMENT disp_item)
        {
            // The position is checked against m_DispItemNum, the number of entries in use. True
            // means the entry was stored; an exception, for example from an empty display slot, is
            // logged and gives false.
            bool ret_val = false;
            try
            {
                if (disp < m_DispSetting.GetLength(0) && no < m_DispSetting[disp].m_DispItemNum)
                {
                    m_DispSetting[disp].m_DispItemList[no] = disp_item;
                    ret_val = true;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetDispList: err: {0}", e);
            }
            return ret_val;
        }

        public CDispSetting.MEAS_ITEM_LIST_ELEMENT GetDispListItem(int disp, int no)
        {
            // A default-constructed element is returned when the position is out of range or the
            // lookup throws.
            CDispSetting.MEAS_ITEM_LIST_ELEMENT ret_val = new CDispSetting.MEAS_ITEM_LIST_ELEMENT();
            try
            {
                if (disp < m_DispSetting.GetLength(0) && no < m_DispSetting[disp].m_DispItemNum)
                {
                    ret_val = m_DispSetting[disp].m_DispItemList[no];
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetDispList: err: {0}", e);
            }
            return ret_val;
        }

        /// <summary>
        /// 保存記録設定クリア(グループ単位)
        /// </summary>
        public void ClearSaveItem(int grp)
        {
            // Unchecks the save flag of every channel and data type of the group's items, and for
            // each of them the orders 0 to m_MaxOrd inclusive; m_MaxOrd 50, for example, clears 51
            // order flags per channel and type. A null m_MeasItems, a group past the end or a null
            // group does nothing.
            if (m_MeasItems == null)
            {
                return;
            }
            if (grp < m_MeasItems.GetLength(0) && m_MeasItems[grp] != null)
            {
                int item_num = m_MeasItems[grp].GetLength(0);
                for (int item = 0; item < item_num; item++)
                {
                    CMeasItem meas_item = m_MeasItems[grp][item];
                    int ch_num = meas_item.m_ChNum;
                    int data_type_num = meas_item.m_DataTypeNum;
                    for (int ch = 0; ch < ch_num; ch++)
                    {
                        for (int data_type = 0; data_type < data_type_num; data_type++)
                        {
                            meas_item.SetSaveSetting(CheckState.Unchecked, ch, data_type);
                            for (int ord = 0; ord <= meas_item.m_MaxOrd; ord++)
                            {
                                meas_item.SetSaveSettingOrd(CheckState.Unchecked, ch, data_type, ord);
                            }
                        }
                    }
                }
            }
        }

        public int GetCommItemNum(int disp)
        {
            // Delegates to the display's own count. A display past the array gives 0, and an
            // exception such as one from a null slot is logged and also gives 0.
            int ret_val = 0;
            try
            {
                if (disp < m_DispSetting.GetLength(0))
                {
                    ret_val = m_DispSetting[disp].GetCommItemNum();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetCommItemNum: err: {0}", e);
            }
            return ret_val;
        }

        public int GetCommItemNumAll()
        {
            return m_CommItemNum;
        }

        public bool SetDispHarmItem(int disp, int no, CDispSetting.HARM_ITEM_LIST_ELEMENT harm_list_elem)
        {
            // Stores into the display's harmonic list after checking the position against
            // m_DispItemNum. An exception is logged and returns false.
            bool ret_val = false;
            try
            {
                if (disp < m_DispSetting.GetLength(0) && no < m_DispSetting[disp].m_DispItemNum)
                {
                    m_DispSetting[disp].m_DispHarmItemList[no] = harm_list_elem;
                    ret_val = true;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetDispList: err: {0}", e);
            }
            return ret_val;
        }

        public CDispSetting.HARM_ITEM_LIST_ELEMENT GetDispHarmItem(int disp, int no)
        {
            // The fallback element has group -1, which SetItemListForDataUpdate treats as an empty
            // slot and skips. The real entry is returned only when the display, its harmonic list
            // and the position all exist.
            CDispSetting.HARM_ITEM_LIST_ELEMENT ret_val = new CDispSetting.HARM_ITEM_LIST_ELEMENT(-1, -1, 0, 0, 0);
            if (disp < m_DispSetting.GetLength(0) && m_DispSetting[disp].m_DispHarmItemList != null && no < m_DispSetting[disp].m_DispHarmItemList.GetLength(0))
            {
                ret_val = m_DispSetting[disp].m_DispHarmItemList[no];
            }
            return ret_val;
        }

        /// <summary>
        /// 測定項目複製
        /// </summary>
        public virtual CMeasItem CreateMeasItem(CMeasItem original)
        {
            // Creates a plain CMeasItem copy here; a derived target can return its own item type.
            return new CMeasItem(original);
        }

        public void SetMeasItems(CMeasItem[][] meas_items)
        {
            // Restores each source item's settings into the item at the same group and position
            // through RestorSetting; items are not replaced. The source has to fit this target's
            // layout: a group or item past this target's arrays throws, the error is logged, and
            // items restored before that point keep their new settings.
            try
            {
                if (meas_items != null)
                {
                    int groups = meas_items.GetLength(0);
                    for (int grp = 0; grp < groups; grp++)
                    {
                        if (meas_items[grp] != null)
                        {
                            int units = meas_items[grp].GetLength(0);
                            for (int unit = 0; unit < units; unit++)
                            {
                                CMeasItem org_item = meas_items[grp][unit];
                                if (m_MeasItems[grp] != null)
                                {
                                    CMeasItem item = m_MeasItems[grp][unit];
                                    item.RestorSetting(org_item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetMeasItems: err: {0}", e);
            }
        }

        /// <summary>
        /// 通信I/F再構築
        /// </summary>
        /// <param name="ExecIDN">機器情報クエリ実行フラグ</param>
        public void RestoreCommIf(bool ExecIDN = true)
        {
            // Replays m_CommSetting to build a new link object. With ExecIDN true, the instrument
            // identity is queried again.
            SetCommSetting(m_CommSetting, ExecIDN);
        }

        /// <summary>
        /// LAN通信I/F設定
        /// </summary>
        /// <param name="IpAddr">IPアドレス</param>
        /// <param name="PortNo">ポート番号</param>
        /// <returns>成否フラグ</returns>
        public bool SetLanIf(string IpAddr, int PortNo)
        {
            // The address must be a literal IPv4 or IPv6 address that IPAddress.TryParse accepts.
            // Host names fail and return false without touching m_CommIf or m_CommSetting. The
            // port is not checked here.
            bool ret_val = false;
            CLanIf comm = new CLanIf();
            comm.IpAddr = IpAddr;
            comm.PortNo = PortNo;
            try
            {
                System.Net.IPAddress ip_addr;
                if (System.Net.IPAddress.TryParse(IpAddr, out ip_addr))
                {
                    m_CommIf = comm;
                    // 元のデータを保持する
                    this.m_CommSetting.if_type = comm.GetOptionString("TYPE");
                    // Stores the parsed address's own text form rather than the caller's string.
                    this.m_CommSetting.inf1 = ip_addr.ToString();
                    this.m_CommSetting.inf2 = PortNo.ToString();
                    this.m_CommSetting.inf3 = comm.GetMacAddress();
                    ret_val = true;
                }
            }
            catch (ArgumentNullException e)
            {
                System.Console.WriteLine("CCommTarget.SetLanIf: err: {0}", e);
            }
            catch (FormatException e)
            {
                System.Console.WriteLine("CCommTarget.SetLanIf: err: {0}", e);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetLanIf: err: {0}", e);
            }
            return ret_val;
        }

        /// <summary>
        /// GPIB通信I/F設定
        /// </summary>
        /// <param name="GpibAddr">GPIB機器アドレス(0～30)</param>
        /// <returns>成否フラグ</returns>
        public bool SetGpibIf(string BoardNo, string GpibAddr)
        {
            bool ret_val = false;
            CGpibIf comm = new CGpibIf();
            // An empty board number falls back to board "0".
            if (String.IsNullOrEmpty(BoardNo)) BoardNo = "0";

            byte _addr;
            int _BoardNo;
            // Both values are parsed with the invariant culture. The address only has to fit a
            // byte, so values up to 255 get through here. On a failed parse nothing changes and
            // false is returned.
            if (NumStringUtility.TryParseByteByInvariantCulture(GpibAddr, out _addr, NumberStyles.Integer) &&
                NumStringUtility.TryParseIntByInvariantCulture(BoardNo, out _BoardNo, NumberStyles.Integer))
            {
                comm.boardNumber = _BoardNo;
                comm.GpibAddr = _addr;
                m_CommIf = comm;
                // 元のデータを保持する
                this.m_CommSetting.if_type = comm.GetOptionString("TYPE");
                this.m_CommSetting.inf1 = GpibAddr;
                this.m_CommSetting.inf2 = BoardNo;
                this.m_CommSetting.inf3 = "";
                ret_val = true;
            }
            return ret_val;
        }

        /// <summary>
        /// Serial通信I/F設定
        /// </summary>
        /// <param name="port_name">ポート名</param>
        /// <returns>成否フラグ</returns>
        public bool SetSerialPortIf(string port_name = "COM1", int baudRate = 9600, System.IO.Ports.Parity parity = System.IO.Ports.Parity.None, int dataBits = 8, System.IO.Ports.StopBits stopBit = System.IO.Ports.StopBits.One)
        {
            // Always returns true; problems with the port name or parameters are left to
            // CSerialPortIf.SetParam and the later Open.
            bool ret_val = false;
            CSerialPortIf comm = new CSerialPortIf();
            comm.SetParam(port_name, baudRate, parity, dataBits, stopBit);
            m_CommIf = comm;

            this.m_CommSetting.if_type = comm.GetOptionString("TYPE");
            this.m_CommSetting.inf1 = port_name;
            this.m_CommSetting.inf2 = baudRate.ToString();
            this.m_CommSetting.inf3 = "";
            ret_val = true;

            return ret_val;
        }

        /// <summary>
        /// USB488通信I/F設定
        /// </summary>
        /// <param name="usb488dev_dev_path">デバイスパス</param>
        /// <returns>成否フラグ</returns>
        public bool SetUsb488If(string usb488dev_dev_path, string usb488id_string, string disp_name)
        {
            // byte.Parse throws for an id that is not a number from 0 to 255, before m_CommIf or
            // m_CommSetting changes. Otherwise the method returns true.
            CUsb488If comm = new CUsb488If(usb488dev_dev_path, byte.Parse(usb488id_string), disp_name);
            m_CommIf = comm;

            this.m_CommSetting.if_type = comm.GetOptionString("TYPE");
            this.m_CommSetting.inf1 = usb488dev_dev_path;
            this.m_CommSetting.inf2 = usb488id_string;
            this.m_CommSetting.inf3 = disp_name;
            return true;
        }

        /// <summary>
        /// 通信I/F取得
        /// </summary>
        /// <returns></returns>
        public IComm GetIf()
        {
            return m_CommIf;
        }

        /// <summary>
        /// 通信I/F解除
        /// </summary>
        /// <returns>成否フラグ</returns>
        public bool Clear()
        {
            // Closes before dropping the reference, so the link is released first. Clearing
            // m_CommSetting means a later RestoreCommIf builds no link.
            Close();
            m_CommIf = null;

            this.m_CommSetting.Clear();
            m_IdnData.Clear();
            m_InformationString = string.Empty;
            m_Status = CCommTarget.STATUS.NONE;
            return true;
        }

        /// <summary>
        /// 機器オープン
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Does nothing while m_Opened is true, so repeated calls do not reopen the link. A
            // failed IComm.Open sets ERROR; an exception is only logged, and m_Opened keeps its
            // value. With no link, nothing is opened and the current m_Opened is returned.
            if (m_CommIf != null && !m_Opened)
            {
                lock (m_CommLock)
                {
                    try
                    {
                        m_Opened = m_CommIf.Open(m_timeout);
                        System.Console.WriteLine("CCommTarget.Open: result: {0}", m_Opened);
                        if (m_Opened == false)
                        {
                            m_Status = CCommTarget.STATUS.ERROR;
                        }
                    }
                    catch(Exception e)
                    {
                        System.Console.WriteLine("CCommTarget.Open: err: {0}", e);
                    }
                }
            }

            return m_Opened;
        }

        /// <summary>
        /// 機器クローズ
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // m_Opened is cleared even when there is no link or IComm.Close fails. The result is
            // IComm.Close's own, or false without a link.
            bool ret_val = false;
            try
            {
                if (m_CommIf != null)
                {
                    lock (m_CommLock)
                    {
                        ret_val = m_CommIf.Close();
                        System.Console.WriteLine("CCommTarget.Close: result: {0}", ret_val);
                    }
                }

                m_Opened = false;

            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.Close: err: {0}", e);
            }

            return ret_val;
        }

        /// <summary>
        /// コマンド送信
        /// 終端に自動で改行コードを挿入
        /// </summary>
        /// <param name="Command">コマンド文字列</param>
        /// <returns>実行結果</returns>
        public virtual int SendCommand(string Command)
        {
            // Appends CR LF and encodes as ASCII, so characters outside ASCII go out as '?';
            // "*IDN?", for example, is sent as 7 bytes. During the send the status is BUSY unless
            // it was already ERROR. A full send restores the previous status; a short one sets
            // ERROR and closes the link. Returns the byte count reported by the link, or 0 when
            // Open fails.
            int ret_val = 0;
            try
            {
                if (Open())
                {
                    lock (m_CommLock)
                    {
                        STATUS last_status = m_Status;
                        byte[] send = System.Text.Encoding.ASCII.GetBytes(Command + "\r\n");
                        m_Status = last_status != STATUS.ERROR ? STATUS.BUSY : STATUS.ERROR;
                        ret_val = m_CommIf.SendData(send, send.GetLength(0));
                        if (ret_val < send.GetLength(0))
                        {
                            this.m_Status = STATUS.ERROR;
                            System.Console.WriteLine("CCommTarget.SendCommand: result: {0}", ret_val);
                            Close();
                        }
                        else
                        {
                            this.m_Status = last_status;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SendCommand: err: {0}", e);
                this.m_Status = STATUS.ERROR;
            }

            return ret_val;
        }

        /// <summary>
        /// コマンド応答取得
        /// 受信データ終端の改行コードまで受信
        /// </summary>
        /// <returns>応答文字列</returns>
        public string RecieveResponse(bool no_wait = false)
        {
            // Collects text until a line feed has arrived, reading up to RECV_BUFF_SIZE bytes per
            // call; bytes after the line feed in the same read stay in the result. With no_wait, a
            // read of 0 bytes ends the loop with what has arrived so far. Otherwise a read of 0 or
            // less sets ERROR, closes the link and returns the partial text.
            byte[] buff = new byte[CCommTarget.RECV_BUFF_SIZE];
            string response = string.Empty;
            int read_size = 0;

            try
            {
                if (Open())
                {
                    lock (m_CommLock)
                    {
                        m_Status = m_Status != STATUS.ERROR ? STATUS.BUSY : STATUS.ERROR;
                        while (!response.Contains("\n"))
                        {
                            read_size = m_CommIf.RecieveData(ref buff, buff.GetLength(0), no_wait);
                            if (no_wait && read_size == 0) break;

                            if (read_size <= 0)
                            {
                                m_Status = CCommTarget.STATUS.ERROR;
                                System.Console.WriteLine("CCommTarget.RecieveResponse: Read Error");
                                Close();
                                break;
                            }
                            response += System.Text.Encoding.ASCII.GetString(buff, 0, read_size);
                        }
                        response.Replace("\r\n", "");
                        // READY is set whenever the link is still open here, which also replaces
                        // an earlier ERROR.
                        if (m_Opened == true)
                        {
                            m_Status = CCommTarget.STATUS.READY;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.RecieveResponse: err: {0}", e);
                m_Status = CCommTarget.STATUS.ERROR;
            }

            // The text is returned with its line terminator; ExecQuery strips CR and LF itself.
            return response;
        }

        /// <summary>
        /// コマンド応答　必要γサイズ
        /// 
        /// </summary>
        /// <param name="request_size">必要γサイズ</param>
        /// <returns></returns>
        public byte[] RecieveData(int request_size, bool no_wait = false)
        {
            // Reads exactly request_size bytes unless the link fails, each read asking only for
            // the bytes still needed. A single read that returns the whole size hands over _buff
            // directly. Otherwise each chunk is copied to the next offset: for 10 bytes, a read of
            // 4 fills positions 0 to 3 and a read of 6 fills 4 to 9. The result is trimmed to the
            // bytes received, so a failure returns a shorter or empty array.
            byte[] buff = new byte[request_size];
            byte[] _buff = new byte[request_size];
            int buff_size = request_size;
            int total_buff_size = 0;
            int read_size = 0;

            try
            {
                if (Open())
                {
                    lock (m_CommLock)
                    {
                        m_Status = m_Status != STATUS.ERROR ? STATUS.BUSY : STATUS.ERROR;
                        while (request_size > 0)
                        {
                            read_size = m_CommIf.RecieveData(ref _buff, request_size, no_wait);
                            if (no_wait && read_size == 0) break;

                            if (read_size <= 0)
                            {
                                m_Status = CCommTarget.STATUS.ERROR;
                                System.Console.WriteLine("CCommTarget.RecieveResponse: Read Error");
                                Close();
                                break;
                            }
                            request_size -= read_size;
                            if (read_size == buff_size)
                            {
                                buff = _buff;
                            }
                            else
                            {
                                Array.Copy(_buff, 0, buff, total_buff_size, read_size);
                                System.Console.WriteLine("CCommTarget.RecieveResponse: {0}byte", read_size);
                            }

                            total_buff_size += read_size;
                        }
                        Array.Resize(ref buff, total_buff_size);
                        if (m_Opened == true)
                        {
                            m_Status = CCommTarget.STATUS.READY;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.RecieveData: err: {0}", e);
                m_Status = CCommTarget.STATUS.ERROR;
            }

            return buff;
        }

        /// <summary>
        /// コマンド送信、コマンド応答取得
        /// </summary>
        /// <param name="Query">クエリ文字列</param>
        /// <returns>応答文字列</returns>
        public string ExecQuery(string Query)
        {
            // Sends, then reads one reply, removing CR and LF wherever they appear. An empty
            // string means the send wrote nothing or the reply was empty.
            string ret_val = string.Empty;
            if (SendCommand(Query) > 0)
            {
                ret_val = RecieveResponse().Replace("\r", "").Replace("\n", "");
            }
            return ret_val;
        }

        /// <summary>
        /// 機器情報クエリ(*IDN?)実行
        /// </summary>
        /// <returns></returns>
        public bool ExecIDN()
        {
            // Identity query. The link is opened and *IDN? sent, then the PreSetting,
            // UpdateSyncState and UpdateIntegState hooks run while the link is open, before the
            // reply is parsed and whether or not a reply came. Once opened here, the link is
            // closed at the end. The status ends as READY only when a non-empty reply arrived,
            // otherwise ERROR, overriding whatever the hooks set.
            bool ret_val = false;
            CCommTarget.STATUS status = CCommTarget.STATUS.ERROR;

            if (m_CommIf != null)
            {
                if (Open())
                {
                    string idn = ExecQuery("*IDN?");

                    m_Status = (m_Status != CCommTarget.STATUS.ERROR) ? CCommTarget.STATUS.BUSY : CCommTarget.STATUS.ERROR;

                    //ここで必要な初期設定
                    //-> Uploadの前かそれより前に必要
                    PreSetting();

                    UpdateSyncState();
                    UpdateIntegState();

                    if (idn.Length > 0)
                    {
                        // Split on commas; fields that are absent leave the matching m_IdnData
                        // values untouched.
                        string[] idn_data = idn.Split(new char[] { ',' });
                        if (0 < idn_data.Length) m_IdnData.Maker = idn_data[0];
                        if (1 < idn_data.Length) m_IdnData.ModelName = idn_data[1];

                        // These two model families order the fields maker, model, serial,
                        // firmware; the others use maker, model, options, firmware, serial. For
                        // example, "MK,MD,OP,V1,SN" in the second layout gives options OP,
                        // firmware V1 and serial SN. The last field used carries the line end, so
                        // CR and LF are stripped from it.
                        if (m_IdnData.ModelName.Contains("PW6001")||m_IdnData.ModelName.Contains("3390"))
                        {
                            if (2 < idn_data.Length)
                            {
                                m_IdnData.SerialNo = idn_data[2];
                                m_IdnData.OptionString = "";
                            }
                            if (3 < idn_data.Length) m_IdnData.FarmVersion = idn_data[3].Replace("\r", "").Replace("\n", "");
                            
                        }
                        else
                        {
                            if (2 < idn_data.Length) m_IdnData.OptionString = idn_data[2];
                            if (3 < idn_data.Length) m_IdnData.FarmVersion = idn_data[3];
                            if (4 < idn_data.Length) m_IdnData.SerialNo = idn_data[4].Replace("\r", "").Replace("\n", "");
                        }

                        // 3333/3334はオプション情報取得コマンドに応答しない
                        if ((!m_IdnData.ModelName.Contains("3333")) && (!m_IdnData.ModelName.Contains("3334")))
                        {
                            string opt = ExecQuery("*OPT?");
                            m_OptInfo = this.GetOptInfo(opt);
                        }

                        ret_val = true;
                        status = CCommTarget.STATUS.READY;
                    }
                    Close();
                }

                // 情報文字列が未設定の場合
                if (m_InformationString.Length == 0)
                {
                    // Built from m_IdnData even when the query failed, as long as the string is
                    // empty and a link exists. GetIfOptionString gives "---" if the link cannot
                    // report its address.
                    m_InformationString = m_IdnData.ModelName;
                    if (!String.IsNullOrWhiteSpace(m_IdnData.OptionString))
                        m_InformationString = m_InformationString + "_" + m_IdnData.OptionString;

                    m_InformationString = m_InformationString + " " + m_CommIf.GetOptionString("TYPE") + ":" + GetIfOptionString("ADDRESS");
                    m_InformationString = m_InformationString + " " + m_IdnData.SerialNo;
                }
            }

            m_Status = status;
            return ret_val;
        }

        /// <summary>
        /// Base versions of the hooks that ExecIDN, DownloadSetting, UploadSetting and
        /// LoadSettingFileBinary call around link traffic. Each only logs and reports true, so a
        /// target without overrides sends nothing here.
        /// </summary>
        public virtual bool PreSetting()
        {
            System.Console.WriteLine("CCommTarget.PreSetting: called");
            return true;
        }

        public virtual bool UpdateSyncState()
        {
            System.Console.WriteLine("CCommTarget.UpdateSyncState: called");
            return true;
        }

        /// <summary>
        /// The sync, integration, hold, wiring and zero-adjust hooks below follow the same pattern:
        /// they log and report success or an empty string, and leave the state fields unchanged.
        /// </summary>
        public virtual bool SetSyncState(CCommTarget.SYNC_CONT sync_state)
        {
            System.Console.WriteLine("CCommTarget.SetSyncState: called");
            return true;
        }

        public virtual bool DataAquisitionStartNotify(int SyncNum = 1)
        {
            System.Console.WriteLine("CCommTarget.DataAquisitionStartNotify: called");
            return true;
        }

        public virtual bool SyncStart(int SyncNum = 1)
        {
            System.Console.WriteLine("CCommTarget.SyncStart: called");
            return true;
        }

        public virtual bool SyncFin_Preprocess(int SyncNum = 1)
        {
            System.Console.WriteLine("CCommTarget.SyncFin: called");
            return true;
        }

        public virtual bool SyncFin()
        {
            System.Console.WriteLine("CCommTarget.SyncFin: called");
            return true;
        }

        /// <summary>
        /// Sync defaults: no state text, and neither master nor slave.
        /// </summary>
        public virtual string SyncStateString
        {
            get { return string.Empty; }
        }

        public virtual bool IsSyncMaster
        {
            get { return false; }
        }

        public virtual bool IsSyncSlave
        {
            get { return false; }
        }

        public virtual bool UpdateIntegState(string integ_state_resp = null)
        {
            System.Console.WriteLine("CCommTarget.UpdateIntegState: called");
            return true;
        }

        public virtual bool SetIntegState(CCommTarget.INTEG_STATE integ_state, bool wait_cancel = false)
        {
            System.Console.WriteLine("CCommTarget.SetIntegState: called");
            return true;
        }

        public virtual bool UpdateHoldState(string hold_state_resp = null)
        {
            System.Console.WriteLine("CCommTarget.UpdateHoldState: called");
            return true;
        }

        public virtual bool SetHoldState(CCommTarget.HOLD_STATE hold_state)
        {
            System.Console.WriteLine("CCommTarget.SetHoldState: called");
            return true;
        }

        public virtual string UpdateWiringSetting(string wir_resp = null)
        {
            System.Console.WriteLine("CCommTarget.UpdateWiringSetting: called");
            return string.Empty;
        }

        public virtual bool ExecZeroAdjust()
        {
            System.Console.WriteLine("CCommTarget.ExecZeroAdjust: called");
            return true;
        }

        public virtual bool DhcpEnable
        {
            get { return false; }
        }

        /// <summary>
        /// データ更新対象の測定項目設定
        /// </summary>
        public virtual bool SetItemListForDataUpdate()
        {
            // Rebuilds the per-item display flags from the display lists, then adds
            // calculation-factor flags; the display flags are cleared first. An exception is
            // logged and sets ERROR, but the method still returns true, and items handled before
            // the exception keep their flags.
            try
            {
                ClearMeasItemsDispSetting();
                int disp_num = (m_DispSetting != null) ? m_DispSetting.GetLength(0) : 0;
                for (int disp = 0; disp < disp_num; disp++)
                {
                    CDispSetting disp_setting = m_DispSetting[disp];
                    if (disp_setting == null)
                    {
                        continue;
                    }
                    bool type_multi = disp_setting.m_TypeMulti;
                    for (int no = 0; no < disp_setting.m_DispItemNum; no++)
                    {
                        CDispSetting.MEAS_ITEM_LIST_ELEMENT disp_item = GetDispListItem(disp, no);
                        // 1000は演算項目
                        if (disp_item.group != 1000 && disp_item.group >= 0)
                        {
                            CMeasItem meas_item = GetMeasItem(disp_item.group, disp_item.item_no);
                            if (meas_item != null)
                            {
                                // For a single-type display, or an item that offers its own type
                                // menu, only the listed type is marked; otherwise every data type
                                // of that channel is marked.
                                if (!type_multi || meas_item.Option.HasFlag(CMeasItem.OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM))
                                {
                                    meas_item.SetDispSetting(CheckState.Checked, disp, disp_item.ch, disp_item.type);
                                }
                                else
                                {
                                    for (int data_type = 0; data_type < meas_item.m_DataTypeNum; data_type++)
                                    {
                                        meas_item.SetDispSetting(CheckState.Checked, disp, disp_item.ch, data_type);
                                    }
                                }
                            }
                        }
                    }

                    if (disp_setting.m_DispHarmItemList != null)
                    {
                        int harm_num = disp_setting.m_DispHarmItemList.GetLength(0);
                        // Each display with a harmonic list overwrites m_HarmOrd, so after the
                        // loop it holds the last such display's range.
                        m_HarmOrd = disp_setting.HarmOrd;
                        for (int no = 0; no < harm_num; no++)
                        {
                            CDispSetting.HARM_ITEM_LIST_ELEMENT harm_elem = GetDispHarmItem(disp, no);
                            if (harm_elem.group < 0)
                            {
                                continue;
                            }
                            CHarmItem harm_item = m_MeasHarmItems[harm_elem.item_no];
                            // Three harmonic kinds, each enabled by its own m_DispSave entry;
                            // GetHarmDataTitles also supplies three titles.
                            for (int kind = 0; kind < 3; kind++)
                            {
                                if (harm_elem.m_DispSave[kind] != 0)
                                {
                                    CMeasItem harm_meas_item = harm_item.GetHarmMeasItem(this, kind);
                                    harm_meas_item.SetDispSetting(CheckState.Checked, disp, harm_elem.ch, harm_elem.type);
                                    HARM_ORD_RANGE ord_range = disp_setting.m_HarmOrd;
                                    // ALL marks every order. EVEN and ODD step by 2 after moving
                                    // the lower bound to the right parity: ODD from 2 to 9 marks
                                    // 3, 5, 7, 9; EVEN from 1 to 8 marks 2, 4, 6, 8; ALL from 1 to
                                    // 3 marks 1, 2, 3.
                                    uint step = (ord_range.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1u : 2u;
                                    if (ord_range.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
                                    {
                                        if (ord_range.lower % 2 != 0)
                                        {
                                            ord_range.lower += 1;
                                        }
                                    }
                                    else if (ord_range.sel == HARM_ORD_RANGE.ORD_SEL.ODD && ord_range.lower % 2 == 0)
                                    {
                                        ord_range.lower += 1;
                                    }
                                    for (uint ord = ord_range.lower; ord <= ord_range.upper; ord += step)
                                    {
                                        harm_meas_item.SetDispSettingOrd(CheckState.Checked, disp, harm_elem.ch, harm_elem.type, (int)ord);
                                    }
                                }
                            }

                            // The harmonic item's normal items are marked for the same channel and
                            // type, without orders.
                            int norm_num = harm_item.NormMeasItemNum;
                            for (int norm = 0; norm < norm_num; norm++)
                            {
                                harm_item.GetNormMeasItem(this, norm).SetDispSetting(CheckState.Checked, disp, harm_elem.ch, harm_elem.type);
                            }
                        }
                    }
                }

                // Only enabled operations count, and only factors whose m_TargetNo equals this
                // target's m_ID. Each such factor marks its item's calculation flag for that
                // channel and type.
                if (m_Calculator != null)
                {
                    for (int calc = 0; calc < m_Calculator.m_CalcNum; calc++)
                    {
                        CalcOperationBase operation = m_Calculator.GetCalcOperation(calc);
                        if (operation == null || !operation.m_ExecEnable)
                        {
                            continue;
                        }
                        for (int fact = 0; fact < operation.m_FactNum; fact++)
                        {
                            CalcFactor factor = operation.GetFactor(fact);
                            if (factor != null && factor.m_TargetNo == m_ID)
                            {
                                CMeasItem meas_item = GetMeasItem(factor.m_GrpNo, factor.m_ItemNo);
                                if (meas_item != null)
                                {
                                    meas_item.SetCalcFactorSetting(CheckState.Checked, factor.m_ChNo, factor.m_TypeNo);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetItemListForDataUpdate: err: {0}", e);
                m_Status = CCommTarget.STATUS.ERROR;
            }
            System.Console.WriteLine("CCommTarget.SetItemListForDataUpdate: called");
            return true;
        }

        public virtual bool UpdateMeasValue(int SyncNum = 1)
        {
            System.Console.WriteLine("CCommTarget.UpdateMeasValue: called");
            return true;
        }

        public virtual string[] GetMeasArgStrings()
        {
            System.Console.WriteLine("CCommTarget.GetMeasArgStrings: called");
            return null;
        }

        public virtual void UpdateValidCH()
        {
            System.Console.WriteLine("CCommTarget.UpdateValidCH: called");
        }

        /// <summary>
        /// Only stamps m_MeasValueTimeStamp with the current time. The base creates no items, so
        /// m_MeasItems stays null.
        /// </summary>
        public virtual void BuildMeasItemData()
        {
            m_MeasValueTimeStamp = System.DateTime.Now;
        }

        public virtual void CopyMeasItemData(CMeasItem[][] original)
        {
            // A null source does nothing. If this target has no items yet, it gets a new jagged
            // array of copies made with the CMeasItem copy constructor, so each copy is a plain
            // CMeasItem whatever the source type; null source groups stay null. If items exist,
            // only their settings are restored through SetMeasItems.
            if (original == null)
            {
                return;
            }
            if (m_MeasItems == null)
            {
                int group_num = original.GetLength(0);
                m_MeasItems = new CMeasItem[group_num][];
                for (int group = 0; group < group_num; group++)
                {
                    if (original[group] != null)
                    {
                        int item_num = original[group].GetLength(0);
                        m_MeasItems[group] = new CMeasItem[item_num];
                        for (int item = 0; item < item_num; item++)
                        {
                            m_MeasItems[group][item] = new CMeasItem(original[group][item]);
                        }
                    }
                }
                return;
            }
            SetMeasItems(original);
        }

        public int GetGroupNum()
        {
            int ret_val = 0;
            try
            {
                if (m_MeasItems != null)
                {
                    ret_val = m_MeasItems.GetLength(0);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetGroupNum: err: {0}", e);
            }
            return ret_val;
        }

        public int GetGroupItemNum(int grp)
        {
            // Zero for a group past the end or a null group. A negative group index throws, is
            // logged and also gives 0.
            int ret_val = 0;
            try
            {
                if (m_MeasItems != null && grp < GetGroupNum() && m_MeasItems[grp] != null)
                {
                    ret_val = m_MeasItems[grp].GetLength(0);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetGroupItemNum: err: {0}", e);
            }
            return ret_val;
        }

        public int GetHarmItemNum()
        {
            int ret_val = 0;
            try
            {
                if (m_MeasHarmItems != null)
                {
                    ret_val = m_MeasHarmItems.GetLength(0);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetHarmItemNum: err: {0}", e);
            }
            return ret_val;
        }

        public virtual string GetGroupLabal(int grp)
        {
            // Default labels "grp0", "grp1" and so on. GetGroupIndex searches these labels and
            // returns 0 when none matches, the same result as a match with group 0.
            return "grp" + grp.ToString();
        }

        public virtual int GetGroupIndex(string grp_string)
        {
            int ret_val = 0;
            for (int grp = 0; grp < GetGroupNum(); grp++)
            {
                if (grp_string == GetGroupLabal(grp))
                {
                    ret_val = grp;
                    break;
                }
            }
            return ret_val;
        }

        public CMeasItem GetMeasItem(int meas_item_group, int item_no)
        {
            CMeasItem ret_val = null;
            try
            {
                // Group 1000 marks calculated entries and is never a real group. Any index outside
                // the arrays returns null; a negative item_no throws, is logged and also gives
                // null.
                if (meas_item_group != 1000 && meas_item_group >= 0 && meas_item_group < GetGroupNum() &&
                    m_MeasItems[meas_item_group] != null && item_no < m_MeasItems[meas_item_group].GetLength(0))
                {
                    ret_val = m_MeasItems[meas_item_group][item_no];
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetMeasItem: err: {0}", e);
            }
            return ret_val;
        }

        public CMeasItem GetMeasItem(CDispSetting.MEAS_ITEM_LIST_ELEMENT item_info)
        {
            return GetMeasItem(item_info.group, item_info.item_no);
        }

        public virtual int GetGroupItemIndex(int grp, string item_string)
        {
            int ret_val = 0;
            try
            {
                // Counts items with the virtual GetMeasItemNum, which is 0 in this class, so
                // unless it is overridden the search does not run. Like a failed search, that case
                // returns 0.
                int item_num = GetMeasItemNum(grp);
                for (int item = 0; item < item_num; item++)
                {
                    if (m_MeasItems[grp][item].m_DispLabel == item_string)
                    {
                        ret_val = item;
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetGroupItemIndex: err: {0}", e);
            }
            return ret_val;
        }

        public CHarmItem GetMeasHarmItem(int item_no)
        {
            CHarmItem ret_val = null;
            if (m_MeasHarmItems != null && item_no < m_MeasHarmItems.GetLength(0))
            {
                ret_val = m_MeasHarmItems[item_no];
            }
            return ret_val;
        }

        public CHarmItem GetMeasHarmItem(CDispSetting.HARM_ITEM_LIST_ELEMENT item_info)
        {
            return GetMeasHarmItem(item_info.item_no);
        }

        public virtual string GetMeasItemChLabel(int ch_no, bool for_query = false)
        {
            string ret_val = string.Empty;
            // Chooses the query or the display label set. An empty string comes back when that set
            // is absent or ch_no is negative.
            string[] labels = for_query ? m_ChLabelStringForQuery : m_ChLabelString;
            if (labels != null && ch_no >= 0 && ch_no <= m_ChNum)
            {
                ret_val = labels[ch_no];
            }
            return ret_val;
        }

        public virtual string GetMeasItemChLabel(CMeasItem meas_item, int ch_no, bool for_query = false)
        {
            // The item is ignored here; a derived target may label channels per item.
            return GetMeasItemChLabel(ch_no, for_query);
        }

        public virtual int GetMeasItemChNo(string ch_string, bool for_query = false)
        {
            // Reverse lookup by label text. When no channel matches, the result is 0, the same as
            // a match on the first channel.
            int ret_val = 0;
            for (int ch = 0; ch < m_ChNum; ch++)
            {
                if (GetMeasItemChLabel(ch, for_query) == ch_string)
                {
                    ret_val = ch;
                    break;
                }
            }
            return ret_val;
        }

        public virtual int GetMeasItemNum(int meas_item_group)
        {
            // Zero items in this class. NormalizeSaveSetting and GetGroupItemIndex depend on this
            // count, so they do nothing until it is overridden.
            System.Console.WriteLine("CCommTarget.GetSaveItemNum({0}): called", meas_item_group);
            return 0;
        }

        public virtual bool IsHarmonicGourp(int meas_item_group)
        {
            // No harmonic groups here, so CreateDispItemMenu lists every non-empty group.
            System.Console.WriteLine("CCommTarget.IsHarmonicGourp({0}): called", meas_item_group);
            return false;
        }

        public virtual int GetHarmonicGourpNo()
        {
            return -1;
        }

        public virtual string GetMeasDataLabelCsvString(bool add_target_info)
        {
            System.Console.WriteLine("CCommTarget.GetMeasDataLabelString(): called");
            return string.Empty;
        }

        public virtual string GetMeasItemLabel(CDispSetting.MEAS_ITEM_LIST_ELEMENT item_info, bool add_unit = true, string delim = "_", bool localize = false, bool type_omit = false)
        {
            // localize chooses menu wording for the data type; otherwise command wording is used.
            CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = localize ? CMeasItem.MEAS_ITEM_TYPE_PURPOSE.NORMAL_MENU : CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND;
            return GetMeasItemLabel(item_info, add_unit, delim, type_purpose, type_omit);
        }

        public virtual string GetMeasItemLabel(CDispSetting.MEAS_ITEM_LIST_ELEMENT item_info, bool add_unit = true, string delim = "_", CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND, bool type_omit = false)
        {
            // Builds label, channel, type and unit, in that order. The channel part is added only
            // when bit 31 of m_ChExistAttr is clear, the item has more than one channel and the
            // channel label is not empty. The type part is skipped with type_omit or an empty type
            // string. For example, label U, channel 1, type rms and unit V with delim "_" give
            // "U_1_rms(V)". Unknown items yield an empty string.
            string ret_val = string.Empty;
            try
            {
                CMeasItem meas_item = GetMeasItem(item_info.group, item_info.item_no);
                if (meas_item != null)
                {
                    ret_val += meas_item.GetDispLabel(item_info.ch, false);
                    if ((meas_item.m_ChExistAttr & 0x80000000u) == 0 && meas_item.m_ChNum > 1)
                    {
                        string ch_label = GetMeasItemChLabel(meas_item, item_info.ch, false);
                        if (ch_label != string.Empty)
                        {
                            ret_val = ret_val + delim + ch_label;
                        }
                    }
                    if (!type_omit)
                    {
                        string type_string = meas_item.GetDataTypeString(item_info.type, type_purpose);
                        if (type_string.Length != 0)
                        {
                            ret_val = ret_val + delim + type_string;
                        }
                    }
                    if (add_unit && meas_item.m_MeasUnit.Length != 0)
                    {
                        ret_val = ret_val + "(" + meas_item.m_MeasUnit + ")";
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetMeasItemLabel: err: {0}", e);
            }
            return ret_val;
        }

        public virtual string GetMeasDataCsvString(bool first_delim = false)
        {
            // One row of saved values, read under m_MeasDataSync. For each group, item, channel
            // and data type whose save flag is checked, the value of each checked order is
            // appended. A delimiter goes only before a non-empty value, and before the first one
            // only when first_delim is set; values "1", "" and "2" with a comma give "1,2".
            // NumStringUtility supplies the delimiter.
            string ret_val = string.Empty;
            string delim = first_delim ? GetCsvDelim() : string.Empty;
            try
            {
                lock (m_MeasDataSync)
                {
                    int group_num = GetGroupNum();
                    for (int group = 0; group < group_num; group++)
                    {
                        int item_num = GetGroupItemNum(group);
                        for (int item = 0; item < item_num; item++)
                        {
                            CMeasItem meas_item = GetMeasItem(group, item);
                            int ch_num = meas_item.m_ChNum;
                            for (int ch = 0; ch < ch_num; ch++)
                            {
                                int data_type_num = meas_item.m_DataTypeNum;
                                for (int data_type = 0; data_type < data_type_num; data_type++)
                                {
                                    if (meas_item.GetSaveSetting(ch, data_type) != CheckState.Checked)
                                    {
                                        continue;
                                    }
                                    int ord_num = meas_item.m_MaxOrd + 1;
                                    for (int ord = 0; ord < ord_num; ord++)
                                    {
                                        if (meas_item.GetSaveSetting(ch, data_type, ord) == CheckState.Checked)
                                        {
                                            bool exp_flag = false;
                                            string value_string = meas_item.GetMeasValueExpString(ch, data_type, ord, exp_flag);
                                            if (value_string != string.Empty)
                                            {
                                                ret_val = ret_val + delim + value_string;
                                                delim = GetCsvDelim();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetMeasItemLabel: err: {0}", e);
            }
            return ret_val;
        }

        /// <summary>
        /// Sum of the per-group counts.
        /// </summary>
        public int GetMeasDataCsvItemNum()
        {
            int ret_val = 0;
            try
            {
                int group_num = GetGroupNum();
                for (int group = 0; group < group_num; group++)
                {
                    ret_val += GetMeasDataCsvItemNum(group);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetMeasDataCsvItemNum(): err: {0}", e);
            }
            return ret_val;
        }

        public int GetMeasDataCsvItemNum(int grp)
        {
            // Counts one column for each checked channel and data type rather than one per order.
            // The first test holds whenever m_MaxOrd is 0 or more; only a negative m_MaxOrd falls
            // back to the order-0 flag.
            int ret_val = 0;
            try
            {
                int group_num = GetGroupNum();
                if (grp < group_num)
                {
                    int item_num = GetGroupItemNum(grp);
                    for (int item = 0; item < item_num; item++)
                    {
                        CMeasItem meas_item = GetMeasItem(grp, item);
                        int ch_num = meas_item.m_ChNum;
                        for (int ch = 0; ch < ch_num; ch++)
                        {
                            int data_type_num = meas_item.m_DataTypeNum;
                            for (int data_type = 0; data_type < data_type_num; data_type++)
                            {
                                if (meas_item.GetSaveSetting(ch, data_type) == CheckState.Checked)
                                {
                                    if (meas_item.m_MaxOrd + 1 > 0)
                                    {
                                        ret_val++;
                                    }
                                    else if (meas_item.GetSaveSetting(ch, data_type, 0) == CheckState.Checked)
                                    {
                                        ret_val++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetMeasDataCsvItemNum(grp): err: {0}", e);
            }
            return ret_val;
        }

        public string GetIfOptionString(string name)
        {
            // Returns the link's option text, or "---" when there is no link or the lookup throws.
            try
            {
                if (m_CommIf != null)
                {
                    return m_CommIf.GetOptionString(name);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetIfOptionString: err: {0}", e);
            }
            return "---";
        }

        public bool IsYourSelf(CCommTarget target)
        {
            // Compares identities through CIdnData.IsSame, not object references, so two separate
            // objects with matching identity data count as the same.
            bool ret_val = false;
            if (m_IdnData.IsSame(target.m_IdnData))
            {
                ret_val = true;
            }
            return ret_val;
        }

        public bool IsAliveTarget()
        {
            // Tests only that a link object exists, not that it is open.
            bool ret_val = false;
            if (GetIf() != null)
            {
                ret_val = true;
            }
            return ret_val;
        }

        public string GetCsvDelim()
        {
            return NumStringUtility.GetCsvDelim();
        }

        public System.Drawing.Color GetStatusColor()
        {
            System.Drawing.Color ret_val = System.Drawing.Color.White;
            if (m_Status == CCommTarget.STATUS.ERROR)
            {
                ret_val = System.Drawing.Color.Red;
            }
            else
            {
                ret_val = System.Drawing.Color.White;
            }
            return ret_val;
        }

        public void ClearCalcCommSetting()
        {
            // Unchecks the calculation-factor flag for every channel and data type of every item.
            // A failure is logged and stops the sweep.
            try
            {
                int group_num = GetGroupNum();
                for (int group = 0; group < group_num; group++)
                {
                    int item_num = GetGroupItemNum(group);
                    for (int item = 0; item < item_num; item++)
                    {
                        CMeasItem meas_item = GetMeasItem(group, item);
                        int ch_num = meas_item.m_ChNum;
                        for (int ch = 0; ch < ch_num; ch++)
                        {
                            int data_type_num = meas_item.m_DataTypeNum;
                            for (int data_type = 0; data_type < data_type_num; data_type++)
                            {
                                meas_item.SetCalcFactorSetting(CheckState.Unchecked, ch, data_type);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.ClearCalcCommSetting:" + e.Message + "\n" + e.TargetSite);
            }
        }

        public bool IsCalcTarget
        {
            get
            {
                // Stops at the first checked calculation flag: the break ends the data-type loop,
                // and the !ret_val conditions end the outer loops.
                bool ret_val = false;
                try
                {
                    int group_num = GetGroupNum();
                    for (int group = 0; group < group_num && !ret_val; group++)
                    {
                        int item_num = GetGroupItemNum(group);
                        for (int item = 0; item < item_num && !ret_val; item++)
                        {
                            CMeasItem meas_item = GetMeasItem(group, item);
                            int ch_num = meas_item.m_ChNum;
                            for (int ch = 0; ch < ch_num && !ret_val; ch++)
                            {
                                int data_type_num = meas_item.m_DataTypeNum;
                                for (int data_type = 0; data_type < data_type_num; data_type++)
                                {
                                    if (meas_item.GetCalcFactorSetting(ch, data_type) == CheckState.Checked)
                                    {
                                        ret_val = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("CCommTarget.IsCalcTarget:" + e.Message + "\n" + e.TargetSite);
                }
                return ret_val;
            }
        }

        /// <summary>
        /// 機器設定読込
        /// </summary>
        public virtual bool DownloadSetting(int grp = -1, bool regular_update = false)
        {
            // Reads settings from the instrument into the setting groups. The link is opened only
            // if it was closed, and closed again only in that case, also after an exception. grp
            // selects one group; a negative value selects all. With regular_update, the
            // configurable check is skipped and treated as true, and the controls are not
            // refreshed. The result is false when the link did not open or there are no groups.
            bool ret_val = false;
            bool opened = m_Opened;
            try
            {
                System.Console.WriteLine("CCommTarget.DownloadSetting: Start");
                if (!opened)
                {
                    Open();
                }
                if (m_Opened && m_SettingItems != null)
                {
                    int fail_cnt = 0;
                    PreSetting();
                    int grp_num = m_SettingItems.GetLength(0);
                    bool is_configable = regular_update || UpdateConfigableState();
                    ret_val = true;
                    for (int i = 0; i < grp_num; i++)
                    {
                        // A failing group makes the result false, and reading stops after the
                        // third failure. For example, with failures in groups 1, 3 and 4 of six,
                        // group 5 is not read.
                        if ((grp == i || grp < 0) && !m_SettingItems[i].DownloadSetting(is_configable, regular_update))
                        {
                            fail_cnt++;
                            ret_val = false;
                            if (3 <= fail_cnt)
                            {
                                break;
                            }
                        }
                    }
                    if (!regular_update)
                    {
                        UpdateSettingControls();
                    }
                }
                if (!opened)
                {
                    Close();
                }
                System.Console.WriteLine("CCommTarget.DownloadSetting: Fin.");
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.DownloadSetting():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
                if (!opened)
                {
                    Close();
                }
            }
            return ret_val;
        }

        public virtual bool UpdateSettingControls()
        {
            // Refreshes each group's controls with one configurable check. The first group that
            // fails stops the loop and gives false.
            bool ret_val = false;
            try
            {
                if (m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    bool is_configable = UpdateConfigableState();
                    ret_val = true;
                    for (int grp = 0; grp < grp_num; grp++)
                    {
                        if (!m_SettingItems[grp].UpdateAllControls(is_configable))
                        {
                            ret_val = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.UpdateSettingcontrols():" + e.Message + "\n" + e.TargetSite);
            }
            return ret_val;
        }

        public CSettingItem SearchSettingItem(string setting_id, int grp = -1)
        {
            // Returns the first match, searching all groups for a negative grp or only group grp.
            // Null when nothing matches or there are no groups.
            CSettingItem ret_val = null;
            try
            {
                if (m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    for (int i = 0; i < grp_num; i++)
                    {
                        if (grp < 0 || grp == i)
                        {
                            ret_val = m_SettingItems[i].SearchSettingItem(setting_id);
                            if (ret_val != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.GetSettingItem():" + e.Message + "\n" + e.TargetSite);
            }
            return ret_val;
        }

        /// <summary>
        /// 機器設定書込
        /// </summary>
        public virtual bool UploadSetting()
        {
            // Writes the setting groups to the instrument. Like DownloadSetting, it opens and
            // closes the link only when the link was closed on entry. *STB? is read before and
            // after the writes, and the sync and integration state is refreshed afterwards. The
            // first failing group stops the upload, so later groups are not written.
            bool ret_val = false;
            bool opened = m_Opened;
            try
            {
                if (!opened)
                {
                    Open();
                }
                if (m_Opened && m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    ret_val = true;
                    m_LastStb = ExecQuery("*STB?");
                    System.Console.WriteLine("CCommTarget.UploadSetting(): 開始 *STB?->{0}", m_LastStb);
                    for (int grp = 0; grp < grp_num; grp++)
                    {
                        if (!m_SettingItems[grp].UploadSetting())
                        {
                            System.Console.WriteLine("CCommTarget.UploadSetting(): grp{0}  failed!!", grp);
                            ret_val = false;
                            break;
                        }
                    }
                    m_LastStb = ExecQuery("*STB?");
                    System.Console.WriteLine("CCommTarget.UploadSetting(): *STB?->{0}", m_LastStb);
                    UpdateSyncState();
                    UpdateIntegState();
                }
                if (!opened)
                {
                    Close();
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.UploadSetting():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
                if (!opened)
                {
                    Close();
                }
            }
            return ret_val;
        }

        /// <summary>
        /// ファイル出力用エンコード取得
        /// </summary>
        public static Encoding GetEncodeForFileOutput(bool local_code = false)
        {
            // UTF-8 unless local_code is set. In that case the first two letters of the current UI
            // culture's compare name choose the encoding: "ja" picks shift_jis, "zh" picks gb2312,
            // anything else iso-8859-1. The setting-file methods of this class all call it without
            // local_code, so their files are UTF-8.
            Encoding enc = Encoding.GetEncoding("utf-8");
            if (local_code)
            {
                switch (CultureInfo.CurrentUICulture.CompareInfo.Name.Substring(0, 2))
                {
                    case "ja":
                        enc = Encoding.GetEncoding("shift_jis");
                        break;
                    case "zh":
                        enc = Encoding.GetEncoding("gb2312");
                        break;
                    default:
                        enc = Encoding.GetEncoding("iso-8859-1");
                        break;
                }
            }
            return enc;
        }

        public virtual string GetModelNameForFileName()
        {
            // "XXX" only when m_IdnData is null; otherwise the model name as stored.
            string ret_val = "XXX";
            if (m_IdnData != null)
            {
                ret_val = m_IdnData.ModelName;
            }
            return ret_val;
        }

        /// <summary>
        /// 設定ファイル保存
        /// </summary>
        public bool SaveSettingFile(string file_name)
        {
            // Writes a four-line header: title, current date and time in the current culture,
            // information string, blank line. Then each group writes its lines, stopping at the
            // first group that fails; the extra-info and display-item sections are written after
            // that in any case. An existing file is overwritten. With no setting groups, no file
            // is created and true is returned.
            bool ret_val = true;
            try
            {
                if (m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    Encoding enc = GetEncodeForFileOutput();
                    using (StreamWriter sw = new StreamWriter(file_name, false, enc))
                    {
                        sw.WriteLine(m_SettingTitle);
                        sw.WriteLine("// Date: " + System.DateTime.Now.ToString());
                        sw.WriteLine("// Information: " + m_InformationString);
                        sw.WriteLine(string.Empty);
                        for (int grp = 0; grp < grp_num; grp++)
                        {
                            ret_val = m_SettingItems[grp].WriteSettingStringForFile(sw);
                            if (!ret_val)
                            {
                                break;
                            }
                        }
                        SaveSettingFile_ExtraInfo(sw);
                        SaveSettingFile_DispItem(sw);
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SeveSetting():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
            }
            return ret_val;
        }

        protected virtual bool SaveSettingFile_ExtraInfo(StreamWriter sw)
        {
            return true;
        }

        protected bool SaveSettingFile_DispItem(StreamWriter sw)
        {
            // Writes the display-0 item string under a "// DISP_ITEM" marker, and only when the
            // string is not empty; MakeDispItemString returns empty in this class. The marker
            // starts with "//", as does the text from MakeDispItemStringCommon, so LoadSettingFile
            // skips both as comments.
            bool ret_val = true;
            try
            {
                string disp_item_string = MakeDispItemString(0);
                if (!string.IsNullOrEmpty(disp_item_string))
                {
                    sw.WriteLine("// DISP_ITEM");
                    sw.WriteLine(disp_item_string);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SaveSettingFile_DispItem():" + e.Message + "\n" + e.TargetSite);
            }
            return ret_val;
        }

        protected virtual string MakeDispItemString(int disp = 0)
        {
            return string.Empty;
        }

        protected string MakeDispItemStringCommon(int disp = 0, uint ch_attr_none_bit = 0xFFFFFFFF)
        {
            // Produces "// " followed by one comma-separated entry per used display position: OFF
            // for a negative group, CALC for group 1000, otherwise the item's query string. The
            // channel label is left out when m_ChExistAttr shares a bit with ch_attr_none_bit;
            // with the default all-ones mask, any set bit drops it. Entries with groups -1 and
            // 1000 give "// OFF,CALC". The comma is fixed, not the CSV delimiter.
            CDispSetting disp_setting = m_DispSetting[disp];
            string delim = string.Empty;
            string ret_val = "// ";
            try
            {
                for (int no = 0; no < disp_setting.m_DispItemNum; no++)
                {
                    CDispSetting.MEAS_ITEM_LIST_ELEMENT disp_item = GetDispListItem(disp, no);
                    string item_string = "OFF";
                    if (disp_item.group == 1000)
                    {
                        item_string = "CALC";
                    }
                    else if (disp_item.group >= 0)
                    {
                        CMeasItem meas_item = GetMeasItem(disp_item.group, disp_item.item_no);
                        if (meas_item != null)
                        {
                            bool no_ch = (meas_item.m_ChExistAttr & ch_attr_none_bit) != 0;
                            string ch_label = no_ch ? "" : GetMeasItemChLabel(meas_item, disp_item.ch, true);
                            item_string = meas_item.MakeMeasQItemString(ch_label, disp_item.type, 0);
                        }
                    }
                    ret_val = ret_val + delim + item_string;
                    delim = ",";
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.MakeDispItemString: err: {0}", e);
            }
            return ret_val;
        }

        /// <summary>
        /// True only while a text setting file is being read; the text loaders reset it in their
        /// finally blocks.
        /// </summary>
        internal bool IsLoadingSettingFile { get; set; }

        /// <summary>
        /// 設定ファイル読込
        /// </summary>
        public virtual bool LoadSettingFile(string file_name)
        {
            // The first non-blank line must start with m_SettingTitle; otherwise a message box is
            // shown and reading stops. Every later line that does not start with "//" is offered
            // to the groups in order until one accepts it, so the returned value reflects only the
            // last such line. An exception is logged and gives false.
            bool ret_val = true;
            try
            {
                if (m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    Encoding enc = GetEncodeForFileOutput();
                    bool is_title = true;
                    using (StreamReader sr = new StreamReader(file_name, enc))
                    {
                        IsLoadingSettingFile = true;
                        while (sr.Peek() >= 0)
                        {
                            string buff = sr.ReadLine();
                            if (string.IsNullOrWhiteSpace(buff))
                            {
                                continue;
                            }
                            if (is_title)
                            {
                                is_title = false;
                                if (buff.IndexOf(m_SettingTitle) == 0)
                                {
                                    continue;
                                }
                                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_CANNOT_LOAD_FILE);
                                break;
                            }
                            if (buff.IndexOf("//") != 0)
                            {
                                for (int grp = 0; grp < grp_num; grp++)
                                {
                                    ret_val = m_SettingItems[grp].ReadSettingFromFile(buff);
                                    if (ret_val)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.LoadSettingFile():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
            }
            finally
            {
                this.IsLoadingSettingFile = false;
            }
            return ret_val;
        }

        /// <summary>
        /// Both configurable checks report true in this class.
        /// </summary>
        public virtual bool IsCongiurableState()
        {
            return true;
        }

        protected virtual bool UpdateConfigableState()
        {
            return true;
        }

        public virtual bool[] GetSettingEnable(string setting_id)
        {
            System.Console.WriteLine("CCommTarget.GetSettingEnable: called");
            return null;
        }

        protected virtual CCommTarget.OPT_INFO DefaultOpt
        {
            get { return CCommTarget.OPT_INFO.NONE; }
        }

        public CCommTarget.OPT_INFO OptInfo
        {
            // For example, m_OptInfo GPIB (0x0001) with a DefaultOpt of RS232C (0x0002) gives
            // 0x0003.
            get { return m_OptInfo | DefaultOpt; }
        }

        public virtual CCommTarget.OPT_INFO GetOptInfo(string opt_resp)
        {
            // NONE here, so ExecIDN stores NONE in m_OptInfo for a target without an override.
            // Models that skip *OPT? keep their previous m_OptInfo.
            return CCommTarget.OPT_INFO.NONE;
        }

        public virtual decimal GetDecimalInfo(CCommTarget.DECIMAL_INFO_CODE info, decimal sub_info = 0m)
        {
            return decimal.Zero;
        }

        public virtual bool GetBinaryInfo(string kind_string, string condition_string = null)
        {
            return true;
        }

        public virtual CCommTarget.CH_STATUS[] GetChStatus()
        {
            return null;
        }

        /// <summary>
        /// No menus are built in this class; each of these factories returns null.
        /// </summary>
        public virtual ContextMenuStripForDispItemSel CreateMeasItemMenu(EventHandler selected_event_handler = null)
        {
            return null;
        }

        public virtual ContextMenuStripForDispItemSel CreateHarmMeasItemMenu(EventHandler selected_event_handler = null)
        {
            return null;
        }

        public virtual ToolStripMenuItem CreateCalcFactorItemMenu(string target_label, EventHandler selected_event_handler = null)
        {
            return null;
        }

        /// <summary>
        /// 表示項目選択メニュー作成
        /// </summary>
        protected ContextMenuStripForDispItemSel CreateDispItemMenu(int disp = 0, bool for_da_output = false)
        {
            // Builds a context menu for choosing display or D/A items. Harmonic and empty groups
            // are skipped, and a group submenu is created only when its first eligible item
            // appears, so groups without targets are left out. Each element records (m_ID, group,
            // item, ch, type, 0, 0).
            ContextMenuStripForDispItemSel menu = new ContextMenuStripForDispItemSel(this);
            int group_num = GetGroupNum();
            CDispSetting.MEAS_ITEM_LIST_ELEMENT[] item_info;
            CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT;
            if (for_da_output)
            {
                type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT;
            }
            for (int group = 0; group < group_num; group++)
            {
                int item_num = GetGroupItemNum(group);
                if (item_num <= 0 || IsHarmonicGourp(group))
                {
                    continue;
                }
                bool first = true;
                ToolStripMenuItem group_menu = null;
                for (int item = 0; item < item_num; item++)
                {
                    CMeasItem meas_item = GetMeasItem(group, item);
                    if (meas_item == null)
                    {
                        continue;
                    }
                    // D/A menus take items that DaOutput accepts; display menus take items that
                    // are display targets for disp.
                    bool is_target = for_da_output ? meas_item.DaOutput() : meas_item.IsDispTarget(disp);
                    if (!is_target)
                    {
                        continue;
                    }
                    if (first)
                    {
                        group_menu = new ToolStripMenuItem(GetGroupLabal(group));
                        menu.Items.Add(group_menu);
                        first = false;
                    }
                    item_info = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, group, item, 0, 0, 0, 0) };
                    ToolStripMenuItemWithMeasItemInfo item_menu = new ToolStripMenuItemWithMeasItemInfo(meas_item.m_DispLabel, item_info, null);
                    group_menu.DropDownItems.Add(item_menu);
                    // A single-channel item that offers its own type menu gets one entry per data
                    // type with non-empty text, using the D/A type count for D/A menus. A
                    // multi-channel item gets one entry per enabled channel, with type 0.
                    if (meas_item.m_ChNum < 2)
                    {
                        if (meas_item.Option.HasFlag(CMeasItem.OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM))
                        {
                            int type_num = for_da_output ? meas_item.m_DaDataTypeNum : meas_item.m_DataTypeNum;
                            for (int type = 0; type < type_num; type++)
                            {
                                string type_string = meas_item.GetDataTypeString(type, type_purpose);
                                if (!string.IsNullOrEmpty(type_string))
                                {
                                    item_info = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, group, item, 0, type, 0, 0) };
                                    item_menu.DropDownItems.Add(new ToolStripMenuItemWithMeasItemInfo(type_string, item_info, null));
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int ch = 0; ch < meas_item.m_ChNum; ch++)
                        {
                            if (meas_item.IsEnable(ch, false))
                            {
                                string ch_label = GetMeasItemChLabel(meas_item, ch, false);
                                item_info = new CDispSetting.MEAS_ITEM_LIST_ELEMENT[] { new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, group, item, ch, 0, 0, 0) };
                                item_menu.DropDownItems.Add(new ToolStripMenuItemWithMeasItemInfo(ch_label, item_info, null));
                            }
                        }
                    }
                }
            }
            return menu;
        }

        protected virtual ContextMenuStripForDispItemSel CreateDaItemMenu()
        {
            bool for_da_output = true;
            // D/A variant of the item menu, always built for display 0.
            return CreateDispItemMenu(0, for_da_output);
        }

        internal ContextMenuStripForDispItemSel ReCreateDaItemMenu()
        {
            // Internal access to the overridable D/A menu builder.
            return CreateDaItemMenu();
        }

        /// <summary>
        /// 高調波表示項目選択メニュー作成
        /// </summary>
        protected ContextMenuStripForDispHarmItemSel CreateDispHarmItemMenu()
        {
            // One top entry per harmonic item, with its group from GetHarmGroupNo. When the target
            // has two or more channels, each entry gets one sub-entry for each channel from 0 to
            // m_ChNum - 1, without an enabled check.
            ContextMenuStripForDispHarmItemSel menu = new ContextMenuStripForDispHarmItemSel(this);
            int harm_num = GetHarmItemNum();
            CDispSetting.HARM_ITEM_LIST_ELEMENT item_info;
            for (int item = 0; item < harm_num; item++)
            {
                CHarmItem harm_item = m_MeasHarmItems[item];
                int group = harm_item.GetHarmGroupNo();
                item_info = new CDispSetting.HARM_ITEM_LIST_ELEMENT(m_ID, group, item, 0, 0);
                ToolStripMenuItem item_menu = new ToolStripMenuItemWithHarmItemInfo(harm_item.m_Label, item_info);
                menu.Items.Add(item_menu);
                if (m_ChNum >= 2)
                {
                    for (int ch = 0; ch < m_ChNum; ch++)
                    {
                        CMeasItem meas_item = GetMeasItem(group, item);
                        string ch_label = GetMeasItemChLabel(meas_item, ch, false);
                        item_info = new CDispSetting.HARM_ITEM_LIST_ELEMENT(m_ID, group, item, ch, 0);
                        item_menu.DropDownItems.Add(new ToolStripMenuItemWithHarmItemInfo(ch_label, item_info));
                    }
                }
            }
            return menu;
        }

        public virtual double GetRangeValue(CCommTarget.RANGE_TYPE type, int ch = -1)
        {
            // Fixed defaults here: 100.0 for U, 20.0 for I, and 0 for the motor types. ch is
            // ignored.
            double ret_val = 0.0;
            switch (type)
            {
                case CCommTarget.RANGE_TYPE.U:
                    ret_val = 100.0;
                    break;
                case CCommTarget.RANGE_TYPE.I:
                    ret_val = 20.0;
                    break;
            }
            return ret_val;
        }

        public virtual int GetFileSize(string fileName, string folderPath)
        {
            return 1;
        }

        /// <summary>
        /// ファイル部分ダウンロード
        /// </summary>
        /// <returns>受信バイト数 失敗時-1</returns>
        public virtual int DownloadFilePart(FileStream fs, int recvDataTotalSize, int downloadSize, string fileName, string folderPath, string MediaName)
        {
            // Fetches one part of a file, at most 1,000,000 bytes, with byte positions counted
            // from 1 and inclusive. For example, downloadSize 2,500,000 and recvDataTotalSize
            // 2,000,000 give start 2,000,001, part size 500,000 and end 2,500,000. After the
            // pick-up command, the part must arrive as a 0x02 byte, the data, then a 0x03 byte.
            // Data goes straight into fs and is not removed on failure.
            int recv_size = 0;
            try
            {
                int start_byte = recvDataTotalSize + 1;
                int part_size = System.Math.Min(1000000, downloadSize - recvDataTotalSize);
                int end_byte = System.Math.Min(start_byte + part_size - 1, downloadSize);
                EvnoVia.CCommTarget.ExecQueryEvenArgs ea = new EvnoVia.CCommTarget.ExecQueryEvenArgs(folderPath, fileName, start_byte, end_byte);
                // A pick-up result of 0 or less, such as the -1 of this class, ends the call at
                // once with -1 and leaves the error message as it was.
                if (CmdExecQueryFilePickUp(MediaName, ea) <= 0)
                {
                    return -1;
                }
                m_DownloadFilePart_ErrorMsg = string.Empty;

                // STX
                byte[] mark = RecieveData(1);
                if (mark == null || mark.Length == 0 || mark[0] != 0x02)
                {
                    recv_size = -1;
                    m_DownloadFilePart_ErrorMsg = EvnoVia.Properties.Resources.STR_STXerror;
                    throw new Exception(m_DownloadFilePart_ErrorMsg);
                }

                int part_data_size = end_byte - start_byte + 1;
                int retry_max = 3;
                // Up to three rounds. An empty read closes the link and ends the round, and the
                // next RecieveData reopens it through Open. If the third round still falls short,
                // the result is -1.
                for (int retry = 0; retry < retry_max; retry++)
                {
                    // recv_size carries across retries, so each request asks only for the
                    // remainder of the part.
                    while (recv_size < part_data_size)
                    {
                        byte[] data = RecieveData(part_data_size - recv_size);
                        if (data.Length == 0)
                        {
                            Close();
                            break;
                        }
                        fs.Write(data, 0, data.Length);
                        recv_size += data.Length;
                    }
                    if (recv_size >= part_data_size)
                    {
                        break;
                    }
                    if (retry + 1 >= retry_max)
                    {
                        recv_size = -1;
                        m_DownloadFilePart_ErrorMsg = EvnoVia.Properties.Resources.STR_RecieveDataRetryerror;
                        throw new Exception(m_DownloadFilePart_ErrorMsg);
                    }
                }

                // ETX
                mark = RecieveData(1);
                if (mark == null || mark.Length == 0 || mark[0] != 0x03)
                {
                    recv_size = -1;
                    m_DownloadFilePart_ErrorMsg = EvnoVia.Properties.Resources.STR_ETXerror;
                    throw new Exception(m_DownloadFilePart_ErrorMsg);
                }
            }
            catch (Exception e)
            {
                // Framing and retry failures set -1 before throwing. Any other exception, such as
                // one from fs.Write, is only logged, and the count received so far is returned.
                System.Console.WriteLine("CComTarget.DownloadFilePart: err: {0}", e);
            }
            return recv_size;
        }

        /// <summary>
        /// 測定値データバッファクリア
        /// </summary>
        public void ClearMeasItemsValue()
        {
            try
            {
                // Clears values group by group and stops at the first null group, so groups after
                // it keep their values; CopySaveSetting, by contrast, skips null groups.
                if (null == m_MeasItems)
                {
                    return;
                }
                int group_num = m_MeasItems.GetLength(0);
                for (int group = 0; group < group_num; group++)
                {
                    if (null == m_MeasItems[group])
                    {
                        break;
                    }
                    int item_num = m_MeasItems[group].GetLength(0);
                    for (int item = 0; item < item_num; item++)
                    {
                        m_MeasItems[group][item].ClearMeasValue();
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                System.Console.WriteLine("CCommTarget.ClearDispSetting: err: {0}", ex);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.ClearDispSetting: err: {0}", e);
            }
        }

        /// <summary>
        /// 表示設定クリア
        /// </summary>
        public void ClearMeasItemsDispSetting()
        {
            try
            {
                // Same sweep for the display flags, also ending at the first null group.
                if (null == m_MeasItems)
                {
                    return;
                }
                int group_num = m_MeasItems.GetLength(0);
                for (int group = 0; group < group_num; group++)
                {
                    if (null == m_MeasItems[group])
                    {
                        break;
                    }
                    int item_num = m_MeasItems[group].GetLength(0);
                    for (int item = 0; item < item_num; item++)
                    {
                        m_MeasItems[group][item].ClearDispSetting();
                    }
                }
            }
            catch (IndexOutOfRangeException ex)
            {
                System.Console.WriteLine("CCommTarget.ClearDispSetting: err: {0}", ex);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.ClearDispSetting: err: {0}", e);
            }
        }

        /// <summary>
        /// 高調波表示設定クリア
        /// </summary>
        public void ClearMeasHarmItemsDispSetting()
        {
            try
            {
                // Clears harmonic display flags item by item, ending at the first null entry.
                if (null == m_MeasHarmItems)
                {
                    return;
                }
                int harm_num = m_MeasHarmItems.GetLength(0);
                for (int item = 0; item < harm_num; item++)
                {
                    if (null == m_MeasHarmItems[item])
                    {
                        break;
                    }
                    m_MeasHarmItems[item].ClearDispSetting(this);
                }

            }
            catch (IndexOutOfRangeException ex)
            {
                System.Console.WriteLine("CCommTarget.ClearMeasHarmItemsDispSetting: err: {0}", ex);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.ClearMeasHarmItemsDispSetting: err: {0}", e);
            }
        }

        /// <summary>
        /// 保存設定コピー
        /// </summary>
        /// <param name="src_target">コピー元</param>
        public virtual void CopySaveSetting(CCommTarget src_target)
        {
            try
            {
                // Copies save flags from a target with the same layout, indexing the source by
                // this target's group and item positions; a shorter source throws, is logged and
                // leaves the copy partly done. Channels disabled in the source are skipped and
                // keep this target's flags. Orders 0 to this item's m_MaxOrd are read from the
                // source.
                if (null == m_MeasItems)
                {
                    return;
                }
                if (null == src_target)
                {
                    return;
                }
                if (null == src_target.m_MeasItems)
                {
                    return;
                }
                int group_num = m_MeasItems.GetLength(0);
                for (int group = 0; group < group_num; group++)
                {
                    if (null == m_MeasItems[group])
                    {
                        continue;
                    }
                    int item_num = m_MeasItems[group].GetLength(0);
                    for (int item = 0; item < item_num; item++)
                    {
                        CMeasItem src_meas_item = src_target.m_MeasItems[group][item];
                        CMeasItem meas_item = m_MeasItems[group][item];
                        int ch_num = meas_item.m_ChNum;
                        for (int ch = 0; ch < ch_num; ch++)
                        {
                            if (!src_meas_item.IsEnable(ch, true))
                            {
                                continue;
                            }

                            int data_type_num = meas_item.m_DataTypeNum;
                            for (int data_type = 0; data_type < data_type_num; data_type++)
                            {
                                meas_item.SetSaveSetting(src_meas_item.GetSaveSetting(ch, data_type), ch, data_type);
                                int max_ord = meas_item.m_MaxOrd;
                                for (int ord = 0; ord <= max_ord; ord++)
                                {
                                    meas_item.SetSaveSettingOrd(src_meas_item.GetSaveSetting(ch, data_type, ord), ch, data_type, ord);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.CopySaveSetting: err: {0}", e);
            }
        }

        /// <summary>
        /// 保存記録対象不成立条件のチェック・保存記録設定クリア
        /// </summary>
        public void NormalizeSaveSetting()
        {
            // Clears save flags that can no longer apply. For each item channel that
            // IsMeasItemEnable rejects, every data type not already unchecked, including
            // indeterminate ones, is unchecked with all its orders. The item count comes from
            // GetMeasItemNum, which is 0 in this class.
            int group_num = this.GetGroupNum();
            for (int group = 0; group < group_num; group++)
            {
                int item_num = GetMeasItemNum(group);
                for (int item = 0; item < item_num; item++)
                {
                    CMeasItem meas_item = GetMeasItem(group, item);
                    if (null != meas_item)
                    {
                        int ch_num = meas_item.m_ChNum;
                        for (int ch = 0; ch < ch_num; ch++)
                        {
                            int data_type_num = meas_item.m_DataTypeNum;
                            for (int data_type = 0; data_type < data_type_num; data_type++)
                            {
                                bool harm_on = false;
                                // Every data type uses the same check, as the type index is not
                                // passed; orders 0 to m_MaxOrd inclusive are cleared.
                                if (!IsMeasItemEnable(harm_on, meas_item, ch))
                                {
                                    CheckState save_state = CheckState.Unchecked;
                                    if (CheckState.Unchecked != meas_item.GetSaveSetting(ch, data_type))
                                    {
                                        meas_item.SetSaveSetting(save_state, ch, data_type);
                                        int max_ord = meas_item.m_MaxOrd;
                                        for (int ord = 0; ord <= max_ord; ord++)
                                        {
                                            meas_item.SetSaveSettingOrd(save_state, ch, data_type, ord);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 高調波項目の次数の値をメイン値変数へ複写
        /// </summary>
        /// <param name="meas_item">測定項目</param>
        /// <param name="ch">CH</param>
        /// <param name="data_type">測定項目データタイプ番号</param>
        public void CopyHarmOrdValue2MainValue(CMeasItem meas_item, int ch, int data_type)
        {
            // The first order used is the lower bound, but at least 2 for EVEN and at least 1
            // otherwise. For example, EVEN with lower 0 gives 2, ALL with lower 0 gives 1, and a
            // lower bound of 5 gives 5 under any selection.
            long ord = System.Math.Max((m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.EVEN ? 2 : 1), m_HarmOrd.lower);
            meas_item.CopyHarmOrdValue2MainValue(ch, data_type, (int)ord);
        }

        /// <summary>
        /// 瞬時観測波形データ初期化
        /// </summary>
        public virtual void InisializeInstWaveData()
        {
            System.Console.WriteLine("CCommTarget.InisializeInstWaveData: called");
        }

        public ChartElement[] GetInstWave(int no)
        {
            // Null when there is no wave, no chart elements, or no is past the end.
            ChartElement[] ret_val = null;
            if (m_InstWave != null && m_InstWave.m_ChartElements != null)
            {
                if (no < m_InstWave.m_ChartElements.GetLength(0))
                {
                    ret_val = m_InstWave.m_ChartElements[no];
                }
            }
            return ret_val;
        }

        /// <summary>
        /// 瞬時観測波形データ更新
        /// </summary>
        /// <returns></returns>
        public virtual bool UpdateWaveformData()
        {
            return false;
        }

        /// <summary>
        /// 瞬時観測波形データ破棄
        /// </summary>
        public virtual void DisposeWaveformData(bool isRowDispose, bool isChartDispose)
        {
        }

        /// <summary>
        /// 瞬時観測用チャート描画設定の取得
        /// </summary>
        /// <returns></returns>
        public virtual InstWaveChartSetting GetInstWaveChartSetting(Axis axis_x)
        {
            // Fixed chart defaults; axis_x is not used here.
            return new InstWaveChartSetting()
            {
                ToolTip                 = true,
                IsDockedInsideChartArea = true,
                SmallScrollSize         = 1.0,
                SmallScrollMinSize      = 1.0,
                CursorIntervalXRate     = 10.0,
            };
        }

        public event ServiceNotify ServiceNotifyEvent;

        /// <summary>
        /// 測定項目一覧表示向け設定作成(表示、CCSV出力共通)
        /// </summary>
        public virtual void CSVSaveMeasItemSettingDisplay()
        {
            // BeginInvoke runs the handler on a thread-pool thread and returns at once. A delegate
            // with more than one subscriber cannot be invoked this way and throws
            // ArgumentException. The callback's EndInvoke rethrows any handler exception on the
            // pool thread.
            if (ServiceNotifyEvent != null)
            {
                ServiceNotifyEvent.BeginInvoke(this, new AsyncCallback(ServiceNotifyCallBack), null);
            }
        }

        /// <summary>
        /// 通知完了処理
        /// </summary>
        /// <param name="ar">結果引数</param>
        private void ServiceNotifyCallBack(IAsyncResult ar)
        {
            this.ServiceNotifyEvent.EndInvoke(ar);
        }

        /// <summary>
        /// 測定項目一覧表示向け設定コピー
        /// </summary>
        /// <param name="src_target">コピー元</param>
        public virtual void CopyCSVSaveSetting(CCommTarget src_target)
        {
            // Only logs in this class; no settings are copied.
            System.Console.WriteLine("CCommTarget.CopyCSVSaveSetting: no Proc");
        }

        /// <summary>
        /// 保存記録設定にて測定項目設定
        /// </summary>
        /// <param name="from_instrument_setting">機器設定操作に従属することを強制的に明示するパラメータ</param>
        public virtual void PreProcess4SaveItemSetting(bool from_instrument_setting = false, int phase = 0)
        {
            return;
        }

        public event ServiceNotify_FileDownLoad ServiceNotifyEvent_FileDownLoad;

        /// <summary>
        /// 測定項目一覧表示向け設定作成(表示、CCSV出力共通)
        /// </summary>
        public virtual void FileDownLoadDisplay()
        {
            if (ServiceNotifyEvent_FileDownLoad != null)
            {
                // Raised the same asynchronous way as ServiceNotifyEvent, under the same
                // single-subscriber rule.
                ServiceNotifyEvent_FileDownLoad.BeginInvoke(this, new AsyncCallback(ServiceNotifyCallBack_FileDownLoad), null);
            }
        }

        /// <summary>
        /// 通知完了処理
        /// </summary>
        /// <param name="ar">結果引数</param>
        private void ServiceNotifyCallBack_FileDownLoad(IAsyncResult ar)
        {
            this.ServiceNotifyEvent_FileDownLoad.EndInvoke(ar);
        }



        /// <summary>
        /// Channel status bits combined with OR. UNUSE, NO_EXIST and NONE_INPUT all equal 0, so
        /// they name one value, and HasFlag with any of them is true for every status.
        /// </summary>
        public enum CH_STATUS
        {
            EXIST    = 0x0001,
            SETTING  = 0x0002,
            DATA     = 0x0004,
            ENABLE   = 0x0008,
            VALID    = 0x0010,
            CH_STATUS_MEASURABLE  = 0x0020,
            CH_STATUS_4WIRE_FIXED = 0x0040,
            CH_STATUS_MEASURE_FIX = 0x0080,
            /// <summary>
            /// No flag set: channel not present / not used.
            /// </summary>
            UNUSE      = 0,
            NO_EXIST   = 0,
            NONE_INPUT = 0,
        }

        /// <summary>
        /// Beeper and page hooks: in this class they return empty text or success and send nothing.
        /// </summary>
        public virtual string UpdateBEEPState()
        {
            return string.Empty;
        }

        public virtual bool SetBEEPer(bool bBeeper)
        {
            return true;
        }

        public virtual string UpdatePageState()
        {
            return string.Empty;
        }

        public virtual bool SetPage(string aPage)
        {
            return true;
        }


        /// <summary>
        /// Empty here, so SpecialMode stays 0.
        /// </summary>
        protected virtual void UpdateSpecialMode()
        {
        }

        public int SpecialMode
        {
            get
            {
                return m_SpecialMode;
            }
        }

        public virtual string WaveDispLabelAddInfoString
        {
            get
            {
                return string.Empty;
            }
        }


        public virtual string[] GetHarmDataTitles()
        {
            // Three titles, one per harmonic kind handled in SetItemListForDataUpdate; all empty
            // in this class.
            return new string[] { string.Empty, string.Empty, string.Empty };
        }

        public virtual string GetCurrentSensorType(int ch = 0)
        {
            return string.Empty;
        }

        // メディア名一覧
        public virtual List<string> GetUseMediaNameList
        {
            // A new empty list on each read, so adding to the result changes nothing on the
            // target.
            get
            {
                return new List<string>();
            }
        }

        // メディア存在確認クエリ実行
        public virtual string CmdExecQueryMediaExist(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            // Empty reply here, so IsMediaExist reports false.
            return string.Empty;
        }

        // フォルダ名長さ(各機種で異なるためUploadFileInstに設定)
        protected virtual int iMaxFolderLength
        {
            // No folder-name length limit in this class.
            get
            {
                return int.MaxValue;
            }
        }

        // フォルダ名取得クエリ実行
        public virtual string CmdExecQueryFolderName(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            return string.Empty;
        }

        // ファイル名取得クエリ実行
        public virtual string CmdExecQueryFileName(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            return string.Empty;
        }

        // ファイルサイズ取得クエリ実行       
        public virtual string CmdExecQueryFileSize(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            return string.Empty;
        }

        // ファイル削除クエリ実行
        public virtual string CmdExecQueryFileDelete(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            return string.Empty;
        }

        // ファイル削除追加文字列
        public virtual string CmdExecQueryFileDeleteAddString()
        {
            return "";
        }

        // ファイル取得クエリ実行
        public virtual int CmdExecQueryFilePickUp(string strMediaName, EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            // -1 here, which DownloadFilePart treats as failure before any data is read.
            return (-1);
        }

        // CLSコマンド送信
        public virtual string CmdExecCLS()
        {
            // *CLS goes through ExecQuery, so after sending it the method also waits to read a
            // reply line.
            return ExecQuery("*CLS");
        }

        // SESRコマンド送信
        public virtual string CmdExecSESR()
        {
            // Returns the raw *ESR? reply. A reply that parses as a non-zero integer is also
            // logged; "0" or text that does not parse is not.
            string valueString = ExecQuery("*ESR?");
            int result;
            if ( NumStringUtility.TryParseIntByInvariantCulture( valueString, out result, NumberStyles.Integer ) )
            {
                if (0 != result)
                {
                    System.Console.WriteLine("CCommTarget.CmdExecSESR(): *ESR?->{0}", valueString);
                }
            }
            return valueString;
        }


        public virtual string GetfullPath(EvnoVia.CCommTarget.ExecQueryEvenArgs ea)
        {
            // Joins folder and file with a backslash, then trims every leading and trailing
            // backslash. Folder "" and file "a.csv" join to "\a.csv" and trim to "a.csv". A
            // trailing backslash on the folder stays, leaving two backslashes in the middle.
            return (ea.folderPath + @"\" + ea.fileName).TrimStart('\\').TrimEnd('\\');
        }

        public virtual bool IsMediaExist(string strMediaName)
        {
            string strtemp    = string.Empty;
            bool resultIsMedia   = false;
            EvnoVia.CCommTarget.ExecQueryEvenArgs ea = new EvnoVia.CCommTarget.ExecQueryEvenArgs();

            // Only the exact reply "Y", after CR LF pairs are removed, counts as present.
            strtemp = CmdExecQueryMediaExist(strMediaName, ea).Replace("\r\n", "");
            resultIsMedia = ("Y" == strtemp) ? true : false;

            return resultIsMedia;
        }

        public virtual bool IsFolderDeletePermission(string folderPath, string strPathSeparator)
        {
            // Permitted when the denied list is empty or the path is empty. Otherwise the
            // converted path is compared exactly and case-sensitively with each denied entry; with
            // separator "/", for example, "A/B" is checked as "A\B".
            List<string> deniedList = GetFolderDeletePermissionDeniedList();

            if(deniedList.Count <= 0)
            {
                return true;
            }

            if(0 < folderPath.Length)
            {
                // The separators are replaced with backslashes before the comparison below.
                folderPath = folderPath.Replace(strPathSeparator, @"\");
            }
            else
            {
                return true;
            }

            foreach(string strDelFolder in deniedList)
            {
                if(strDelFolder.Equals(folderPath))
                {
                    return false;
                }
            }

            return true;
        }

        protected virtual List<string> GetFolderDeletePermissionDeniedList()
        {
            // Empty in this class, so IsFolderDeletePermission permits every folder.
            return new List<string>();
        }

        public virtual int WidthInstrumentSettingDlg
        {
            get { return 640; }
        }

        public virtual void InitializeDispSetting(CCommTarget _tmpTarget)
        {

        }

        public virtual int WidthcolumnSaveSettingDlg
        {
            get
            {
                return 100;
            }
        }



        /// <summary>
        /// Parameter bag for the file and media query hooks. DownloadFilePart fills startByte and
        /// endByte as 1-based inclusive positions; the other values are stored as given, with no
        /// checks.
        /// </summary>
        public class ExecQueryEvenArgs : EventArgs
        {
            private string m_MediaName;
            private string m_folderPath;
            private string m_fileName;
            private int m_startByte = 0;
            private int m_endByte = 0;
            private string m_AddCommandString;
            public virtual string MediaName
            {
                get { return m_MediaName; }
                set { m_MediaName = value; }
            }
            public virtual string folderPath
            {
                get { return m_folderPath; }
                set { m_folderPath = value; }
            }
            public virtual string fileName
            {
                get { return m_fileName; }
                set { m_fileName = value; }
            }
            public virtual int startByte
            {
                get { return m_startByte; }
                set { m_startByte = value; }
            }
            public virtual int endByte
            {
                get { return m_endByte; }
                set { m_endByte = value; }
            }
            public virtual string AddCommandString
            {
                get { return m_AddCommandString; }
                set { m_AddCommandString = value; }
            }

            private string m_treeView_PathSeparator = string.Empty;
            public virtual string treeView_PathSeparator
            {
                get { return m_treeView_PathSeparator; }
                set { m_treeView_PathSeparator = value; }
            }

            public ExecQueryEvenArgs()
                : base()
            {
            }

            public ExecQueryEvenArgs(string _folderPath, string _fileName) : base()
            {
                this.m_folderPath = _folderPath;
                this.m_fileName = _fileName;
            }
            public ExecQueryEvenArgs(string _folderPath, string _fileName, int _startByte, int _endByte) : base()
            {
                this.m_folderPath = _folderPath;
                this.m_fileName = _fileName;
                this.m_startByte = _startByte;
                this.m_endByte = _endByte;
            }
        }

        /// <summary>
        /// Capability flags, all false in this class.
        /// </summary>
        public virtual bool IsRemoteControlEnable
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsMediaFileDownLoadEnable
        {
            get
            {
                return false;
            }
        }
        public virtual bool IsWaveFileSaveEnable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Bit flags for the media download view. ALL sets every bit, and MFDDisp returns it here.
        /// </summary>
        public enum MediaFileDownloadDisp : uint
        {
            NONE = 0,
            Diaplay = 1 << 0,
            Download = 1 << 1,
            Delete = 1 << 2,
            Cancel = 1 << 3,
            BRILAVEL_ONLY = 1 << 4,
            ORIGINAL = 1 << 5,
            ALL = 0xFFFFFFFF,
        }
        public virtual MediaFileDownloadDisp MFDDisp
        {
            get
            {
                return MediaFileDownloadDisp.ALL;
            }
        }

        public virtual bool IsFolderDisplayEnable(string foldername)
        {
            // Rejects any name containing a character from Path.GetInvalidFileNameChars, which
            // includes the path separators, so the test suits a single name rather than a path.
            // The three methods below apply the same test.
            char[] invalidFileChars = Path.GetInvalidFileNameChars();

            if(-1 != foldername.IndexOfAny(invalidFileChars))
            {
                return false;
            }

            return true;
        }

        public virtual bool IsFileDisplayEnable(string fname)
        {
            char[] invalidFileChars = Path.GetInvalidFileNameChars();

            if(-1 != fname.IndexOfAny(invalidFileChars))
            {
                return false;
            }

            return true;
        }

        public virtual bool IsFolderDownloadEnable(string foldername)
        {
            char[] invalidFileChars = Path.GetInvalidFileNameChars();

            if(-1 != foldername.IndexOfAny(invalidFileChars))
            {
                return false;
            }

            return true;
        }

        public virtual bool IsFileDownloadEnable(string fname)
        {
            char[] invalidFileChars = Path.GetInvalidFileNameChars();

            if(-1 != fname.IndexOfAny(invalidFileChars))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Plain flags, true by default; this class only stores them.
        /// </summary>
        protected bool m_UnitWaveDataUpdate = true;
        public bool bUnitWaveDataUpdate
        {
            get { return m_UnitWaveDataUpdate; }
            set { m_UnitWaveDataUpdate = value; }
        }

        protected bool m_WaveDispUpdate = true;
        public bool bWaveDispUpdate
        {
            get { return m_WaveDispUpdate; }
            set { m_WaveDispUpdate = value; }
        }



        /// <summary>
        /// 瞬時観測波形データ初期化 No2
        /// </summary>
        public virtual void InitializeInstWaveformDataforCSVOut()
        {
        }

        /// <summary>
        /// 瞬時観測波形データ作成 for CSV Out
        /// </summary>
        /// <returns></returns>
        public virtual bool MakeWaveformDataforCSVOut()
        {
            return true;
        }

        /// <summary>
        /// 瞬時観測波形データ破棄 For CSV Out
        /// </summary>
        public bool ClearWaveformDataforCSVOut()
        {
            // Drops the CSV wave, so a later GetInstWaveforCSVOut returns null; always returns
            // true.
            m_InstWaveforCSVOut = null;

            return true;
        }

        public ChartElement[] GetInstWaveforCSVOut(int no)
        {
            ChartElement[] ret_val = null;
            if (m_InstWaveforCSVOut != null && m_InstWaveforCSVOut.m_ChartElements != null)
            {
                if (no < m_InstWaveforCSVOut.m_ChartElements.GetLength(0))
                {
                    ret_val = m_InstWaveforCSVOut.m_ChartElements[no];
                }
            }
            return ret_val;
        }

        /// <summary>
        /// 設定ファイル読込(TEXT）
        /// </summary>
        /// <param name="file_name">保存ファイル名</param>
        /// <returns></returns>

        public bool LoadSettingFileTextHeader(string file_name)
        {
            // Reads identity from a text setting file's header. The maker, firmware and option
            // fields are first set to fixed values. Each comment line that contains "Information:"
            // and is longer than 15 characters supplies a model and a serial, and later matches
            // overwrite earlier ones.
            bool ret_val = false;
            try
            {
                Encoding enc = CCommTarget.GetEncodeForFileOutput();
                using (StreamReader sr = new StreamReader(file_name, enc))
                {
                    IsLoadingSettingFile = true;
                    this.m_IdnData.Maker = "BRILAVEL";
                    this.m_IdnData.FarmVersion = "1.00";
                    this.m_IdnData.OptionString = "";

                    while (sr.Peek() >= 0)
                    {
                        string buff = sr.ReadLine();
                        if (!string.IsNullOrWhiteSpace(buff))
                        {
                            if (buff.IndexOf("//") == 0)
                            {
                                if (buff.Contains("Information:"))
                                {
                                    if (buff.Length > 15)
                                    {
                                        int pos = buff.IndexOf("Information:");
                                        // The model is the 9 characters starting 13 after the
                                        // label, past the 12-character label and one more
                                        // character; the serial is the last 9 characters. For
                                        // example, "// Information: ABCDEFGHI T:A 123456789" gives
                                        // model ABCDEFGHI and serial 123456789. A line too short
                                        // for these positions throws; the catch logs it, and
                                        // ret_val is returned with whatever value it already had.
                                        this.m_IdnData.ModelName = buff.Substring(pos + 13, 9);
                                        this.m_IdnData.SerialNo = buff.Substring((buff.Length - 9), 9);

                                        ret_val = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.LoadSettingFileTextHeader():" + e.Message + "\n" + e.TargetSite);
            }
            finally
            {
                this.IsLoadingSettingFile = false;
            }

            return ret_val;
        }

        /// <summary>
        /// 設定ファイル読込(TEXT）
        /// </summary>
        /// <param name="file_name">保存ファイル名</param>
        /// <returns></returns>

        public virtual bool LoadSettingFileText(string file_name)
        {
            // Same line handling as LoadSettingFile, except that the first non-blank line is
            // skipped without comparing it to m_SettingTitle.
            bool ret_val = true;
            try
            {
                if (m_SettingItems != null)
                {
                    int grp_num = m_SettingItems.GetLength(0);
                    Encoding enc = CCommTarget.GetEncodeForFileOutput();
                    bool is_title = true;
                    using (StreamReader sr = new StreamReader(file_name, enc))
                    {
                        IsLoadingSettingFile = true;
                        while (sr.Peek() >= 0)
                        {
                            string buff = sr.ReadLine();
                            if (!string.IsNullOrWhiteSpace(buff))
                            {
                                if (is_title)
                                {
                                    is_title = false;
                                }
                                else
                                {
                                    if (buff.IndexOf("//") != 0)
                                    {
                                        for (int grp = 0; grp < grp_num; grp++)
                                        {
                                            ret_val = m_SettingItems[grp].ReadSettingFromFile(buff);
                                            if (ret_val)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.LoadSettingFile():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
            }
            finally
            {
                this.IsLoadingSettingFile = false;
            }

            return ret_val;
        }

        public bool LoadSettingFileBinaryHeader(string _filePath)
        {
            // Chooses the binary format from file content and exact size. The first 64 bytes are
            // decoded as text and searched for one model name, which requires exactly 4576 bytes;
            // otherwise a file of exactly 1304 bytes is read as the other format. Any other size
            // returns false and leaves m_binaryFileData unchanged. The read and the 64-byte copy
            // are outside any try, so a missing or shorter file throws to the caller.
            byte[] data = System.IO.File.ReadAllBytes(_filePath);
            int datasize = data.Length;
            byte[] byteArray = new byte[64];
            byte[] byteArray2 = new byte[8];

            Array.Copy(data, byteArray, 64);
            Encoding enc = CCommTarget.GetEncodeForFileOutput();
            string strModelname = enc.GetString(byteArray);

            if (strModelname.Contains("PW6001"))
            {
                if (datasize == 4576)
                {
                    this.m_binaryFileData = new CSettingBinaryFileData_PW6001(data);
                    this.m_IdnData.Maker = "BRILAVEL";
                    this.m_IdnData.FarmVersion = ((CSettingBinaryFileData_PW6001)m_binaryFileData).PW6001_FarmVersion;
                    this.m_IdnData.ModelName = ((CSettingBinaryFileData_PW6001)m_binaryFileData).PW6001_Modelname;
                    this.m_IdnData.OptionString = "";
                    this.m_IdnData.SerialNo = ((CSettingBinaryFileData_PW6001)m_binaryFileData).PW6001_SerialNo;
                }
                else
                {
                    return false;
                }
            }
            else if(datasize == 1304)
            {
                Array.Copy(data, 0, byteArray2, 0, byteArray2.Length);
                strModelname = enc.GetString(byteArray2);
                strModelname = strModelname.Replace("\0", "");

                this.m_binaryFileData = new CSettingBinaryFileData_PW3390(data);
                string pw3390Type = "";
                // PW3390_is_da and PW3390_is_motor both 1 give the -03 string, is_da 1 with any
                // other is_motor gives -02, and any other is_da gives -01. The serial is set to
                // nine zeros.
                if (((CSettingBinaryFileData_PW3390)m_binaryFileData).PW3390_is_da == 1)
                {
                    if (((CSettingBinaryFileData_PW3390)m_binaryFileData).PW3390_is_motor == 1)
                    {
                        pw3390Type = "PW3390-03";
                    }
                    else
                    {
                        pw3390Type = "PW3390-02";
                    }
                }
                else
                {
                    pw3390Type = "PW3390-01";
                }

                this.m_IdnData.Maker = "BRILAVEL";
                this.m_IdnData.FarmVersion = ((CSettingBinaryFileData_PW3390)m_binaryFileData).PW3390_FarmVersion;
                this.m_IdnData.ModelName = pw3390Type;
                this.m_IdnData.OptionString = "";
                this.m_IdnData.SerialNo = "000000000";
            }
            else
            {
                return false;
            }
            // Filled only while empty, as the model name, a space and the firmware version.
            if (this.m_InformationString.Length == 0)
            {
                this.m_InformationString = m_IdnData.ModelName;
                this.m_InformationString = this.m_InformationString + " " + this.m_IdnData.FarmVersion;
            }
            return true;

        }

        /// <summary>
        /// 設定ファイル読込（BINARY)
        /// </summary>
        /// <returns></returns>
        public virtual bool LoadSettingFileBinary()
        {
            // Applies m_binaryFileData to the setting groups, so one of the header or copy methods
            // has to have set it first. The result of UpdateConfigableState is not used here. As
            // in DownloadSetting, a failing group makes the result false and the third failure
            // stops the loop. Exceptions are logged, and the result computed so far is returned.
            bool ret_val = false;
            try
            {
                System.Console.WriteLine("CCommTarget.LoadSettingFileBinary: Start");
                if (m_SettingItems != null)
                {
                    int fail_cnt = 0;
                    this.PreSetting();
                    int grp_num = m_SettingItems.GetLength(0);
                    this.UpdateConfigableState();
                    ret_val = true;
                    for (int grp = 0; grp < grp_num; grp++)
                    {
                        if (!m_SettingItems[grp].ReadSettingFromBinaryFile(m_binaryFileData))
                        {
                            fail_cnt++;
                            ret_val = false;
                            if (3 <= fail_cnt)
                            {
                                break;
                            }
                        }
                    }
                }
                System.Console.WriteLine("CCommTarget.LoadSettingFileBinary: Fin.");
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.LoadSettingFileBinary():" + e.Message + "\n" + e.TargetSite);
            }

            return ret_val;
        }

        public bool SaveSettingFileBinary( string _filePath)
        {
            bool ret_val = true;

            try
            {
                // File.WriteAllBytes replaces any existing file with the image's byte array.
                System.IO.File.WriteAllBytes(_filePath, m_binaryFileData.StructureDatatoByteArrayData());
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SaveSettingFileBinary():" + e.Message + "\n" + e.TargetSite);
                ret_val = false;
            }

            // The result is false when the write throws, or when m_binaryFileData is null.
            return ret_val;
        }

        public virtual void UpdateSetting()
        {
        }


        [System.Xml.Serialization.XmlIgnore]
        public bool m_SettingFlag = false;
        /// <summary>
        /// The XmlIgnore attribute applies to m_Calculator despite the doc comment in between. Null
        /// by default; SetItemListForDataUpdate skips the calculation step while it is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        /// <summary>
        /// 演算処理
        /// </summary>
        public Calculator m_Calculator = null;


        //Property
        [System.Xml.Serialization.XmlIgnore]
        public SettingForIEC62301 IEC62301Setting
        {
            get
            {
                // Because m_IEC62301 is a struct field, not a property, this assignment updates
                // the stored struct in place. The getter therefore never returns null, and the
                // null checks in the IEC62301 setters always pass.
                if (null == m_IEC62301.m_Setting)
                {
                    m_IEC62301.m_Setting = new SettingForIEC62301();
                }

                return m_IEC62301.m_Setting;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public MeasDataForIEC62301 IEC62301Data
        {
            get
            {
                if (null == m_IEC62301.m_Data)
                {
                    m_IEC62301.m_Data = new MeasDataForIEC62301();
                }

                return m_IEC62301.m_Data;
            }
        }

        public virtual bool SetUpIEC62301Test(int Freq = 60)
        {
            return false;
        }

        /// <summary>
        /// 電圧レンジ一覧
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual ArrayList VoltageRangeList
        {
            // No voltage ranges in this class, so SetVoltageRangeForIec62301 returns false.
            get { return null; }
        }

        /// <summary>
        /// 電圧レンジ設定
        /// </summary>
        /// <param name="u_range_setting">電圧レンジ項目</param>
        /// <returns></returns>
        public bool SetVoltageRangeForIec62301(CSettingValue u_range_setting)
        {
            // Accepts the value if ArrayList.IndexOf finds it through Equals. Otherwise it looks
            // for an entry whose Value parses, with the invariant culture, to the same decimal, so
            // "600" and "600.0" match, and stores that list entry. Any exception is logged and
            // gives false.
            bool ret_val = false;
            try
            {
                ArrayList voltage_range_list = this.VoltageRangeList;

                if (this.IEC62301Setting != null)
                {
                    if (voltage_range_list != null)
                    {
                        //直接一致するか確認
                        if (voltage_range_list.IndexOf(u_range_setting) >= 0)
                        {
                            this.IEC62301Setting.m_VoltageRange = u_range_setting;
                            ret_val = true;

                        }
                        else
                        {
                            decimal match_check = NumStringUtility.ParseDecimalByInvariantCulture(u_range_setting.Value, NumberStyles.Number);
                            for (int i = 0; i < voltage_range_list.Count; i++)
                            {
                                CSettingValue buf = (CSettingValue)voltage_range_list[i];
                                decimal limit_check = NumStringUtility.ParseDecimalByInvariantCulture(buf.Value, NumberStyles.Number);

                                if (match_check == limit_check)
                                {
                                    this.IEC62301Setting.m_VoltageRange = buf;
                                    ret_val = true;
                                    break;
                                }
                            }
                        }
                        if (!ret_val)
                        {
                            System.Console.WriteLine("CCommTarget.SetVoltageRangeForIec62301(): not match" + u_range_setting.Value.ToString());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CCommTarget.SetVoltageRangeForIec62301():" + e.Message + "\n" + e.TargetSite);
            }
            return ret_val;

        }

        /// <summary>
        /// 電流レンジ一覧
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual ArrayList CurrentRangeList
        {
            get { return null; }
        }

        /// <summary>
        /// 電流レンジ設定
        /// </summary>
        /// <param name="i_range_value_string">電流レンジ値文字列</param>
        /// <returns></returns>
        public bool SetCurrentRangeForIec62301(string i_range_value_string)
        {
            bool ret_val = false;

            // Matches only by number: each list entry's Value is parsed and compared with the
            // parsed argument, and the first equal entry is stored.
            if (this.IEC62301Setting != null)
            {
                ArrayList current_range_list = this.CurrentRangeList;

                decimal match_check;
                NumStringUtility.TryParseDecimalByInvariantCulture(i_range_value_string, out match_check, NumberStyles.Number);

                if (current_range_list != null)
                {
                    for (int i = 0; i < (current_range_list.Count); i++)
                    {
                        CSettingValue buf = (CSettingValue)current_range_list[i];
                        decimal limit_check;
                        NumStringUtility.TryParseDecimalByInvariantCulture(buf.Value, out limit_check, NumberStyles.Number);

                        if (match_check == limit_check)
                        {
                            this.IEC62301Setting.m_CurrentRange = buf;
                            ret_val = true;
                            break;
                        }
                    }
                }
            }
            if (!ret_val)
            {
                System.Console.WriteLine("CCommTarget.SetVoltageRangeForIec62301(): not match " + i_range_value_string);
            }
            return ret_val;
        }

        [System.Xml.Serialization.XmlIgnore]
        public virtual ArrayList CurrentInputTypeList
        {
            get { return null; }
        }

        /// <summary>
        /// 電流入力を設定
        /// </summary>
        /// <param name="i_input_type_setting">電流入力値</param>
        /// <returns></returns>
        public bool SetCurrentInputTypeForIec62301(CSettingValue i_input_type_setting)
        {
            // Needs an exact member of CurrentInputTypeList, found by ArrayList.IndexOf; the
            // caller's object, not the list entry, is stored.
            bool ret_val = false;
            if (this.IEC62301Setting != null)
            {
                if (CurrentInputTypeList.IndexOf(i_input_type_setting) >= 0)
                {
                    this.IEC62301Setting.m_CurrentInputType = i_input_type_setting;
                    ret_val = true;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// 外部電流センサレンジ一覧
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public virtual ArrayList ExCurrentRangeList
        {
            get { return null; }
        }

        /// <summary>
        /// 外部センサ入力レンジを設定
        /// </summary>
        /// <param name="ex_i_range_setting">設定値</param>
        public bool SetExCurrentRangeForIec62301(CSettingValue ex_i_range_setting)
        {
            // Same exact-member rule, checked against ExCurrentRangeList.
            bool ret_val = false;
            if (this.IEC62301Setting != null)
            {
                if (ExCurrentRangeList.IndexOf(ex_i_range_setting) >= 0)
                {
                    this.IEC62301Setting.m_ExCurrentRange = ex_i_range_setting;
                    ret_val = true;
                }
            }

            return ret_val;
        }

        /// <summary>
        /// 測定値更新（IEC62301試験項目設定用）
        /// </summary>
        /// <param name="data_pattern">データ取得パターン スタンバイ更新,モード切換更新</param>
        /// <param name="data_param">パラメーター Rec/Deg</param>
        public virtual void UpdateMeasValueForIec62301(IEC62301MEAS_DATA_PATTERN data_pattern = IEC62301MEAS_DATA_PATTERN.NORMAL, int data_param = 1)
        {
        }


        /// <summary>
        /// 不確かさ計算
        /// </summary>
        public virtual Decimal UncertaintyForIec62301(decimal power_value, decimal voltage_value, decimal freq = 50, decimal power_facror = 100, decimal va = 0)
        {
            return 0;
        }
    }
}

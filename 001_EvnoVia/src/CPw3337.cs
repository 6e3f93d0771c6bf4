/*
 * Drives a three-input power measuring instrument through text commands and queries, and plugs it
 * into the application's common target framework. A measurement cycle calls SyncStart,
 * SyncFin_Preprocess, UpdateMeasValue and SyncFin in that order. These calls share
 * m_UpdateValueStep, m_SyncControl and the query strings that SetItemListForDataUpdate builds from
 * the enabled entries of m_MeasItems. UpdateMeasValue maps the reply fields back onto the items
 * through m_MeasQOutputList and m_MeasQOutputListHarm, so the reply order must match the order in
 * which the query strings were built. BuildMeasItemData and BuildSettingItems define the item
 * table and the settings tabs, and other methods refer to their array positions by number.
 * Waveforms are downloaded in chunks and decoded by the nested WAVE_DATA_NATIVE class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;

namespace EvnoVia
{
    /// <summary>
    /// Channels 0 to 2 are the physical inputs and channel 3 is the sum channel, which is sent to
    /// the instrument as "0". Only the first three channels carry range values and waveform data.
    /// </summary>
    [Serializable]
    public class CPw3337 : CCommTarget 
    {
        /// <summary>
        /// Used both as the number of physical inputs, through SetInputChNum, and as the length of
        /// the array that GetChStatus returns.
        /// </summary>
        private const int CH_SUM = 3;
        /// <summary>
        /// Most fields one measurement query string may carry before SetItemListForDataUpdate moves
        /// on to the next slot. The two status fields and any range fields count against the first
        /// string.
        /// </summary>
        private const int m_MeasQueryItemNumOnceLimit = 80;
        /// <summary>
        /// Number of separate measurement query strings. Once all four are full,
        /// SetItemListForDataUpdate stops adding items, so later items are not queried.
        /// </summary>
        private const int m_MeasQueryArgNumLimit = 4;
        /////////////////////////////////////////
        //// 結線設定
        /////////////////////////////////////////
        private enum WIRING
        {
            /// <summary>
            /// Values follow the order of the "TYPE1" to "TYPE7" strings exchanged with the
            /// instrument. GetWiringSetting and UpdateWiringSetting translate between the two.
            /// </summary>
            TYPE1_1P2W = 0,
            TYPE2_1P3W = 1,
            TYPE3_3P3W = 2,
            TYPE4_3P3W2M = 3,
            TYPE5_3V3A = 4,
            TYPE6_3P3W3M = 5,
            TYPE7_3P4W = 6,
            /// <summary>
            /// NUM counts the real wiring types. NONE is what GetWiringSetting returns for a string
            /// it does not recognise, and that result makes GetChStatus query the instrument
            /// instead.
            /// </summary>
            NUM = 7,
            NONE = 8
        }
        /// <summary>
        /// Last wiring read from the instrument by UpdateWiringSetting. An unrecognised reply
        /// leaves the previous value in place.
        /// </summary>
        private WIRING m_Wiring = WIRING.TYPE1_1P2W;

        /////////////////////////////////////////
        //// 特殊モード設定
        /////////////////////////////////////////
        public enum SP_MODE : int
        {
            /// <summary>
            /// Bit flags. PreSetting and UpdateSpecialMode store the integer reply to the special
            /// mode query in m_SpecialMode, so several flags can be set at once.
            /// </summary>
            NONE = 0,
            FAST_DISP_UPDATE_ENABLE = 0x01,
            FIX_COMM_SETTING = 0x02,
            YKGW_MODE = 0x0100
        }
        /////////////////////////////////////////
        //// 画面更新周期設定
        /////////////////////////////////////////
        public enum DISP_UPDATE_RATE
        {
            /// <summary>
            /// PreSetting picks 50 ms or 100 ms only when the reply field starts with that text;
            /// otherwise 200 ms stays. WaveDataCondition allows waveform download only at 200 ms.
            /// </summary>
            UPDATE_200ms,
            UPDATE_100ms,
            UPDATE_50ms
        }
        private DISP_UPDATE_RATE m_DispUpdateRate = DISP_UPDATE_RATE.UPDATE_200ms;

        /// <summary>
        /// Created on the first waveform download and then reused. It holds the decoded header
        /// values and samples for up to eight waves.
        /// </summary>
        protected WAVE_DATA_NATIVE m_WaveDataNative;
        /// <summary>
        /// Voltage and current range per physical input. UpdateMeasValue fills these from the
        /// measurement reply when m_MeasQRangeEnable is set, and GetRangeValue then serves them
        /// without further queries. A zero reading is stored as 1e-3.
        /// </summary>
        protected double[] m_URangeValueFromMeasQ;
        protected double[] m_IRangeValueFromMeasQ;
        /// <summary>
        /// When true, SetItemListForDataUpdate appends URANGEn and IRANGEn for every input to the
        /// first query string. UpdateMeasValue then skips those fields before it maps the item
        /// values. This class only reads the flag.
        /// </summary>
        protected bool m_MeasQRangeEnable;

        /*******************
         * 一般用語
         *******************/      
        public override CCommTarget.FUNCTION Func { get { return CCommTarget.FUNCTION.LF2005; } }

        /// <summary>
        /// Maps a wiring combo-box value to WIRING. For example, "TYPE4" gives TYPE4_3P3W2M. Null,
        /// an empty string or any unknown text gives NONE, because a string switch sends null to
        /// default.
        /// </summary>
        private WIRING GetWiringSetting(string setting_string)
        {
            WIRING wir = WIRING.NONE; //未定
            switch (setting_string)
            {
                case "TYPE1":
                    wir = WIRING.TYPE1_1P2W;
                    break;
                case "TYPE2":
                    wir = WIRING.TYPE2_1P3W;
                    break;
                case "TYPE3":
                    wir = WIRING.TYPE3_3P3W;
                    break;
                case "TYPE4":
                    wir = WIRING.TYPE4_3P3W2M;
                    break;
                case "TYPE5":
                    wir = WIRING.TYPE5_3V3A;
                    break;
                case "TYPE6":
                    wir = WIRING.TYPE6_3P3W3M;
                    break;
                case "TYPE7":
                    wir = WIRING.TYPE7_3P4W;
                    break;
                default:
                    break;

            }

            return wir;
        }

        /*****************
         * 波形取得条件
         *****************/
        public override bool WaveDataCondition
        {
            // Waveform download is allowed only on an interface other than "COM" at the 200 ms
            // update rate. On GPIB it additionally depends on the firmware version.
            get
            {
                bool wave_data_condition = false;
 
                // A "COM" interface always yields false, whatever the rate or firmware.
                if (m_CommSetting.if_type != "COM")
                {
                    if (DispUpdateRate == DISP_UPDATE_RATE.UPDATE_200ms)
                    {
                        wave_data_condition = true;
                    }
                    if (wave_data_condition)
                    {
                        // Other interfaces keep the true set above; only GPIB gets the firmware
                        // check.
                        if (m_CommSetting.if_type == "GPIB")
                        {
                            float firm_version;

                            // Removes the first character of the reported firmware version, one
                            // character being the length of "V", and parses the rest as a number.
                            // Text that does not parse disables waveforms.
                            if (NumStringUtility.TryParseFloatByInvariantCulture(m_IdnData.FarmVersion.Substring("V".Length), out firm_version,
                                System.Globalization.NumberStyles.Number))
                            {
                                // Versions from 1.00 up to, but not including, 1.21 are rejected.
                                // For example, "V1.20" parses to 1.20 and gives false, while
                                // "V1.21" and "V0.90" both give true.
                                if ((firm_version < 1.00) || (firm_version >= 1.21))
                                {
                                    wave_data_condition = true;
                                }
                                else
                                {
                                    wave_data_condition = false;
                                }
                            }
                            else
                                wave_data_condition = false;

                        }
                    }
                }
                return wave_data_condition;
            }
        }
        public override string WaveDispLabelAddInfoString { get { return Properties.Resources.STR_WAVE_DISP_DECAYED; } }

        public override Icon TargetIcon { get { return Properties.Resources.PW3337_forPCapp; } }

        public override System.Drawing.Image Image { get { return Properties.Resources.PW3337_Image; } }


        /// <summary>
        /// Default option set for this target, with both the GPIB flag and the DA_OUTPUT flag on.
        /// </summary>
        protected override CCommTarget.OPT_INFO DefaultOpt { get { return CCommTarget.OPT_INFO.GPIB | CCommTarget.OPT_INFO.DA_OUTPUT; } }

        /// <summary>
        /// Up to four comma-separated argument lists for the normal measurement query. An empty
        /// string marks an unused slot, and both NeedHold and UpdateMeasValue skip empty slots.
        /// </summary>
        private string[] m_MeasQueryArgNorm = new string[m_MeasQueryArgNumLimit] ;
        /// <summary>
        /// Same shape as the normal list, for harmonic items. SetItemListForDataUpdate clears it,
        /// but harmonic values are fetched item by item rather than through these strings.
        /// </summary>
        private string[] m_MeasQueryArgHarm = new string[m_MeasQueryArgNumLimit];
        /// <summary>
        /// The two status fields at the head of every measurement reply. GetMeasDataCsvString
        /// writes them first on each CSV line.
        /// </summary>
        private string[] m_MeasStatus = new string[2];
        /// <summary>
        /// Label and use flags for each normal reply field, in reply order. The entry after the
        /// last used one gets an empty label, and GetMeasDataLabelCsvString stops there.
        /// </summary>
        private MEAS_Q_RSP[] m_MeasQRespNorm = new MEAS_Q_RSP[321];
        /// <summary>
        /// For harmonic items, each entry covers one item, channel and type. Its label holds one
        /// column name per harmonic order, joined with the CSV delimiter.
        /// </summary>
        private MEAS_Q_RSP[] m_MeasQRespHarm = new MEAS_Q_RSP[321];

        /// <summary>
        /// Display mode remembered between calls of GetSettingEnable for ":DISP:NORM:A". It stays
        /// empty until that call first copies it from the combo box.
        /// </summary>
        public string m_DispModeString = string.Empty;
        /// <summary>
        /// Index of the harmonics settings tab, used to find that tab's own ":DISP:MODE" item.
        /// BuildSettingItems sets it from SETTING.HARMONICS.
        /// </summary>
        protected int m_HarmSettingGrpNo = 3;

        /// <summary>
        /// Shared set-up for both constructors. SetInputChNum must run before the wave chart set-up
        /// and before the range arrays are created, because both are sized from m_InputChNum.
        /// </summary>
        private void Initialize(CCommTarget orignal = null)
        {

            // Four displayed channels: the three inputs plus the sum, whose query label is "0".
            m_ChNum = 4;
            m_ChLabelString = new string[] { "CH1","CH2","CH3","SUM"};
            m_ChLabelStringForQuery = new string[] {"1","2","3","0"};
            // Virtual so that a derived target with fewer inputs can lower m_InputChNum.
            // InisializeInstWaveData builds charts for one, two or three inputs.
            SetInputChNum();
            // When an original target is passed, the display item lists are kept rather than reset
            // to the defaults.
            if (orignal == null)
            {
                ResetDispItemAll();
            }
            InisializeInstWaveData();
            m_SettingTitle = "// PW3337 SettingFile";
            m_DataUpdateRate_Ms = 200;
            // Sized per physical input, so index 3 (the sum channel) is out of range for these
            // arrays.
            m_URangeValueFromMeasQ = new double[m_InputChNum];
            m_IRangeValueFromMeasQ = new double[m_InputChNum];
        }

        /// <summary>
        /// Default of three inputs; a derived class can override this method to change the count.
        /// </summary>
        protected virtual void SetInputChNum() { m_InputChNum = CH_SUM; }
        /// <summary>
        /// Both constructors end in Initialize. Only the second one passes the source target on to
        /// the base constructor, and Initialize then skips the display reset.
        /// </summary>
        public CPw3337() {Initialize(); }
        public CPw3337(CCommTarget orignal = null):base(orignal) { Initialize(orignal); }

        /// <summary>
        /// Every returned channel is marked EXIST and ENABLE, and SETTING is added according to the
        /// wiring: channel 0 always, channels 1 and 2 for TYPE1, only channel 2 for TYPE2 and
        /// TYPE3, and nothing more for the other types. If something throws, such as a missing
        /// ":WIR" item, the error is logged and the array is returned as filled so far, which can
        /// mean all-zero flags.
        /// </summary>
        public override CCommTarget.CH_STATUS[] GetChStatus()
        {
            int ch_sum = CH_SUM;
            CCommTarget.CH_STATUS[] ch_status = new CCommTarget.CH_STATUS[ch_sum];
            try
            {
                // The wiring is taken from the settings combo box rather than from the instrument,
                // so it follows the value currently selected in the UI.
                ComboBox wiring_setting = (ComboBox)((CSettingListItem)SearchSettingItem(":WIR")).GetSettingControl(0);
                WIRING wiring = GetWiringSetting((string)(wiring_setting.SelectedValue));

                for (int ch = 0; ch < ch_sum; ch++)
                {
                    ch_status[ch] = CCommTarget.CH_STATUS.EXIST | CCommTarget.CH_STATUS.ENABLE;
                }
                // The combo box held no known value, so the wiring is queried from the instrument
                // and the cached m_Wiring is used instead.
                if (wiring == WIRING.NONE)
                {
                    UpdateWiringSetting(null);
                    wiring = m_Wiring;
                }
                

                ch_status[0] |= CCommTarget.CH_STATUS.SETTING;
                // Example: TYPE2 gives channels 0 and 2 the SETTING flag, while channel 1 keeps
                // only EXIST and ENABLE.
                switch (wiring)
                {
                    case WIRING.TYPE1_1P2W:
                        ch_status[1] |= CCommTarget.CH_STATUS.SETTING;
                        ch_status[2] |= CCommTarget.CH_STATUS.SETTING;
                        break;
                    case WIRING.TYPE2_1P3W:
                    case WIRING.TYPE3_3P3W:
                        ch_status[2] |= CCommTarget.CH_STATUS.SETTING;
                        break;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CPw3337.GetChStatus():" + e.Message +"\n"+ e.TargetSite);
            }

            return ch_status;

        }
        
        /// <summary>
        /// Returns the localised name for a group index below GetGroupNum(). An index at or above
        /// that limit gives an empty string.
        /// </summary>
        public override string GetGroupLabal(int grp)
        {
            string label = string.Empty;
            if (grp < GetGroupNum())
            {
                switch ((ITEM_GRP_PW333x)grp)
                {
                    case ITEM_GRP_PW333x.U: label = Properties.Resources.STR_VOLTAGE; break;
                    case ITEM_GRP_PW333x.I: label = Properties.Resources.STR_CURRENT; break;
                    case ITEM_GRP_PW333x.P: label = Properties.Resources.STR_POWER; break;
                    case ITEM_GRP_PW333x.INTEG: label = Properties.Resources.STR_INTEG; break;
                    case ITEM_GRP_PW333x.HARM: label = Properties.Resources.STR_HARMONICS; break;
                    case ITEM_GRP_PW333x.ETC: label = Properties.Resources.STR_ETC; break;
                }
            }
            return label;
        }

        /// <summary>
        /// Sets the instrument's reply format and reads the special mode and display update rate in
        /// a single query. It returns false only when the reply is empty or whitespace.
        /// </summary>
        public override bool PreSetting()
        {
            bool OK = true;

            // Both values are reset first, so a short reply leaves 200 ms and no special mode.
            m_DispUpdateRate = DISP_UPDATE_RATE.UPDATE_200ms;
            m_SpecialMode = 0;
            // Sends header off, separator "0" and terminator "1" before the two queries.
            // BuildSettingItems lists separator "0" as the semicolon, which the split below and
            // UpdateMeasValue rely on.
            string ask_str = ":HEAD OFF;:TRAN:SEP 0;:TRAN:TERM 1;:RS232:ANSW OFF;:SPMO?;:RESP?";

            string resp = ExecQuery(ask_str);
            if (string.IsNullOrWhiteSpace(resp))
            {
                OK = false;
            }
            else
            {
                string[] resp_splitted;
                int param_num;
                if (m_SpecialMode == 0)
                {
                    // The first field is the special mode integer and the second is the response
                    // rate text. For example, "0;100ms" gives mode 0 and UPDATE_100ms.
                    resp_splitted = resp.Split(';');
                    param_num = resp_splitted.GetLength(0);

                    if (param_num > 0)
                    {
                        NumStringUtility.TryParseIntByInvariantCulture(resp_splitted[0], out m_SpecialMode);
                    }
                    if (param_num > 1)
                    {
                        // IndexOf(...) == 0 means the field starts with that text, so any
                        // characters after it do not matter.
                        if (resp_splitted[1].IndexOf("50ms") == 0)
                        {
                            m_DispUpdateRate = DISP_UPDATE_RATE.UPDATE_50ms;
                        }
                        else if (resp_splitted[1].IndexOf("100ms") == 0)
                        {
                            m_DispUpdateRate = DISP_UPDATE_RATE.UPDATE_100ms;
                        }
                    }
                    
                }
            }
              

            return OK;
        }


        /// <summary>
        /// Releases hold before changing sync control, then reads the setting back. It returns
        /// false if the send fails or if the instrument reports a different mode than the one
        /// requested. Any value other than IN or OUT is sent as OFF.
        /// </summary>
        public override bool SetSyncState(SYNC_CONT sync_state)
        {
            bool OK = true;
             string sync_cont_param = "OFF";

            switch (sync_state)
            {
                case SYNC_CONT.IN: sync_cont_param = "IN"; break;
                case SYNC_CONT.OUT: sync_cont_param = "OUT"; break;
                default: sync_cont_param = "OFF"; break;
            }

            if (SendCommand(":HOLD OFF;:SYNC:CONT " + sync_cont_param) <= 0)
            {
                OK = false;
            }
            else
            {
                // Refreshes m_SyncControl from the instrument, so the comparison below checks the
                // real state.
                UpdateSyncState();
                if (m_SyncControl != sync_state)
                {
                    OK = false;
                }
            }

            return OK;

        }

        /// <summary>
        /// Always returns true. After CR and LF are removed, any reply other than exactly "IN" or
        /// "OUT", including an empty one, is taken as OFF.
        /// </summary>
        public override bool UpdateSyncState()
        {
            bool OK = true;

            string resp = ExecQuery(":SYNC:CONT?").Replace("\r", "").Replace("\n", "");
            switch (resp)
            {
                case "IN":
                    m_SyncControl = SYNC_CONT.IN;
                    break;
                case "OUT":
                    m_SyncControl = SYNC_CONT.OUT;
                    break;
                default:
                    m_SyncControl = SYNC_CONT.OFF;
                    break;
            }
            return OK;
        }

        /// <summary>
        /// Decides whether SyncStart puts the instrument on hold. With several synchronised targets
        /// it holds unless this one is a sync slave. On its own it holds when more than one normal
        /// query string is in use or harmonics are on, which are the cases where UpdateMeasValue
        /// sends more than one query.
        /// </summary>
        private bool NeedHold(int SyncNum = 1) {
            bool need = false;
			
			if(SyncNum > 1){
				need = !(m_SyncControl == SYNC_CONT.IN);
			} else {
				int query_num = 0;
				// Counts the non-empty slots of m_MeasQueryArgNorm. For example, 120 items fill
				// the first string (2 status fields plus 78 items) and put 42 in the second, so
				// query_num is 2 and hold is needed.
				for(int m = 0; m < 4; m++) if(m_MeasQueryArgNorm[m] != string.Empty) query_num++;
				need = (query_num > 1) || m_HarmOn;
			}
			
			return need;
		}
		
        /// <summary>
        /// First step of a measurement cycle. It clears status, optionally holds, and reads the
        /// standard event status register. The step becomes SYNC_LOCK only when that register reads
        /// as the integer 0; otherwise it becomes ERR, which later makes UpdateMeasValue refuse to
        /// run.
        /// </summary>
        public override bool SyncStart(int SyncNum = 1)
        {
            bool OK = true;

			string hold_str = NeedHold(SyncNum) ? ":HOLD ON;":string.Empty;
			
            // The *ESR? at the end of this command line produces the reply that is read just
            // below.
            if (SendCommand("*CLS;:HEAD OFF;" + hold_str + "*ESR?") <= 0)
            {
                OK = false;
				Console.WriteLine("CPw3336_37.SyncStart Fail!!: result: {0}", OK);
            }
            else
            {
                string rsp = RecieveResponse();
                int esr;
                // Any non-zero register value fails the step.
                if(NumStringUtility.TryParseIntByInvariantCulture(rsp, out esr)){
                    if(esr != 0) {
                        OK = false;
						Console.WriteLine("CPw3336_37.SyncStart Fail!!: result: {0} esr={1}", OK, rsp);
                    }
                }
				else
				{
					OK = false;
					Console.WriteLine("CPw3336_37.SyncStart Fail!!: result: {0} *ESE? result none", OK, rsp);
					// When the reply is not an integer, pending replies are read and discarded
					// until an empty read comes back.
					do{rsp= RecieveResponse();}while(rsp.Length > 0);
				}
            }

            // Any failure above leaves the step at ERR, and SyncFin_Preprocess and SyncFin then
            // send nothing.
            m_UpdateValueStep = OK ? CCommTarget.UPDATE_VALUE_STEP.SYNC_LOCK : CCommTarget.UPDATE_VALUE_STEP.ERR;

            return OK;

        }
    
		/// <summary>
		/// Builds the suffix that SyncFin_Preprocess sends: "*TRG" when holding or when this target
		/// is a slave, plus ";*WAI" whenever sync control is not OFF. Examples: OFF with hold gives
		/// "*TRG"; IN gives "*TRG;*WAI"; OUT without hold gives ";*WAI"; OFF without hold gives an
		/// empty string.
		/// </summary>
		private string GetSyncSupportString(int SyncNum = 1){
			string trg_str = (NeedHold(SyncNum) || (m_SyncControl == SYNC_CONT.IN)) ? "*TRG":string.Empty;
			string wai_str = (m_SyncControl != SYNC_CONT.OFF) ? ";*WAI":string.Empty;
			return trg_str + wai_str;
		}
		
        /// <summary>
        /// Second step of the cycle. It acts only while the step is SYNC_LOCK and sends nothing
        /// when the suffix is empty.
        /// </summary>
        public override bool SyncFin_Preprocess(int SyncNum = 1)
        {
            bool OK = true;

            if (m_UpdateValueStep == UPDATE_VALUE_STEP.SYNC_LOCK)
            {
				string sync_supprort_str = GetSyncSupportString(SyncNum);
                if (!string.IsNullOrEmpty(sync_supprort_str) && (SendCommand(sync_supprort_str) <= 0))
                {
                    OK = false;
					Console.WriteLine("CPw3337.SyncFin_Preprocess(slave) Fail!!: result: {0}", OK);
                }
            }

            // A failed send moves the step to ERR; otherwise the step is left as it was.
            m_UpdateValueStep = OK ? m_UpdateValueStep : UPDATE_VALUE_STEP.ERR;

            return OK;

        }

        /// <summary>
        /// Last step of the cycle. It releases hold unless this target is a sync slave, then moves
        /// the step to STANBY, or to ERR if the release failed. Called in any other step, it sends
        /// nothing and still sets STANBY.
        /// </summary>
        public override bool SyncFin()
        {
            bool OK = true;

            if (m_UpdateValueStep == CCommTarget.UPDATE_VALUE_STEP.SYNC_LOCK)
            {
                // Slaves never get HOLD OFF here.
                if (m_SyncControl != SYNC_CONT.IN)
                {
					if (SendCommand(":HOLD OFF") <= 0)
                    {
                        OK = false;
                        Console.WriteLine("CPw3337.SyncFin Fail!!: result: {0}", OK);
                    }
                }
            }

            m_UpdateValueStep = OK ? UPDATE_VALUE_STEP.STANBY : UPDATE_VALUE_STEP.ERR;

            return OK;
        }
 
        /// <summary>
        /// Text for the UI: OUT shows as MASTER, IN as SLAVE and OFF as an empty string.
        /// </summary>
        public override string SyncStateString
        {
            get
            {
                string sync_state = string.Empty;
                if (m_SyncControl == SYNC_CONT.OUT)
                {
                    sync_state = "MASTER";
                }
                else if (m_SyncControl == SYNC_CONT.IN)
                {
                    sync_state = "SLAVE";
                }
                return sync_state;
            }
        }
        public override bool IsSyncMaster
        {
            get
            {
                return m_SyncControl == SYNC_CONT.OUT;
            }
        }
        public override bool IsSyncSlave
        {
            get
            {
                return m_SyncControl == SYNC_CONT.IN;
            }
        }

 /////////////// 積算関係

        public override bool UpdateIntegState(string integ_state_resp = null)
        {
            // Uses the reply passed in when there is one; otherwise it queries the instrument.
            // Anything other than "START" or "STOP", including an empty reply, becomes RESET.
            // Always returns true.
            bool OK = true;

            if (integ_state_resp == null)
            {
                integ_state_resp = ExecQuery(":INTEG:STATE?").Replace("\r", "").Replace("\n", "");
                
            }
            switch (integ_state_resp)
            {
                case "START":
                    m_IntegState = INTEG_STATE.START;
                    break;
                case "STOP":
                    m_IntegState = INTEG_STATE.STOP;
                    break;
                default:
                    m_IntegState = INTEG_STATE.RESET;
                    break;
            }


            return OK;
        }

        
        /// <summary>
        /// Sends the new integration state and reads it back. It returns false when the send fails
        /// or when the instrument reports another state. After a successful RESET or START it waits
        /// 850 ms unless wait_cancel is set; STOP returns at once.
        /// </summary>
        public override bool SetIntegState(INTEG_STATE integ_state, bool wait_cancel = false)
        {
            bool OK = true;

            string param = string.Empty;

            switch (integ_state)
            {
                case INTEG_STATE.RESET:
                    param = "RESET";
                    break;
                case INTEG_STATE.START:
                    param = "START";
                    break;
                case INTEG_STATE.STOP:
                    param = "STOP";
                    break;
            }

            // For a sync slave nothing is sent, m_IntegState is left unchanged and true is
            // returned.
            if (m_SyncControl != SYNC_CONT.IN) //SLAVEモードでは変更できない
            {

                if (SendCommand(":INTEG:STATe " + param) <= 0)
                {
                    OK = false;
                }
                else
                {
                    // Passing null forces a fresh query instead of reusing a reply.
                    UpdateIntegState(null);
                    if (m_IntegState != integ_state)
                    {
                        OK = false;
                    }
                    else if (!wait_cancel)
                    {
                        if ((integ_state == INTEG_STATE.RESET) || (integ_state == INTEG_STATE.START))
                        {
                            System.Threading.Thread.Sleep(850);
                        }
                    }
                }
            }
            return OK;

        }


 /////////////// HOLD状態関係

        public override bool UpdateHoldState(string hold_state_resp = null)
        {
            // Follows the same pattern as UpdateIntegState: it uses the reply passed in or a fresh
            // query, maps unknown text to OFF, and always returns true.
            bool OK = true;
            if (hold_state_resp == null)
            {
                hold_state_resp = ExecQuery(":HOLD?").Replace("\r", "").Replace("\n", "");
            }
            switch (hold_state_resp)
            {
                case "OFF":
                    m_HoldState = HOLD_STATE.OFF;
                    break;
                case "ON":
                    m_HoldState = HOLD_STATE.ON;
                    break;
                case "MAX":
                    m_HoldState = HOLD_STATE.MAX;
                    break;
                case "MIN":
                    m_HoldState = HOLD_STATE.MIN;
                    break;
                default:
                    m_HoldState = HOLD_STATE.OFF;
                    break;
            }

            return OK;
        }


        /// <summary>
        /// Sends the hold mode and checks it by reading it back through UpdateHoldState. It returns
        /// false when the send fails or the read-back differs from the requested mode.
        /// </summary>
        public override bool SetHoldState(HOLD_STATE hold_state)
        {
            bool OK = true;

            string param = string.Empty;

            switch (hold_state)
            {
                case HOLD_STATE.OFF:
                    param = "OFF";
                    break;
                case HOLD_STATE.ON:
                    param = "ON";
                    break;
                case HOLD_STATE.MAX:
                    param = "MAX";
                    break;
                case HOLD_STATE.MIN:
                    param = "MIN";
                    break;
                case HOLD_STATE.RESET:
                    param = "RESET";
                    break;

            }

            if (SendCommand(":HOLD " + param) <= 0)
            {
                OK = false;
            }
            else
            {
                UpdateHoldState();
                if (m_HoldState != hold_state)
                {
                    OK = false;
                }
            }
            return OK;

        }

        /// <summary>
        /// Settings may be changed only while integration is reset and hold is off. The check uses
        /// the cached states and does not query the instrument.
        /// </summary>
        public override bool IsCongiurableState()
        {
            bool configulabe = true;
            if (IntegState != INTEG_STATE.RESET)
            {
                configulabe = false;
            }
            if (HoldState != HOLD_STATE.OFF)
            {
                configulabe = false;
            }
            return configulabe;
        }

        /// <summary>
        /// Refreshes the integration and hold states, opening the link only for the duration of the
        /// call if it was closed, then returns IsCongiurableState. If an exception occurs it is
        /// logged, and the result still comes from the cached states.
        /// </summary>
        protected override bool UpdateConfigableState()
        {
            try
            {
                // Remembers whether the link was already open, so that only a link opened here is
                // closed again.
                bool con = m_Opened;
                Console.WriteLine("CPW3337.UpdateCongiurableState(): start");
                if (!con)
                    Open();

                if (m_Opened)
                {
                    UpdateIntegState();
                    UpdateHoldState();
                }
                

                if (!con)
                    Close();
                Console.WriteLine("CPW3337.UpdateCongiurableState(): fin.");

            }
            catch (Exception e)
            {
                Console.WriteLine("CPw3337.UpdateCongiurableState():" + e.Message + "\n" + e.TargetSite);
            }
            return IsCongiurableState();
        }

        ////////////////////////
        /// 結線
        ////////////////////////
        public override string UpdateWiringSetting(string wir_resp = null)
        {
            // A null or empty argument means the instrument is queried; a reply passed in is used
            // as it is.
            if (string.IsNullOrEmpty(wir_resp))
            {
                wir_resp = ExecQuery(":WIR?").Replace("\r", "").Replace("\n", "");
            }
            // An unknown reply leaves m_Wiring unchanged. The raw reply string is returned in
            // every case.
            switch (wir_resp)
            {
                case "TYPE1":
                    m_Wiring = WIRING.TYPE1_1P2W;
                    break;
                case "TYPE2":
                    m_Wiring = WIRING.TYPE2_1P3W;
                    break;
                case "TYPE3":
                    m_Wiring = WIRING.TYPE3_3P3W;
                    break;
                case "TYPE4":
                    m_Wiring = WIRING.TYPE4_3P3W2M;
                    break;
                case "TYPE5":
                    m_Wiring = WIRING.TYPE5_3V3A;
                    break;
                case "TYPE6":
                    m_Wiring = WIRING.TYPE6_3P3W3M;
                    break;
                case "TYPE7":
                    m_Wiring = WIRING.TYPE7_3P4W;
                    break;
            }

            return wir_resp;

        }

        public DISP_UPDATE_RATE DispUpdateRate { get { return m_DispUpdateRate; } }
        /// <summary>
        /// Reads the special mode integer from the instrument. CR and LF are stripped first, so
        /// line endings do not reach the parse.
        /// </summary>
        protected override void UpdateSpecialMode()
        {
            NumStringUtility.TryParseIntByInvariantCulture(ExecQuery(":SPMO?").Replace("\r", "").Replace("\n", ""), out m_SpecialMode);
        }

        /************************
         * ゼロ点調整実行
         ************************/
        public override bool ExecZeroAdjust()
        {

            // Starts zero adjustment, then polls the status every 500 ms while it reports BUSY.
            // The result is true only when the final reply is exactly "OK". The link is opened and
            // closed around the call if it was not already open, and an exception is logged and
            // gives false.
            bool result = false;

            try
            {
                bool con = m_Opened;

                if (!con)
                    Open();

                if (m_Opened)
                {

                    if (SendCommand(":DEMAG") > 0)
                    {
                        Thread.Sleep(500); //400なら気持ち足りない
                        string rsp = ExecQuery(":DEMAG?");
                        // Polling continues as long as the reply is exactly "BUSY"; any other text
                        // ends the loop.
                        while (rsp == "BUSY")
                        {
                            Thread.Sleep(500);
                            rsp = ExecQuery(":DEMAG?");
                        }

                        Console.WriteLine("PW3337.ExecZeroAdjust: {0}", rsp);

                        if (rsp == "OK")
                        {
                            result = true;
                        }
                    }
                }

                if (!con)
                    Close();

            }
            catch (Exception e)
            {
                Console.WriteLine("PW3337.ExecZeroAdjust: err: {0}", e);
            }



            return result;

        }


        /// <summary>
        /// Rebuilds the measurement query strings and the field maps that the next UpdateMeasValue
        /// call uses. Normal items are packed into at most four strings of 80 fields, in group,
        /// item, channel and type order. Harmonic items are listed separately, one entry per item,
        /// channel and type. When the link is closed or anything throws, the rebuild is requested
        /// again through OperationRequest and false is returned.
        /// </summary>
        public override bool SetItemListForDataUpdate()
        {

            bool OK = false;
            int query_num = 0;
            int query_num_harm = 0;
            int pos = 0;
            // m_CommItemNum is recomputed in the finally block from the counters below, so it
            // reflects however far the build got.
            m_CommItemNum = 0;

            try
            {
                if (m_Opened)
                {
                    // UpdateMeasValue locks the same object, so it never maps replies against a
                    // half-built list.
                    lock (m_MeasItems)
                    {

                        // Fields left in the current query string. The first string also carries
                        // the status and range fields, so it holds 80 fields in total, not 80
                        // items.
                        int meas_item_query_num = m_MeasQueryItemNumOnceLimit;

                        ArrayList list_normal = new ArrayList();
                        ArrayList list_harm = new ArrayList();
                        base.SetItemListForDataUpdate();

                        // Set to true below only when a harmonic item with output enabled is
                        // found.
                        m_HarmOn = false;


                        // ":MEAS:ITEM:ALLC" is sent first; a failed send aborts the build through
                        // the catch block.
                        if (SendCommand(":MEAS:ITEM:ALLC") <= 0)
                        {
                            throw new Exception(string.Format(":MEAS:ITEM:ALLC Failed!!"));
                        }
                        for (int i = 0; i < m_MeasQueryArgNumLimit; i++)
                        {
                            m_MeasQueryArgNorm[i] = string.Empty;
                            m_MeasQueryArgHarm[i] = string.Empty;
                        }

                        pos = 0;
                        // PreSetting is repeated here so that the ';' separator, which
                        // UpdateMeasValue turns into ',', is in force. A failure aborts the build.
                        if (!PreSetting())
                        {
                            throw new Exception(string.Format(":HEAD OFF  Failed!!"));
                        }

                        // The first string always starts with the two status fields, which
                        // UpdateMeasValue copies into m_MeasStatus. Their labels are marked FILE
                        // only.
                        m_MeasQueryArgNorm[pos] = "STATUS,STATUS_MAXMIN";
                        m_MeasQRespNorm[query_num].label = "STATUS";
                        m_MeasQRespNorm[query_num].use_type = USE_TYPE.FILE;
                        query_num++;
                        m_MeasQRespNorm[query_num].label = "STATUS_MAXMIN";
                        m_MeasQRespNorm[query_num].use_type = USE_TYPE.FILE;
                        query_num++;
                        meas_item_query_num -= 2;
                        // With range reading on, three inputs add six fields, as in
                        // "STATUS,STATUS_MAXMIN,URANGE1,IRANGE1,...,IRANGE3". That leaves 72 of
                        // the first 80 fields for items.
                        if (m_MeasQRangeEnable)
                        {
                            for (int i = 0; i < m_InputChNum; i++)
                            {
                                m_MeasQueryArgNorm[pos] += ",URANGE" + (i + 1).ToString() + ",IRANGE" + (i + 1).ToString();
                                m_MeasQRespNorm[query_num].label = "URANGE" + (i + 1).ToString();
                                m_MeasQRespNorm[query_num].use_type = USE_TYPE.DISP;
                                query_num++;
                                meas_item_query_num--;
                                m_MeasQRespNorm[query_num].label = "IRANGE" + (i + 1).ToString();
                                m_MeasQRespNorm[query_num].use_type = USE_TYPE.DISP;
                                query_num++;
                                meas_item_query_num--;
                            }

                        }

                        for (int grp = 0, grp_max = m_MeasItems.GetLength(0); grp < grp_max; grp++)
                        {
                            if (m_MeasItems[grp] != null)
                            {
                                System.Console.WriteLine("PW3337.SetItemListForDataUpdate: grp={0}", grp);

                                bool ord_set = false;
                                // Normal groups write to the normal arrays. A harmonic group
                                // switches both references and sets ord_set, which sends its items
                                // to the per-order branch below.
                                string[] query = m_MeasQueryArgNorm;
                                MEAS_Q_RSP[] query_rsp = m_MeasQRespNorm;

                                ord_set = false;
                                if (IsHarmonicGourp(grp))
                                {
                                    query = m_MeasQueryArgHarm;
                                    query_rsp = m_MeasQRespHarm;
                                    ord_set = true;
                                }
                                for (int item = 0, item_max = m_MeasItems[grp].GetLength(0); item < item_max; item++)
                                {

                                    if (m_MeasItems[grp][item] != null)
                                    {
                                        int ch_max = m_MeasItems[grp][item].m_ChNum;
                                        // The top bit of m_ChExistAttr marks an item with no
                                        // channel. Such an item gets empty channel labels and is
                                        // emitted only once, because of the break after the type
                                        // loop.
                                        bool zero_ch_only = (m_MeasItems[grp][item].m_ChExistAttr & 0x80000000u) != 0;
                                        for (int ch = 0; ch < ch_max; ch++)
                                        {
                                            // The file label uses "1" to "3" or "sum". The command
                                            // label comes from GetMeasItemChLabel and can differ
                                            // from it.
                                            string ch_label = zero_ch_only ? string.Empty : (ch == 3) ? "sum" : (ch + 1).ToString();
                                            bool use_suffix = true;
                                            string ch_label_q = zero_ch_only ? string.Empty :  GetMeasItemChLabel(ch, use_suffix);
                                            // Bit ch of m_ChExistAttr says whether the item exists
                                            // on that channel. For example, 0x7 covers channels 0
                                            // to 2 but not the sum.
                                            if (((m_MeasItems[grp][item].m_ChExistAttr & (1 << ch)) != 0) || zero_ch_only)
                                            {
                                                for (int type = 0, type_max = m_MeasItems[grp][item].m_DataTypeNum; type < type_max; type++)
                                                {
                                                    // Only types whose output flag is set for this
                                                    // channel become query fields.
                                                    if (m_MeasItems[grp][item].m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag != 0)
                                                    {
                                                        if (!ord_set)
                                                        {

                                                            // No comma is placed before the first item of a
                                                            // string, and that includes a new string started
                                                            // after a split.
                                                            if (query[pos] != string.Empty)
                                                            {
                                                                query[pos] += ",";
                                                            }

                                                            // The label and the command text come from the same
                                                            // method with different channel labels, so each CSV
                                                            // header column and its reply field stay in step.
                                                            query_rsp[query_num].label = m_MeasItems[grp][item].MakeMeasQItemString(ch_label, type);
                                                            query_rsp[query_num].use_type = USE_TYPE.NONE;

                                                            query[pos] += m_MeasItems[grp][item].MakeMeasQItemString(ch_label_q, type);
                                                            // Only fields whose save box is checked get FILE and
                                                            // appear in the CSV header, but every listed field
                                                            // is still queried.
                                                            if (m_MeasItems[grp][item].GetSaveSetting(ch, type) == CheckState.Checked)
                                                            {
                                                                query_rsp[query_num].use_type |= USE_TYPE.FILE;
                                                            }
                                                            // A unit, when present, is added in parentheses, so
                                                            // a voltage label ends in "(V)".
                                                            if (m_MeasItems[grp][item].m_MeasUnit != null && m_MeasItems[grp][item].m_MeasUnit.Length > 0)
                                                            {
                                                                query_rsp[query_num].label += "(" + m_MeasItems[grp][item].m_MeasUnit + ")";
                                                            }
                                                            query_num++;
                                                            // One list entry per query field, in the same order.
                                                            // UpdateMeasValue relies on this one-to-one order to
                                                            // map the reply fields back to items.
                                                            list_normal.Add(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, grp, item, ch, type, 0, 0));
                                                            meas_item_query_num--;
                                                            // When a string is full, the counter restarts at 80
                                                            // and the next slot is used.
                                                            if (meas_item_query_num <= 0)
                                                            {
                                                                meas_item_query_num = m_MeasQueryItemNumOnceLimit;
                                                                pos++;
                                                                // After the fourth string every loop variable is
                                                                // pushed to its limit, so all the enclosing loops
                                                                // end and the remaining items are not queried.
                                                                if (pos >= m_MeasQueryArgNumLimit)
                                                                {
                                                                    grp = grp_max;
                                                                    item = item_max;
                                                                    ch = ch_max;
                                                                    break;
                                                                }
                                                            }

                                                        }
                                                        else
                                                        {
                                                            // Harmonic branch: no query text is built here,
                                                            // because UpdateMeasValue fetches these items one at
                                                            // a time.
                                                            m_HarmOn = true;
                                                            int progress_max = m_MeasItems[grp][item].m_MaxOrd;

                                                            query_rsp[query_num_harm].label = string.Empty;
                                                            string delim = string.Empty;

                                                            query_rsp[query_num_harm].use_type = USE_TYPE.NONE;
                                                            HARM_ORD_RANGE harm_ord = m_HarmOrd;
                                                            // ALL steps through every order; EVEN and ODD step
                                                            // by two from a lower limit moved to the right
                                                            // parity. For example, lower 1 and upper 10 with
                                                            // EVEN gives 2, 4, 6, 8 and 10, and ODD with lower 0
                                                            // gives 1, 3, 5, 7 and 9.
                                                            int ord_step = ((harm_ord.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1 : 2);
                                                            if (harm_ord.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
                                                            {
                                                                if ((harm_ord.lower % 2) != 0)
                                                                {
                                                                    harm_ord.lower += 1;
                                                                }
                                                            }
                                                            else if (harm_ord.sel == HARM_ORD_RANGE.ORD_SEL.ODD)
                                                            {
                                                                if ((harm_ord.lower % 2) == 0)
                                                                {
                                                                    harm_ord.lower += 1;
                                                                }
                                                            }


                                                            // UpdateMeasValue walks the same range with the same
                                                            // step, so the number of label columns matches the
                                                            // number of values it stores per entry.
                                                            for (uint ord = harm_ord.lower; ord <= harm_ord.upper; ord += (uint)ord_step)
                                                            {

                                                                query_rsp[query_num_harm].label += delim + m_MeasItems[grp][item].MakeMeasQItemStringWithTypePurpose(ch_label, type, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND, (int)ord);
                                                                // The delimiter is empty only before the first
                                                                // order.
                                                                delim = GetCsvDelim();
                                                                if (m_MeasItems[grp][item].GetSaveSetting(ch, type, (int)ord) == CheckState.Checked)
                                                                {
                                                                    query_rsp[query_num_harm].use_type |= USE_TYPE.FILE;
                                                                }


                                                            }
                                                            // There is one response entry and one list entry per
                                                            // harmonic item, channel and type, however many
                                                            // orders the range contains.
                                                            query_num_harm++;
                                                            list_harm.Add(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, grp, item, ch, type, 0, 0));
                                                        }
                                                    }
                                                }
                                                if (zero_ch_only)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Converted to typed arrays, which UpdateMeasValue indexes directly.
                        m_MeasQOutputList = (CDispSetting.MEAS_ITEM_LIST_ELEMENT[])list_normal.ToArray(typeof(CDispSetting.MEAS_ITEM_LIST_ELEMENT));
                        m_MeasQOutputListHarm = (CDispSetting.MEAS_ITEM_LIST_ELEMENT[])list_harm.ToArray(typeof(CDispSetting.MEAS_ITEM_LIST_ELEMENT));

                        // The empty labels after the last entries end the header loops in
                        // GetMeasDataLabelCsvString.
                        m_MeasQRespNorm[query_num].label = string.Empty;
                        m_MeasQRespHarm[query_num_harm].label = string.Empty;
                        OK = true;

                    }
                }
                else
                {
                    // With the link closed, the rebuild is requested for later and false is
                    // returned.
                    OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                }

            }
            catch (Exception e)
            {
                OperationRequest(OPE_REQ.OPEREQ_UPDATE_ITEM_LIST);
                Console.WriteLine("PW3337.SetItemListForDataUpdate: err: {0}", e);
            }
            finally
            {
                // Number of fields exchanged per update: the normal fields plus each harmonic
                // entry times m_HarmOrd.ItemNum. For example, 40 normal fields and 3 harmonic
                // entries with an ItemNum of 10 give 70.
                m_CommItemNum = query_num + (query_num_harm * (int)m_HarmOrd.ItemNum);
            }

            return OK;

        }

        /// <summary>
        /// Third step of the cycle. It sends each normal query string, joins the replies into one
        /// comma list, and optionally fetches each harmonic item on its own. Then, under
        /// m_MeasDataSync, it clears the item values and fills them again. Any failure is raised
        /// internally, clears the values and makes the method return false; if the target is in
        /// ERROR, every listed item also gets its error text.
        /// </summary>
        public override bool UpdateMeasValue(int SyncNum = 1)
        {

            bool OK = true;
            int meas_q_num = 0;
            int meas_q_harm_num = 0;

            // Order step used when storing harmonic values. It must equal the step
            // SetItemListForDataUpdate used when it built the labels.
            int chk_step = m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ALL ? 1:2;

            try
            {
                CMeasItem[][] items = m_MeasItems;
                // Same lock as SetItemListForDataUpdate, so the field maps cannot change while the
                // replies are being mapped.
                lock (items)
                {
                    string data_packed = string.Empty;
                    string data_delim = string.Empty;

                    meas_q_num = m_MeasQOutputList.GetLength(0);
                    if (m_HarmOn)
                    {
                        meas_q_harm_num = m_MeasQOutputListHarm.GetLength(0);
                    }

                    // Moves the lower order to the selected parity in m_HarmOrd itself, so the
                    // storing loop below starts at the same order as the labels built earlier.
                    if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.EVEN)
                    {
                        if ((m_HarmOrd.lower % 2) != 0)
                        {
                            m_HarmOrd.lower += 1;
                        }
                    }
                    else if (m_HarmOrd.sel == HARM_ORD_RANGE.ORD_SEL.ODD)
                    {
                        if ((m_HarmOrd.lower % 2) == 0)
                        {
                            m_HarmOrd.lower += 1;
                        }
                    }

                    // Reached when this method is called outside SyncStart..SyncFin or after a
                    // failed SyncStart. An ERROR status is kept, any other status becomes BUSY,
                    // and the catch block clears the values.
                    if (m_UpdateValueStep != CCommTarget.UPDATE_VALUE_STEP.SYNC_LOCK)
                    {
                        System.Console.WriteLine("PW3337.UpdateMeasValue: update_value status is {0}!!", m_UpdateValueStep);

                        OK = false;

                        if (m_Status != CCommTarget.STATUS.ERROR)
                        {
                            m_Status = CCommTarget.STATUS.BUSY;
                        }
                        throw new Exception(string.Format("UPDATE_VALUE_STEP_ERR>{0} !!", m_UpdateValueStep));
                    }

                    string query_prefix = string.Empty;
                    // The time stamp is taken before the queries. The catch block replaces it with
                    // a default DateTime.
                    m_MeasValueTimeStamp = System.DateTime.Now;
                    for (int i = 0; i < m_MeasQueryArgNumLimit; i++)
                    {
                        if (m_MeasQueryArgNorm[i] != string.Empty)
                        {
                            // query_prefix is always empty here. Each non-empty slot is sent as a
                            // separate query, and its reply is appended.
                            string query = query_prefix + ":MEAS:NORM:VALUE2? " + m_MeasQueryArgNorm[i];
                            // The reply separator ';' becomes ',' so that fields from every string
                            // split the same way.
                            string resp = ExecQuery(query).Replace(";", ",");

                            if (resp.Length <= 0)
                            {
                                OK = false;
                                throw new Exception(string.Format("{0} Failed!!", query));
                            }
                            resp = resp.Replace("\r", "").Replace("\n", "");
                            // Replies are joined with ',' in slot order, which matches the order
                            // in which the fields were listed.
                            data_packed += data_delim + resp;
                            data_delim = ",";
                            query_prefix = string.Empty;
                        }
                    }
                    // Example: replies "0;0;1.0" and "2.0" become "0,0,1.0,2.0", giving four
                    // fields of which the first two are the status.
                    string[] data = data_packed.Split(',');

                    meas_q_num = data.GetLength(0);
                    // At least the two status fields must be present.
                    if (data.GetLength(0) < 2)
                    {
                        OK = false;
                        throw new Exception(string.Format("MEAS_Q RESP num too few :{0} num={1} !!", data_packed, data.GetLength(0)));

                    }

                    data_packed = string.Empty;
                    data_delim = string.Empty;

                    string[][][] harm_data_packed = null;

                    // Harmonic values are stored as harm_data_packed[entry][type][order index].
                    if (m_HarmOn)
                    {

                        meas_q_harm_num = m_MeasQOutputListHarm.GetLength(0);
                        harm_data_packed = new string[meas_q_harm_num][][];

                        // The all-clear item command and the order range string from m_HarmOrd are
                        // sent before the per-item loop.
                        string query = ":MEAS:HARM:ITEM:ALLC";
                        if (SendCommand(query) < 0)
                        {
                            OK = false;
                            throw new Exception(string.Format("{0} Failed!!", query));
                        }
                        query = ":MEAS:HARM:ITEM:ORD " + m_HarmOrd.GetSettingString();

                        if (SendCommand(query) < 0)
                        {
                            OK = false;
                            throw new Exception(string.Format("{0} Failed!!", query));
                        }
                        


                        for (int harm_item = 0; harm_item < meas_q_harm_num; harm_item++)
                        {
                            CDispSetting.MEAS_ITEM_LIST_ELEMENT harm_item_list_element = m_MeasQOutputListHarm[harm_item];
                            CMeasItem333xHarm meas_item =
                                (CMeasItem333xHarm)GetMeasItem(harm_item_list_element.group, harm_item_list_element.item_no);
                            // A missing item stops the whole harmonic loop; later entries are left
                            // unfetched.
                            if (meas_item == null)
                            {
                                break;
                            }

                            int ch = harm_item_list_element.ch;
                            bool zero_ch_only = (meas_item.m_ChExistAttr & 0x80000000u) != 0;
                            if (((meas_item.m_ChExistAttr & (1 << ch)) != 0) | zero_ch_only)
                            {
                                int type_max = meas_item.m_DataTypeNum;
                                harm_data_packed[harm_item] = new string[type_max][];
                                for (int type = 0; type < type_max; type++)
                                {

                                    if (meas_item.m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag != 0)
                                    {
                                        // Harmonic commands name the inputs "CH1" to "CH3" and the
                                        // sum "CH0".
                                        string ch_label = (ch == 3) ? "CH0" : "CH" + (ch + 1).ToString();
                                        string cmd_prefix = meas_item.MakeMeasHarmItemString(ch_label, type);
                                        // Each item is switched on with argument "1", its values
                                        // are queried, and then it is switched off with "0", so
                                        // each reply carries one item's orders only. A failed
                                        // switch stops the type loop for that item.
                                        string cmd_arg = "1";
                                        if (SendCommand(cmd_prefix + " " + cmd_arg) < 0)
                                        {
                                            break;
                                        }
                                        query = ":MEAS:HARM:VALUE2?";

                                        // An empty reply aborts the whole update.
                                        string resp = ExecQuery(query).Replace(";", ",");
                                        if (resp == string.Empty)
                                        {
                                            OK = false;
                                            throw new Exception(string.Format("{0} Failed!!", query));
                                        }

                                        cmd_arg = "0";
                                        if (SendCommand(cmd_prefix + " " + cmd_arg) < 0)
                                        {
                                            break;
                                        }
                                        resp = resp.Replace("\r", "").Replace("\n", "");
                                        resp = resp.Replace(";", ":");
                                        data_packed = resp;
                                        // The split reply has one field per order in the range,
                                        // indexed from 0 by the storing loop below.
                                        harm_data_packed[harm_item][type] = data_packed.Split(',');

                                    }
                                }
                            }

                        }
                    }

                    // Readers that take m_MeasDataSync see either the cleared values or the
                    // completely written set.
                    lock (m_MeasDataSync)
                    {
                        ClearMeasItemsValue();

                        int pos = 0;
                        // add_pos is the number of leading fields that are not items: 2 for the
                        // status, plus 2 per input when ranges are read.
                        int add_pos = 2;

                        // data[0] and data[1] are the two status fields that every first string
                        // starts with.
                        m_MeasStatus[pos] = data[pos]; pos++;
                        m_MeasStatus[pos] = data[pos]; pos++;

                        if (m_MeasQRangeEnable)
                        {
                            for (int ch = 0; ch < m_InputChNum; ch++)
                            {
                                m_URangeValueFromMeasQ[ch] = NumStringUtility.ParseDoubleByInvariantCulture(data[pos],
                                    System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                                // A zero range is stored as 1e-3, so GetRangeValue never returns
                                // zero from the cached path.
                                if (m_URangeValueFromMeasQ[ch] == 0)
                                {

                                    m_URangeValueFromMeasQ[ch] = 1e-3;

                                }
                                pos++;
                                m_IRangeValueFromMeasQ[ch] = NumStringUtility.ParseDoubleByInvariantCulture(data[pos],
                                    System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands);
                                if (m_IRangeValueFromMeasQ[ch] == 0)
                                {

                                    m_IRangeValueFromMeasQ[ch] = 1e-3;
                                }
                                pos++;
                                add_pos += 2;
                            }
                        }

                        // Field pos maps to list entry pos - add_pos. With ranges on and three
                        // inputs, add_pos is 8 and data[8] goes to entry 0. meas_q_num now holds
                        // the field count of the reply rather than the list length.
                        for (; pos < meas_q_num; pos++)
                        {
                            CDispSetting.MEAS_ITEM_LIST_ELEMENT list_element
                                = m_MeasQOutputList[pos - add_pos];
                            GetMeasItem(list_element.group, list_element.item_no).
                                SetMeasValueString(data[pos], list_element.ch
                                , list_element.type, list_element.ord);
                        }
                        // Harmonic entries are written in the same order in which they were
                        // fetched above.
                        if (m_HarmOn)
                        {
                            for (int harm_item = 0; harm_item < meas_q_harm_num; harm_item++)
                            {
                                CDispSetting.MEAS_ITEM_LIST_ELEMENT harm_item_list_element = m_MeasQOutputListHarm[harm_item];
                                CMeasItem333xHarm meas_item =
                                    (CMeasItem333xHarm)GetMeasItem(harm_item_list_element.group, harm_item_list_element.item_no);
                                if (meas_item == null)
                                {
                                    break;
                                }

                                int ch = harm_item_list_element.ch;
                                bool zero_ch_only = (meas_item.m_ChExistAttr & 0x80000000u) != 0;
                                if (((meas_item.m_ChExistAttr & (1 << ch)) != 0) | zero_ch_only)
                                {

                                    int type_max = meas_item.m_DataTypeNum;

                                    for (int type = 0; type < type_max; type++)
                                    {
                                        if (meas_item.m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag != 0)
                                        {

                                            int ord_no = 0;
                                            // ord_no counts the reply fields while ord walks the
                                            // actual order numbers. For example, EVEN from 2 to 10
                                            // stores fields 0 to 4 at orders 2, 4, 6, 8 and 10.
                                            for (uint ord = m_HarmOrd.lower; ord <= m_HarmOrd.upper; ord += (uint)chk_step)
                                            {
                                                meas_item.SetMeasValueString(harm_data_packed[harm_item][type][ord_no], ch, type, (int)ord, (int)CMeasItem333xHarm.HarmOrder.ORD_DEFAULT);
                                                ord_no++;
                                            }
                                            CopyHarmOrdValue2MainValue(meas_item, ch, type);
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
                    m_MeasValueTimeStamp = new DateTime(); //invalid
                    ClearMeasItemsValue();
                    // Error strings are written only when the target is already in ERROR;
                    // otherwise the values just stay cleared.
                    if (m_Status == STATUS.ERROR)
                    {
                        lock (m_MeasDataSync)
                        {
                            // The bound is the smaller of the field count and the list length.
                            // meas_q_num still holds the list length if the failure came before
                            // the reply was split.
                            for (int pos = 0; pos < Math.Min(meas_q_num, m_MeasQOutputList.GetLength(0)); pos++)
                            {
                                CDispSetting.MEAS_ITEM_LIST_ELEMENT list_element
                                    = m_MeasQOutputList[pos];
                                GetMeasItem(list_element.group, list_element.item_no).
                                    SetMeasValueString(
                                    ((CMeasItem)GetMeasItem(list_element.group, list_element.item_no)).DATA_ERR_STRING
                                , list_element.ch
                                , list_element.type, list_element.ord);
                            }
                            // Harmonic entries get the error text for every order in the range,
                            // using the same walk as the normal storing loop.
                            for (int harm_item = 0; harm_item < meas_q_harm_num; harm_item++)
                            {
                                CDispSetting.MEAS_ITEM_LIST_ELEMENT harm_item_list_element = m_MeasQOutputListHarm[harm_item];
                                CMeasItem333xHarm meas_item =
                                    (CMeasItem333xHarm)GetMeasItem(harm_item_list_element.group, harm_item_list_element.item_no);
                                if (meas_item == null)
                                {
                                    break;
                                }

                                int ch = harm_item_list_element.ch;
                                bool zero_ch_only = (meas_item.m_ChExistAttr & 0x80000000u) != 0;
                                if (((meas_item.m_ChExistAttr & (1 << ch)) != 0) | zero_ch_only)
                                {
                                    int type_max = meas_item.m_DataTypeNum;

                                    for (int type = 0; type < type_max; type++)
                                    {
                                        if (meas_item.m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag != 0)
                                        {

                                            int ord_no = 0;
                                            for (uint ord = m_HarmOrd.lower; ord <= m_HarmOrd.upper; ord += (uint)chk_step)
                                            {
                                                meas_item.SetMeasValueString(
                                                    ((CMeasItem)meas_item).DATA_ERR_STRING
                                                   , ch, type, (int)ord, (int)CMeasItem333xHarm.HarmOrder.ORD_DEFAULT);
                                                ord_no++;
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    System.Console.WriteLine("PW3337.UpdateMeasValue: err: {0}", e);
                }

                return OK;
            }

            /// <summary>
            /// Returns the internal array itself, empty slots included, not a copy.
            /// </summary>
            public override string[] GetMeasArgStrings()
            {
                return m_MeasQueryArgNorm;
            }
            /// <summary>
            /// Builds the CSV header from the labels marked FILE, normal entries first and then
            /// harmonic ones, which is the order of the values. When add_target_info is set, each
            /// label is prefixed with m_InformationString and a space.
            /// </summary>
            public override string GetMeasDataLabelCsvString(bool add_target_info)
            {
                string delim2 = GetCsvDelim();
                string header = (add_target_info ? m_InformationString + " " : string.Empty);
                string header_line = string.Empty;
                int i = 0; ;
                // Stops at the empty-label terminator written by SetItemListForDataUpdate, or at
                // the end of the array.
                while (m_MeasQRespNorm[i].label.Length != 0)
                {
                    if ((m_MeasQRespNorm[i].use_type & USE_TYPE.FILE) != 0)  //指示されたダイレクトな応答
                    {
                        if (header_line != string.Empty)
                        {
                            header_line += delim2;
                        }
                        header_line += header + m_MeasQRespNorm[i].label;
                    }
                    i++;
                    if (i >= m_MeasQRespNorm.GetLength(0))
                    {
                        break;
                    }
                }
                i = 0;
                // Harmonic labels already contain one column per order joined by the CSV
                // delimiter, so one entry can add several header columns.
                while (m_MeasQRespHarm[i].label.Length != 0)
                {
                    if ((m_MeasQRespHarm[i].use_type & USE_TYPE.FILE) != 0)
                    {
                        if (header_line.Length != 0)
                        {
                            header_line += delim2;
                        }
                        header_line += header + m_MeasQRespHarm[i].label;
                    }


                    i++;
                    if (i >= m_MeasQRespHarm.GetLength(0))
                    {
                        break;
                    }
                }

                return header_line;
            }
            public override string GetMeasDataCsvString(bool first_delim = false)
            {
                string delim2 = GetCsvDelim();

                // The two status fields come first. The base class part is then requested with
                // first_delim set, because the status text has already started the line.
                string csv_str = m_MeasStatus[0]
                    + delim2 + m_MeasStatus[1]
                    ;

                
                return csv_str + base.GetMeasDataCsvString(true);
            }

            /// <summary>
            /// Item copies are created as CMeasItemPw333x.
            /// </summary>
            public override CMeasItem CreateMeasItem(CMeasItem original) { return new CMeasItemPw333x(original); }

            /// <summary>
            /// Defines the item table as one array per ITEM_GRP_PW333x group, in enum order; the
            /// last group (ETC) is null. ResetDispItem0, ResetDispItem1 and m_MeasHarmItems refer
            /// to item positions by number, so inserting or reordering items moves those
            /// references.
            /// </summary>
            public override void BuildMeasItemData()
            {
                m_MeasItems = new CMeasItemPw333x[][]{
                    new CMeasItemPw333x[]{
                            new CMeasItemPw333xInstMaxMin(
                                "Urms", "V", "U"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Umean", "V", "Umn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Udc", "V", "Udc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItemPw333xInstMaxMin(
                                "Uac", "V", "Uac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Ufnd", "V", "Ufnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItemPw333xInstMaxMin(
                                "Upk", "V", "Upk"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 0, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Ucf", "", "Ucf"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Urf", "%", "Urf"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItemPw333xInstMaxMin(
                                "Uthd", "%", "Uthd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                          , new CMeasItem3336_37ChDeg(
                                "Uchdeg", "°", "Uchdeg"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH2_3)
                         
                      , new CMeasItemPw333xInstMaxMin(
                                "FREQ_U", "Hz", "FREQU"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                    }
                    , new CMeasItemPw333x[]{
                          new CMeasItemPw333xInstMaxMin(
                                "Irms", "A", "I"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Imean", "A", "Imn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Idc", "A", "Idc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItemPw333xInstMaxMin(
                                "Iac", "A", "Iac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Ifnd", "A", "Ifnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItemPw333xInstMaxMin(
                                "Ipk", "A", "Ipk"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 0, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Icf", "", "Icf"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Irf", "%", "Irf"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Ithd", "%", "Ithd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem3336_37ChDeg(
                                "Ichdeg", "°", "Ichdeg"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH2_3)
                              , new CMeasItemPw333x(
                                "I.TAV", "A", "ITAV"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333x(
                                "I.TAVmn", "A", "ITAVmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333x(
                                "I.TAVdc", "A", "ITAVdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                      , new CMeasItemPw333xInstMaxMin(
                                "FREQ_I", "Hz", "FREQI"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                    }
                    , new CMeasItemPw333x[] {
                          new CMeasItemPw333xInstMaxMin(
                                "Prms", "W", "P"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Pmean", "W", "Pmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Pdc", "W", "Pdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItemPw333xInstMaxMin(
                                "Pac", "W", "Pac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Pfnd", "W", "Pfnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItemPw333xInstMaxMin(
                                "Srms", "VA", "S"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Smean", "VA", "Smn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Sac", "VA", "Sac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Sfnd", "VA", "Sfnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItemPw333xInstMaxMin(
                                "Qrms", "var", "Q"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Qmean", "var", "Qmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItemPw333xInstMaxMin(
                                "Qac", "var", "Qac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "Qfnd", "var", "Qfnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItemPw333xInstMaxMin(
                                "PFrms", "", "PF"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "PFmean", "", "PFmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                      , new CMeasItemPw333xInstMaxMin(
                                "PFac", "", "PFac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "PFfnd", "", "PFfnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem3336_37Deg(
                                "DEGac", "°", "DEGac"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                       , new CMeasItem3336_37Deg(
                                "DEGfnd", "°", "DEGfnd"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                      , new CMeasItemPw333xInstMaxMin(
                                "EFF1", "", "EFF1"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_NONE
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333xInstMaxMin(
                                "EFF2", "", "EFF2"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_NONE
                              , 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333x(
                                "P.TAV", "W", "PTAV"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333x(
                                "P.TAVmn", "W", "PTAVmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItemPw333x(
                                "P.TAVdc", "W", "PTAVdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 0, 1, 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE) 
                    }
                    , new CMeasItemPw333x[] { 
                            new CMeasItem333xInteg(
                                "IH", "Ah", "IH"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "IH mean", "Ah", "IHmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "IH dc", "Ah", "IHdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItem333xInteg(
                                "IH+dc", "Ah", "PIHdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "IH-dc", "Ah", "MIHdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItem333xInteg(
                                "WH", "Wh", "WP"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH mean", "Wh", "WPmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH dc", "Wh", "WPdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItem333xInteg(
                                "WH+", "Wh", "PWP"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH+mean", "Wh", "PWPmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH+dc", "Wh", "PWPdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)

                          , new CMeasItem333xInteg(
                                "WH-", "Wh", "MWP"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH-mean", "Wh", "MWPmn"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                              , new CMeasItem333xInteg(
                                "WH-dc", "Wh", "MWPdc"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3
                              , 1, 1, 13
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                      , new CMeasItem333xIntegTime(
                                "TIME", "", "TIME"
                              , 1
                              , CMeasItemPw333x.DISP_ATTR.DISP_ALL
                              , CMeasItem.OPTION.NONE)
                    }
                    , new CMeasItemPw333x[]{
                            new CMeasItem333xHarmRms(
                                "HU", "V", "U"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmCon(
                                "HUcon", "%", "UCON"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmPha(
                                "HUpha", "°", "UPHA"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3)

                          , new CMeasItem333xHarmRms(
                                "HI", "A", "I"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmCon(
                                "HIcon", "%", "ICON"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmPha(
                                "HIpha", "°", "IPHA"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3)

                      , new CMeasItem333xHarmRms(
                                "HP", "W", "P"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmCon(
                                "HPcon", "%", "PCON"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3_0)
                              , new CMeasItem333xHarmPha(
                                "HPpha", "°", "PPHA"
                              , CMeasItemPw333x.CH_ATTR_PW333x.CH_ATTR_CH1_2_3)

                    }
                    , null
            };
                // Group indices used by the harmonic entries below.
                const int i_grp = (int)ITEM_GRP_PW333x.I;
                const int u_grp = (int)ITEM_GRP_PW333x.U;
                const int p_grp = (int)ITEM_GRP_PW333x.P;
                const int h_grp = (int)ITEM_GRP_PW333x.HARM;


                m_MeasHarmItems = new CHarmItem[]{
                    new CHarmItem(Properties.Resources.STR_HARM_U, "HU", 
                        new CHarmItem.MEAS_ITEM_INDEX[]{
                            new CHarmItem.MEAS_ITEM_INDEX(h_grp,0)
                        ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,1)
                        ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,2)                       
                        },new CHarmItem.MEAS_ITEM_INDEX[]{
                        new CHarmItem.MEAS_ITEM_INDEX(u_grp,10)
                        ,new CHarmItem.MEAS_ITEM_INDEX(u_grp,8)
                        ,new CHarmItem.MEAS_ITEM_INDEX(p_grp,13)
                        })
                   ,new CHarmItem(Properties.Resources.STR_HARM_I, "HI", 
                        new CHarmItem.MEAS_ITEM_INDEX[]{
                        new CHarmItem.MEAS_ITEM_INDEX(h_grp,3)
                       ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,4)
                       ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,5)                       
                        },new CHarmItem.MEAS_ITEM_INDEX[]{
                            new CHarmItem.MEAS_ITEM_INDEX(i_grp,13)
                        ,new CHarmItem.MEAS_ITEM_INDEX(i_grp,8)
                        ,new CHarmItem.MEAS_ITEM_INDEX(p_grp,13)})
                     ,new CHarmItem(Properties.Resources.STR_HARM_P, "HP", 
                        new CHarmItem.MEAS_ITEM_INDEX[]{
                        new CHarmItem.MEAS_ITEM_INDEX(h_grp,6)
                        ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,7)
                        ,new CHarmItem.MEAS_ITEM_INDEX(h_grp,8)                        
                            },null)//Power
            };


            }
        /// <summary>
        /// Display indices other than NUMERIC, NUMERIC2 and HARM are left untouched.
        /// </summary>
        public override void ResetDispItem(int disp)
        {
            switch (disp)
            {
                case (int)CDispSetting.DISP.NUMERIC:
                    ResetDispItem0(disp);
                    break;
                case (int)CDispSetting.DISP.NUMERIC2:
                    ResetDispItem1(disp);
                    break;
                case (int)CDispSetting.DISP.HARM:
                    ResetDispHarm(disp);
                    break;
            }
        }

        protected virtual void ResetDispItem0(int disp)
        {
            CDispSetting disp_setting = m_DispSetting[disp];
            int kb_per_sec = GetIf().KBytePerSec();
            int pos = 0;
            // The arguments after m_ID are group, item, channel and type, indexing the table built
            // by BuildMeasItemData; channel 3 is the sum.
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0, 0, 0); // Urms_ch1
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 1, 0, 0, 0); // Urms_ch2 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 2, 0, 0, 0); // Urms_ch3 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 3, 0, 0, 0); // Urms_sum 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0, 0, 0); // Irms_ch1
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 1, 0, 0, 0); // Irms_ch2 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 2, 0, 0, 0); // Irms_ch3 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 3, 0, 0, 0); // Irms_sum 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0, 0, 0); // Prms_ch1
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 1, 0, 0, 0); // Prms_ch2 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 2, 0, 0, 0); // Prms_ch3 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 3, 0, 0, 0); // Prms_sum 

            // Group 2 item 5 is Srms, item 9 is Qrms and item 13 is PFrms. Group 0 item 10 is
            // FREQ_U and group 1 item 13 is FREQ_I.
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 0, 0, 0, 0); // Srms_ch1 
            if (kb_per_sec >= 5)
            {
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 1, 0, 0, 0); // Srms_ch2
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 2, 0, 0, 0); // Srms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 3, 0, 0, 0); // Srms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 0, 0, 0, 0); // Qrms_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 1, 0, 0, 0); // Qrms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 2, 0, 0, 0); // Qrms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 3, 0, 0, 0); // Qrms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 0, 0, 0, 0); // PFrms_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 1, 0, 0, 0); // PFrms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 2, 0, 0, 0); // PFrms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 3, 0, 0, 0); // PFrms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 0, 0, 0, 0); // FREQ_U_ch1
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 1, 0, 0, 0); // FREQ_U_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 2, 0, 0, 0); // FREQ_U_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 0, 0, 0, 0); // FREQ_I_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 1, 0, 0, 0); // FREQ_I_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 2, 0, 0, 0); // FREQ_I_ch3 
            }
            // The list must already hold at least the entries written above; this loop only pads
            // up to m_DispItemNum.
            for (; pos < disp_setting.m_DispItemNum; pos++)
            {
                disp_setting.m_DispItemList[pos] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }

        }

        protected virtual void ResetDispItem1(int disp)
        {
            CDispSetting disp_setting = m_DispSetting[disp];
            int info_per_sec = GetIf().KBytePerSec();
            int pos = 0;
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 0, 0, 0, 0); // Urms_ch1
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 1, 0, 0, 0); // Urms_ch2 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 2, 0, 0, 0); // Urms_ch3 
            disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 0, 3, 0, 0, 0); // Urms_sum 
            if (info_per_sec >= 5)
            {
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 0, 0, 0, 0); // Irms_ch1
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 1, 0, 0, 0); // Irms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 2, 0, 0, 0); // Irms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 0, 3, 0, 0, 0); // Irms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 0, 0, 0, 0); // Prms_ch1
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 1, 0, 0, 0); // Prms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 2, 0, 0, 0); // Prms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 0, 3, 0, 0, 0); // Prms_sum 
            }
            if (info_per_sec >= 10)
            {
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 0, 0, 0, 0); // Srms_ch1
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 1, 0, 0, 0); // Srms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 2, 0, 0, 0); // Srms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 5, 3, 0, 0, 0); // Srms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 0, 0, 0, 0); // Qrms_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 1, 0, 0, 0); // Qrms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 2, 0, 0, 0); // Qrms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 9, 3, 0, 0, 0); // Qrms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 0, 0, 0, 0); // PFrms_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 1, 0, 0, 0); // PFrms_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 2, 0, 0, 0); // PFrms_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 2, 13, 3, 0, 0, 0); // PFrms_sum 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 0, 0, 0, 0); // FREQ_U_ch1
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 1, 0, 0, 0); // FREQ_U_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 0, 10, 2, 0, 0, 0); // FREQ_U_ch3 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 0, 0, 0, 0); // FREQ_I_ch1 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 1, 0, 0, 0); // FREQ_I_ch2 
                disp_setting.m_DispItemList[pos++] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, 1, 13, 2, 0, 0, 0); // FREQ_I_ch3 

            }
            for (; pos < disp_setting.m_DispItemNum; pos++)
            {
                disp_setting.m_DispItemList[pos] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }
        }
        /// <summary>
        /// Harmonic display: all item slots are emptied, and the order limits are set to 0 through
        /// the first harmonic item's maximum order (0 when that item is missing). The order range
        /// is then reset and assigned to m_HarmOrd for the next query build.
        /// </summary>
        protected virtual void ResetDispHarm(int disp)
        {
            CDispSetting disp_setting = m_DispSetting[disp];
            CMeasItem meas_item =
                GetMeasItem((int)ITEM_GRP_PW333x.HARM, 0);

            for (int pos = 0; pos < disp_setting.m_DispItemNum; pos++)
            {
                disp_setting.m_DispItemList[pos] = new CDispSetting.MEAS_ITEM_LIST_ELEMENT(m_ID, -1, 0, 0, 0, 0, 0);
            }
            disp_setting.m_HarmOrd.lower_limit = 0;
            disp_setting.m_HarmOrd.upper_limit = (uint)(meas_item == null ? 0 : meas_item.m_MaxOrd);
            disp_setting.m_HarmOrd.Reset();
            m_HarmOrd = disp_setting.m_HarmOrd;

        }

        /// <summary>
        /// Passes the same top-bit mask that SetItemListForDataUpdate tests for items without
        /// channels.
        /// </summary>
        protected override string MakeDispItemString(int disp = 0)
        {
            return MakeDispItemStringCommon(disp, 0x80000000);
        }

        /***********************
        * 未定義汎用
        ***********************/
 
        public override int GetMeasItemNum(int meas_item_group)
        {
            int meas_item_num = 0;
            try
            {
                // Groups past the end of the table, and null groups such as ETC, give 0. A
                // negative index throws inside the try and also gives 0.
                if (m_MeasItems != null &&  meas_item_group < m_MeasItems.GetLength(0)
                    && m_MeasItems[meas_item_group] != null)
                {
                    meas_item_num = m_MeasItems[meas_item_group].Length;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("PW3337.GetMeasItemNum: err: {0}", e);
            }
            return meas_item_num;
        }

        /// <summary>
        /// Only group 4 (HARM) takes the per-order path in SetItemListForDataUpdate and
        /// UpdateMeasValue.
        /// </summary>
        public override bool IsHarmonicGourp(int meas_item_group)
        {
            return (meas_item_group == (int)ITEM_GRP_PW333x.HARM);
        }

        public override int GetHarmonicGourpNo()
        {
            return (int)ITEM_GRP_PW333x.HARM;
        }


        /***********************
         * GUI設定関係 
         ***********************/

        public override void BuildSettingItems(bool force_renew = false)
        {
            // The tabs are built once; later calls reuse them unless force_renew is set.
            if ((m_SettingItems == null) || force_renew)
            {
                // Padding strings that are prefixed to the display texts of the list entries.
                const string padd5 = "              ";
                const string padd3 = "          ";
                const string padd2a = "       ";
            

                // The tab order must match the SETTING enum, because that enum indexes this array
                // below.
                m_SettingItems = new CSettingItems[] {
                    new CSettingItems(this, Properties.Resources.STR_INPUT_SETTING, 3) //SETTING_INPUT 
                    ,new CSettingItems(this, Properties.Resources.STR_DISP_SETTING, 4) // SETTING_DISP
                    ,new CSettingItems(this, Properties.Resources.STR_MEAS_SETTING, 4) // SETTING_MEAS
                    ,new CSettingItems(this, Properties.Resources.STR_HARMONICS, 3) // SETTING_HARMONICS 
                    ,new CSettingItems(this, Properties.Resources.STR_IF, 5) // SETTING_IF
                    ,new CSettingItems(this, Properties.Resources.STR_DA, 4) // SETTING_DA
                };

                // Lets GetSettingEnable find the harmonics tab's own ":DISP:MODE" item, which has
                // the same id as the one on the display tab.
                m_HarmSettingGrpNo = (int)SETTING.HARMONICS;

                // One row of channel numbers, "1" to "3", substituted for {0} in the per-channel
                // commands.
                string[][] chNo = { new string[m_InputChNum] };
                string[] chLabel = new string[m_InputChNum];
                // Initial auto-range states, all off. The same array is passed to both the voltage
                // and the current auto check boxes.
                bool[] chmeans_target= new bool[m_InputChNum]; 



                for (int ch = 0; ch < m_InputChNum; ch++)
                {

                    chNo[0][ch] = (ch + 1).ToString();
                    chLabel[ch] = "ch" + chNo[0][ch];
                    chmeans_target[ch] = false;
                }


                //表示モードリスト
                ArrayList disp_mode_list = new ArrayList()
                {
                    new CSettingValue("NORM",Properties.Resources.STR_DISP_MODE_NORM),
                    new CSettingValue("HRMS",Properties.Resources.STR_DISP_MODE_HRMS),
                    new CSettingValue("HCON",Properties.Resources.STR_DISP_MODE_HCON),
                    new CSettingValue("HOSRMS",Properties.Resources.STR_DISP_MODE_HOSRMS),
                    new CSettingValue("HOSCON",Properties.Resources.STR_DISP_MODE_HOSCON),
                };



                // Virtual so a derived target can supply another wiring list. Its values must be
                // the strings that GetWiringSetting understands, because GetChStatus reads this
                // item's selected value.
                ArrayList wiring_setting_list = CreateWiringSettingList(padd5);

                //SETTING_INPUT
                m_SettingItems[(int)SETTING.INPUT].SetItems(new CSettingItem[]{
                    //結線
                    new CSettingListItem(
                        Properties.Resources.STR_WIRING, ":WIR", ":WIRING"
                        ,wiring_setting_list, "TYPE1"
                        ,null, CSettingItem.ATTRIUTE.REFLECT_OTHER, "F")
                    , new CSettingLabelItem(string.Empty,chLabel)
                    //自動レンジ関係
                    , new CSettingCheckBoxItem(
                        Properties.Resources.STR_VOLT_AUTO, ":VOLT{0}:AUTO", ":VOLTAGE{0}:AUTO"
                        ,chmeans_target, chNo, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER)
                    //電圧レンジ
                    , new CSettingListItem(
                        Properties.Resources.STR_VOLT_RANGE, ":VOLT{0}:RANG", ":VOLTAGE{0}:RANGE"
                        , new ArrayList() {
                            new CSettingValue(15,padd5 + "15V","F")
                            ,new CSettingValue(30,padd5 + "30V","F")
                            ,new CSettingValue(60,padd5 + "60V","F")
                            ,new CSettingValue(150,padd5 + "150V","F")
                            ,new CSettingValue(300,padd5 + "300V","F")
                            ,new CSettingValue(600,padd5 + "600V","F")
                            ,new CSettingValue(1000,padd5 + "1000V","F")}, "300", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                    //PT比
                     ,new CSettingVT(Properties.Resources.STR_VT_RATIO, ":SCAL{0}:VT", ":SCALE{0}:VT",1, chNo, CSettingItem.ATTRIUTE.CH_DATA)
                    //電圧ピーク
                    , new CSettingInformationItem(Properties.Resources.STR_VOLT_WAVE_PK+"("+Properties.Resources.STR_DATA_TYPE_MAX+")"
                         , ":MEAS:NORM:VALUE2? UPK{0}_MAX",":MEASURE:NORMAL:VALUE2? UPK{0}_MAX", chNo,CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    //最大電圧
                    , new CSettingInformationItem(Properties.Resources.STR_VOLTAGE+Properties.Resources.STR_DATA_TYPE_MAX
                        , ":MEAS:NORM:VALUE2? U{0}_MAX",":MEASURE:NORMAL:VALUE2? U{0}_MAX", chNo, CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    //電圧
                    , new CSettingInformationItem(Properties.Resources.STR_VOLTAGE
                        , ":MEAS:NORM:VALUE2? U{0}",":MEASURE:NORMAL:VALUE2? U{0}", chNo, CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    // チャンネル見出し
                    , new CSettingLabelItem(string.Empty,chLabel)
                    //外部電流センサー
                    , new CSettingListItem(
                        Properties.Resources.STR_EXT_CURR_SENSOR, ":CURR{0}:TYP", ":CURRENT{0}:TYPE"
                        , new ArrayList() {
                            new CSettingValue("OFF",padd5 + "OFF"),
                            new CSettingValue("TYPE1",padd5 + "TYPE1"),
                            new CSettingValue("TYPE2",padd5 + "TYPE2")
                        }, "OFF", chNo, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER, "F")
                    //自動レンジ関係
                    , new CSettingCheckBoxItem(
                        Properties.Resources.STR_CURR_AUTO, ":CURR{0}:AUTO", ":CURRENT{0}:AUTO"
                        ,chmeans_target, chNo, CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.REFLECT_OTHER)
                    //電流レンジ
                    , new CSettingListItem(
                        Properties.Resources.STR_CURR_RANGE, ":CURR{0}:RANG", ":CURRENT{0}:RANGE"
                        , new ArrayList() {
                            new CSettingValue(0.2m,padd5 + "200mA","F")
                            ,new CSettingValue(0.5m,padd5 + "500mA","F")
                            ,new CSettingValue(1,padd5 + "1A","F")
                            ,new CSettingValue(2,padd5 + "2A","F")
                            ,new CSettingValue(5,padd5 + "5A","F")
                            ,new CSettingValue(10,padd5 + "10A","F")
                            ,new CSettingValue(20,padd5 + "20A","F")
                            ,new CSettingValue(50,padd5 + "50A","F")
                            }, "20", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                    //電流クランプレンジ
                    , new CSettingListItem(
                        Properties.Resources.STR_CURR_RANGE+"("+  Properties.Resources.STR_EXT_CURR_SENSOR +")" +
                        "", ":CURR{0}:EXTR", ":CURRENT{0}:EXTRANGE"
                        , new ArrayList() {
                            new CSettingValue("C10",padd5 + "10A"),
                            new CSettingValue("C20",padd5 + "20A"),
                            new CSettingValue("C50",padd5 + "50A")
                        }, "C20", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                    //CT比
                    , new CSettingCT(Properties.Resources.STR_CT_RATIO, ":SCAL{0}:CT", ":SCALE{0}:CT",1, chNo, CSettingItem.ATTRIUTE.CH_DATA)
                    //電流ピーク
                    , new CSettingInformationItem(Properties.Resources.STR_CURR_WAVE_PK+"("+Properties.Resources.STR_DATA_TYPE_MAX+")"
                        , ":MEAS:NORM:VALUE2? IPK{0}_MAX",":MEASURE:NORMAL:VALUE2? IPK{0}_MAX", chNo, CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    //電流最大値
                    , new CSettingInformationItem(Properties.Resources.STR_CURRENT+Properties.Resources.STR_DATA_TYPE_MAX
                        , ":MEAS:NORM:VALUE2? I{0}_MAX",":MEASURE:NORMAL:VALUE2? I{0}_MAX", chNo, CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    //電流
                    , new CSettingInformationItem(Properties.Resources.STR_CURRENT
                        , ":MEAS:NORM:VALUE2? I{0}",":MEASURE:NORMAL:VALUE2? I{0}", chNo, CSettingItem.ATTRIUTE.REGULAR_UPDATE)
                    // チャンネル共通
                    , new CSettingListItem(
                        Properties.Resources.STR_FREQ_RANGE, ":FREQ{0}:RANG", ":FREQUENCY{0}:RANGE"
                        , new ArrayList() {
                            new CSettingValue(100,padd5+"100Hz","F"),
                            new CSettingValue(500,padd5+"500Hz","F"),
                            new CSettingValue(5000,padd5+"5kHz","F"),
                            new CSettingValue(200000,padd5+"200kHz","F")
                        }, "500", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                    , new CSettingListItem(
                        Properties.Resources.STR_TIMEOUT, ":SOUR{0}:TIMEO", ":SOURCE{0}:TIMEOUT"
                        , new ArrayList() {
                            new CSettingValue(0.1m,padd5+"0.1sec", "F"),
                            new CSettingValue(1,padd5+"1sec","F"),
                            new CSettingValue(10,padd5+"10sec","F")
                        }, "0.1", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                    , new CSettingListItem(
                        Properties.Resources.STR_SYNC_SRC, ":SOUR{0}", ":SOURCE{0}"
                        , new ArrayList() {
                            new CSettingValue("U1",padd5+"U1"),
                            new CSettingValue("U2",padd5+"U2"),
                            new CSettingValue("U3",padd5+"U3"),
                            new CSettingValue("I1",padd5+"I1"),
                            new CSettingValue("I2",padd5+"I2"),
                            new CSettingValue("I3",padd5+"I3"),
                            new CSettingValue("DC",padd5+"DC")
                        }, "U1", chNo, CSettingItem.ATTRIUTE.CH_DATA, "F")
                });

                //SETTING_DISP
                m_SettingItems[(int)SETTING.DISP].SetItems(new CSettingItem[]{
                    new CSettingListDispMode(
                        Properties.Resources.STR_DISP_MODE,
                        ":DISP:MODE", ":DISPLAY:MODE",
                        disp_mode_list, "NORM",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.CH_DATA |CSettingItem.ATTRIUTE.BROADCAST))
                    ,new CSettingContextMenuItem(
                        Properties.Resources.STR_DISP +" a",
                        ":DISP:NORM:A",":DISPLAY:NOAMAL:A", new ContextMenuStripForDispItemSel[]{
                            CreateDispItemMenu(0,false)
                        }, "U1",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA))
                    ,new CSettingContextMenuItem(
                        Properties.Resources.STR_DISP +" b",
                        ":DISP:NORM:B",":DISPLAY:NOAMAL:B", new ContextMenuStripForDispItemSel[]{
                            CreateDispItemMenu(0,false)
                        }, "I1",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA))
                    ,new CSettingContextMenuItem(
                        Properties.Resources.STR_DISP +" c",
                        ":DISP:NORM:C",":DISPLAY:NOAMAL:C", new ContextMenuStripForDispItemSel[]{
                            CreateDispItemMenu(0,false)
                        }, "P1",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA))
                    ,new CSettingContextMenuItem(
                        Properties.Resources.STR_DISP +" d",
                        ":DISP:NORM:D",":DISPLAY:NOAMAL:D", new ContextMenuStripForDispItemSel[]{
                            CreateDispItemMenu(0,false)
                        }, "PF1",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.ALWAYS_ENABLE))
                    ,new CSettingLabelItem(null, new string[]{" "," "," "})
                    // HOLD
                    , new CSettingHoldStatePW333x(
                        Properties.Resources.STR_HOLD,
                        ":HOLD", ":HOLD",
                        new ArrayList() {new CSettingValue("OFF",null),
                            new CSettingValue("ON",null),
                            new CSettingValue("MAX/MIN",null)},
                            "OFF",null,
                            CSettingItem.ATTRIUTE.CH_DATA |CSettingItem.ATTRIUTE.BROADCAST)
                    ,new CSettingLabelItem(null, new string[]{" "," "," "})
                    ,new CSettingDispUpdateRatePw3336(Properties.Resources.STR_DISP_UPDATE_TIMING)
                });//SETTING_DISP

                // Label style for the integration start warning: bottom-centred and anchored to
                // both sides.
                CSettingLabelItem.STYLE normal_auto_setting_label_tyle = new CSettingLabelItem.STYLE(System.Drawing.ContentAlignment.BottomCenter,
                    true,AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right);

                //SETTING_MEAS
                m_SettingItems[(int)SETTING.MEAS].SetItems(new CSettingItem[]{
                    new CSettingLabelItem(null, new string[]{" ",Properties.Resources.STR_EXEC_IMMEDIATELY,Properties.Resources.STR_EXEC_IMMEDIATELY})
                    //積算
                    , new CSettingIntegState(
                        Properties.Resources.STR_INTEG,
                        ":INTEG:STAT", ":INTEGRATE:STATE",
                        new ArrayList() {
                        new CSettingValue("START",null),
                        new CSettingValue("STOP",null),
                        new CSettingValue("RESET",null)},
                        "STOP",null,
                        (CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.CH_DATA | CSettingItem.ATTRIUTE.BROADCAST))
                    , new CSettingLabelItem(null, new string[]{Properties.Resources.STR_INTEG_START_WARNING}, normal_auto_setting_label_tyle, CSettingItem.ATTRIUTE.FULL_WIDE_SETTING)
                    , new CSettingLabelItem(null, new string[]{" "})
                    , new CSettingLabelItem(null, new string[]{Properties.Resources.STR_HOUR,Properties.Resources.STR_MINUTE})
                    , new CSettingTime(
                        Properties.Resources.STR_INTEG_TIME,
                        ":INTEG:TIME", ":INTEGRATE:TIME",0,0,
                        CSettingItem.ATTRIUTE.NONE )
                        , new CSettingLabelItem(null, new string[]{" "})
                    ,new CSettingListItem(
                        Properties.Resources.STR_AVERAGING, ":AVER", ":AVERAGING"
                        , new ArrayList() {
                            new CSettingValue(1,padd3+"1","F"),
                            new CSettingValue(2,padd3+"2","F"),
                            new CSettingValue(5,padd3+"5","F"),
                            new CSettingValue(10,padd3+"10","F"),
                            new CSettingValue(25,padd3+"25","F"),
                            new CSettingValue(50,padd3+"50","F"),
                            new CSettingValue(100,padd3+"100","F")
                        }, "1",null, CSettingItem.ATTRIUTE.NONE, "F")
                    , new CSettingListItem(
                        Properties.Resources.STR_EXT_SYNC, ":SYNC:CONT", ":SYNC:CONTROL"
                        , new ArrayList() {
                            new CSettingValue("OFF",padd3+"OFF"),
                            new CSettingValue("IN",padd3+"IN"),
                            new CSettingValue("OUT",padd3+"OUT"),
                        }, "OFF",null, CSettingItem.ATTRIUTE.NONE, "F")
                     , new CSettingLabelItem(null, new string[]{" "})
                    , new CSettingDemagExec(Properties.Resources.STR_ZERO_ADJ, ":DEMA", ":DEMAG")
                });

                // Captions shared by the harmonics tab's order setting and the a..d slots. Each
                // slot pairs its item selector with an order field inside a CSettingComplexItem.
                string order_title = Properties.Resources.STR_ORDER+"(a～d)";
                string dispCmdIdA =Properties.Resources.STR_DISP +" a";
                string dispCmdIdB =Properties.Resources.STR_DISP +" b";
                string dispCmdIdC =Properties.Resources.STR_DISP +" c";
                string dispCmdIdD =Properties.Resources.STR_DISP +" d";

                //SETTING_HARMONICS
                m_SettingItems[(int)SETTING.HARMONICS].SetItems(new CSettingItem[]{
                    new CSettingListHarmDispMode(
                        Properties.Resources.STR_DISP_MODE,
                        ":DISP:MODE", ":DISPLAY:MODE",
                        disp_mode_list, "NORM",(CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.CH_DATA |CSettingItem.ATTRIUTE.BROADCAST))
                    , new CSettingLabelItem(null, new string[]{" ",Properties.Resources.STR_ORDER," "})
                    ,new CSettingComplexItem(order_title, new CSettingItem[]{null,
                            new CSettingHarmOrder(order_title, ":DISP:HARM:ORD", ":DISPLAY:HARMONIC:ORDER", 1,null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                        },CSettingItem.ATTRIUTE.NONE)
                    ,new CSettingComplexItem(dispCmdIdA, new CSettingItem[]{
                        new CSettingContextMenuItem(
                            Properties.Resources.STR_DISP +" a",
                            ":DISP:HORDS:A:ITEM",":DISPLAY:HORDERSEL:A:ITEM", new ContextMenuStripForDispHarmItemSel[]{
                            CreateDispHarmItemMenu()
                        }, "U1",CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                        ,new CSettingHarmOrder(dispCmdIdA, ":DISP:HORDS:A:ORD", ":DISPLAY:HORDERSEL:A:ORDER", 1,null,CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                        },CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                    ,new CSettingComplexItem(dispCmdIdB, new CSettingItem[]{
                        new CSettingContextMenuItem(
                            Properties.Resources.STR_DISP +" b",
                            ":DISP:HORDS:B:ITEM",":DISPLAY:HORDERSEL:B:ITEM", new ContextMenuStripForDispHarmItemSel[]{
                            CreateDispHarmItemMenu()
                        }, "U1",CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                        ,new CSettingHarmOrder(dispCmdIdB, ":DISP:HORDS:B:ORD", ":DISPLAY:HORDERSEL:B:ORDER", 1,null,CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                        },CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                    ,new CSettingComplexItem(dispCmdIdC, new CSettingItem[]{
                        new CSettingContextMenuItem(
                            Properties.Resources.STR_DISP +" c",
                            ":DISP:HORDS:C:ITEM",":DISPLAY:HORDERSEL:C:ITEM", new ContextMenuStripForDispHarmItemSel[]{
                            CreateDispHarmItemMenu()
                        }, "I1",CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                        ,new CSettingHarmOrder(dispCmdIdC, ":DISP:HORDS:C:ORD", ":DISPLAY:HORDERSEL:C:ORDER", 1,null,CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                        },CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA)
                    ,new CSettingComplexItem(dispCmdIdD, new CSettingItem[]{
                        new CSettingContextMenuItem(
                            Properties.Resources.STR_DISP +" d",
                            ":DISP:HORDS:D:ITEM",":DISPLAY:HORDERSEL:D:ITEM", new ContextMenuStripForDispHarmItemSel[]{
                            CreateDispHarmItemMenu()
                        }, "P1",CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                        ,new CSettingHarmOrder(dispCmdIdD, ":DISP:HORDS:D:ORD", ":DISPLAY:HORDERSEL:D:ORDER", 1,null, CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                    },CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                    ,new CSettingLabelItem(null, new string[]{" "}) //次数範囲設定上限表示用
                    ,new CSettingHarmOrderUpper (Properties.Resources.STR_HARM_ORD_UPPER_LIMIT,
                        ":HARM:ORD:UPP", ":HARMonic:ORDer:UPPer",50,null,CSettingItem.ATTRIUTE.NONE )
                });//SETTING_HARMONICS

                // Passed on as 1 when OptInfo lacks the GPIB flag and as 0 when it has it.
                bool gpib_installed = !OptInfo.HasFlag(OPT_INFO.GPIB); //GPIB設定が禁止されているかどうか
                //SETTING_IF
                m_SettingItems[(int)SETTING.IF].SetItems(new CSettingItem[]{
                    new CSettingListItem(
                        Properties.Resources.STR_CMD_SEPA, ":TRAN:SEP", ":TRANSMIT:SEPARATOR"
                        , new ArrayList() {
                            new CSettingValue("0", "  ;  ("+Properties.Resources.STR_SEMICOLON+")"),
                            new CSettingValue("1", "  ,  ("+ Properties.Resources.STR_COMMA+")")
                        }, "0",null, (CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.BROADCAST | CSettingItem.ATTRIUTE.CM_DATA),"F0")
                    , new CSettingListItem(
                        Properties.Resources.STR_CMD_TERM, ":TRAN:TERM", ":TRANSMIT:TERMINATOR"
                        , new ArrayList() {
                            new CSettingValue("0",padd2a+ "LF"),
                            new CSettingValue("1",padd2a+ "CR+LF"),
                        }, "1",null, (CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.BROADCAST | CSettingItem.ATTRIUTE.CM_DATA),"F0")
                    //RS-232C
                    , new CSettingLabelItem(null, new string[]{" "," "," "," "})
                    , new CSettingLabelItem(string.Empty, new string[]{"RS-232C"})
                    , new CSettingListItem(
                        Properties.Resources.STR_COMM_SPEED, ":RS232C:BAUD", ":RS232:BAUD"
                        , new ArrayList() {
                            new CSettingValue("9600BPS",null),
                            new CSettingValue("38400BPS",null),
                        }, "38400BPS",null, CSettingItem.ATTRIUTE.DISP_ONLY)
                    , new CSettingListItem(
                          Properties.Resources.STR_RS_ANSWER, ":RS232C:ANSW", ":RS232:ANSWER"
                          , new ArrayList() {
                            new CSettingValue("OFF",padd2a+ "OFF"),
                            new CSettingValue("ON", padd2a+"ON"),
                          }, "OFF",null, CSettingItem.ATTRIUTE.DISP_ONLY, "F")
                    //LAN
                    , new CSettingLabelItem(null, new string[]{" "})
                    , new CSettingLabelItem(string.Empty, new string[]{"LAN"})
                    , new CSettingIpAddr(
                        Properties.Resources.STR_LAN_IP_ADDR, ":IP:ADDR", ":IP:ADDRESS", new int[] { 0, 0, 0, 0 }, CSettingItem.ATTRIUTE.DISP_ONLY)
                    , new CSettingIpAddr(
                        Properties.Resources.STR_LAN_IP_MASK, ":IP:SUBN", ":IP:SUBNETMASK", new int[] { 0, 0, 0, 0 }, CSettingItem.ATTRIUTE.DISP_ONLY)
                    , new CSettingIpAddr(
                        Properties.Resources.STR_LAN_IP_GATEWAY, ":IP:DEF", ":IP:DEFAULTGATEWAY", new int[] { 0, 0, 0, 0 }, CSettingItem.ATTRIUTE.DISP_ONLY)
                    //GP-IB
                    , new CSettingLabelItem(null, new string[]{" "})
                    , new CSettingLabelItem(string.Empty, new string[]{"GP-IB"})
                    , new CSettingGpibIf(
                        Properties.Resources.STR_GPIB_IF, "*OPT", "*OPT?", Properties.Resources.STR_NOT_INSTALLED,
                        CSettingItem.ATTRIUTE.DISP_ONLY, gpib_installed?1:0)
                    , new CSettingGpibAddr(
                        Properties.Resources.STR_GPIB_ADDR, ":GPIB:ADDR", ":GPIB:ADDRESS", 1, CSettingItem.ATTRIUTE.DISP_ONLY)
                });
                
                //SETTING_DA
                int da_posible = OptInfo.HasFlag(OPT_INFO.DA_OUTPUT) ? 0:9;
                m_SettingItems[(int)SETTING.AOUT].SetItems(new CSettingItem[]{
                    new CSettingDAoutput(
                        Properties.Resources.STR_DA_OUTPUT, "*OPT", "*OPT?", Properties.Resources.STR_NOT_INSTALLED,
                        CSettingItem.ATTRIUTE.DISP_ONLY,da_posible)
                    , new CSettingListItem(
                        Properties.Resources.STR_DA_SWITCH, ":AOUT:MON", ":AOUT:MONITOR"
                        , new ArrayList() {
                            new CSettingValue("STD",Properties.Resources.STR_DA_ANALOG),
                            new CSettingValue("FAST",Properties.Resources.STR_DA_WAVEFORM)
                        }, "STD",null, (CSettingItem.ATTRIUTE)(CSettingItem.ATTRIUTE.BROADCAST | CSettingItem.ATTRIUTE.DISP_ONLY),"F")
                    , new CSettingLabelItem(Properties.Resources.STR_TERMINAL, new string[]{"1", "2", "3", "sum"})
                    , new CSettingListItem(
                        "U", ":AOUT:ITEM:U{0}", null
                        , new ArrayList() {
                            new CSettingValue("RMS",padd2a + "AC+DC"),
                            new CSettingValue("UMN",padd2a + "AC+DC Umn"),
                            new CSettingValue("DC",padd2a + "DC"),
                            new CSettingValue("AC",padd2a + "AC"),
                            new CSettingValue("FND",padd2a + "FND")
                        }, "RMS",new string[][]{new string[] { "1", "2", "3" }},CSettingItem.ATTRIUTE.BROADCAST | CSettingItem.ATTRIUTE.CH_DATA,"F")
                    , new CSettingListItem(
                        "I", ":AOUT:ITEM:I{0}", null
                        , new ArrayList() {
                            new CSettingValue("RMS",padd2a + "AC+DC"),
                            new CSettingValue("UMN",padd2a + "AC+DC Umn"),
                            new CSettingValue("DC",padd2a + "DC"),
                            new CSettingValue("AC",padd2a + "AC"),
                            new CSettingValue("FND",padd2a + "FND")
                        }, "RMS",new string[][]{new string[] { "1", "2", "3" }},CSettingItem.ATTRIUTE.MODE_COMMON | CSettingItem.ATTRIUTE.CH_DATA,"F")
                    , new CSettingListItem(
                        "P", ":AOUT:ITEM:P{0}", null
                        , new ArrayList() {
                            new CSettingValue("RMS",padd2a + "AC+DC"),
                            new CSettingValue("UMN",padd2a + "AC+DC Umn"),
                            new CSettingValue("DC",padd2a + "DC"),
                            new CSettingValue("AC",padd2a + "AC"),
                            new CSettingValue("FND",padd2a + "FND")
                        }, "RMS",new string[][]{new string[] { "1", "2", "3", "0" }},CSettingItem.ATTRIUTE.BROADCAST | CSettingItem.ATTRIUTE.CH_DATA,"F")
	                //可変出力1について、1～4をまとめて一つの項目に
                    , new CSettingLabelItem(null, new string[]{" "})
                    ,new CSettingContextMenuItem("DA1",":AOUT:ITEM:DA1",null, new ContextMenuStripForDispItemSel[]{
                        CreateDaItemMenu()
                    }, "S1",CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                    ,new CSettingContextMenuItem("DA2",":AOUT:ITEM:DA2",null, new ContextMenuStripForDispItemSel[]{
                        CreateDaItemMenu()
                    }, "S2",CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                    ,new CSettingContextMenuItem("DA3",":AOUT:ITEM:DA3",null, new ContextMenuStripForDispItemSel[]{
                        CreateDaItemMenu()
                    }, "S3",CSettingItem.ATTRIUTE.ALWAYS_ENABLE)
                });
            }
        }
        /// <summary>
        /// The values TYPE1 to TYPE7 must stay in step with GetWiringSetting and
        /// UpdateWiringSetting. The texts only change what the combo box shows.
        /// </summary>
        protected virtual ArrayList CreateWiringSettingList(string list_padding)
        {
            return new ArrayList() {
                                new CSettingValue("TYPE1", list_padding + "1P2W*3"),
                                new CSettingValue("TYPE2", list_padding + "1P3W,1P2W"),
                                new CSettingValue("TYPE3", list_padding + "3P3W,1P2W"),
                                new CSettingValue("TYPE4", list_padding + "3P3W2M"),
                                new CSettingValue("TYPE5", list_padding + "3V3A"),
                                new CSettingValue("TYPE6", list_padding + "3P3W3M"),
                                new CSettingValue("TYPE7", list_padding + "3P4W"),
            };
        }

        /// <summary>
        /// Reads the option reply as comma-separated fields: field 0 equal to "GPIB" sets GPIB, and
        /// field 1 equal to "DA_OUT" sets DA_OUTPUT. For example, "GPIB,DA_OUT" sets both and
        /// "NONE,DA_OUT" sets only DA_OUTPUT. A null reply gives NONE.
        /// </summary>
        public override OPT_INFO GetOptInfo(string opt_resp)
        {
            OPT_INFO rst_opt = OPT_INFO.NONE;
            if (opt_resp != null)
            {

                string[] opt_info = opt_resp.Split(',');
                /////if対応情報取得
                if ((opt_info[0] != null) && (opt_info[0] == "GPIB"))
                {
                    rst_opt |= OPT_INFO.GPIB;
                }
                /////DA対応情報取得
                if ((opt_info[1] != null) && (opt_info[1] == "DA_OUT"))
                {
                    rst_opt |= OPT_INFO.DA_OUTPUT;
                }

            }
            return rst_opt;
        }

        /// <summary>
        /// Fixed numeric limits and digit counts for the settings. Codes not listed here return 0.
        /// </summary>
        public override decimal GetDecimalInfo(DECIMAL_INFO_CODE info, decimal sub_info = 0)
        {
            decimal ret = 0;
            switch (info)
            {
                case DECIMAL_INFO_CODE.VT_KETA:
                    ret = 1;
                    break;
                case DECIMAL_INFO_CODE.VT_MAX:
                    ret = 1000;
                    break;
                case DECIMAL_INFO_CODE.VT_MIN:
                    ret = 0.1m;
                    break;
                // The CT digit count shrinks as the ratio grows: below 10 gives 3, below 100 gives
                // 2 and anything else gives 1. For example, 25 gives 2.
                case DECIMAL_INFO_CODE.CT_KETA:
                    if (sub_info < 10)
                    {
                        ret = 3;
                    }
                    else if (sub_info < 100)
                    {
                        ret = 2;
                    }
                    else
                    {
                        ret = 1;
                    }
                    break;
                case DECIMAL_INFO_CODE.CT_MAX:
                    ret = 1000;
                    break;
                case DECIMAL_INFO_CODE.CT_MIN:
                    ret = 0.001m;
                    break;
                case DECIMAL_INFO_CODE.HARM_ORD_KETA:
                    ret = 0;
                    break;
                case DECIMAL_INFO_CODE.HARM_ORD_MAX:
                    ret = 50;
                    break;
                case DECIMAL_INFO_CODE.HARM_ORD_MIN:
                    ret = 0;
                    break;
                case DECIMAL_INFO_CODE.HARM_ORD_UPPER_MIN:
                    ret = 2;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_KETA:
                    ret = 0;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_MAX:
                    ret = 30;
                    break;
                case DECIMAL_INFO_CODE.GPIB_ADDR_MIN:
                    ret = 0;
                    break;
                case DECIMAL_INFO_CODE.SYNC_DETECT_LEVEL_MAX:
                    ret = 15;
                    break;
                case DECIMAL_INFO_CODE.SYNC_DETECT_LEVEL_MIN:
                    ret = 1;
                    break;
                case DECIMAL_INFO_CODE.INTEG_TIME_H_MAX:
                    ret = 10000;
                    break;
                case DECIMAL_INFO_CODE.INTEG_ALL_ZERO_HOUR:
                    ret = 10000;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns per-channel enable flags for a setting id, read from the current UI controls.
        /// Ids not handled here return null. An exception is logged, and the method returns
        /// whatever array had been created so far.
        /// </summary>
        public override bool[] GetSettingEnable(string setting_id)
        {
            bool[] enable = null;

            try
            {
                // Both the per-channel form with {0} and the plain form are accepted. The lookups
                // below fall back to the plain item when the per-channel one is not found.
                if ((setting_id == ":CURR{0}:RANG")
                    || (setting_id == ":CURR{0}:EXTR")
                    || (setting_id == ":CURR:RANG")
                    || (setting_id == ":CURR:EXTR")
                        )
                {
                    // One flag per displayed channel (m_ChNum), each starting as enabled.
                    enable = new bool[m_ChNum];
                    CSettingCheckBoxItem auto_range = (CSettingCheckBoxItem)SearchSettingItem(":CURR{0}:AUTO");
                    if (auto_range == null)
                    {
                        auto_range = (CSettingCheckBoxItem)SearchSettingItem(":CURR:AUTO");
                    }
                    CSettingListItem current_type = (CSettingListItem)SearchSettingItem(":CURR{0}:TYP");
                    if (current_type == null)
                    {
                        current_type = (CSettingListItem)SearchSettingItem(":CURR:TYP");
                    }

                    for (int ch = 0; ch < m_ChNum; ch++)
                    {
                        enable[ch] = true;
                        if (auto_range != null)
                        {
                            CheckBox action_mode_ctrl = (CheckBox)auto_range.GetSettingControl(ch);
                            if ((action_mode_ctrl != null) && (action_mode_ctrl.Checked))
                            {
                                enable[ch] = false; //自動レンジ中
                            }
                        }
                        if (current_type != null)
                        {
                            ComboBox type_ctrl = (ComboBox)current_type.GetSettingControl(ch);
                            if (type_ctrl != null)
                            {
                                // The fixed current range is disabled whenever a sensor type other
                                // than OFF is selected, and the sensor range is disabled when the
                                // type is OFF. So, unless auto-range disables both, exactly one of
                                // the two is enabled per channel.
                                if ((setting_id == ":CURR{0}:RANG") || (setting_id == ":CURR:RANG"))
                                {
                                    if ((string)type_ctrl.SelectedValue != "OFF")
                                    {
                                        enable[ch] = false; //クランプon
                                    }
                                }
                                else if ((setting_id == ":CURR{0}:EXTR") || (setting_id == ":CURR{0}:EXTR")
                                    || (setting_id == ":CURR:EXTR") || (setting_id == ":CURR:EXTR"))
                                {
                                    if ((string)type_ctrl.SelectedValue == "OFF")
                                    {
                                        enable[ch] = false; //クランプonではない
                                    }
                                }
                            }
                        }
                    }

                }
                else if ((setting_id == ":VOLT{0}:RANG") || (setting_id == ":VOLT{0}:EXTR")
                    || (setting_id == ":VOLT:RANG") || (setting_id == ":VOLT:EXTR")
                    )
                {
                    // Voltage ranges depend only on the auto-range check box.
                    enable = new bool[m_ChNum];
                    CSettingCheckBoxItem auto_range = (CSettingCheckBoxItem)SearchSettingItem(":VOLT{0}:AUTO");
                    if (auto_range == null)
                    {
                        auto_range = (CSettingCheckBoxItem)SearchSettingItem(":VOLT:AUTO");
                    }
                    for (int ch = 0; ch < m_ChNum; ch++)
                    {
                        enable[ch] = true;
                        if (auto_range != null)
                        {
                            CheckBox action_mode_ctrl = (CheckBox)auto_range.GetSettingControl(ch);
                            if ((action_mode_ctrl != null) && (action_mode_ctrl.Checked))
                            {
                                enable[ch] = false; //自動レンジ中
                            }
                        }
                    }

                }
                else if (setting_id == ":DISP:NORM:A")
                {
                    // Enabled only when the remembered display mode is "NORM". If no display mode
                    // item exists, only the remembered value decides.
                    enable = new bool[] { false };
                    CSettingListItem disp_mode = (CSettingListItem)SearchSettingItem(":DISP:MODE");
                    if (disp_mode != null)
                    {
                        enable[0] = false;
                        ComboBox disp_mode_ctrl = (ComboBox)disp_mode.GetSettingControl(0);
                        // The first call adopts the combo box value. Later calls push the
                        // remembered value back into the combo box when the two differ, so this
                        // query also changes the UI.
                        if (string.IsNullOrWhiteSpace(m_DispModeString))
                        {
                            m_DispModeString = (string)disp_mode_ctrl.SelectedValue;
                        }
                        if (m_DispModeString != (string)disp_mode_ctrl.SelectedValue)
                        {
                            disp_mode_ctrl.SelectedValue = m_DispModeString;
                        }
                    }
                    if (m_DispModeString == "NORM")
                    {
                        enable[0] = true;
                    }
                }
                else if (setting_id == ":DISP:HARM:ORD")
                {
                    // Enabled for the HRMS and HCON modes, and left true when the harmonics tab's
                    // display mode item is not found. A remembered mode overrides the combo box
                    // here as well.
                    enable = new bool[] { true };
                    CSettingListItem disp_mode = (CSettingListItem)SearchSettingItem(":DISP:MODE", m_HarmSettingGrpNo);
                    if (disp_mode != null)
                    {
                        enable[0] = false;
                        ComboBox disp_mode_ctrl = (ComboBox)disp_mode.GetSettingControl(0);
                        if (!string.IsNullOrEmpty(m_DispModeString) && (m_DispModeString != (string)disp_mode_ctrl.SelectedValue))
                        {
                            disp_mode_ctrl.SelectedValue = m_DispModeString;
                        }
                        string disp_mode_string = (string)disp_mode_ctrl.SelectedValue;
                        if ((disp_mode_string == "HRMS") || (disp_mode_string == "HCON"))
                        {
                            enable[0] = true;
                        }
                    }
                }

                else if ((setting_id == ":DISP:HORDS:A:ITEM") || (setting_id == ":DISP:HORDS:A:ORD"))
                {
                    // The selectors for slot a are enabled only in the HOSRMS and HOSCON modes.
                    enable = new bool[] { true };
                    CSettingListItem disp_mode = (CSettingListItem)SearchSettingItem(":DISP:MODE", m_HarmSettingGrpNo);
                    if (disp_mode != null)
                    {
                        enable[0] = false;
                        string disp_mode_string = (string)((ComboBox)disp_mode.GetSettingControl(0)).SelectedValue;
                        if ((disp_mode_string == "HOSRMS") || (disp_mode_string == "HOSCON"))
                        {
                            enable[0] = true;
                        }
                    }
                }
                else if ((setting_id == ":DISP:HORDS:B:ITEM") || (setting_id == ":DISP:HORDS:B:ORD"))
                {
                    enable = new bool[] { true };
                    CSettingListItem disp_mode = (CSettingListItem)SearchSettingItem(":DISP:MODE", m_HarmSettingGrpNo);
                    if (disp_mode != null)
                    {
                        enable[0] = false;
                        string disp_mode_string = (string)((ComboBox)disp_mode.GetSettingControl(0)).SelectedValue;
                        // Slot b's item is enabled in every mode except NORM, and its order only
                        // in HOSRMS and HOSCON. Slots c and d have no case here and get null.
                        if (setting_id == ":DISP:HORDS:B:ITEM")
                        {
                            if (disp_mode_string != "NORM")
                            {
                                enable[0] = true;
                            }
                        }
                        else if ((setting_id == ":DISP:HORDS:B:ORD"))
                        {
                            if ((disp_mode_string == "HOSRMS") || (disp_mode_string == "HOSCON"))
                            {
                                enable[0] = true;
                            }
                        }
                    }
                }
                else if (setting_id == ":AOUT:ITEM:U{0}")
                {
                    // The U items for inputs 1 to 3 are disabled when the monitor mode is "FAST".
                    // A missing monitor item throws; the exception is logged and null is returned.
                    string dam_mode_cmd_str = ":AOUT:MON";
                        string dam_mode_string = (string)((ComboBox)((CSettingListItem)SearchSettingItem(dam_mode_cmd_str)).GetSettingControl(0)).SelectedValue;
                        enable = new bool[3] {true,true,true};
                        bool can_set_item = (dam_mode_string != "FAST");
                        for (int ch = 0; ch < enable.GetLength(0); ch++)
                        {
                            enable[ch] = can_set_item;
                        }

                }      

        }
            catch (Exception e)
            {
                System.Console.WriteLine("PW3337.GetSettingEnable: err: {0}", e);
            }

            return enable;
        }

        /// <summary>
        /// Only HARM_DISP_ORD_COMMON is decided here, and it is true only for HRMS and HCON. Every
        /// other kind returns true.
        /// </summary>
        public override bool GetBinaryInfo(string kind_string, string condition_string = null)
        {
            bool enable = true;
            if (kind_string == "HARM_DISP_ORD_COMMON")
            {
                if ((condition_string == "HRMS") || (condition_string == "HCON"))
                {
                    enable = true;
                }
                else
                {
                    enable = false;
                }
            }
            return enable;
        }

        /***********************
        * 波形表示関係
        ***********************/

        public override void  InisializeInstWaveData()
        {
            // -1 means all points, matching the "All" entry of the point list below.
            int WavePointNumForDrawDefault = -1;
            string v_wave_label = "{F3}V";
            string a_wave_label ="{F3}A";
            string v_unit = "V";
            string a_unit = "A";
            // The charts are created only once. On later calls only the selection lists and
            // display settings below are reset.
            if (m_InstWave == null)
            {
                // Three rows are allocated, but only the VOLTAGE and CURRENT rows are filled. An
                // input count outside 1 to 3 leaves both rows null.
                ChartElement[][] chart_elements = new ChartElement[3][];
                if (m_InputChNum == 3)
                {
                    chart_elements[(int)ITEM_TYPE.VOLTAGE] = new ChartElement[]{
                        new ChartElement("CH1", System.Drawing.Color.Blue, v_wave_label, v_unit)
                        , new ChartElement("CH2", System.Drawing.Color.Orange, v_wave_label, v_unit)
                        , new ChartElement("CH3", System.Drawing.Color.OrangeRed, v_wave_label, v_unit)
                    };

                    chart_elements[(int)ITEM_TYPE.CURRENT] = new ChartElement[]{
                         new ChartElement("CH1", System.Drawing.Color.Blue, a_wave_label, a_unit)
                        , new ChartElement("CH2", System.Drawing.Color.Orange, a_wave_label, a_unit)
                        , new ChartElement("CH3", System.Drawing.Color.OrangeRed, a_wave_label, a_unit)
                    };
                }
                else if (m_InputChNum == 2)
                {
                    chart_elements[(int)ITEM_TYPE.VOLTAGE] = new ChartElement[]{
                        new ChartElement("CH1", System.Drawing.Color.Blue, v_wave_label, v_unit)
                        , new ChartElement("CH2", System.Drawing.Color.Orange, v_wave_label, v_unit)
                    };

                    chart_elements[(int)ITEM_TYPE.CURRENT] = new ChartElement[]{
                         new ChartElement("CH1", System.Drawing.Color.Blue, a_wave_label, a_unit)
                        , new ChartElement("CH2", System.Drawing.Color.Orange, a_wave_label, a_unit)
                    };

                }
                else if (m_InputChNum == 1)
                {
                    chart_elements[(int)ITEM_TYPE.VOLTAGE] = new ChartElement[]{
                        new ChartElement("CH1", System.Drawing.Color.Blue, v_wave_label, v_unit)
                    };

                    chart_elements[(int)ITEM_TYPE.CURRENT] = new ChartElement[]{
                         new ChartElement("CH1", System.Drawing.Color.Blue, a_wave_label, a_unit)
                    };
                }
                m_InstWave = new InstWave(WavePointNumForDrawDefault, chart_elements);



            }
            // The last entry, -1, selects every point and matches WavePointNumForDrawDefault.
            m_InstWave.m_PointNumList = new ArrayList()
            {
                new ChartPointNum(1000),
                new ChartPointNum(2000),
                new ChartPointNum(5000),
                new ChartPointNum(10000),
                new ChartPointNum(-1,"All")
            };
            m_InstWave.WavePointNumForDisp = WavePointNumForDrawDefault;
            m_InstWave.m_LabelFormatX = "{0:F2}ms";
            // Each stored value is the inverse of the factor shown: 0.1 shows as "x10" and 2 as
            // "x1/2".
            m_InstWave.m_AxisDispXMagList = new System.Collections.ArrayList()
            {
                new CSettingValue(1m/10m,"x10","F"),
                new CSettingValue(2m/10m,"x5","F"),
                new CSettingValue(5m/10m,"x2","F"),
                new CSettingValue(1,"x1","F"),
                new CSettingValue(2,"x1/2","F"),
                new CSettingValue(5,"x1/5","F"),
                new CSettingValue(10,"x1/10","F"),
            };

            m_InstWave.m_AxisDispYMagList = new System.Collections.ArrayList()
            {
                new CSettingValue(1,"x1","F"),
                new CSettingValue(2,"x1/2","F"),
                new CSettingValue(3,"x1/3","F"),
            };
        }

        /// <summary>
        /// Only the chunked download is used. It runs when WaveDataCondition allows it; otherwise
        /// the method returns false.
        /// </summary>
        public override bool UpdateWaveformData()
        {
            bool OK = false;
            if (WaveDataCondition)
            {
                OK = UpdateWaveformData_Split();
            }
            return OK;
        }


        /// <summary>
        /// Alternative download that reads one reply: a 16-byte fixed part, a 208-byte header, and
        /// then the samples of each wave in turn.
        /// </summary>
        protected bool UpdateWaveformData_Batch() {
            const int wave_data_fixed_part_size = 16;
            const int wave_data_info_part_size = 208;
            bool OK = false;
            try
            {
                if (m_InstWave.m_UpdateRequest)
                {

                    // The range values scale the samples in SetData. They are read before the
                    // download and may send their own queries.
                    double rate_volt = GetRangeValue(RANGE_TYPE.U);
                    double rate_curr = GetRangeValue(RANGE_TYPE.I);

                    int read_size = 0;
                    if (WaveDataCondition)
                    {
                        if (SendCommand(":DOWNload:WAVE?") > 0)
                        {
                            OK = true;
                            byte[] wave_fixed_part = RecieveData(wave_data_fixed_part_size);
                            read_size += wave_fixed_part.GetLength(0);
                            int cmd_dliv_pos = 0;
                            int cmd_dliv_size = 8;

                            // The fixed part holds 8 ASCII characters at offset 0 and a
                            // 7-character size text at offset 9.
                            string answ_fixed_str = System.Text.Encoding.ASCII.GetString(wave_fixed_part, cmd_dliv_pos, cmd_dliv_size);

                            int body_size_pos = cmd_dliv_pos + cmd_dliv_size + 1;
                            int body_size_size = 7;
                            string size_str = System.Text.Encoding.ASCII.GetString(wave_fixed_part, body_size_pos, body_size_size);

                            byte[] wave_info_buffer = RecieveData(wave_data_info_part_size);
                            read_size += wave_info_buffer.GetLength(0);

                            if (m_WaveDataNative == null)
                            {
                                m_WaveDataNative = new WAVE_DATA_NATIVE();
                            }
                            Console.WriteLine("PW3337.UpdateWaveformData: read binary_info: size={0}", wave_info_buffer.GetLength(0));
                            m_WaveDataNative.ReadBinaryInfoPart(wave_info_buffer);

                            int wave_info_cm_size = 0;
                            // For up to four waves, the last 16 bytes of the header (offsets 192
                            // to 207) belong to the first wave's samples. That wave therefore
                            // reads 16 bytes fewer and gets those bytes copied in front.
                            if (m_WaveDataNative.m_ChNum <= 4)
                            {
                                wave_info_cm_size = 16;
                            }

                            for (int wave_index = 0; wave_index < m_WaveDataNative.m_ChNum; wave_index++)
                            {
                                // Samples take 2 bytes each, and the point count is padded up to a
                                // multiple of 8. For example, 1001 points read 1008 * 2 = 2016
                                // bytes, or 2000 bytes for the first wave when 16 come from the
                                // header.
                                int wave_data_size = ((m_WaveDataNative.m_PointNumber[wave_index] + 7) / 8) * 8 * 2 - wave_info_cm_size;
                                Console.WriteLine("PW3337.UpdateWaveformData: read start: wave_index:{0}  size:{1}", wave_index, wave_data_size);
                                byte[] wave_data_byte = RecieveData(wave_data_size);
                                read_size += wave_data_byte.GetLength(0);

                                if (wave_data_byte.Length < wave_data_size)
                                {
                                    Console.WriteLine("PW3337.UpdateWaveformData: read_err: wave_index:{0}  rest:{1}", wave_index, wave_data_size);
                                    OK = false;
                                    break;
                                }
                                if (wave_info_cm_size > 0)
                                {
                                    byte[] wave_data_byte_add = wave_data_byte;
                                    wave_data_byte = new Byte[wave_info_cm_size + wave_data_size];
                                    int add_size = 192;
                                    // Copies the header tail to the start of the new buffer; the
                                    // received samples follow it.
                                    Array.Copy(wave_info_buffer, add_size, wave_data_byte, 0, wave_info_cm_size);

                                    Array.Copy(wave_data_byte_add, 0, wave_data_byte, wave_info_cm_size, wave_data_size);
                                }

                                m_WaveDataNative.ReadWaveData(wave_index, wave_data_byte);
                                wave_info_cm_size = 0; //最初の１回のみ
                            }

                            if (OK)
                            {
                                m_InstWave.SampligRate = 1 / m_WaveDataNative.m_SamplingSpeed * 1000;
                                int ch_num = m_InputChNum;
                                int chart_index_v = 0;
                                int chart_index_a = 1;
                                for (int ch = 0; ch < ch_num; ch++)
                                {
                                    // Waves alternate per input: index 2*ch is the voltage wave
                                    // and 2*ch+1 the current wave.
                                    int wave_index = ch * 2;
                                    string label = m_WaveDataNative.m_Label[wave_index];
                                    float rate = m_WaveDataNative.m_Rate[wave_index];
                                    short[] data = m_WaveDataNative.m_WaveData[wave_index];
                                    m_InstWave.m_ChartElements[chart_index_v][ch].SetData(label, rate, data, m_InstWave.SampligRate, rate_volt);
                                    wave_index = ch * 2 + 1;
                                    label = m_WaveDataNative.m_Label[wave_index];
                                    rate = m_WaveDataNative.m_Rate[wave_index];
                                    data = m_WaveDataNative.m_WaveData[wave_index];
                                    m_InstWave.m_ChartElements[chart_index_a][ch].SetData(label, rate, data, m_InstWave.SampligRate, rate_curr);
                                }
                            }

                        }
                    }

                    // Cleared after any attempt that does not throw, even a failed one. An
                    // exception leaves the request set, so the next call tries again.
                    m_InstWave.m_UpdateRequest = false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("PW3337.UpdateWaveformData: err: {0}", e);
            }

            return OK;

        }

 
        /// <summary>
        /// Chunked download. It holds the instrument, then for each wave reads a 48-byte info block
        /// and fetches the samples in pieces no larger than that wave's output limit. Finally it
        /// hands the voltage and current waves to the charts. It stops at the first failed send or
        /// short read and returns false.
        /// </summary>
        protected bool UpdateWaveformData_Split()
        {

            bool OK = false;
            try
            {
                if (m_InstWave.m_UpdateRequest)
                {
                    double rate_volt = GetRangeValue(RANGE_TYPE.U);
                    double rate_curr = GetRangeValue(RANGE_TYPE.I);

                    int read_size = 0;
                    if (WaveDataCondition)
                    {
                        // The first use sets two waves per input, six for three inputs. Later
                        // calls reuse that count.
                        if (m_WaveDataNative == null)
                        {
                            m_WaveDataNative = new WAVE_DATA_NATIVE();
                            m_WaveDataNative.m_ChNum = m_InputChNum * 2;
                        }
                        // Puts the instrument on hold before the waves are read. The result of the
                        // send is not checked.
                        SendCommand(":HOLD ON");
                        for (int ch = 0; ch < m_WaveDataNative.m_ChNum; ch++)
                        {
                            // Wave numbers in the commands start at 1.
                            string cmd = ":DOWNload:WAVE:INF:CH" + (ch + 1).ToString() + "?";


                            if (SendCommand(cmd) > 0)
                            {
                                OK = true;
                                int info_size = 48;
                                byte[] wave_info_buffer = RecieveData(info_size);
                                read_size += wave_info_buffer.GetLength(0);
                                m_WaveDataNative.ReadWaveInfo(ch, wave_info_buffer);
                                // With more than one input, once wave 0 reports any points, each
                                // wave's count is set to 9000, whatever its header says.
                                if ((m_InputChNum > 1) && (m_WaveDataNative.m_PointNumber[0] > 0))
                                {
                                    m_WaveDataNative.m_PointNumber[ch] = 9000;
                                }
                            }
                            else
                            {
                                OK = false;
                                break;
                            }
                            // Example: 9000 points with an output limit of 4000 give requests at 0
                            // for 4000, at 4000 for 4000 and at 8000 for 1000.
                            int rest_pointf = m_WaveDataNative.m_PointNumber[ch];

                            int wave_output_num_limit = m_WaveDataNative.m_OutputNumLimit[ch];
                            int wave_output_pos = 0;
                            while (rest_pointf > 0)
                            {
                                wave_output_num_limit = Math.Min(rest_pointf, wave_output_num_limit);
                                cmd = ":DOWNload:WAVE:DATA:CH"
                                            + (ch + 1).ToString()
                                            + "? " + wave_output_pos.ToString()
                                            + "," + wave_output_num_limit.ToString();

                                if (SendCommand(cmd) > 0)
                                {
                                    OK = true;
                                    // Two bytes per sample.
                                    int wave_data_size = wave_output_num_limit * 2;

                                    byte[] wave_data_byte = RecieveData(wave_data_size);
                                    // A short read ends the chunk loop with OK false, and the
                                    // check below then stops the wave loop.
                                    if (wave_data_byte.Length < wave_data_size)
                                    {
                                        Console.WriteLine("PW3335.UpdateWaveformData: read_err: wave_index:{0}  rest:{1}", ch, wave_data_size);
                                        OK = false;
                                        break;
                                    }

                                    // start_pos places the chunk. The sample array is allocated
                                    // only for the chunk at position 0, so each wave's first
                                    // request must start at 0.
                                    m_WaveDataNative.ReadWaveData(ch, wave_data_byte, wave_output_pos);

                                    wave_output_pos += wave_output_num_limit;
                                    rest_pointf -= wave_output_num_limit;

                                }
                                else
                                {
                                    OK = false;
                                    break;
                                }
                            }
                            Console.WriteLine("PW3335.UpdateWaveformData: read wave_data fin({0})", ch);
                            if (!OK)
                            {
                                break;
                            }
                        }

                        if (OK)
                        {
                            int wave_point_num = m_InstWave.WavePointNumForDisp;
                            // The reciprocal of m_SamplingSpeed times 1000, using the value from
                            // the last info block read. For example, 0.5 gives 2000.
                            m_InstWave.SampligRate = 1 / m_WaveDataNative.m_SamplingSpeed * 1000;
                            int ch_num = m_InputChNum;
                            int chart_index_v = (int)ITEM_TYPE.VOLTAGE;
                            int chart_index_a = (int)ITEM_TYPE.CURRENT;
                            for (int ch = 0; ch < ch_num; ch++)
                            {
                                int wave_index = ch * 2;
                                string label = m_WaveDataNative.m_Label[wave_index];
                                float rate = m_WaveDataNative.m_Rate[wave_index];
                                short[] data = m_WaveDataNative.m_WaveData[wave_index];
                                // This SetData overload also takes the number of points to
                                // display.
                                m_InstWave.m_ChartElements[chart_index_v][ch].SetData(label, rate, data, rate_volt, m_InstWave.SampligRate, wave_point_num);
                                wave_index = ch * 2 + 1;
                                label = m_WaveDataNative.m_Label[wave_index];
                                rate = m_WaveDataNative.m_Rate[wave_index];
                                data = m_WaveDataNative.m_WaveData[wave_index];
                                m_InstWave.m_ChartElements[chart_index_a][ch].SetData(label, rate, data, rate_curr, m_InstWave.SampligRate, wave_point_num);
                            }
                        }


                    }

                    // Cleared after any attempt that does not throw, whether it succeeded or not.
                    m_InstWave.m_UpdateRequest = false;
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("PW3335.UpdateWaveformData: err: {0}", e);
            }

            return OK;
        }

        /// <summary>
        /// Hands the current waveform object itself, not a copy, to the CSV field.
        /// </summary>
        public override bool MakeWaveformDataforCSVOut()
        {
            bool OK = false;
            try
            {
                m_InstWaveforCSVOut = m_InstWave;
            }
            catch (Exception e)
            {
                Console.WriteLine("PW3335.MakeWaveformDataforCSVOut: err: {0}", e);
            }

            return OK;
        }

        /// <summary>
        /// Returns the scaled range for an input. It uses the values cached by UpdateMeasValue when
        /// m_MeasQRangeEnable is set, and a query otherwise. An empty reply or a parse error leaves
        /// 0.
        /// </summary>
        public override double GetRangeValue(RANGE_TYPE type, int ch = 0)
        {
            double value = 0;
            // Whether the link was open on entry decides the Close in the finally block.
            bool con = m_Opened;
            try
            {
                System.Console.WriteLine("CPW3337.GetRangeValue(): start");
                if (m_MeasQRangeEnable)
                {
                    // A negative channel falls back to input 0 on the cached path.
                    if (ch < 0)
                    {
                        ch = 0;
                    }
                    switch (type)
                    {
                        case RANGE_TYPE.U: value = m_URangeValueFromMeasQ[ch]; break;
                        case RANGE_TYPE.I: value = m_IRangeValueFromMeasQ[ch]; break;
                    }
                }
                else
                {
                    string command = string.Empty;
                    string resp;
                    string ch_str = string.Empty;
                    // On the query path, a channel outside the input range gives an empty number,
                    // so the command is sent without one, as in ":VOLT:RANGE?".
                    if ((ch >= 0) && (ch < m_InputChNum))
                    {
                        ch_str = (ch + 1).ToString();
                    }
                    if (!con) Open();
                    switch (type)
                    {
                        case RANGE_TYPE.U:
                            // The voltage result is the range times the VT value. For example, the
                            // reply "300;2" gives 600.
                            command = string.Format(":VOLT{0}:RANGE?;:SCALE{0}:VT?", ch_str);
                            break;
                        case RANGE_TYPE.I:
                            // The current reply fields are the sensor type, the range, the
                            // external range and the CT value.
                            command = string.Format(":CURR{0}:TYPE?;RANGE?;EXTR?;:SCALE{0}:CT?", ch_str);
                            break;
                    }
                    resp = ExecQuery(command);
                    if (!String.IsNullOrWhiteSpace(resp))
                    {
                        string[] range_o_vt_c = resp.Split(';');
                        switch (type)
                        {
                            case RANGE_TYPE.U:
                                value = NumStringUtility.ParseDoubleByInvariantCulture(range_o_vt_c[0], NumberStyles.Float | NumberStyles.AllowThousands)
                                    * NumStringUtility.ParseDoubleByInvariantCulture(range_o_vt_c[1], NumberStyles.Float | NumberStyles.AllowThousands);
                                break;
                            case RANGE_TYPE.I:
                                // With the sensor type OFF the range field is used; otherwise the
                                // external range is used with its "C" removed, so "C20" gives 20.
                                // The result is then multiplied by the CT value, so
                                // "TYPE1;20;C50;2" gives 100.
                                if (range_o_vt_c[0] == "OFF")
                                {
                                    value = NumStringUtility.ParseDoubleByInvariantCulture(range_o_vt_c[1], NumberStyles.Float | NumberStyles.AllowThousands);
                                }
                                else
                                {
                                    value = NumStringUtility.ParseDoubleByInvariantCulture(range_o_vt_c[2].Replace("C", ""), NumberStyles.Float | NumberStyles.AllowThousands);
                                }
                                value *= NumStringUtility.ParseDoubleByInvariantCulture(range_o_vt_c[3], NumberStyles.Float | NumberStyles.AllowThousands);
                                break;
                        }

                    }
                }

            }
            catch (Exception e)
            {
                System.Console.WriteLine("CMeasItem3336_37.GetRangeValue: {0}", e.Message);
            }
            finally
            {
                // Closes the link only if it was closed on entry.
                if (!con) Close();
            }

            return value;
        }



        /// <summary>
        /// 設定タブ (index of m_SettingItems)
        /// </summary>
        protected enum SETTING
        {
            /// <summary>
            /// Tab indices into m_SettingItems, in the order in which BuildSettingItems creates the
            /// tabs.
            /// </summary>
            INPUT = 0,
            DISP,
            MEAS,
            HARMONICS,
            IF,
            AOUT,
        }

        /// <summary>
        /// 波形チャートの行 (m_InstWave.m_ChartElements)
        /// </summary>
        protected enum ITEM_TYPE
        {
            /// <summary>
            /// Row indices into m_InstWave.m_ChartElements.
            /// </summary>
            VOLTAGE = (int)InstWave.WAVE_TYPE_INDEX.Volt,
            CURRENT = (int)InstWave.WAVE_TYPE_INDEX.Current,
        }

        public enum ITEM_GRP_PW333x
        {
            /// <summary>
            /// Group indices into m_MeasItems. They must follow the group order of
            /// BuildMeasItemData.
            /// </summary>
            U = 0,
            I = 1,
            P = 2,
            INTEG = 3,
            HARM = 4,
            ETC = 5,
            /// <summary>
            /// NUM counts the groups, ETC included.
            /// </summary>
            NUM = 6
        }
        /// <summary>
        /// Decoded waveform header and samples for up to eight waves. Multi-byte values arrive in
        /// the opposite byte order to the host's and are reversed by ConvertBytesEndian before
        /// BitConverter reads them.
        /// </summary>
        protected class WAVE_DATA_NATIVE
        {
            /// <summary>
            /// Shared by all waves. Each info block read overwrites it, so the value from the last
            /// block is the one used.
            /// </summary>
            public float m_SamplingSpeed = 0;
            public int m_ChNum = 0;
            /// <summary>
            /// The instance arrays are sized from the static m_IncludeChNum declared below. Static
            /// fields are initialised before any instance is created, so every array has eight
            /// entries.
            /// </summary>
            public int[] m_WaveID = new int[m_IncludeChNum];
            public char[][][] m_Reserved = new char[m_IncludeChNum][][];
            public int[] m_PointNumber = new int[m_IncludeChNum];
            public int[] m_OutputNumLimit = new int[m_IncludeChNum];
            public string[] m_Label = new string[m_IncludeChNum];
            public float[] m_Rate = new float[m_IncludeChNum];
            public short[][] m_WaveData = new short[m_IncludeChNum][];
            public static int m_IncludeChNum = 8;

            /// <summary>
            /// Offsets in the 208-byte header: point counts at 16, 16-byte labels at 48, float
            /// rates at 176 and samples from 208. The value 16 is also reused below as the label
            /// width.
            /// </summary>
            public const int POS_CH1_DATA_POINT_NUM = 16;
            private const int POS_CH1_DATA_LABEL = 48;
            private const int POS_CH1_DATA_RATE = 176;
            private const int POS_CH1_DATA_WAVE = 208;
            /// <summary>
            /// Parses the batch header: a sampling value at offset 0, the wave count at 4, 8
            /// reserved bytes at 8, and then eight point counts, labels and rates. An exception is
            /// logged, and the method still returns true.
            /// </summary>
            public bool ReadBinaryInfoPart(byte[] binary_data_fixed_part)
            {
                bool OK = true;
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadBinaryInfoPart: start!");
                try
                {
                    byte[] single_buff;
                    int buff_size;
                    /////サンプリング周期
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(binary_data_fixed_part, 0, single_buff, 0, buff_size);
                    byte[] single_data = ConvertBytesEndian(single_buff);
                    m_SamplingSpeed = BitConverter.ToSingle(single_data, 0);


                    //////// chNum
                    single_buff = new byte[buff_size];
                    Array.Copy(binary_data_fixed_part, 4, single_buff, 0, buff_size);
                    single_data = ConvertBytesEndian(single_buff);
                    m_ChNum = BitConverter.ToInt32(single_data, 0);
                    ////// 予約
                    m_Reserved[0] = new char[1][];
                    m_Reserved[0][0] = new char[8];
                    // The reserved bytes are kept as chars, one char per byte.
                    Array.Copy(binary_data_fixed_part, 8, m_Reserved[0][0], 0, 8);
                    ////// 　測定点数
                    buff_size = 4;//int
                    single_buff = new byte[buff_size];
                    // All eight slots are read, whatever m_ChNum says.
                    for (int ch = 0; ch < m_IncludeChNum; ch++)
                    {
                        Array.Copy(binary_data_fixed_part, POS_CH1_DATA_POINT_NUM + (ch * buff_size), single_buff, 0, buff_size);
                        single_data = ConvertBytesEndian(single_buff);
                        m_PointNumber[ch] = BitConverter.ToInt32(single_data, 0);
                    }

                    ///// ラベル 
                    buff_size = POS_CH1_DATA_POINT_NUM;
                    single_buff = new byte[buff_size];
                    for (int ch = 0; ch < m_IncludeChNum; ch++)
                    {
                        Array.Copy(binary_data_fixed_part, POS_CH1_DATA_LABEL + (ch * buff_size), single_buff, 0, buff_size);
                        // Spaces are removed from labels, so "U1" padded with spaces to 16 bytes
                        // becomes "U1".
                        m_Label[ch] = System.Text.Encoding.ASCII.GetString(single_buff, 0, buff_size).Replace(" ", "");
                    }

                    //////単位量
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    for (int ch = 0; ch < m_IncludeChNum; ch++)
                    {
                        buff_size = 4;
                        Array.Copy(binary_data_fixed_part, POS_CH1_DATA_RATE + (ch * buff_size), single_buff, 0, buff_size);
                        single_data = ConvertBytesEndian(single_buff);
                        m_Rate[ch] = BitConverter.ToSingle(single_data, 0);
                    }



                }
                catch (Exception e)
                {
                    Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadBinaryInfoPart: err: {0}", e);
                }
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadBinaryInfoPart: finish!");

                return OK;

            }
            /// <summary>
            /// Parses one 48-byte info block, with pos advancing through it: label (16 bytes), wave
            /// id, point count, output limit, 4 reserved bytes, sampling value, rate and 8 reserved
            /// bytes. An exception is logged, and the method still returns true.
            /// </summary>
            public bool ReadWaveInfo(int wave_index, byte[] wave_info_byte)
            {
                bool OK = true;
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveInfo(id={0}): start! ", wave_index);
                try
                {
                    byte[] single_buff;
                    int pos = 0;
                    int buff_size;

                    ///// ラベル
                    buff_size = POS_CH1_DATA_POINT_NUM;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    m_Label[wave_index] = System.Text.Encoding.ASCII.GetString(single_buff, 0, buff_size).Replace(" ", "");

                    /////波形識別子
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    byte[] single_data = ConvertBytesEndian(single_buff);
                    // Every 4-byte field is copied out and byte-reversed before BitConverter reads
                    // it.
                    m_WaveID[wave_index] = BitConverter.ToInt32(single_data, 0);
                    /////　測定点数
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    single_data = ConvertBytesEndian(single_buff);
                    m_PointNumber[wave_index] = BitConverter.ToInt32(single_data, 0);
                    /////　出力測定点数上限
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    single_data = ConvertBytesEndian(single_buff);
                    // Most points one data request may return. UpdateWaveformData_Split sizes its
                    // chunks by this value, so it needs to be above 0 for the download to make
                    // progress.
                    m_OutputNumLimit[wave_index] = BitConverter.ToInt32(single_data, 0);
                    /////　予約
                    buff_size = 4;
                    m_Reserved[wave_index] = new char[2][];
                    m_Reserved[wave_index][0] = new char[buff_size];
                    Array.Copy(wave_info_byte, pos, m_Reserved[wave_index][0], 0, buff_size);
                    pos += buff_size;

                    //サンプリング周期
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    single_data = ConvertBytesEndian(single_buff);
                    // Written to the shared field, so the last wave read sets the sampling value
                    // for all waves.
                    m_SamplingSpeed = BitConverter.ToSingle(single_data, 0);

                    //目盛あたりの単位量
                    buff_size = 4;
                    single_buff = new byte[buff_size];
                    Array.Copy(wave_info_byte, pos, single_buff, 0, buff_size);
                    pos += buff_size;
                    single_data = ConvertBytesEndian(single_buff);
                    m_Rate[wave_index] = BitConverter.ToSingle(single_data, 0);

                    /////　予約
                    buff_size = 8;
                    m_Reserved[wave_index][1] = new char[buff_size];
                    Array.Copy(wave_info_byte, pos, m_Reserved[wave_index][1], 0, buff_size);
                }
                catch (Exception e)
                {
                    Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveInfo: err: {0}", e);
                }
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveInfo(id={0}): finish!", wave_index);

                return OK;

            }

            /// <summary>
            /// Decodes 2-byte signed samples into m_WaveData[wave_index], starting at start_pos. It
            /// returns false only when an exception is caught, for example when a later chunk
            /// arrives before the array has been allocated.
            /// </summary>
            public bool ReadWaveData(int wave_index, byte[] wave_data_byte, int start_pos = 0)
            {
                bool OK = true;
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveData(id={0}): start! ", wave_index);
                try
                {
                    /////   波形データ
                    byte[] single_buff = new byte[2];
                    int buff_size = 2;

                    // Writes no more samples than the bytes hold or the points left. For example,
                    // 4000 bytes at start 8000 of 9000 points write 1000 samples.
                    int wave_point_num = Math.Min(wave_data_byte.GetLength(0) / buff_size,
                        m_PointNumber[wave_index] - start_pos);
                    byte[] single_data;
                    if (start_pos == 0)
                    {
                        // The array holds at least the reported point count, or more if the first
                        // chunk is longer.
                        int wave_size = Math.Max(wave_data_byte.GetLength(0) / buff_size, m_PointNumber[wave_index]);
                        m_WaveData[wave_index] = new short[wave_size];
                    }
                    single_data = null;
                    for (int p = 0; p < wave_point_num; p++)
                    {
                        Array.Copy(wave_data_byte, p * buff_size, single_buff, 0, buff_size);
                        single_data = ConvertBytesEndian(single_buff);
                        // Each 2-byte sample is reversed and read as a signed 16-bit value at its
                        // absolute position.
                        m_WaveData[wave_index][start_pos + p] = BitConverter.ToInt16(single_data, 0);
                        // Logs the first sample of each chunk together with its reversed bytes and
                        // its raw bytes.
                        if (p == 0)
                        {
                            Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveData(start={8}): wave_data{0}:data {1:x}←{2:x2}{3:x2}←{4:x2}{5:x2}←{6:x2}{7:x2}"
                                            , wave_index, m_WaveData[wave_index][0], single_data[0], single_data[1],
                                            single_buff[0], single_buff[1], wave_data_byte[0], wave_data_byte[1], start_pos);
                        }
                    }


                }
                catch (Exception e)
                {
                    Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveData: err: {0}", e);
                    OK = false;
                }
                Console.WriteLine("PW3337.WAVE_DATA_NATIVE.ReadWaveData(id={0}): finish!", wave_index);

                return OK;
            }

            /// <summary>
            /// Returns a reversed copy and leaves the input array as it was. For example, {0x12,
            /// 0x34} gives {0x34, 0x12}.
            /// </summary>
            public static byte[] ConvertBytesEndian(byte[] bytes)
            {
                byte[] new_bytes = new byte[bytes.Length];

                bytes.CopyTo(new_bytes, 0);
                Array.Reverse(new_bytes);
                return new_bytes;
            }
        }
    }

}

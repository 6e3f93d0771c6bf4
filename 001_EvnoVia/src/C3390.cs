//*****************************************************************************************
//                                                                                        *
//                                       C3390 Specific                                   *
//                                                                                        *
//*****************************************************************************************
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvnoVia
{
    [Serializable]
    public partial class C3390 : CCommTarget
    {
        /// <summary>
        /// C3390に対する測定項目の同時クエリー上限
        /// </summary>
        private const int       m_MeasQueryItemNumOnceLimit = 32;

        /// <summary>
        /// C3390に対する測定項目の同時クエリー上限
        /// </summary>
        private const int       m_MeasQueryArgNumLimit = 6;

        /// <summary>
        /// 測定(経過時間除く量記録器)コマンド名
        /// [NUM = 6]
        /// </summary>
        private string[]        m_MeasItemCmdNorm = new string[m_MeasQueryArgNumLimit];   // C3390用

        /// <summary>
        /// 測定(経過時間のみ量記録器)コマンド名
        /// [NUM = 6]
        /// </summary>
        private string[]        m_MeasItemCmdHarm = new string[m_MeasQueryArgNumLimit];   // C3390用

        /// <summary>
        /// 測定(経過時間除く量記録器)コマンドクエリー引数
        /// [NUM = 6]
        /// </summary>
        private string[]        m_MeasQueryArgNorm = new string[m_MeasQueryArgNumLimit];   // C3390ラベリング用

        /// <summary>
        /// 測定(経過時間のみ量記録器)コマンドクエリー引数
        /// [NUM = 6]
        /// </summary>
        private string[]        m_MeasQueryArgHarm = new string[m_MeasQueryArgNumLimit];   // C3390ラベリング用
        /// <summary>
        /// Only element 0 is read in this code: GetMeasDataCsvString puts it in front of every
        /// measurement CSV row. If it is still null, C# string concatenation treats it as an empty
        /// string, so the row starts directly with the base class text.
        /// </summary>
        private string[]        m_MeasStatus = new string[2];

        /// <summary>
        /// 測定結果データ(経過時間除く量記録器) [NUM=(32 * 6) + 1]
        /// </summary>
        private MEAS_Q_RSP[]    m_MeasQRespNorm = new MEAS_Q_RSP[(m_MeasQueryItemNumOnceLimit * m_MeasQueryArgNumLimit) + 1];  // C3390用

        /// <summary>
        /// 測定結果データ(経過時間のみ量記録器) [NUM=(32 * 6) + 1]
        /// </summary>
        private MEAS_Q_RSP[]    m_MeasQRespHarm = new MEAS_Q_RSP[(m_MeasQueryItemNumOnceLimit * m_MeasQueryArgNumLimit) + 1];  // C3390用
        /// <summary>
        /// CreateMeasItemList_Integ assigns this "Etime" item and also appends it as the last entry
        /// of the integration group. The field and that list entry are the same object, and each
        /// call to BuildMeasItemData replaces both.
        /// </summary>
        private CMeasItem3390IntegLapTime m_MeasItemLapTime;
        protected CMeasItem3390Ext m_MeasItemExtAch;
        protected CMeasItem3390Ext m_MeasItemExtBch;

        /// <summary>
        /// BuildMeasItemData fills this from CreateMeasItemList_Harm and stores the same array as
        /// the last group of m_MeasItems. Changes to its elements show up through both references.
        /// </summary>
        protected CMeasItem3390Harm[] m_MeasItemHarmList;
        /// <summary>
        /// This holds the single HFREQ item. BuildMeasItemData stores the same array as the
        /// second-to-last group of m_MeasItems.
        /// </summary>
        protected CMeasItem3390Harm[] m_MeasItemHarmFreqList;
        /// <summary>
        /// CreateMeasItemList_U creates this combined Uthd/Urf item before building its list, then
        /// places it in that list. The field therefore names the same instance that the voltage
        /// group holds.
        /// </summary>
        protected CMeasItem3390NormUIThdRf m_MeasItemThdRfU;
        /// <summary>
        /// This is the current counterpart of m_MeasItemThdRfU. CreateMeasItemList_I creates it the
        /// same way, and it is shared with the current group.
        /// </summary>
        protected CMeasItem3390NormUIThdRf m_MeasItemThdRfI;
        /// <summary>
        /// It holds one entry per input channel, indexed 0..3. IsValidMeasItem and IsMeasItemEnable
        /// use only whether an entry is RMS or not, and only for channels below this array's
        /// length.
        /// </summary>
        protected INTEG_MODE[] m_IntegMode;
        private string m_IntervalSettingString = string.Empty;
        private bool m_RequestSendMeasItem = true;
        protected WAVE_DATA_NATIVE m_WaveDataNative;

        /// <summary>
        /// The USB-memory query set. It is kept in the same order as the CF list below (exist,
        /// folder, file, size, delete, pick), so one index picks the same operation on either
        /// medium. Entries that end in a space expect an argument appended after them.
        /// </summary>
        private List<string> ExecQueryCommandStringListUSB = new List<string>()
        {
            ":MEM:EXIST?", ":MEM:FOLD? ", ":MEM:FILE? ", ":MEM:SIZE? ", ":MEM:DEL ", ":MEM:PICK? "
        };
        /// <summary>
        /// The CF-card counterpart of the USB list. Its order must stay aligned with that list
        /// entry by entry.
        /// </summary>
        private List<string> ExecQueryCommandStringListCF = new List<string>()
        {
            ":CARD:EXIST?", ":CARD:FOLD? ", ":CARD:FILE? ", ":CARD:SIZE? ", ":CARD:DEL ", ":CARD:PICK? "
        };

        /// <summary>
        /// Sensor text per input channel. Initialize guarantees at least m_InputChNum (4) slots,
        /// but the slots start as null until something fills them.
        /// </summary>
        protected string[]  m_CurrentSensorFromOpt;
        /// <summary>
        /// オプションから読んだセンサ情報(ＲＳ２３２Ｃでは使用しない)
        /// </summary>
        /// <param name="ch">読み結果のある指定チャンネル</param>
        /// <returns>センサ情報</returns>
        internal string GetSensorInfoFromOpt(int ch)
        {
            // The result is empty only when the whole array is null. An unfilled slot returns
            // null. The ch argument must be within the array, or the index throws.
            string sensor_info = string.Empty;
            if (m_CurrentSensorFromOpt != null)
            {
                sensor_info = m_CurrentSensorFromOpt[ch];
            }
            return sensor_info;
        }

        /// <summary>
        /// When an instance is built from another C3390, this is copied through its copy
        /// constructor. Both measurement-parameter lists are then replaced with fresh copies taken
        /// from the source.
        /// </summary>
        internal CSettingSaveItem3390 m_CsvSetting;
        /// <summary>
        /// The wiring currently in effect. The one-argument IsAvailableCh uses it, and GetChStatus
        /// falls back to it when the UI reports WIRING.NONE.
        /// </summary>
        internal WIRING m_Wiring;
        /// <summary>
        /// A UI list setting whose cell (0,0) holds the wiring text being edited. While it is null,
        /// instrument-setting checks fall back to m_Wiring, or to TYPE1 in
        /// GetWiringSetting4InstrumentSetting.
        /// </summary>
        private CSettingWiring3390 m_WiringSetting;

        private const string LIST_PADDING = "         ";
        private const string LIST_PADDING_S = "    ";
        /// <summary>
        /// IsAcceptableWiringSetting reads this for every input channel whenever no settings file
        /// is loading, so it must be set by then.
        /// </summary>
        internal CSettingSensorInfoItem3390 m_CurrentSensorTypeSetting;
        /// <summary>
        /// Cell (ch,0) gives the integration-mode text for input channel ch, which is converted by
        /// IntegString2Setting. IsMeasItemEnable dereferences it without a null check whenever it
        /// is asked about instrument settings.
        /// </summary>
        private CSettingListItem m_IntegModeSetting;
        private CSettingVT3390 m_VtSetting;
        private CSettingCT3390 m_CtSetting;
        protected CSettingValiableListItem m_CurrentRangeSetting;
        protected CSettingValiableListItem m_HarmSyncSourceSetting;
        protected CSettingListItem m_ExtAFreqSetting;
        protected CSettingListItem m_ExtBPulseSetting;
        private CSettingDAoutWaveComplexItem3390 m_DaOutWaveItem;
        private CSettingListItem m_DaOutMonitor;

        public override System.Drawing.Icon TargetIcon
        {
            get { return (EvnoVia.Properties.Resources.icon_3390); }
        }

        public override int DaChNum
        {
            // The default is 16 D/A channels. Only an object whose exact runtime type is C3390
            // drops to 0 when the DA_OUTPUT option flag is absent. Subclasses keep 16 unless they
            // override this property.
            get
            {
                int ret = 16;
                if (this.GetType() == typeof(C3390))
                {
                    if (!m_OptInfo.HasFlag(OPT_INFO.DA_OUTPUT))
                    {
                        ret = 0;
                    }
                }
                return ret;
            }
        }

        public override int DaTabNo
        {
            get { return 7; }
        }

        protected virtual void Initialize(CCommTarget original = null)
        {
            // Seven logical channels: four physical inputs plus three combined ones. The two label
            // arrays are index-aligned, so channel 4 is shown as "CH12" and queried as "12", 5 as
            // "34", and 6 as "123".
            m_ChNum = 7;
            m_InputChNum = 4;
            m_ChLabelString = new string[] { "CH1", "CH2", "CH3", "CH4", "CH12", "CH34", "CH123" };
            m_ChLabelStringForQuery = new string[] { "1", "2", "3", "4", "12", "34", "123" };
            // A fresh array of 4 default enum values. When copying from another C3390, it is
            // replaced below by the source's own array.
            m_IntegMode = new INTEG_MODE[m_InputChNum];

            // On a fresh instance, display items are reset and the option flags are overwritten
            // with only the two RS232C bits. DA_OUTPUT is therefore clear, so DaChNum reports 0
            // for a plain C3390.
            if (original == null)
            {
                ResetDispItemAll();
                m_OptInfo = OPT_INFO.RS232C_CV1
                          | OPT_INFO.RS232C_CV2;

            }
            else if (original is C3390)     // 上位クラスからの作成
            {
                // 上位クラスからのイニシャルコピー
                C3390 cp_inst = (C3390)original;
                // Only a non-null source CSV setting is copied. Otherwise m_CsvSetting keeps
                // whatever the base constructor left.
                CSettingSaveItem3390 org_csv_set = cp_inst.m_CsvSetting;
                if (org_csv_set != null)
                {
                    m_CsvSetting = new CSettingSaveItem3390(org_csv_set);
                    // 測定項目を再スキャンする
                    m_CsvSetting.m_MeasParam = cp_inst.CopyCsvMeasItemParam();
                    m_CsvSetting.m_MeasHarmParam = cp_inst.CopyCsvMeasItemHarmParam();
                }
                // These four assignments share references rather than duplicating. In particular,
                // the integration-mode array becomes the same array object in both instances, so a
                // mode change through one is seen by the other.
                m_Wiring = cp_inst.m_Wiring;
                m_WiringSetting = cp_inst.m_WiringSetting;
                m_IntegModeSetting = cp_inst.m_IntegModeSetting;
                m_IntegMode = cp_inst.IntegMode;
            }
            // The array is reallocated only when missing or shorter than the four inputs. A longer
            // existing array is kept as is.
            if ((m_CurrentSensorFromOpt == null)
             || (m_CurrentSensorFromOpt.GetLength(0) < m_InputChNum))
            {
                m_CurrentSensorFromOpt = new string[m_InputChNum];
            }
            InisializeInstWaveData();
            m_SettingTitle = "// 3390 SettingFile";
            // Sets the data update interval to 50 ms.
            m_DataUpdateRate_Ms = 50;

            // C3390の立ち上がり測定項目は常設とする
            if (this.GetType() == typeof(C3390))
            {
                // The exact type check keeps subclasses from running DeleteMeasItemList_Option.
                // Only plain C3390 instances do.
                DeleteMeasItemList_Option();
            }
        }

        /// <summary>
        /// With this overload present, `new C3390()` binds here rather than to the
        /// optional-parameter constructor, because C# prefers the candidate that needs no defaulted
        /// arguments. The base class is then built with its parameterless constructor.
        /// </summary>
        public C3390()
        {
            Initialize();
        }
        /// <summary>
        /// Passes the source object to both the base constructor and Initialize, so Initialize's
        /// copy branch runs when the source is a C3390.
        /// </summary>
        public C3390(CCommTarget original = null)
            : base(original)
        {
            Initialize(original);
        }

        public override int WidthOfSaveItemSetting
        {
            get { return 550; }
        }

        internal INTEG_MODE[] IntegMode
        {
            get { return m_IntegMode; }
        }
        public override string GetMeasDataCsvString(bool first_delim = false)
        {
            GetCsvDelim();
            // The status text comes first. The base call always receives true, whatever the caller
            // passed in first_delim.
            return m_MeasStatus[0] + base.GetMeasDataCsvString(true);
        }

        public override bool PreSetting()
        {
            bool ret = true;
            // Clears m_SpecialMode before any communication, so it is reset even when the method
            // returns false.
            m_SpecialMode = 0;

            // One compound message: the four settings are sent first, then ":HEAD?" as the last
            // part forces a reply. A blank or whitespace-only reply counts as failure. When the
            // status is already ERROR, nothing is sent and the result is false.
            string comm_str = ":HEAD OFF;:TRAN:SEP 0;:TRAN:COL 0;:RS232:ANSW OFF;:HEAD?";
            if (m_Status != STATUS.ERROR)
            {
                if (String.IsNullOrWhiteSpace(ExecQuery(comm_str)))
                { ret = false; }
            }
            else
            { ret = false; }

            return ret;
        }

        public override decimal GetDecimalInfo(DECIMAL_INFO_CODE info, decimal sub_info = 0)
        {
            // Any code not listed, including unknown ones, yields 0, and sub_info plays no part.
            // For example, VT and CT factors are limited to 0.01..999999.99 with 2 decimals, and
            // harmonic order to 0..100 with no decimals, where the upper-order minimum is 2.
            decimal ret = 0;
            switch (info)
            {
                case DECIMAL_INFO_CODE.VT_KETA: ret = 2; break;
                case DECIMAL_INFO_CODE.VT_MAX: ret = (decimal)999999.99; break;
                case DECIMAL_INFO_CODE.VT_MIN: ret = (decimal)0.01; break;
                case DECIMAL_INFO_CODE.CT_KETA: ret = 2; break;
                case DECIMAL_INFO_CODE.CT_MAX: ret = (decimal)999999.99; break;
                case DECIMAL_INFO_CODE.CT_MIN: ret = (decimal)0.01; break;
                case DECIMAL_INFO_CODE.HARM_ORD_KETA: ret = 0; break;
                case DECIMAL_INFO_CODE.HARM_ORD_MAX: ret = 100; break;
                case DECIMAL_INFO_CODE.HARM_ORD_MIN: ret = 0; break;
                case DECIMAL_INFO_CODE.HARM_ORD_UPPER_MIN: ret = 2; break;
            }
            return ret;
        }

        public override bool WaveDataCondition
        {
            get
            {
                bool ret = false;
                // This is an ordinal, case-sensitive comparison. Any interface type other than
                // exactly "COM" enables wave data.
                if (m_CommSetting.if_type != "COM")
                {
                    ret = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// 使用可能なチャンネルを確認する
        /// </summary>
        /// <param name="wring">結線方法</param>
        /// <param name="ch_no">チャネルナンバー（ch1..ch4:0..3 ,uich12..uich1234:4..5）</param>
        /// <returns>使用可能：True</returns>
        internal bool IsAvailableCh(WIRING wring, int ch_no)
        {
            // Channels 0..3 depend on the base check alone. For the combined channels 4, 5 and 6,
            // the matching table is indexed by the wiring's integer value, but only after the base
            // check passes and only when the value passes MathEx.IsRangeIn(…, 0, 8). For example,
            // ch_no 5 reads ch3_4_enable_table[(int)wring].
            bool ret = base.IsAvailableCh(ch_no);
            if (ret)
            {
                int i_wring = (int)wring;
                if (MathEx.IsRangeIn(i_wring, 0, 8))
                {
                    if (ch_no == 4)
                    {
                        ret = ch1_2_enable_table[i_wring];
                    }
                    else if (ch_no == 5)
                    {
                        ret = ch3_4_enable_table[i_wring];
                    }
                    else if (ch_no == 6)
                    {
                        ret = ch1_2_3_enable_table[i_wring];
                    }
                }
            }
            return ret;
        }

        public override bool IsAvailableCh(int ch_no)
        {
            // Checks against the wiring currently in effect, not the value being edited in the UI.
            return IsAvailableCh(m_Wiring, ch_no);
        }

        /// <summary>
        /// INTEGモード対応可能なCH列を取得する
        /// </summary>
        /// <param name="ch_no">チャネルナンバー（ch1..ch4:0..3）</param>
        /// <returns>対応可能：True</returns>
        private bool IsIntegModeEnable(int ch_no,WIRING wiring)
        {
            // Rows of IntegModeEnableChTable are CH1..CH4, and the column is (int)wiring. A
            // channel or wiring value outside the table returns true. For example, CH3 with wiring
            // value 1 gives true, while CH1 with value 1 gives false.
            bool ret = true;
            if (ch_no < IntegModeEnableChTable.GetLength(0))
            {
                int i_wiring = (int)wiring;
                if (i_wiring < IntegModeEnableChTable[ch_no].GetLength(0))
                {
                    ret = IntegModeEnableChTable[ch_no][i_wiring];
                }
            }
            return ret;
        }

        /// <summary>
        /// INTEGモ許可チャンネルテーブル
        /// </summary>
        private readonly bool[][] IntegModeEnableChTable =
       {
            /*CH1*/ new bool[]{true, false, false, false, false, false, false, false},
            /*CH2*/ new bool[]{true, false, false, false, false, false, false, false},
            /*CH3*/ new bool[]{true, true, true, false, false , false, false, false},
            /*CH4*/ new bool[]{true, true, true, false, false , false, true, true}
        };

        internal bool IsValidMeasItem(string meas_item_string, WIRING wiring, INTEG_MODE[] integ_mode)
        {
            bool ret = true;
            try
            {
                // The name is split into letters and digits. For example, "PIh3" gives alpha "PIH"
                // and num "3", which becomes channel index 2. "Urms12" gives 12, which is
                // decremented to 11, is at least 4, and maps to 4. "P123" maps to 6.
                Regex objAlphaPat = new Regex("[^a-zA-Z]");
                string alpha_string = objAlphaPat.Replace(meas_item_string, "").ToUpper();
                Regex objNumericPat = new Regex("[^0-9]");
                string num_string = objNumericPat.Replace(meas_item_string, "").ToUpper();
                int meas_itme_ch = 0;
                // With no digits, TryParse fails and the channel stays 0, so the item is judged as
                // CH1. Digit text "0" also stays 0, because only positive values are decremented.
                if (int.TryParse(num_string, out meas_itme_ch))
                {
                    if (meas_itme_ch > 0)
                    {
                        meas_itme_ch--;
                    }
                    if (meas_itme_ch >= m_InputChNum)
                    {
                        // Only "12", "34" and "123" are remapped. Any other large number, such as
                        // "56", stays at 55 and is judged by IsAvailableCh alone.
                        switch (num_string)
                        {
                            case "12":
                                meas_itme_ch = 4;
                                break;
                            case "34":
                                meas_itme_ch = 5;
                                break;
                            case "123":
                                meas_itme_ch = 6;
                                break;
                        }
                    }
                }
                // The integration-mode rule applies only to physical inputs. Combined channels
                // 4..6 are past the four-entry mode array, so they skip it.
                if (meas_itme_ch < integ_mode.GetLength(0))
                {
                    // In RMS mode, the alpha parts of the Ih+/Ih- query names ("PIh", "MIh") and
                    // of Urf/Irf are rejected. In any other mode, Uthd/Ithd are rejected instead.
                    if (integ_mode[meas_itme_ch] == INTEG_MODE.RMS)
                    {
                        if ((alpha_string == "PIH")
                        || (alpha_string == "MIH")
                        || (alpha_string == "URF")
                        || (alpha_string == "IRF")
                        )
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        if ((alpha_string == "UTHD")
                        || (alpha_string == "ITHD")
                        )
                        {
                            ret = false;
                        }
                    }
                }
                if (ret == true)
                {
                    // Runs only when the mode rule passed, so a mode rejection is never overturned
                    // by channel availability.
                    ret = this.IsAvailableCh(wiring, meas_itme_ch);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only written to the console, and the method returns ret as it
                // stood when the exception occurred.
                System.Console.WriteLine("C3390.IsValidMeasItem: err: {0}", ex);
            }
            return ret;
        }
        public bool IsValidMeasItem4InstrumentSetting(string meas_item_string)
        {
            // Prefers the wiring being edited in the UI when that setting exists. Otherwise it
            // uses the current m_Wiring.
            WIRING wiring = m_Wiring;
            if (m_WiringSetting != null)
            {
                wiring = GetWiringSetting4InstrumentSetting;
            }
            // A clone, so overwriting entries with the edited UI modes leaves m_IntegMode
            // untouched.
            INTEG_MODE[] integ_mode = (INTEG_MODE[])m_IntegMode.Clone();
            if (m_IntegModeSetting != null)
            {
                for (int ch_info = 0; ch_info < m_InputChNum; ch_info++)
                {
                    string understanding_string = m_IntegModeSetting.GetSettingString(ch_info, 0);
                    integ_mode[ch_info] = IntegString2Setting(understanding_string);
                }
            }
            return IsValidMeasItem(meas_item_string, wiring, integ_mode);
        }

        public override bool IsMeasItemEnable(bool for_instrument_setting, CMeasItem meas_item, int ch_no, int type = 0)
        {
            // For items with no channel attribute, this first result is returned unchanged.
            bool ret = meas_item.IsEnable(ch_no, true);
            // CHにclip依存のない測定項目は対象外
            if (!meas_item.IsNonChAttr)
            {
                // The further checks apply only to enabled CMeasItem3390 items. Other item types,
                // or items already disabled, keep the first result.
                if ( (ret == true)
                  && (meas_item is CMeasItem3390)
                   )
                {
                    CMeasItem3390 meas_item3390 = (CMeasItem3390)meas_item;
                    WIRING wiring = m_Wiring;
                    INTEG_MODE[] integ_mode = (INTEG_MODE[])m_IntegMode.Clone();

                    // For instrument settings, wiring and modes come from the UI lists.
                    // m_IntegModeSetting must be non-null on this path.
                    if (for_instrument_setting == true)
                    {
                        wiring = GetWiringSetting4InstrumentSetting;
                        for (int ch_info = 0; ch_info < m_InputChNum; ch_info++)
                        {
                            string understanding_string = m_IntegModeSetting.GetSettingString(ch_info, 0);
                            integ_mode[ch_info] = IntegString2Setting(understanding_string);
                        }
                    }
                    bool integ_enable = true;
                    // The clone has the same length as m_IntegMode, so this bound also protects
                    // integ_mode[ch_no]. Combined channels 4..6 skip the mode check and count as
                    // enabled.
                    if (ch_no < m_IntegMode.GetLength(0))
                    {
                        integ_enable = meas_item3390.CheckIntegMode(integ_mode[ch_no]);
                    }
                    // All three conditions must hold: the item allows the channel under this
                    // wiring, the channel exists under this wiring, and the integration mode suits
                    // the item.
                    if ((meas_item3390.IsEnable(ch_no, wiring, false) == true)
                     && (IsAvailableCh(wiring, ch_no) == true)
                     && (integ_enable == true)
                        )
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }
        
        internal bool IsAcceptableWiringSetting(WIRING wiring_setting)
        {
            // リストで設定した結線条件を受理したくない場合に使用する
            bool ret = true;
            string[] sensor_type = new string[m_InputChNum];
            // While a settings file is loading, every wiring is accepted without looking at
            // sensors.
            if (IsLoadingSettingFile == false)
            {
                for (int ch_info = 0; ch_info < m_InputChNum; ch_info++)
                {
                    sensor_type[ch_info] = m_CurrentSensorTypeSetting.GetSensorInfoString(ch_info);
                }
                // string.Compare is case-sensitive and culture-aware, and two null sensor strings
                // count as the same.
                bool ch1_ch2_is_same_sensor = (string.Compare(sensor_type[0], sensor_type[1]) == 0); // ch1 - ch2
                bool ch3_ch4_is_same_sensor = (string.Compare(sensor_type[2], sensor_type[3]) == 0); // ch3 - ch4
                bool ch1_2_3_is_same_sensor = ch1_ch2_is_same_sensor
                                            && (string.Compare(sensor_type[0], sensor_type[2]) == 0); // ch1 - ch2 - ch3

                // A wiring that joins channels needs the same sensor on every joined channel. For
                // example, sensors A,A,B,C are accepted for TYPE2 (only ch1/ch2 checked) but
                // rejected for TYPE4, since ch3 and ch4 differ. TYPE1 and any value not listed are
                // always accepted.
                switch (wiring_setting)
                {
                    case WIRING.TYPE2_1P3W_1P2W_1P2W:
                        if (ch1_ch2_is_same_sensor == false)
                        { ret = false; }
                        break;
                    case WIRING.TYPE3_3P3W2M_1P2W_1P2W:
                        if (ch1_ch2_is_same_sensor == false)
                        { ret = false; }
                        break;
                    case WIRING.TYPE4_1P3W_1P3W:
                        if ((ch1_ch2_is_same_sensor == false)
                         || (ch3_ch4_is_same_sensor == false))
                        { ret = false; }
                        break;
                    case WIRING.TYPE5_3P3W2M_1P3W:
                        if ((ch1_ch2_is_same_sensor == false)
                         || (ch3_ch4_is_same_sensor == false))
                        { ret = false; }
                        break;
                    case WIRING.TYPE6_3P3W2M_3P3W2M:
                        if ((ch1_ch2_is_same_sensor == false)
                         || (ch3_ch4_is_same_sensor == false))
                        { ret = false; }
                        break;
                    case WIRING.TYPE7_3P3W3M_1P2W:
                        if (ch1_2_3_is_same_sensor == false)
                        { ret = false; }
                        break;
                    case WIRING.TYPE8_3P4W_1P2W:
                        if (ch1_2_3_is_same_sensor == false)
                        { ret = false; }
                        break;
                }
            }
            return ret;
        }
        internal bool IsAcceptableWiringSetting(string wiring_setting_string)
        {
            // Converts the list text with WiringString2Setting, then applies the same sensor
            // rules.
            WIRING wiring_setting = WiringString2Setting(wiring_setting_string);
            return IsAcceptableWiringSetting(wiring_setting);
        }
        internal WIRING GetWiringSetting4InstrumentSetting
        {
            get
            {
                // The fallback is TYPE1 when no wiring list exists. Otherwise cell (0,0) of the
                // list is parsed.
                WIRING wiring = WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W;
                if (m_WiringSetting != null)
                {
                    string wiring_string = m_WiringSetting.GetSettingString(0, 0);
                    wiring = WiringString2Setting(wiring_string);
                }
                return wiring;
            }
        }

        public override bool SetDateTime(DateTime date_time)
        {
            // Remembers whether the link was already open, so the method leaves it in that same
            // state, closing it only if it opened it.
            bool was_opend = m_Opened;
            bool ret = false;
            if (was_opend == false)
            {
                Open();
            }
            if (m_Opened == true)
            {
                // Sends year, month, day, hour, minute and second as unpadded integers separated
                // by commas.
                string command = string.Format(":CLOC {0},{1},{2},{3},{4},{5}",
                            date_time.Year, date_time.Month, date_time.Day,
                            date_time.Hour, date_time.Minute, date_time.Second);
                SendCommand(command);
                // On a communication error, the link is closed first if this call opened it, and
                // then an exception is thrown instead of returning false.
                if (m_Status == STATUS.ERROR)
                {
                    if (was_opend == false)
                    {
                        Close();
                    }
                    throw new Exception("3390.SetDateTime :Comm Error!");
                }
                // Reaching here means the command went out without an error status. If Open
                // failed, the method returns false without sending anything.
                ret = true;
            }
            if (was_opend == false)
            {
                Close();
            }
            return ret;
        }

        /// <summary>
        /// project nativeチャネル別ステータス
        /// </summary>
        public override CH_STATUS[] GetChStatus()
        {
            // The four entries are the physical inputs only. When no wiring list exists, the array
            // is returned with every entry at the enum default, before the UNUSE|NO_EXIST marking
            // below.
            int columns = 4;
            CH_STATUS[] ch_status = new CH_STATUS[columns];
            try
            {
                CSettingListItem wiring_type_list = m_WiringSetting;
                if (wiring_type_list == null)
                { return ch_status; }
                // Reads the wiring from the combo box's SelectedValue, which is the value being
                // edited rather than m_Wiring. A failed cast lands in the catch below.
                ComboBox combo = (ComboBox)wiring_type_list.GetSettingControl(0, 0);
                string wiring_string = (string)combo.SelectedValue;
                WIRING wiring = WiringString2Setting(wiring_string);

                for (int ch_info = 0; ch_info < columns; ch_info++)
                {
                    ch_status[ch_info] = CH_STATUS.UNUSE | CH_STATUS.NO_EXIST;
                }
                // When the UI reports NONE, UpdateWiringSetting(null) runs and the current
                // m_Wiring is used instead.
                if (wiring == WIRING.NONE)
                {
                    UpdateWiringSetting(null);
                    wiring = m_Wiring;
                    }
                // Each input starts as UNUSE|NO_EXIST. SETTING is then added only to channels that
                // carry their own settings under the wiring: all four for TYPE1, CH1/CH3/CH4 for
                // TYPE2 and TYPE3, CH1/CH3 for TYPE4 to TYPE6, and CH1/CH4 for TYPE7 and TYPE8.
                if (wiring == WIRING.TYPE1_1P2W_1P2W_1P2W_1P2W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[1] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                    ch_status[3] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE2_1P3W_1P2W_1P2W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                    ch_status[3] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE3_3P3W2M_1P2W_1P2W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                    ch_status[3] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE4_1P3W_1P3W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE5_3P3W2M_1P3W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE6_3P3W2M_3P3W2M)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[2] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE7_3P3W3M_1P2W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[3] |= CH_STATUS.SETTING;
                }
                else if (wiring == WIRING.TYPE8_3P4W_1P2W)
                {
                    ch_status[0] |= CH_STATUS.SETTING;
                    ch_status[3] |= CH_STATUS.SETTING;
                }
            }
            catch (Exception e)
            {
                // Errors are only logged. The array is returned as far as it was filled.
                System.Console.WriteLine("C3390.GetChStatus():" + e.Message + "\n" + e.TargetSite);
            }
            return ch_status;
        }

        public override void BuildMeasItemData()
        {
            // The harmonic arrays are built first, so the same instances sit both in these fields
            // and in groups 8 and 9 of m_MeasItems.
            m_MeasItemHarmList = CreateMeasItemList_Harm();
            m_MeasItemHarmFreqList = CreateMeasItemList_HarmFreq();
            // Group order is fixed: U 0, I 1, P 2, DEG 3, f 4, integration 5, efficiency 6, option
            // 7, harmonic frequency 8, harmonics 9. Each call rebuilds every group along with the
            // ThdRf and lap-time fields.
            this.m_MeasItems = new CMeasItem3390[][]
                           {
                               CreateMeasItemList_U(),
                               CreateMeasItemList_I(),
                               CreateMeasItemList_P(),
                               CreateMeasItemList_Deg(),
                               CreateMeasItemList_Freq(),
                               CreateMeasItemList_Integ(),
                               CreateMeasItemList_Eff(),
                               CreateMeasItemList_Option(),
                               m_MeasItemHarmFreqList,
                               m_MeasItemHarmList
                           };
            m_MeasHarmItems = CreateMeasHarmItemList();
        }
        #region//メソド

        protected CMeasItem3390[] CreateMeasItemList_U()
        {
            // This combined item is created first and held in a field, so the Uthd/Urf pair that
            // IsValidMeasItem filters by mode stays reachable directly.
            m_MeasItemThdRfU
                       = new CMeasItem3390NormUIThdRf("Uthd/Urf",  "Uthd",  "Urf", "%", "Uthd/Urf",    CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  5, 1, 1);
            // Urms and Umn get CH_ATTR_ALL, the other entries get CH_ATTR_CH1_2_3_4, and Uunb gets
            // CH_ATTR_CH123.
            CMeasItem3390[] ret
            = { new CMeasItem3390NormUI("Urms",   "V",  "Urms",  CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        0, "U",  0, 1, 1),
                new CMeasItem3390NormUI("Umn",    "V",  "Umn",   CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        0, "U",  1, 1, 1),
                new CMeasItem3390NormUI("Uac",    "V",  "Uac",   CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  2, 1, 1),
                new CMeasItem3390NormUI("Udc",    "V",  "Udc",   CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  3, 1, 1),
                new CMeasItem3390NormUI("Ufnd",   "V",  "Ufnd",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  4, 1, 1),
                new CMeasItem3390NormUI("Upk+",   "V",  "PUpk",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  6, 1, 1),
                new CMeasItem3390NormUI("Upk-",   "V",  "MUpk",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, "U",  7, 1, 1),
                m_MeasItemThdRfU,
                new CMeasItem3390NormUI("Uunb",   "%",  "Uunb",  CMeasItem3390.CH_ATTR.CH_ATTR_CH123,      0, "U", 3, 1, 1) };
            return ret;
        }

        protected CMeasItem3390[] CreateMeasItemList_I()
        {
            // The current counterpart of the Uthd/Urf item, held in a field for the same reason.
            m_MeasItemThdRfI
                       = new CMeasItem3390NormUIThdRf("Ithd/Irf",  "Ithd",  "Irf", "%", "Ithd/Irf",    CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  5, 1, 1);

            // Mirrors the voltage list, with amperes as the unit and "I" as the group text. Irms
            // and Imn get CH_ATTR_ALL, and Iunb gets CH_ATTR_CH123.
            CMeasItem3390[] ret
            = { new CMeasItem3390NormUI("Irms",   "A",  "Irms",  CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        1, "I",  0, 1, 1),
                new CMeasItem3390NormUI("Imn",    "A",  "Imn",   CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        1, "I",  1, 1, 1),
                new CMeasItem3390NormUI("Iac",    "A",  "Iac",   CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  2, 1, 1),
                new CMeasItem3390NormUI("Idc",    "A",  "Idc",   CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  3, 1, 1),
                new CMeasItem3390NormUI("Ifnd",   "A",  "Ifnd",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  4, 1, 1),
                new CMeasItem3390NormUI("Ipk+",   "A",  "PIpk",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  6, 1, 1),
                new CMeasItem3390NormUI("Ipk-",   "A",  "MIpk",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, "I",  7, 1, 1),
                m_MeasItemThdRfI,
                new CMeasItem3390NormUI("Iunb",   "%",  "Iunb",  CMeasItem3390.CH_ATTR.CH_ATTR_CH123,      1, "I", 3, 1, 1) };
            return ret;
        }

        protected CMeasItem3390[] CreateMeasItemList_Freq()
        {
            // A single frequency item, given CH_ATTR_CH1_2_3_4.
            CMeasItem3390[] ret
            = { new CMeasItem3390Norm("f",    "Hz", "FREQ",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,      7, 1, 1) };
            return ret;
        }
        protected CMeasItem3390[] CreateMeasItemList_P()
        {
            // The four power items all get CH_ATTR_ALL. PF has an empty unit.
            CMeasItem3390[] ret
            = { new CMeasItem3390Norm("P",    "W",  "P",     CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        2, 1, 1),
                new CMeasItem3390Norm("S",    "VA", "S",     CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        3, 1, 1),
                new CMeasItem3390Norm("Q",    "var","Q",     CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        4, 1, 1),
                new CMeasItem3390Norm("PF",   "",   "PF",    CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        5, 1, 1) };
            return ret;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the phase-angle group that BuildMeasItemData places
        /// at index 3.
        /// </summary>
        protected virtual CMeasItem3390[] CreateMeasItemList_Deg()
        {
            CMeasItem3390[] ret
            = { new CMeasItem3390Norm("DEG",  "°",  "DEG",   CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        6, 1, 1) };
            return ret;
        }
        protected CMeasItem3390[] CreateMeasItemList_Integ()
        {
            // (Duty積算専用記録項目)積算ラップ時間
            m_MeasItemLapTime
                       = new CMeasItem3390IntegLapTime("Etime",  "", "Etime,Etime(ms)",   CMeasItem3390.CH_ATTR.CH_ATTR_NONE,    9, 0, 0);
            // Only Ih+ and Ih- carry OPTION.INTEG_DC_ONLY_ITEM. Their query names "PIh" and "MIh"
            // are the ones IsValidMeasItem rejects in RMS mode.
            CMeasItem3390[] ret
            = { new CMeasItem3390IntegDcOnly("Ih+",   "Ah", "PIh", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  0, 1, 1, CMeasItem.OPTION.INTEG_DC_ONLY_ITEM),
                new CMeasItem3390IntegDcOnly("Ih-",   "Ah", "MIh", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  1, 1, 1, CMeasItem.OPTION.INTEG_DC_ONLY_ITEM),
                new CMeasItem3390Integ("Ih",   "Ah", "Ih",  CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4,  2, 1, 1),
                new CMeasItem3390IntegWh("WP+",   "Wh", "PWP", CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        3, 1, 1),
                new CMeasItem3390IntegWh("WP-",   "Wh", "MWP", CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        4, 1, 1),
                new CMeasItem3390IntegWh("WP",    "Wh", "WP",  CMeasItem3390.CH_ATTR.CH_ATTR_ALL,        5, 1, 1),
                m_MeasItemLapTime };
            return ret;
        }

        protected CMeasItem3390[] CreateMeasItemList_Eff()
        {
            // Both efficiency items get CH_ATTR_CH1_2_3.
            CMeasItem3390[] ret
            = { new CMeasItem3390Eff("η",    "%",  "Eff",    CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3,  0, 1, 1),
                new CMeasItem3390Eff("Loss", "W",  "Loss",   CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3,  4, 1, 1) };
            return ret;
        }

        protected CMeasItem3390Harm[] CreateMeasItemList_Harm()
        {
            // The magnitude, phase and content variants share the query prefix given as the third
            // argument ("HU", "HI" or "HP"). HP and its variants get CH_ATTR_ALL, while the
            // voltage and current items get CH_ATTR_CH1_2_3_4.
            CMeasItem3390Harm[] ret
            = { new CMeasItem3390HarmRms("HU",   "V",   "HU", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 0, 0),
                new CMeasItem3390HarmPha("HθU",  "°",   "HU", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 4, 0),
                new CMeasItem3390HarmRms("HI",   "A",   "HI", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 0, 4),
                new CMeasItem3390HarmPha("HθI",  "°",   "HI", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 4, 4),
                new CMeasItem3390HarmRms("HP",   "W",   "HP", CMeasItem3390.CH_ATTR.CH_ATTR_ALL,       1, 0),
                new CMeasItem3390HarmPha("HθP",  "°",   "HP", CMeasItem3390.CH_ATTR.CH_ATTR_ALL,       5, 0),
                new CMeasItem3390HarmCon("HDU",  "%",   "HU", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 2, 0),
                new CMeasItem3390HarmCon("HDI",  "%",   "HI", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 2, 4),
                new CMeasItem3390HarmCon("HDP",  "%",   "HP", CMeasItem3390.CH_ATTR.CH_ATTR_ALL,       3, 0) };
            return ret;
        }

        protected CMeasItem3390Harm[] CreateMeasItemList_HarmFreq()
        {
            // A single harmonic-frequency item with CH_ATTR_NONE. BuildMeasItemData stores it in
            // m_MeasItemHarmFreqList and as group 8.
            CMeasItem3390Harm[] ret
            = { new CMeasItem3390HarmFreq("HFREQ",  "Hz",  "HFREQ", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 1, 7) };
            return ret;
        }
        #endregion//メソド
    }
}

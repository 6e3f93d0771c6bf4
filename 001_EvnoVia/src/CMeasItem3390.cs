/*
 * Represents one measurement item on up to seven channels for a C3390 link. It tracks which
 * channels the item exists on, turns the raw value strings it receives into display strings, and
 * packs each channel's selection into, and reads it back from, the byte fields of a
 * C3390.MeasItemParam3390. Every constructor of the base class, and RestorSetting, set m_ChNum
 * from the highest present channel. Subclasses override the empty defaults. RegistMeasItemParam
 * ORs bits into norm/sum, u/i, integ or eff bytes, and UpdateSaveSettingFromMeasItemParam reads
 * the same bits back as Checked or Unchecked save settings for each enabled channel.
 */
#pragma warning disable 0219

using System;

namespace EvnoVia
{
    public class CMeasItem3390 : CMeasItem
    {
        /// <summary>
        /// 測定データ種類属性
        /// </summary>
        public enum CH_ATTR : uint
        {
            CH_ATTR_CH1     = 1U << 0,    // C1
            CH_ATTR_CH2     = 1U << 1,    // C2
            CH_ATTR_CH3     = 1U << 2,    // C3
            CH_ATTR_CH4     = 1U << 3,    // C4
            CH_ATTR_CH12    = 1U << 4,    // C12
            CH_ATTR_CH34    = 1U << 5,    // C34
            CH_ATTR_CH123   = 1U << 6,    // C123
            CH_ATTR_MOTOR   = 1U << 16,   // Motor
            CH_ATTR_TEMP    = 1U << 17,   // Temp

            /// <summary>
            /// Combined masks are sums of distinct single bits, so adding equals OR-ing. For
            /// example, CH1 + CH2 = 0x1 + 0x2 = 0x3.
            /// </summary>
            CH_ATTR_CH1_2   = CH_ATTR_CH1 + CH_ATTR_CH2,
            CH_ATTR_CH3_4   = CH_ATTR_CH3 + CH_ATTR_CH4,
            CH_ATTR_CH1_2_3 = CH_ATTR_CH1 + CH_ATTR_CH2 + CH_ATTR_CH3,
            CH_ATTR_CH1_2_3_4 = CH_ATTR_CH1 + CH_ATTR_CH2 + CH_ATTR_CH3 + CH_ATTR_CH4,
            /// <summary>
            /// 0x7F sets bits 0 to 6, which is every bit the channel loops examine.
            /// </summary>
            CH_ATTR_ALL = 0x7F, // CH1~CH7
            CH_ATTR_NONE = 0x80000000,
        }

        /// <summary>
        /// 測定データ数
        /// </summary>
        const int m_ChNum3390 = 7;   // 最大チャンネル数

        /// <summary>
        /// Counts the set bits among bits 0 to 6 of m_ChExistAttr, or returns 1 for an item with no
        /// channel attribute. For example, CH_ATTR_CH1_2 (0x3) gives 2, while CH_ATTR_MOTOR alone
        /// gives 0 because bit 16 is never scanned.
        /// </summary>
        protected int calc_use_ch_num()
        {
            int use_num = 0;
            if (this.IsNonChAttr)
            {
                use_num = 1;
            }
            else
            {
                for (int ch = 0; ch < m_ChNum3390; ch++)
                {
                    if ((this.m_ChExistAttr & (1U << ch)) != 0)
                    {
                        use_num++;
                    }
                }
            }
            return use_num;
        }
        /// <summary>
        /// Returns one more than the highest set bit in 0 to 6, so the channel loops in subclasses
        /// stop after the last present channel. CH_ATTR_CH3 (bit 2) gives 3. If none of bits 0 to 6
        /// is set and the item is not IsNonChAttr, the starting value 7 is kept.
        /// </summary>
        internal int UseChNoMax
        {
            get
            {
                int chno = m_ChNum3390;  // 最大チャンネル数
                if (this.IsNonChAttr)
                {
                    chno = 1;
                }
                else
                {
                    for (int ch = 0; ch < m_ChNum3390; ch++)
                    {
                        if ((this.m_ChExistAttr & (1U << ch)) != 0)
                        {
                            chno = ch + 1;
                        }
                    }
                }
                return chno;
            }
        }

        /// <summary>
        /// A channel is enabled when its bit is set in m_ChExistAttr. Channel 0 is also enabled for
        /// an item with no channel attribute, but only when the caller passes non_ch_attr true.
        /// </summary>
        public override bool IsEnable(int ch_no, bool non_ch_attr = false)
        {
            bool enable = false;
            if ((m_ChExistAttr & (1U << ch_no)) != 0)
            {
                enable = true;
            }
            if ((non_ch_attr) && (ch_no == 0) && (IsNonChAttr))
            {
                enable = true;
            }
            return enable;
        }
        /// <summary>
        /// The base ignores wiring. CMeasItem3390IntegDcOnly and CMeasItem3390IntegWh override this
        /// to filter the result through a per-wiring table.
        /// </summary>
        internal virtual bool IsEnable(int ch_no, C3390.WIRING wiring, bool non_ch_attr = false)
        {
            // 基本的に結線問わず有効状態を返す
            return this.IsEnable(ch_no, non_ch_attr);
        }
        /// <summary>
        /// Accepts every integration mode, except that an item carrying the INTEG_DC_ONLY_ITEM
        /// option accepts DC alone. CMeasItem3390IntegDcOnly sets that option by default.
        /// </summary>
        internal bool CheckIntegMode(C3390.INTEG_MODE integ_mode)
        {
            // 基本的に積分モード問わず受け入れる
            bool accept = true;
            if (this.m_Option.HasFlag(OPTION.INTEG_DC_ONLY_ITEM) && (integ_mode != C3390.INTEG_MODE.DC))
            {
                accept = false;
            }
            return accept;
        }

        /// <summary>
        /// 測定値がオーバーレンジの場合に同じ長さで返される文字列
        /// </summary>
        private const string InvalidDataStringFrom3390 = "+9999.9E+99";
        /// <summary>
        /// Swaps "." for the current decimal separator only when that separator contains no ".".
        /// With "," the result is "+9999,9E+99". The two scaling-error properties and
        /// DATA_NONE_STRING below localise their own markers the same way.
        /// </summary>
        private string OVER_RANGE_STRING
        {
            get
            {
                string over_data_string = InvalidDataStringFrom3390; // PWリンクからの電力測定値オーバーレンジ表現
                string decimal_separator = NumStringUtility.GetDecimalSeparator(); // 3390で利用されている小数点文字
                if (decimal_separator.IndexOf(".") < 0)
                {
                    over_data_string = over_data_string.Replace(".", decimal_separator);
                }
                return over_data_string;
            }
        }

        private string SCALING_ERR_STRING
        {
            get
            {
                string scaling_err_string = "888.88E+9"; // PWリンクからの電力測定値スケーリングエラー表現
                string decimal_separator = NumStringUtility.GetDecimalSeparator(); // 3390で利用されている小数点文字
                if (decimal_separator.IndexOf(".") < 0)
                {
                    scaling_err_string = scaling_err_string.Replace(".", decimal_separator);
                }
                return scaling_err_string;
            }
        }

        private string SCALING_ERR_STRING_INTEG
        {
            get
            {
                string scaling_err_string_integ = "8888.88E+9"; // PWリンクからの電力測定値スケーリングエラー表現
                string decimal_separator = NumStringUtility.GetDecimalSeparator(); // 3390で利用されている小数点文字
                if (decimal_separator.IndexOf(".") < 0)
                {
                    scaling_err_string_integ = scaling_err_string_integ.Replace(".", decimal_separator);
                }
                return scaling_err_string_integ;
            }
        }

        public string DATA_NONE_STRING
        {
            get
            {
                string data_none_string = "777.77E+9";  // PWリンクからの電力測定値データなし表現
                string decimal_separator = NumStringUtility.GetDecimalSeparator(); // 3390で利用されている小数点文字
                if (decimal_separator.IndexOf(".") < 0)
                {
                    data_none_string = data_none_string.Replace(".", decimal_separator);
                }
                return data_none_string;
            }
        }


        /// <summary>
        /// The default returns 0 for every item type and argument number.
        /// </summary>
        public virtual byte GetMeasItemArg(string item_type, int arg_no = 0)
        {
            return 0;
        }

        internal int m_MeasRespNum = 1;   // 1は 電力i値, 2は 電力f値+f値, 3は 電力f値+f値+i値, 以降未定義

        /// <summary>
        /// Initialize runs after any base construction, so m_ChNum always reflects this item's
        /// channel mask.
        /// </summary>
        public CMeasItem3390()
        {
            this.Initialize();
        }

        public CMeasItem3390(CMeasItem original)
            : base(original)
        {
            this.Initialize();
        }

        /// <summary>
        /// Passes 7 as the base channel count. Initialize then narrows m_ChNum to UseChNoMax, for
        /// example to 4 for CH_ATTR_CH1_2_3_4.
        /// </summary>
        public CMeasItem3390(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int ord = 0, int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.NONE)
            : base(m_ChNum3390, label, meas_unit, meas_q_label, (uint)ch_exist_attr, 1, ord, da_output_num, vda_output_num, option)
        {
            this.Initialize();
        }

        /// <summary>
        /// Subclass save-setting loops run from 0 to m_ChNum - 1, so this value bounds which
        /// channels they read back.
        /// </summary>
        private void Initialize()
        {
            this.m_ChNum = UseChNoMax;
        }

        public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            return string.Empty;
        }

        /// <summary>
        /// Replaces the E exponent with the sub-unit text from Exp3Value.Exp2SubUnit, keeping the
        /// mantissa. For "12.5E+3", the text "+3" is parsed as 3 (NumberStyles.Integer allows the
        /// sign), giving "12.5" followed by that sub-unit. A string with no "E", or with "E" at
        /// index 0, is returned unchanged.
        /// </summary>
        private string GetSubUnitValue(string strE3Value)
        {
            int expPos = strE3Value.IndexOf("E");
            string subUnitValue = strE3Value;
            if (expPos > 0)
            {
                string subUnit = Exp3Value.Exp2SubUnit(NumStringUtility.ParseIntByInvariantCulture(strE3Value.Substring(strE3Value.IndexOf("E") + 1), System.Globalization.NumberStyles.Integer));
                subUnitValue = String.Format("{0}{1}", strE3Value.Substring(0, expPos), subUnit);
            }
            return subUnitValue;
        }

        /// <summary>
        /// The over-range check looks for the "." form of the marker, before any localisation. Text
        /// that matches becomes "-------" plus the unit. Text that Double.TryParse accepts becomes
        /// the sub-unit form plus the unit, and anything else is passed to the base as received.
        /// </summary>
        public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord = 0)
        {
            // 最大値側オーバーレンジならば"-------[Unit]"に変換, 最大値側オーバーレンジ以外ならばE表現を追加
            if (meas_value_string.IndexOf(InvalidDataStringFrom3390) >= 0)
            {
                meas_value_string = "-------" + m_MeasUnit;
            }
            else
            {
                double meas_value;
                if (Double.TryParse(meas_value_string, out meas_value))
                {
                    meas_value_string = String.Format("{0}{1}", GetSubUnitValue(meas_value_string), m_MeasUnit);
                }
            }
            base.SetMeasValueString(meas_value_string, ch, type, ord);
        }

        /// <summary>
        /// Only the first string of the response is used. CMeasItem3390IntegLapTime overrides this
        /// to combine four strings.
        /// </summary>
        public virtual void SetMeasValueString(string[] meas_value_strings, CDispSetting.MEAS_ITEM_LIST_ELEMENT meas_info)
        {
            // デフォルトは指定した測定項目タイプの値を指定する
            this.SetMeasValueString(meas_value_strings[0], meas_info.ch, meas_info.type);
        }

        /// <summary>
        /// When the base text contains "NaN", the stored raw string decides the replacement. Its
        /// first character is kept and the localised over-range, scaling-error or no-data marker is
        /// appended. Exceptions, such as a bad channel index, are written to the console, and
        /// whatever disp_string holds at that point is returned.
        /// </summary>
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string disp_string = base.GetMeasValueExpString(ch, data_type_no, ord, unit_string);
            try
            {
                if (disp_string.IndexOf("NaN") >= 0)
                {
                    MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                    if (attr.m_MeasValueString.IndexOf("o.r") >= 0)
                    {
                        disp_string = attr.m_MeasValueString[0].ToString() + OVER_RANGE_STRING;
                    }
                    else if (attr.m_MeasValueString.IndexOf("S.Err") >= 0)
                    {
                        disp_string = attr.m_MeasValueString[0].ToString() + SCALING_ERR_STRING;
                    }
                    else if (attr.m_MeasValueString.IndexOf("-----") >= 0)
                    {
                        disp_string = attr.m_MeasValueString[0].ToString() + DATA_NONE_STRING;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem3390.GetMeasValue: {0}", e.Message);
            }

            return disp_string;
        }

        /// <summary>
        /// 測定項目設定を復帰する。
        /// </summary>
        /// <param name="original">保存されていた測定項目設定。</param>
        public override void RestorSetting(CMeasItem original)
        {
            this.m_ChNum = UseChNoMax;
            base.RestorSetting(original);
        }


        /// <summary>
        /// Each override returns 1 when it registers the channel and 0 otherwise. The base
        /// registers nothing.
        /// </summary>
        public virtual int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            return 0;
        }

        public virtual void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
        }
    }

    /// <summary>
    /// Selects its channels through one index, m_MeasItemNormArgNo, into the parallel norm and sum
    /// byte arrays.
    /// </summary>
    public class CMeasItem3390Norm : CMeasItem3390
    {
        protected int m_MeasItemNormArgNo;    // 0～2

        /// <summary>
        /// The channel must exist and its data type's output flag must be nonzero. Channels in the
        /// 0 to 3 range use bit ch of norm[arg], and higher channels use bit ch - 4 of sum[arg].
        /// For example, ch 5 ORs 0x02 into sum[arg].
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if (((this.m_ChExistAttr & (1U << ch)) != 0) && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
            {
                if (MathEx.IsRangeIn(ch, 0, 3))
                {
                    meas_item_param3390.norm[m_MeasItemNormArgNo] |= (byte)(1 << ch);
                }
                else
                {
                    meas_item_param3390.sum[m_MeasItemNormArgNo] |= (byte)(1 << (ch - 4));
                }
                regist = 1;
            }
            return regist;
        }

        /// <summary>
        /// The inverse of RegistMeasItemParam: the same norm or sum bit decides Checked or
        /// Unchecked for data type 0. Channels that IsEnable rejects keep their current save
        /// setting.
        /// </summary>
        public override void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
            // 3390 結線型式に対する個別測定項目有効状態をIsEnable()として取得するように変更(3390cにて結線型式が変更されて変化)
            for (int ch = 0; ch < this.m_ChNum; ch++)
            {
                var onoff = System.Windows.Forms.CheckState.Unchecked;
                if (this.IsEnable(ch, false))
                {
                    if (MathEx.IsRangeIn(ch, 0, 3))
                    {
                        if ((meas_item_param3390.norm[m_MeasItemNormArgNo] & (byte)(1 << ch)) != 0)
                        {
                            onoff = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                    else
                    {
                        if ((meas_item_param3390.sum[m_MeasItemNormArgNo] & (byte)(1 << (ch - 4))) != 0)
                        {
                            onoff = System.Windows.Forms.CheckState.Checked;
                        }
                    }
                    var data_type = 0; // 1 == attr.GetDataTypeNumVisible()
                    this.SetSaveSetting(onoff, ch, data_type);
                }
            }
        }

        public CMeasItem3390Norm()
        {
        }

        public CMeasItem3390Norm(CMeasItem original)
            : base(original)
        {
        }

        /// <summary>
        /// Passes ord 0 to the base.
        /// </summary>
        public CMeasItem3390Norm(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_norm_no, int da_output_num = 1, int vda_output_num=1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 0, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemNormArgNo = meas_item_norm_no;
        }
    }

    /// <summary>
    /// Besides the norm and sum bits, it sets one bit, m_MeasItemUIArgBit, in the per-channel u or
    /// i byte.
    /// </summary>
    public class CMeasItem3390NormUI : CMeasItem3390Norm
    {
        string m_MeasItemUorI;
        int m_MeasItemUIArgBit;

        /// <summary>
        /// m_MeasItemUorI equal to "U" selects u[ch], and any other value selects i[ch]. With an
        /// arg bit of 2, 0x04 is OR-ed into that byte, so u and i need at least ch + 1 elements.
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if (((this.m_ChExistAttr & (1U << ch)) != 0) && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
            {
                if (MathEx.IsRangeIn(ch, 0, 3))
                {
                    meas_item_param3390.norm[m_MeasItemNormArgNo] |= (byte)((1 << ch));
                }
                else
                {
                    meas_item_param3390.sum[m_MeasItemNormArgNo] |= (byte)((1 << (ch - 4)));
                }
                if (m_MeasItemUorI == "U")
                {
                    meas_item_param3390.u[ch] |= (byte)((1 << m_MeasItemUIArgBit));
                }
                else
                {
                    meas_item_param3390.i[ch] |= (byte)((1 << m_MeasItemUIArgBit));
                }
                regist = 1;
            }
            return regist;
        }

        /// <summary>
        /// Only the u or i bit is read back. The norm and sum bits set during registration do not
        /// affect the save setting.
        /// </summary>
        public override void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
            // 3390 結線型式に対する個別測定項目有効状態をIsEnable()として取得するように変更(3390cにて結線型式が変更されて変化)
            for (int ch = 0; ch < this.m_ChNum; ch++)
            {
                if (this.IsEnable(ch, false))
                {
                    var onoff = System.Windows.Forms.CheckState.Unchecked;
                    if ((((m_MeasItemUorI == "U") ? meas_item_param3390.u[ch] : meas_item_param3390.i[ch]) & (byte)(1 << m_MeasItemUIArgBit)) != 0)
                    {
                        onoff = System.Windows.Forms.CheckState.Checked;
                    }
                    var data_type = 0; // 1 == attr.GetDataTypeNumVisible()
                    this.SetSaveSetting(onoff, ch, data_type);
                }
            }
        }

        public CMeasItem3390NormUI()
        {
        }

        public CMeasItem3390NormUI(CMeasItem original)
            : base(original)
        {
        }

        public CMeasItem3390NormUI(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_norm_no, string meas_item_u_or_i, int meas_item_ui_argbit, int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_norm_no, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemUorI = meas_item_u_or_i;
            this.m_MeasItemUIArgBit = meas_item_ui_argbit;
        }
    }

    /// <summary>
    /// Uses one of two display labels, chosen by the integration mode of each channel.
    /// </summary>
    public class CMeasItem3390NormUIThdRf : CMeasItem3390NormUI
    {
        string m_ThdLabel;
        string m_RfLabel;

        internal C3390.INTEG_MODE[] IntegModes { get; set; }

        /// <summary>
        /// Returns the rf label when IntegModes is set, covers ch and holds DC for it. A null or
        /// shorter array falls back to the thd label.
        /// </summary>
        internal override string GetDispLabel(int ch, bool simple = false)
        {
            string disp_label = m_ThdLabel;
            if ((this.IntegModes != null) && (ch < IntegModes.GetLength(0)) && (IntegModes[ch]==C3390.INTEG_MODE.DC))
            {
                disp_label = m_RfLabel;
            }
            return disp_label;
        }

        /// <summary>
        /// Every non-digit is stripped from ch_string, so "CH3" becomes 3 and gives the label for
        /// index 2 followed by "3". A string with no digits fails TryParse, and a number outside 1
        /// to m_ChNum is rejected; both return an empty string. The type and purpose arguments are
        /// not used.
        /// </summary>
        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int op = 0)
        {
            // 数字だけを取り出す
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]");
            string num_only_string = re.Replace(ch_string, "");
            int ch;
            string disp_label = string.Empty;
            if (Int32.TryParse(num_only_string, out ch))
            {
                if (MathEx.IsRangeIn(ch, 1, this.m_ChNum))
                {
                    disp_label = GetDispLabel(ch-1, false) + ch.ToString();
                }
            }
            
            return disp_label;
        }

        public CMeasItem3390NormUIThdRf()
        {
        }

        public CMeasItem3390NormUIThdRf(CMeasItem original)
            : base(original)
        {
        }

        public CMeasItem3390NormUIThdRf(string label, string thd_label, string rf_label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_norm_no, string meas_item_u_or_i, int meas_item_ui_argbit, int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_norm_no, meas_item_u_or_i, meas_item_ui_argbit, da_output_num, vda_output_num, option)
        {
            this.m_ThdLabel = thd_label;
            this.m_RfLabel = rf_label;
        }
    }


    /// <summary>
    /// Selects its channels through integ[m_MeasItemIntegArgNo].
    /// </summary>
    public class CMeasItem3390Integ : CMeasItem3390
    {
        protected int m_MeasItemIntegArgNo;   // 0～2

        /// <summary>
        /// Channels outside the 0 to 3 range are never registered, even when their bit exists.
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if ((MathEx.IsRangeIn(ch, 0, 3))
                && ((this.m_ChExistAttr & (1U << ch)) != 0)
                && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
            {
                meas_item_param3390.integ[m_MeasItemIntegArgNo] |= (byte)((1 << ch));
                regist = 1;
            }
            return regist;
        }

        /// <summary>
        /// Passing true for non_ch_attr lets channel 0 of an item with no channel attribute be read
        /// back as well. The loop reads bit ch of integ[arg] for each enabled channel.
        /// </summary>
        public override void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
            bool is_non_ch_attr = true;
            for (int ch = 0; ch < this.m_ChNum; ch++)
            {
                if (this.IsEnable(ch, is_non_ch_attr))
                {
                    var onoff = System.Windows.Forms.CheckState.Unchecked;
                    if ((meas_item_param3390.integ[m_MeasItemIntegArgNo] & (byte)(1 << ch)) != 0)
                    {
                        onoff = System.Windows.Forms.CheckState.Checked;
                    }
                    var data_type = 0; // 1 == attr.GetDataTypeNumVisible()
                    this.SetSaveSetting(onoff, ch, data_type);
                }
            }
        }

        public CMeasItem3390Integ()
        {
        }

        public CMeasItem3390Integ(CMeasItem original)
            : base(original)
        {
        }

        public CMeasItem3390Integ(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_integ_no, int da_output_num = 1, int vda_output_num=1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 0, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemIntegArgNo = meas_item_integ_no;
        }
    }

    /// <summary>
    /// Combines the DC-only option with a per-wiring channel table.
    /// </summary>
    public class CMeasItem3390IntegDcOnly : CMeasItem3390Integ
    {
        // bool[pw1,pw2,pw3,pw4,pwsigma,pw12,motor,temp]
        readonly bool[][] m_ChEnableTableByWiring = new bool[][]{
                new bool[]{true,  false, false, false, false, false, false, false},  // C.PW1,  1p2w x1
                new bool[]{true,  false, false, false, false, false, false, false},  // C.PW1,  1p3w x1
                new bool[]{true,  true,  true , false, false, false, false, false},  // C.PW1~3,3p3w
                new bool[]{true,  true,  true , false, false, false, true,  true },  // C.3P4W
            };

        public CMeasItem3390IntegDcOnly()
        { }

        public CMeasItem3390IntegDcOnly(CMeasItem original)
            : base(original)
        { }

        /// <summary>
        /// 0 is passed to the base as the integ number, and the real index is stored afterwards.
        /// Unless another option is given, INTEG_DC_ONLY_ITEM makes CheckIntegMode reject every
        /// mode except DC.
        /// </summary>
        public CMeasItem3390IntegDcOnly(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_integ_no, int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.INTEG_DC_ONLY_ITEM)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 0, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemIntegArgNo = meas_item_integ_no;
        }

        /// <summary>
        /// The table is indexed by channel first, then by the wiring's integer value. It has 4 rows
        /// and 8 columns, so channels 4 and above keep the base result, and the wiring value must
        /// lie in 0 to 7. A bit that is set can still be vetoed: table[1][0] is false.
        /// </summary>
        internal override bool IsEnable(int ch_no, C3390.WIRING wiring, bool non_ch_attr = false)
        {
            bool enable = base.IsEnable(ch_no, non_ch_attr);
            if (enable && (ch_no < this.m_ChEnableTableByWiring.GetLength(0)))
            {
                enable = this.m_ChEnableTableByWiring[ch_no][(int)wiring];
            }
            return enable;
        }
    }

    /// <summary>
    /// Integ item whose channels 4 to 6 use the integ byte three positions after
    /// m_MeasItemIntegArgNo.
    /// </summary>
    public class CMeasItem3390IntegWh : CMeasItem3390Integ
    {
        // bool[pw1,pw2,pw3,pw4,pwsigma,pw12,motor,temp]
        readonly bool[][] m_ChEnableTableByWiring = new bool[][]{
                new bool[]{true,  false, false, false, false, false, false, false},  // C.PW1,  1p2w x1
                new bool[]{true,  false, false, false, false, false, false, false},  // C.PW1,  1p3w x1
                new bool[]{true,  true,  true , false, false, false, false, false},  // C.PW1~3,3p3w
                new bool[]{true,  true,  true , false, false, false, true,  true },  // C.3P4W
            // Wh only
                new bool[]{false, true,  true , true , true , true , false, false},  // C.PW2~4,Sigma Config
                new bool[]{false, false, false, true , true , true , false, false},  // C.PW4,Sigma Config
                new bool[]{false, false, false, false, false, false, true , true },  // C.Motor & Temp Config
            };

        /// <summary>
        /// Channels 0 to 3 use bit ch of integ[arg]. Channels 4 to 6 use bit ch - 4 of integ[arg +
        /// 3], so ch 6 ORs 0x04 into integ[arg + 3]. integ must therefore hold at least arg + 4
        /// elements, and channels above 6 are not registered.
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if (MathEx.IsRangeIn(ch, 0, 3))
            {
                if (((this.m_ChExistAttr & (1U << ch)) != 0)
                    && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
                {
                    meas_item_param3390.integ[m_MeasItemIntegArgNo] |= (byte)((1 << ch));
                    regist = 1;
                }
            }
            else if (MathEx.IsRangeIn(ch, 4, 6))
            {
                if ((this.m_ChExistAttr & (1U << ch)) != 0
                && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
                {
                    meas_item_param3390.integ[m_MeasItemIntegArgNo + 3] |= (byte)((1 << (ch - 4)));
                    regist = 1;
                }
            }
            return regist;
        }

        /// <summary>
        /// Mirrors the register layout through index_shift and ch_shift, which are 0/0 for channels
        /// 0 to 3 and 3/4 for channels 4 to 6.
        /// </summary>
        public override void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
            for (int ch = 0; ch < this.m_ChNum; ch++)
            {
                if (this.IsEnable(ch, false))
                {
                    var onoff = System.Windows.Forms.CheckState.Unchecked;
                    int index_shift = 0;
                    int ch_shift = 0;
                    if (MathEx.IsRangeIn(ch, 4, 6))
                    {
                        index_shift = 3;
                        ch_shift = 4;
                    }
                    if ((meas_item_param3390.integ[m_MeasItemIntegArgNo + index_shift] & (byte)(1 << (ch - ch_shift))) != 0)
                    {
                        onoff = System.Windows.Forms.CheckState.Checked;
                    }
                    var data_type = 0; // 1 == attr.GetDataTypeNumVisible()
                    this.SetSaveSetting(onoff, ch, data_type);
                }
            }
        }

        public CMeasItem3390IntegWh()
        { }

        public CMeasItem3390IntegWh(CMeasItem original)
            : base(original)
        { }

        public CMeasItem3390IntegWh(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_integ_no, int da_output_num = 1, int vda_output_num =1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_integ_no, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemIntegArgNo = meas_item_integ_no;
        }

        /// <summary>
        /// Seven rows, one for each channel 0 to 6. Otherwise it works like the DC-only table: the
        /// row is the channel and the column is the wiring's integer value.
        /// </summary>
        internal override bool IsEnable(int ch_no, C3390.WIRING wiring, bool non_ch_attr = false)
        {
            bool enable = base.IsEnable(ch_no, non_ch_attr);
            if (enable && (ch_no < this.m_ChEnableTableByWiring.GetLength(0)))
            {
                enable = this.m_ChEnableTableByWiring[ch_no][(int)wiring];
            }
            return enable;
        }

    }

    /// <summary>
    /// Lap-time item that ignores channels. It writes a fixed bit pattern and builds its value from
    /// four numeric strings.
    /// </summary>
    public class CMeasItem3390IntegLapTime : CMeasItem3390Integ
    {
        /// <summary>
        /// Both low bits are assigned at once when the item is registered.
        /// </summary>
        const byte MeasItemIntegBit = 0x03;

        /// <summary>
        /// Only the output flag is checked, not the channel mask, because the default channel mask
        /// is CH_ATTR_NONE.
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if (m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0)
            {
                regist = RegistMeasItemParamForce(meas_item_param3390);
            }
            return regist;
        }

        /// <summary>
        /// Assigns 0x03 to integ[arg] instead of OR-ing, so any bits already in that byte are
        /// overwritten. It registers unconditionally.
        /// </summary>
        internal int RegistMeasItemParamForce(C3390.MeasItemParam3390 meas_item_param3390)
        {
            meas_item_param3390.integ[m_MeasItemIntegArgNo] = CMeasItem3390IntegLapTime.MeasItemIntegBit;
            return 1;
        }

        public CMeasItem3390IntegLapTime()
        {
            this.m_MeasRespNum = 0;   // 積分時間は2つの項目から取れる事情で例外的に2でも0でもなく, 0扱い。
        }

        public CMeasItem3390IntegLapTime(CMeasItem original)
            : base(original)
        {
            this.m_MeasRespNum = 0;   // 積分時間は2つの項目から取れる事情で例外的に2でも0でもなく, 0扱い。
        }

        /// <summary>
        /// Defaults to integ index 9, no channel attribute and no DA outputs. The query label is
        /// rebuilt with the current CSV delimiter, so the comma in the default parameter is only a
        /// placeholder.
        /// </summary>
        public CMeasItem3390IntegLapTime(string label, string meas_unit = "", string meas_q_label = "Etime,Etime(ms)", CH_ATTR ch_exist_attr = CH_ATTR.CH_ATTR_NONE, int meas_item_integ_no = 9, int da_output_num = 0, int vda_output_num = 0, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_integ_no, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemIntegArgNo = meas_item_integ_no;
            this.m_MeasRespNum = 0;    // 積分時間は2つの項目から取れる事情で例外的に2でも0でもなく, 0扱い。

            string comma_delim = NumStringUtility.GetCsvDelim();
            m_MeasQueryLabel = "Etime" + comma_delim + "Etime(ms)";
        }

        /// <summary>
        /// Expects hours, minutes, seconds and milliseconds. "1", "2", "3", "45" give
        /// "01:02:03.045" and 3723.045 s. Fewer than four strings leave "----" and 0.0. int.Parse
        /// runs outside the try, so a non-numeric part throws to the caller.
        /// </summary>
        public override void SetMeasValueString(string[] meas_value_strings, CDispSetting.MEAS_ITEM_LIST_ELEMENT meas_info)
        {
            string meas_value_string = "----";
            double meas_value = 0.0;
            if (meas_value_strings.GetLength(0) >= 4)
            {
                int hh = int.Parse(meas_value_strings[0]);
                int mm = int.Parse(meas_value_strings[1]);
                int ss = int.Parse(meas_value_strings[2]);
                int ms = int.Parse(meas_value_strings[3]);
                meas_value_string = string.Format("{0:00}:{1:D2}:{2:D2}.{3:D3}", hh, mm, ss, ms);
                meas_value = (((hh * 60) * 60) + (mm * 60) + ss) + ((double)ms / 1000.0);
            }

            try
            {
                MEAS_ITEM_ATTR attr = null;
                // With ord levels present, the attribute for the requested ord is taken.
                if (this.m_MaxOrd > 0)
                {
                    attr = m_ChTypeOrd[meas_info.ch].GetAttr(meas_info.type, meas_info.ord);
                }
                else
                {
                    attr = m_ChTypeOrd[meas_info.ch].GetAttr(meas_info.type); // デフォルトの動きで良い
                }
                if (attr != null)
                {
                    attr.m_MeasValueString = meas_value_string;
                    attr.m_Exp3Value.SetValue(meas_value, string.Empty, 3);
                    attr.m_MeasValue = attr.m_Exp3Value.GetValue(false);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.SetMeasValue: {0}", e.Message);
            }
        }

        /// <summary>
        /// An invalid stored string is shown as it is. Otherwise leading zeros are trimmed and "00"
        /// is restored when the hours disappear entirely, and the "." is replaced by the CSV
        /// delimiter. "01:02:03.045" becomes "1:02:03" + delimiter + "045". Text with no "." throws
        /// at sa[1]; the error is logged and the trimmed text is returned.
        /// </summary>
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string disp_string = string.Empty;
            try
            {
                MEAS_ITEM_ATTR attr = this.m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                if (!attr.IsValidMeasString())
                {
                    disp_string = attr.m_MeasValueString;
                }
                else
                {
                    string comma_delim = NumStringUtility.GetCsvDelim();
                    disp_string = this.GetMeasValueString(ch, data_type_no, ord, unit_string).TrimStart('0');
                    if (disp_string.IndexOf(':') == 0)
                    {
                        disp_string = "00" + disp_string;
                    }
                    string[] sa = disp_string.Split('.');
                    disp_string = sa[0] + comma_delim + sa[1];
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem3390IntegLapTime.GetMeasValueExpString: {0}", e.Message);
            }
            return disp_string;
        }

        /// <summary>
        /// Returns the same fixed pair for any channel, joined by a literal comma.
        /// </summary>
        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int op = 0)
        {
            return "Laptime,Laptime(ms)";
        }

        public override bool DaOutput()
        {
            return false;
        }
    }

    /// <summary>
    /// Selects its channels as bits of the single byte eff[0], offset by m_MeasItemEffArgBit.
    /// </summary>
    public class CMeasItem3390Eff : CMeasItem3390
    {
        int m_MeasItemEffArgBit;   // U1a, U1b, U2a, U2b, I1a, I1b, I2a, I2b

        /// <summary>
        /// Only channels 0 to 2 set a bit, at position ch + arg. With arg 4, ch 1 ORs 0x20. A
        /// present, output-flagged channel above 2 still returns 1, but it sets nothing.
        /// </summary>
        public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
        {
            int regist = 0;
            if (((this.m_ChExistAttr & (1U << ch)) != 0) && (this.m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0))
            {
                if (MathEx.IsRangeIn(ch, 0, 2))
                {
                    meas_item_param3390.eff[0] |= (byte)((1 << (ch + m_MeasItemEffArgBit)));
                }
                regist = 1;
            }
            return regist;
        }

        /// <summary>
        /// Reads bit ch + arg of eff[0] for each enabled channel below m_ChNum.
        /// </summary>
        public override void UpdateSaveSettingFromMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390)
        {
            for (int ch = 0; ch < this.m_ChNum; ch++)
            {
                if (this.IsEnable(ch, false))
                {
                    var onoff = System.Windows.Forms.CheckState.Unchecked;
                    if ((meas_item_param3390.eff[0] & (byte)(1 << (ch + m_MeasItemEffArgBit))) != 0)
                    {
                        onoff = System.Windows.Forms.CheckState.Checked;
                    }
                    var data_type = 0; // 1 == attr.GetDataTypeNumVisible()
                    this.SetSaveSetting(onoff, ch, data_type);
                }
            }
        }

        public CMeasItem3390Eff()
        {
        }

        public CMeasItem3390Eff(CMeasItem original)
            : base(original)
        {
        }

        public CMeasItem3390Eff(string label, string meas_unit, string meas_q_label, CH_ATTR ch_exist_attr, int meas_item_eff_argbit, int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 0, da_output_num, vda_output_num, option)
        {
            this.m_MeasItemEffArgBit = meas_item_eff_argbit;
        }
    }
}

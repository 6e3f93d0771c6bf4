/*
 * Formats one instantaneous power meter reading for display and maps it back for the exponent
 * view. The reading text is kept in per-channel attributes inherited from CMeasItem.
 * GetMeasValueString replaces over-range, scaling-error and no-data markers with short labels; any
 * other value gets its leading mantissa zeros blanked, its exponent passed through
 * Exp3Value.Exp2SubUnit and the unit appended. GetMeasValueExpString goes the other way: when the
 * base result contains NaN, it turns those labels back into marker strings. A bit mask chosen at
 * construction decides which of the display rows A to D show the item.
 */
using System;
using System.Collections.Generic;

namespace EvnoVia
{
    public class CMeasItem3332 : CMeasItem
    {
        /// <summary>
        /// 測定項目表示属性を指定します
        /// </summary>
        public enum DISP_ATTR : uint
        {
            DISP_A          = 0x01, /// A行で表示する
            DISP_B          = 0x02, /// B行で表示する
            DISP_C          = 0x04, /// C行で表示する
            DISP_D          = 0x08, /// D行で表示する
            /// <summary>
            /// Combined values are bitwise ORs of the single-row bits, for example DISP_ACD is 0x01
            /// | 0x04 | 0x08 = 0x0D.
            /// </summary>
            DISP_ALL        = 0x0F, /// すべての行で表示する
            DISP_AB         = 0x03, /// A行,B行で表示する
            DISP_CD         = 0x0C, /// C行,D行で表示する
            DISP_ACD        = 0x0D, /// A行,C行、D行で表示する
            DISP_BCD        = 0x0E  /// B行,C行、D行で表示する
        }

        /// <summary>
        /// Row mask read by IsDispTarget. Only the label constructor sets it; the parameterless
        /// constructor and the copy constructor, which passes just the base state, leave it at
        /// DISP_ALL.
        /// </summary>
        DISP_ATTR m_DispAttr = DISP_ATTR.DISP_ALL;
        public CMeasItem3332()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="original">コピー元</param>
        public CMeasItem3332(CMeasItem original)
            : base(original)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="label">測定項目ラベル</param>
        /// <param name="meas_unit">測定項目単位</param>
        /// <param name="meas_q_label">測定項目の定義</param>
        /// <param name="disp_attr">測定項目表示属性</param>
        /// <param name="option">オプション</param>
        public CMeasItem3332(string label, string meas_unit, string meas_q_label, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, int da_output_num = 1
            , CMeasItem.OPTION option = CMeasItem.OPTION.NONE)
            : base(1, label, meas_unit, meas_q_label, 1, 1, 0, da_output_num, 0, option)
        {
            m_DispAttr = disp_attr;
        }

        /// <summary>
        /// データタイプの文字列を返します
        /// </summary>
        /// <param name="data_type">データタイプ</param>
        public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            // The data_type argument is not used. The command purpose always yields INST, and
            // every other purpose yields the resource string.
            switch (purpose)
            {
                case MEAS_ITEM_TYPE_PURPOSE.COMMAND:
                    return "INST";
                default:
                    return Properties.Resources.STR_DATA_TYPE_INST;
            }
        }

        public void SetMeasValueString(string meas_value_string)
        {
            // Fills the three remaining arguments with zero, which are the same defaults the
            // getters below use for channel, data type and order.
            SetMeasValueString(meas_value_string, 0, 0, 0);
        }
        public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string meas_value_string = string.Empty;
            try
            {
                MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                if (unit_string)
                {
                    // The marker checks run in a fixed order: over-range, then scaling error, then
                    // no data. Text that contains more than one marker gets the first matching
                    // label.
                    if (attr.m_MeasValueString.IndexOf(OVER_RANGE_STRING) >= 0)
                    {
                        meas_value_string = "o.r";
                    }
                    else if (attr.m_MeasValueString.IndexOf(SCALING_ERR_STRING) >= 0 || attr.m_MeasValueString.IndexOf(SCALING_ERR_STRING_INTEG) >= 0)
                    {
                        meas_value_string = "S.Err";
                    }
                    /* データなしチェック */
                    else if (attr.m_MeasValueString.IndexOf(DATA_NONE_STRING) >= 0)
                    {
                        meas_value_string = "-----";
                    }
                    else
                    {
                        // exp_index points at the last mantissa character. Text with no E gives
                        // -2, and E at position 0 or 1 gives at most 0; in those cases the result
                        // stays empty.
                        int exp_index = attr.m_MeasValueString.IndexOf('E') - 1;
                        if (exp_index > 0)
                        {
                            /* 仮数部の先頭のゼロを空白に置き換える */
                            int exp_index2 = exp_index + 1;
                            meas_value_string = attr.m_MeasValueString.Substring(0, exp_index2);
                            {
                                int ch_index = meas_value_string.IndexOf('.');
                                // Blanks leading zeros from index 1 on, never touching the first
                                // character or the digit just before the decimal point. Remove
                                // plus Insert keeps the length, so the indexes stay aligned.
                                // Example: +001.23E+3 gives exp_index 6, mantissa +001.23 and
                                // ch_index 4, so i runs 1 and 2 and the text becomes '+  1.23'. A
                                // mantissa without a point gives ch_index -1 and skips the loop.
                                for (int i = 1; i < ch_index - 1; i++)
                                {
                                    if (meas_value_string[i] != '0')
                                    {
                                        break;
                                    }
                                    meas_value_string = meas_value_string.Remove(i, 1);
                                    meas_value_string = meas_value_string.Insert(i, " ");
                                }
                            }
                            // The exponent starts two characters after exp_index, just past E; in
                            // the example it is +3, parsed to 3. If this text does not parse, the
                            // catch returns the mantissa without suffix or unit.
                            string exp_string = Exp3Value.Exp2SubUnit(int.Parse(attr.m_MeasValueString.Substring(exp_index + 2)));
                            meas_value_string += exp_string;
                            meas_value_string += m_MeasUnit;
                        }
                    }
                    // This also runs after the marker labels are set, so an invalid attribute
                    // always yields an empty string, even for o.r or S.Err.
                    if (!IsValidMeasString(ch, data_type_no, ord))
                    {
                        meas_value_string = string.Empty;
                    }
                }
                else
                {
                    // Returns the stored text with only the unit removed; no marker labels or zero
                    // blanking are applied.
                    meas_value_string = attr.m_MeasValueString.Replace(m_MeasUnit, "");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem.GetMeasValue: {0}", ex.Message);
            }
            return meas_value_string;
        }

        /// <summary>
        /// 測定値（科学的表記）の文字列を返します
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <param name="data_type_no">データ種類</param>
        /// <param name="unit_string">単位を付けた文字列とする場合はtrue</param>
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string meas_value_string = base.GetMeasValueExpString(ch, data_type_no, ord, unit_string);
            try
            {
                if (meas_value_string.IndexOf("NaN") >= 0)
                {
                    MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);

                    if (attr.m_MeasValueString.IndexOf("o.r") >= 0)
                    {
                        // The first stored character is kept as a prefix, so +o.r becomes +
                        // followed by OVER_RANGE_STRING. Stored text with none of the labels
                        // leaves the base result unchanged.
                        meas_value_string = attr.m_MeasValueString[0] + OVER_RANGE_STRING;
                    }
                    else if (attr.m_MeasValueString.IndexOf("S.Err") >= 0)
                    {
                        meas_value_string = attr.m_MeasValueString[0] + SCALING_ERR_STRING;
                    }
                    else if (attr.m_MeasValueString.IndexOf("-----") >= 0)
                    {
                        meas_value_string = attr.m_MeasValueString[0] + DATA_NONE_STRING;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem3336_37.GetMeasValue: {0}", ex.Message);
            }
            return meas_value_string;
        }
        string OVER_RANGE_STRING
        {
            get
            {
                // Built on every read so it follows the current decimal separator: with a comma it
                // becomes 999,99E+9. The three markers below follow the same rule.
                string str = "999.99E+9";
                string dec_sep = NumStringUtility.GetDecimalSeparator();
                if (dec_sep.IndexOf(".")<0) str = str.Replace(".", dec_sep);
                return str;
            }
        }
        string SCALING_ERR_STRING
        {
            get
            {
                string str = "888.88E+9";
                string dec_sep = NumStringUtility.GetDecimalSeparator();
                if (dec_sep.IndexOf(".") < 0) str = str.Replace(".", dec_sep);
                return str;
            }
        }
        string SCALING_ERR_STRING_INTEG
        {
            get
            {
                string str = "8888.88E+9";
                string dec_sep = NumStringUtility.GetDecimalSeparator();
                if (dec_sep.IndexOf(".") < 0) str = str.Replace(".", dec_sep);
                return str;
            }
        }
        public string DATA_NONE_STRING
        {
            get
            {
                string str = "777.77E+9";
                string dec_sep = NumStringUtility.GetDecimalSeparator();
                if (dec_sep.IndexOf(".") < 0) str = str.Replace(".", dec_sep);
                return str;
            }
        }
        /// <summary>
        /// 指定した表示番号の行で表示する測定項目かどうかを示す
        /// </summary>
        /// <param name="disp_no">表示番号</param>
        /// <returns>表示対象の場合はtrue</returns>
        public override bool IsDispTarget(int disp_no)
        {
            // disp_no 0 to 3 tests the bit for row A to D. Example: DISP_ACD is 0x0D, so disp_no 1
            // tests 0x02 and gives false, while disp_no 2 tests 0x04 and gives true. No value sets
            // a bit above 0x08, so disp_no 4 or more gives false.
            return (((uint)m_DispAttr & (1 << disp_no)) != 0);
        }
    }
}

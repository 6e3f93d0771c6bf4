/*
 * Converts one PQ3100 measurement between the stored instrument text (mantissa, "E", exponent) and
 * display text, and back. GetMeasValueString splits the stored string at 'E', turns the exponent
 * into a sub-unit prefix and appends the unit. Over-range and error sentinels become short markers
 * instead. GetMeasValueExpString reverses those markers when the base conversion yields "NaN". The
 * m_ChExistAttr bit mask, read by IsEnable, records which channels carry the item.
 */
using System;

using EvnoVia.Properties;

namespace EvnoVia
{
    public class CMeasItemPq3100 : CMeasItem
    {
        /// <summary>
        /// Bits 0x01 to 0x40 are single channels, matching channel indexes 0 to 6 in IsEnable; the
        /// other values are unions, e.g. 71 = 0x47 = CH1|CH2|CH3|SUM and 0x3F = all six lower bits,
        /// while NONE uses the top bit apart from them.
        /// </summary>
        public enum CH_ATTR_PQ3100 : uint
        {
            CH_ATTR_CH1 = 1,
            CH_ATTR_CH2 = 2,
            CH_ATTR_CH3 = 4,
            CH_ATTR_CH4 = 8,
            CH_ATTR_CH12 = 0x10,
            CH_ATTR_AVG = 0x20,
            CH_ATTR_SUM = 0x40,
            CH_ATTR_CH1_2_3 = 7,
            CH_ATTR_CH1_2_3_4 = 15,
            CH_ATTR_CH1_2_3_4_12 = 31,
            CH_ATTR_CH1_2_3_SUM = 71,
            CH_ATTR_CH1_2_3_4_12_AVG =0x3F,
            CH_ATTR_NONE = 0x80000000
        };

        /// <summary>
        /// The sentinel is localised so it can match stored text: with a "," separator it becomes
        /// "9999,9E+99"; a separator that contains "." leaves it unchanged.
        /// </summary>
        private string OVER_RANGE_STRING_PLUS
        {
            get
            {
                string str = "9999.9E+99";
                string replacer = NumStringUtility.GetDecimalSeparator();
                if (replacer.IndexOf(".") < 0)
                {
                    str = str.Replace(".", replacer);
                }
                return str;
            }
        }
        private string OVER_RANGE_STRING_MINUS
        {
            get
            {
                string str = "-9999.9E+99";
                string replacer = NumStringUtility.GetDecimalSeparator();
                if (replacer.IndexOf(".") < 0)
                {
                    str = str.Replace(".", replacer);
                }
                return str;
            }
        }
        private string ELLEGAL_VALUE_ERR_STRING
        {
            get
            {
                string str = "0.0000E+99";
                string replacer = NumStringUtility.GetDecimalSeparator();
                if (replacer.IndexOf(".") < 0)
                {
                    str = str.Replace(".", replacer);
                }
                return str;
            }
        }
        private string ELLEGAL_VALUE_ERR_STRING_INTEG
        {
            get
            {
                string str = "0.00000E+99";
                string replacer = NumStringUtility.GetDecimalSeparator();
                if (replacer.IndexOf(".") < 0)
                {
                    str = str.Replace(".", replacer);
                }
                return str;
            }
        }

        public CMeasItemPq3100()
        {
        }
        public CMeasItemPq3100(CMeasItem original) : base(original)
        {
        }
        public CMeasItemPq3100(string label, string meas_unit, string meas_q_label, CH_ATTR_PQ3100 ch_exist_attr, int ord = 0, OPTION option = OPTION.NONE)
            : base(4, label, meas_unit, meas_q_label, (uint)ch_exist_attr, 1, ord, 0, 0, option)
        {
        }

        /// <summary>
        /// data_type plays no part; the result depends on purpose alone.
        /// </summary>
        public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            if (purpose == MEAS_ITEM_TYPE_PURPOSE.COMMAND)
            {
                return "INST";
            }
            else
            {
                return Resources.STR_DATA_TYPE_INST;
            }
        }

        public string MakeMeasQItemString(int ch)
        {
            // ch indexes this table, so 0 to 6 are valid and any other value throws; e.g. ch 4
            // fills "12" into the {0} slot of m_MeasQueryLabel.
            string[] ch_str_tbl = {"1","2","3","4","12","AVG","SUM"};
            return string.Format(m_MeasQueryLabel, ch_str_tbl[ch]);
        }

        public string MakeMeasQItemString(int ch, int ord)
        {
            // E.g. ch 5, ord 3 gives the label with "AVG" followed by "(3)".
            return MakeMeasQItemString(ch) + "(" + ord.ToString() + ")";
        }
        public void SetMeasValueString(string meas_value_string)
        {
            // Passes 0 for all three index arguments of the four-argument overload.
            SetMeasValueString(meas_value_string, 0, 0, 0);
        }

        public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string ret = string.Empty;
            try
            {
                // An invalid channel or index throws here and falls to the catch, so an empty
                // string is returned.
                MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);

                if (unit_string == true)
                {
                    // The minus sentinel is tested first because the plus sentinel is a substring
                    // of it and would otherwise match negative over-range values too.
                    if (attr.m_MeasValueString.IndexOf(this.OVER_RANGE_STRING_MINUS) >= 0)
                    {
                        ret = "-o.r";
                    }
                    else if (attr.m_MeasValueString.IndexOf(this.OVER_RANGE_STRING_PLUS) >= 0)
                    {
                        ret = "o.r";
                    }
                    else if (attr.m_MeasValueString.IndexOf(this.ELLEGAL_VALUE_ERR_STRING_INTEG) >= 0)
                    {
                        ret = "-----";
                    }
                    else
                    {
                        // For "12.345E+03", 'E' is at 6, so idx is 5 and ret becomes "12.345".
                        // Without an 'E', idx is -2 and ret stays empty.
                        int idx = attr.m_MeasValueString.IndexOf('E') - 1;
                        if (idx > 0)
                        {
                            int pos = (idx + 1);
                            ret = attr.m_MeasValueString.Substring(0, pos);

                            float test_f;
                            string sub_unit;

                            // When the mantissa does not parse under the current culture, zeros
                            // after the first character and before the digit ahead of the
                            // separator become spaces: "+0012.5" becomes "+  12.5". Without a '.',
                            // the loop does not run.
                            if (float.TryParse(ret, out test_f) == false)
                            {
                                int dcmPosition = ret.IndexOf('.');
                                for (int idx2 = 1; idx2 < dcmPosition - 1; idx2++)
                                {
                                    if (ret[idx2] != '0') break;
                                    ret = ret.Remove(idx2, 1);
                                    ret = ret.Insert(idx2, " ");
                                }
                            }

                            // The text after 'E' ("+03" above) parses as the exponent 3 and is
                            // mapped to a sub-unit prefix. A parse failure leaves ret as the bare
                            // mantissa when the catch returns it.
                            sub_unit = Exp3Value.Exp2SubUnit(int.Parse(attr.m_MeasValueString.Substring(idx + 2)));
                            ret += sub_unit;
                            ret += (m_MeasUnit);
                        }
                    }
                    // An invalid value empties the result even when a sentinel marker was chosen.
                    if (IsValidMeasString(ch, data_type_no, ord) == false)
                    {
                        ret = string.Empty;
                    }
                }
                else
                {
                    // Without units, the stored text is returned with the unit text removed and no
                    // sentinel mapping.
                    ret = attr.m_MeasValueString.Replace(m_MeasUnit, "");
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets whatever ret held when the exception was
                // thrown.
                Console.WriteLine("CMeasItem.GetMeasValue: {0}", ex.Message);
            }

            return ret;
        }

        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string ret = base.GetMeasValueExpString(ch, data_type_no, ord, unit_string);

            try
            {
                // A "NaN" from the base means the stored text held a display marker, not a number.
                // The marker is turned back into its exponent sentinel, prefixed with the stored
                // string's first character.
                if (ret.IndexOf("NaN") >= 0)
                {
                    MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                    // "-o.r" is tested before "o.r" because the latter is contained in it.
                    if (attr.m_MeasValueString.IndexOf("-o.r") >= 0)
                    {
                         ret = attr.m_MeasValueString[0] + this.OVER_RANGE_STRING_MINUS;
                    }
                    else if (attr.m_MeasValueString.IndexOf("o.r") >= 0)
                    {
                        ret = attr.m_MeasValueString[0] + this.OVER_RANGE_STRING_PLUS;
                    }
                    else if (attr.m_MeasValueString.IndexOf("-----") >= 0)
                    {
                        ret = attr.m_MeasValueString[0] + this.ELLEGAL_VALUE_ERR_STRING_INTEG;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItemPq3100.GetMeasValue: {0}", ex.Message);
            }

            return ret;
         }

        public override bool IsEnable(int ch_no, bool non_ch_attr = false)
        {
            bool ret = false;
            // Channel index n tests bit 1 << n. E.g. with CH_ATTR_CH1_2_3_SUM (0x47), channels 0,
            // 1, 2 and 6 are enabled, but 3 is not.
            if (((uint)m_ChExistAttr & ((uint)(1 << ch_no))) != 0)
            {
                ret = true;
            }
            // Only for channel 0, the NONE bit can also enable an item that has no channel bits.
            if (non_ch_attr == true && ch_no == 0)
            {
                if ((m_ChExistAttr & (uint)(CH_ATTR_PQ3100.CH_ATTR_NONE)) != 0)
                {
                    ret = true;
                }
            }

            return ret;
        }
    }
}

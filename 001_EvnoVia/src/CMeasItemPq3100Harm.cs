/*
 * Builds harmonic query and setup commands for a PQ3100 item and carries order settings from order
 * 0 to m_MaxOrd 40. MakeMeasQItemString joins label, channel, data type, harmonic kind and a
 * three-digit order. MakeMeasHarmItemString builds a ":MEAS:ITEM:HARM" command from a channel bit,
 * the maximum order and the two stored arguments.
 */
using System;

using EvnoVia.Properties;

namespace EvnoVia
{
    public class CMeasItemPq3100Harm : CMeasItemPq3100
    {
        private string m_HarmItemArg3;
        private string m_HarmItemArg4;

        public CMeasItemPq3100Harm()
        {
        }

        public CMeasItemPq3100Harm(string label,
                        string meas_unit, string meas_q_label,
                        CH_ATTR_PQ3100 ch_exist_attr, string harm_item_arg3, string harm_item_arg4)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 51, CMeasItem.OPTION.NONE)
        {
            // The base receives 51 as its order argument, while m_MaxOrd limits use to order 40.
            m_MaxOrd = 40;
            // Both arguments are sent verbatim as the third and fourth fields of
            // MakeMeasHarmItemString.
            m_HarmItemArg3 = harm_item_arg3;
            m_HarmItemArg4 = harm_item_arg4;
        }

        /// <summary>
        /// Empty here, so no harmonic-kind text is added between the data type and the order unless
        /// a subclass overrides it.
        /// </summary>
        protected virtual string m_QueryHarmKindString
        {
            get
            {
                return (String.Empty);
            }
        }

        public override string MakeMeasQItemString(string ch_string, int type, int ord = 0)
        {
            string query_string = 
                m_MeasQueryLabel 
                + ch_string;

            // Type 0 omits the data type. Otherwise the COMMAND text is added, "INST" under the
            // Pq3100 override.
            if (type > 0)
            {
                query_string += GetDataTypeString(type);
            }
            // The order is zero-padded to three digits, e.g. ord 5 adds "005".
            query_string += m_QueryHarmKindString + string.Format("{0:000}", ord);

            return query_string;
        }
        public string MakeMeasHarmItemString(int ch_no, int max_ord = 40, bool ord_odd_only = false)
        {
            string query_header = ":MEAS:ITEM:HARM ";

            string ch_str = "0";
            // Channels 0 to 3 map to bits 1, 2, 4 and 8, and index 6 maps to the CH12 value 16.
            // Indexes 4, 5 and any value above 6 send "0".
            if (ch_no < 4)
            {
                ch_str = ((int)(0x01 << ch_no)).ToString();
            }
            else if (ch_no == 6)
            {
                ch_str = ((int)CH_ATTR_PQ3100.CH_ATTR_CH12).ToString();
            }

            if (ord_odd_only == true)
            {
                // Odd-only is flagged by adding 0x80, so 40 is sent as 168. E.g. channel 2 gives
                // ":MEAS:ITEM:HARM 4,168," followed by the two stored arguments.
                max_ord += 0x80;
            }
            string ord_str = (max_ord).ToString();

            string arg3_str = m_HarmItemArg3;
            string arg4_str = m_HarmItemArg4;

            return (
                query_header
                + ch_str + ","
                + ord_str + ","
                + arg3_str + ","
                + arg4_str
                );
        }

        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
        {
            // The order is appended after an underscore, e.g. ord 3 adds "_3" to the base result.
            return base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord) + "_" + ord.ToString(); ;
        }
    }
}

/*
 * Formats the elapsed integration time item. It keeps the parent's row mask and data-type strings
 * but shows the stored text exactly as received. The plain getter blanks invalid readings, while
 * the exponent getter falls back to the raw text for them.
 */
using System;

namespace EvnoVia
{
    public class CMeasItem3332IntegTime : CMeasItem3332
    {
        public CMeasItem3332IntegTime() { }
        /// <summary>
        /// meas_unit is not passed on; the base gets an empty unit and an output count of 0.
        /// </summary>
        public CMeasItem3332IntegTime(string label, string meas_unit, string meas_q_label,
            DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, CMeasItem.OPTION option = CMeasItem.OPTION.NONE)
            : base(label, "", meas_q_label, disp_attr, 0, option)
        {
        }

        public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string meas_value_string = string.Empty;
            try
            {
                MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                // None of the parent's marker labels, zero blanking or exponent handling apply
                // here.
                meas_value_string = attr.m_MeasValueString;
                if (!attr.IsValidMeasString())
                {
                    meas_value_string = string.Empty;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem3332IntegTime.GetMeasValueString: {0}", ex.Message);
            }
            return meas_value_string;
        }

        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string meas_value_string = string.Empty;
            try
            {
                MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                // Unlike GetMeasValueString, an invalid reading returns the stored text rather
                // than an empty string. A valid reading gives the same result as
                // GetMeasValueString.
                if (!attr.IsValidMeasString())
                {
                    meas_value_string = attr.m_MeasValueString;
                }
                else
                {
                    meas_value_string = GetMeasValueString(ch, data_type_no, ord, unit_string);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem3332Time.GetMeasValueExpString: {0}", ex.Message);
            }
            return meas_value_string;
        }
    }
}

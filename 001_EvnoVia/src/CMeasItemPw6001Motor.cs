/*
 * Defines a PW6001 motor measurement item whose setter rewrites torque readings before storing
 * them. For query label TQ, the unit is stripped from the incoming text. It is then re-appended
 * with a metric prefix taken from the exponent field of the motor that the channel selects. Every
 * value, rewritten or not, then goes through the shared five-argument setter.
 */
using System;

namespace EvnoVia
{
    public class CMeasItemPw6001Motor : CMeasItemPw6001
    {
        /// <summary>
        /// 測定データの種類番号（INST）
        /// </summary>
        public const int DATA_INST = 0;    // 測定データの種類番号（INST）
        /// <summary>
        /// Exponent per motor, assigned from outside; only -3 ("m") and 3 ("k") produce a prefix,
        /// and any other value gives none.
        /// </summary>
        public int m_ExpValue_Motor1;
        public int m_ExpValue_Motor2;

        public CMeasItemPw6001Motor()
            : base()
        {

        }
        public CMeasItemPw6001Motor(CMeasItem original)
            : base(original)
        {

        }
        public CMeasItemPw6001Motor(
            string label,
            string meas_unit,
            string meas_q_label,
            CH_ATTR_PW6001 ch_exist_attr,
            int ord = 0,
            int da_output_num = 1,
            int vda_output_num = 1,
            OPTION option = OPTION.NONE
        )
            : base(
                label,
                meas_unit,
                meas_q_label,
                ch_exist_attr,
                1,        // 測定データの種類数
                ord,
                da_output_num,
                vda_output_num,
                option
            )
        {
        }

        public override string GetDataTypeString(
            int data_type,
            MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND
        )
        {
            return "";
        }

        public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord)
        {
            string strTemp = "";
            // Removes every occurrence of the unit text and trims spaces, leaving the bare number.
            string strValue = meas_value_string.Replace(m_MeasUnit, "").Trim();
            if (m_MeasQueryLabel.ToUpper() == "TQ")
            {
                // Channel 0 reads Motor1's exponent and channel 1 reads Motor2's; other channels
                // get no prefix.
                if (ch == 0)
                {
                    if (m_ExpValue_Motor1 == -3)
                    {
                        strTemp = "m";
                    }
                    if (m_ExpValue_Motor1 == 3)
                    {
                        strTemp = "k";
                    }
                }
                if (ch == 1)
                {
                    if (m_ExpValue_Motor2 == -3)
                    {
                        strTemp = "m";
                    }
                    if (m_ExpValue_Motor2 == 3)
                    {
                        strTemp = "k";
                    }
                }
                Exp3Value.SubUnit2Exp(strValue.Substring(strValue.Length - 1));
                // E.g. "12.3 N·m" with unit "N·m" and exponent -3 becomes "12.3 mN·m".
                strValue = strValue + " " + strTemp + m_MeasUnit; //10 mN· m or k
                meas_value_string = strValue;
            }
            // Text that is not TQ passes on unchanged.
            SetMeasValueString(meas_value_string, ch, type, ord, 8);
        }


    }
}

/*
 * Defines a PW6001 measurement item with a single data kind, DATA_INST. Its main constructor
 * recounts channels and gives a channel-less item one channel. Its exponent formatter returns
 * plain, non-exponent text for two display labels.
 */
namespace EvnoVia
{
    public class CMeasItemPw6001InstOnly : CMeasItemPw6001
    {
        /// <summary>
        /// 測定データの種類番号（INST）
        /// </summary>
        public const int DATA_INST = 0;    // 測定データの種類番号（INST）

        public CMeasItemPw6001InstOnly()
            : base()
        {

        }
        public CMeasItemPw6001InstOnly(CMeasItem original)
            : base(original)
        {

        }
        public CMeasItemPw6001InstOnly(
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
            // Repeats the base constructor's group-first count on the stored mask: sums 12, motors
            // 2, items 4, sensors 4, otherwise 6.
            m_ChNum = ((m_ChExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHSumCHALL)) != 0) ? 12 :                  // Sum以外
                ((m_ChExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_MOTOR12)) != 0) ? 2 :                   // MOTOR1&2
                ((m_ChExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_ITEM1234)) != 0) ? 4 :                // ITEM1～4
                ((m_ChExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHABCD)) != 0) ? 4 : 6;//chA～chD，それ以外

            // Applied last, so the no-channel bit wins over any group: a mask of only
            // CH_ATTR_NONE, which the base counts as 6, ends with 1 channel.
            m_ChNum = ((m_ChExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_NONE)) != 0) ? 1 : m_ChNum;
        }


        public override string GetDataTypeString(
            int data_type,
            MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND
        )
        {
            return "";
        }

        // 測定値を文字列として返す
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string result = string.Empty;
            // The labels "ETIME" and "msec" get the non-exponent value with false as its last
            // argument, whatever unit_string says; every other label uses the exponent text,
            // including the base NaN handling.
            if (m_DispLabel == "ETIME" || m_DispLabel == "msec")
            {
                result = base.GetMeasValueString(ch, data_type_no, ord, false);
            }
            else
            {
                result=base.GetMeasValueExpString(ch,data_type_no,ord,unit_string);
            }
            return result;
        }
    }
}

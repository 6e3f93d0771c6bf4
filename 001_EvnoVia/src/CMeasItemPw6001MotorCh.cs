/*
 * Defines a PW6001 motor item with one data kind. Each constructor forces its channel count to 1,
 * and it returns an empty string for every data type.
 */
namespace EvnoVia
{
    public class CMeasItemPw6001MotorCh : CMeasItemPw6001
    {
        /// <summary>
        /// 測定データの種類番号（INST）
        /// </summary>
        public const int DATA_INST = 0;    // 測定データの種類番号（INST）

        // コンストラクタ
        public CMeasItemPw6001MotorCh()
            : base()
        {
            m_ChNum = 1;
        }
        public CMeasItemPw6001MotorCh(CMeasItem original)
            : base(original)
        {
            m_ChNum = 1;
        }
        public CMeasItemPw6001MotorCh(
            string label,
            string meas_unit,
            string meas_q_label,
            CH_ATTR_PW6001 ch_exist_attr,
            int ord = 0,
            int da_output_num = 1,
            int vda_output_num = 1,
            OPTION option = OPTION.NONE
        )
            : base(label,
                meas_unit,
                meas_q_label,
                ch_exist_attr,
                1,        // 測定データの種類数
                ord,
                da_output_num,
                vda_output_num,
                option)
        {
            // Set after the base call, so it overrides the count derived from the mask, e.g. the 2
            // the base gives a motor mask.
            m_ChNum = 1;
        }

        public override string GetDataTypeString(
            int data_type,
            MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND
        )
        {
            return "";
        }
    }
}

/*
 * Defines a PW6001 measurement item with three data kinds, numbered by DATA_INST, DATA_MAX and
 * DATA_MIN, which the main constructor registers as a type count of 3.
 */
namespace EvnoVia
{
    public class CMeasItemPw6001InstMaxMin : CMeasItemPw6001
    {
        /// <summary>
        /// 測定データの種類番号（INST）
        /// </summary>
        public const int DATA_INST = 0;    // 測定データの種類番号（INST）

        /// <summary>
        /// 測定データの種類番号（MAX）
        /// </summary>
        public const int DATA_MAX = 1;    // 測定データの種類番号（MAX）

        /// <summary>
        /// 測定データの種類番号（MIN）
        /// </summary>
        public const int DATA_MIN = 2;    // 測定データの種類番号（MIN）

        // コンストラクタ
        public CMeasItemPw6001InstMaxMin()
        {
            // The parameterless and copy constructors fix the channel count at 12, while the main
            // constructor keeps the count the base derives from the attribute mask.
            m_ChNum = 12;

        }
        public CMeasItemPw6001InstMaxMin(CMeasItem original)
            : base(original)
        {
            m_ChNum = 12;

        }
        /// <summary>
        /// Takes no type count parameter, because it always passes 3.
        /// </summary>
        public CMeasItemPw6001InstMaxMin(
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
                3,              // 測定データの種類数
                ord,
                da_output_num,
                vda_output_num,
                option)
        {
        }
    }
}

/*
 * Defines a measurement item that is a plain CMeasItemPw6001 with its order number fixed at 0; the
 * channel count and all behaviour come from the base class.
 */
namespace EvnoVia
{
    // クラス：CMeasItem6001Integ PW6001用積分機能付き測定項目クラス
    public class CMeasItem6001Integ : CMeasItemPw6001
    {
        // コンストラクタ
        public CMeasItem6001Integ()
        {

        }
        /// <summary>
        /// Unlike the base constructor, vda_output_num defaults to 13 and no order number can be
        /// passed.
        /// </summary>
        public CMeasItem6001Integ(
            string label,
            string meas_unit,
            string meas_q_label,
            CH_ATTR_PW6001 ch_exist_attr,
            int type_num = 1,
            int da_output_num = 1,
            int vda_output_num = 13,
            OPTION option = OPTION.NONE
        )
            : base(label,
                meas_unit,
                meas_q_label,
                ch_exist_attr,
                type_num,
                0,              // 順序番号
                da_output_num,
                vda_output_num,
                option
            )
        {
        }
    }
}

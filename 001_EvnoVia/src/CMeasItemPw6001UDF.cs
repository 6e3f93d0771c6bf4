using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// User-defined function item. Its unit comes from the UDF definition held in m_UDFUnit, not
    /// from the reply text.
    /// </summary>
    public class CMeasItemPw6001UDF : CMeasItemPw6001
    {
        public const int DATA_INST = 0;
        internal int m_BaseCh = 1;
        /// <summary>
        /// One unit per UDF number, 16 slots. The marker "NO_UNIT" means the value is shown with no
        /// unit.
        /// </summary>
        internal string[] m_UDFUnit = { "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT", "NO_UNIT" };
 
        #region Constructor
        public CMeasItemPw6001UDF()
        {
        }

        public CMeasItemPw6001UDF(CMeasItem original)
            : base(original)
        {
        }

        public CMeasItemPw6001UDF(string label, string meas_unit, string meas_q_label, CH_ATTR_PW6001 ch_exist_attr
            , int ord = 0, int da_output_num = 1, int vda_output_num = 1, CMeasItem.OPTION option = CMeasItem.OPTION.NONE
            , int iBaseCh = 1)
            : base(label, meas_unit, meas_q_label, ch_exist_attr, 1, ord, da_output_num, vda_output_num, option)
        {
            // The channel count follows the first matching attribute flag in this order: CH_TYPE6
            // gives 12, CH_TYPE3 gives 2, CH_TYPE1 gives 4, SENSOR gives 4, and anything else
            // gives 6.
            m_ChNum = ((m_ChExistAttr & (uint)CH_ATTR_PW6001.CH_TYPE6) != 0) ? ((int)12) : (((m_ChExistAttr & (uint)CH_ATTR_PW6001.CH_TYPE3) != 0) ? ((int)2) : (((m_ChExistAttr & (uint)CH_ATTR_PW6001.CH_TYPE1) != 0) ? ((int)4) : (((m_ChExistAttr & (uint)CH_ATTR_PW6001.SENSOR) != 0) ? ((int)4) : ((int)6)))); ;
            // An instrument-wide item always has exactly one channel, whatever flag set the count
            // above.
            m_ChNum = ((m_ChExistAttr & (uint)CH_ATTR_PW6001.INSTRUMENT) != 0) ? ((int)1) : m_ChNum;

            m_BaseCh = iBaseCh; //pw6006はUDFのBaseChが1でないので
        }
        #endregion

        #region internal method(override)
        internal override string GetDispLabel(int ch, bool simple = false)
        {
            if (simple)
            {
                return "UDF";
            }
            else
            {
                return m_DispLabel;
            }
        }
        public override string GetDataTypeString(int data_type, CMeasItem.MEAS_ITEM_TYPE_PURPOSE purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            return "";
        }
        #endregion

        #region Public Method(override)
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string=false)
        {
            string strRet = string.Empty;
            //UDFはUDF定義が単位となるため データ中の単位を含まないようにする
            unit_string = false;
            strRet = base.GetMeasValueExpString(ch, data_type_no, ord, unit_string);
            return strRet;
        }

        public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord)
        {
            string new_meas_value_string = "";
            string Unit = "";

            // 最後の半角スペース以降は単位
            if (0 < m_MeasUnit.Length)
            {
                // Every occurrence of the base unit is removed, not only a trailing one, before
                // the UDF unit is appended.
                new_meas_value_string = meas_value_string.Replace(m_MeasUnit, "");
                new_meas_value_string = new_meas_value_string.Trim();
            }
            else
            {
                new_meas_value_string = meas_value_string.Trim();
            }

            //UDF定義された単位情報をパースする
            if (m_MeasQueryLabel.ToUpper().Contains("UDF") == true)
            {
                int udfcount;
                // The slot number is the digits after the "UDF" prefix plus the channel. For
                // example, "UDF3" on channel 2 gives 5, which reads m_UDFUnit[4]. Totals above 16
                // or below 1 throw.
                udfcount = int.Parse(m_MeasQueryLabel.Substring(3)) + ch;
                Unit = m_UDFUnit[udfcount-1];
                if (Unit == "NO_UNIT")
                {
                    Unit = "";
                }

                new_meas_value_string = new_meas_value_string + " " + Unit;
                meas_value_string = new_meas_value_string;
            }

            // The trailing 8 is passed on to the base overload unchanged.
            SetMeasValueString(meas_value_string, ch, type, ord, 8);
        }

        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose = CMeasItem.MEAS_ITEM_TYPE_PURPOSE.COMMAND, int op = 0)
        {
            return "UDF" + ch_string;
        }
        #endregion
    }
}

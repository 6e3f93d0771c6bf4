/*
 * A numeric up-down setting that reads its maximum, minimum and decimal places from the device
 * through the CT codes. It also recomputes the decimal places and step every time the value
 * changes.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingCT : CSettingNumUD
    {
        public CSettingCT(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            // This runs after the base constructor has built the controls, so every NumericUpDown
            // gets the handler. SetNumUD_Keta passes the current value to the target, so the
            // decimal places can follow the value.
            foreach (Control c in m_Controls)
            {
               ((NumericUpDown)c).ValueChanged += new System.EventHandler(numud_ValueChanged);
            }
        }


        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.CT_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.CT_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.CT_MIN;
        }

        private void numud_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown target = (NumericUpDown)sender;

            SetNumUD_Keta(target);
        }

    }
}

using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 3390で追加使用する設定ダイアログの制御クラス
    /// </summary>
    public class CSettingCT3390 : CSettingNumUD
    {
        /// <summary>
        /// Holds the last accepted CT ratio for each row. It is used to restore the control when a
        /// new value is rejected.
        /// </summary>
        private decimal[] m_decCTRatio;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label"></param>
        /// <param name="query"></param>
        /// <param name="query_long"></param>
        /// <param name="initial_value"></param>
        /// <param name="sub_index_string"></param>
        /// <param name="attr"></param>
        public CSettingCT3390(string disp_label, string query = null,
                            string query_long = null, int initial_value = 0, string[][] sub_index_string = null,
                            CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            m_decCTRatio = new decimal[this.m_Controls.Length];
            for (int m_row = 0; m_row < this.m_Controls.Length; m_row++)
            {
                // Tag holds the row index so the shared handler knows which channel changed. Every
                // row starts with a ratio of 1.
                NumericUpDown ud_ctrl = (NumericUpDown)this.m_Controls[m_row];

                ud_ctrl.ValueChanged += new System.EventHandler(numud_ValueChanged);
                ud_ctrl.Tag = m_row;
                m_decCTRatio[m_row] = 1;
            }
        }

        /// <summary>
        /// 情報コード設定
        /// </summary>
        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.CT_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.CT_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.CT_MIN;
        }


        private void numud_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown ctrl = (NumericUpDown)sender;
            decimal CT_New = ctrl.Value;
            int ch_no = (int)ctrl.Tag;
            decimal VT_Now = GetVtValue(ch_no);

            // Uses the same VT×CT limit of 1,000,000 as the VT control. For example, VT 2000 with
            // CT 501 is rejected.
            if (VT_Now * CT_New <= 1000000)
            {
                SetNumUD_Keta(ctrl);
                m_decCTRatio[ch_no] = CT_New;
            }
            else
            {
                // Restoring the old value fires ValueChanged again, and that second call passes
                // the limit check.
                ctrl.Value = m_decCTRatio[ch_no];
            }
        }

        private decimal GetVtValue(int ch_no)
        {
            // Without a target the VT is taken as 1.
            decimal ret = 1;

            if (m_CommTarget != null)
            {
                ret = ((C3390)m_CommTarget).GetVtSettingValue(ch_no);
            }

            return ret;
        }
    }
}

using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 3390で追加使用する設定ダイアログの制御クラス
    /// </summary>
    public class CSettingVT3390 : CSettingNumUD
    {
        /// <summary>
        /// Holds the last accepted VT ratio for each row. It is used to restore the control when a
        /// new value is rejected.
        /// </summary>
        private decimal[] m_decVTRatio;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label"></param>
        /// <param name="query"></param>
        /// <param name="query_long"></param>
        /// <param name="initial_value"></param>
        /// <param name="sub_index_string"></param>
        /// <param name="attr"></param>
        public CSettingVT3390(string disp_label, string query = null,
                            string query_long = null, int initial_value = 0, string[][] sub_index_string = null,
                            CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            m_decVTRatio = new decimal[this.m_Controls.Length];

            for (int m_row = 0; m_row < this.m_Controls.Length; m_row++)
            {
                // Tag holds the row index so the shared handler knows which channel changed. Every
                // row starts with a ratio of 1.
                NumericUpDown ud_ctrl = (NumericUpDown)this.m_Controls[m_row];
                ud_ctrl.ValueChanged += new System.EventHandler(numud_ValueChanged);
                ud_ctrl.Tag = m_row;
                m_decVTRatio[m_row] = 1;
            }
        }

        /// <summary>
        /// 情報コード設定
        /// </summary>
        protected override void SetInfoCode()
        {
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.VT_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.VT_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.VT_MIN;
        }

        /// <summary>
        /// NumeladUDの変化後の処理
        /// </summary>
        private void numud_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown ctrl = (NumericUpDown)sender;
            decimal VT_New = ctrl.Value;
            int ch_no = (int)ctrl.Tag;
            decimal CT_Now = GetCtValue(ch_no);

            // The product of VT and CT for the channel must not exceed 1,000,000. For example, VT
            // 1000 with CT 1000 is accepted, but with CT 1001 it is rejected.
            if (VT_New * CT_Now <= 1000000)
            {
                SetNumUD_Keta(ctrl);
                m_decVTRatio[ch_no] = VT_New;
            }
            else
            {
                // Restoring the old value fires ValueChanged again, and that second call passes
                // the limit check.
                ctrl.Value = m_decVTRatio[ch_no];
            }
        }

        private decimal GetCtValue(int ch_no)
        {
            // Without a target the CT is taken as 1, so only VT itself is compared against the
            // limit.
            decimal ret = 1;

            if (m_CommTarget != null)
            {
                ret = ((C3390)m_CommTarget).GetCtSettingValue(ch_no);
            }

            return ret;
        }
    }
}

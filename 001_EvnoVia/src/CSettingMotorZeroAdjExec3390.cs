/*
 * Adds a row with one execute button that, after an OK/Cancel confirmation, runs
 * C3390.ExecMotorZeroAdjust with the button, its parent and the form locked, and reports success
 * or failure in a message box. The row has no command text and accepts any SetValue without
 * change.
 */
using System;
using System.Drawing;
namespace EvnoVia
{
    public class CSettingMotorZeroAdjExec3390 : CSettingItem
    {
        /// <summary>
        /// モーター出力用ゼロ校正設定（実行）コンストラクタ．
        /// </summary>
        public CSettingMotorZeroAdjExec3390(string disp_label, string query = null, string query_long = null, ATTRIUTE attr = ATTRIUTE.NONE)
          :base(disp_label, query, query_long, null, null, attr)
        {
          CreateExecButton();
        }
        public void CreateExecButton()
        {
          // One slot only; the click handler reads the button back from index 0.
          CreateControlArray(1);
          System.Windows.Forms.Button exec_button = new System.Windows.Forms.Button();
          exec_button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          exec_button.Anchor = System.Windows.Forms.AnchorStyles.Left;
          exec_button.Dock = System.Windows.Forms.DockStyle.Fill;
          exec_button.Click += this.exec_button_Click;

          exec_button.Text = EvnoVia.Properties.Resources.STR_EXEC;

          m_Controls[0] = exec_button;
        }
        /// <summary>
        /// Shows a wait label while the confirmation and the adjustment run, and uses the wait
        /// cursor only during the adjustment. Everything is re-enabled and relabelled afterwards,
        /// whether or not the user confirmed.
        /// </summary>
        private void exec_button_Click(object sender, System.EventArgs e)
        {
          System.Windows.Forms.Button exec_button = (System.Windows.Forms.Button)m_Controls[0];
          // Without a target the click does nothing and the button stays as it is.
          if (exec_button != null && m_CommTarget != null)
          {
            exec_button.Enabled = false;
            string tmp_txt = exec_button.Text;
            exec_button.Text = EvnoVia.Properties.Resources.STR_PLEASE_WAIT;
            exec_button.Parent.Enabled = false;
            System.Windows.Forms.Form parentform = exec_button.FindForm();
            if (parentform != null)
              parentform.Enabled = false;
            // Button2 makes Cancel the default answer, so pressing Enter does not start the
            // adjustment.
            if (System.Windows.Forms.MessageBox.Show(
                EvnoVia.Properties.Resources.STR_EXEC_ZERO_ADJ,
                EvnoVia.Properties.Resources.STR_ZERO_ADJ,
                System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Exclamation,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
              C3390 target3390 = (C3390)m_CommTarget;
              if (parentform != null)
                parentform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
              if (target3390.ExecMotorZeroAdjust())
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_COMPLETED);
              else
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_FAIL_ZERO_ADJ);
              if (parentform != null)
                parentform.Cursor = System.Windows.Forms.Cursors.Default;
            }
            parentform.Enabled = true;
            exec_button.Parent.Enabled = true;
            exec_button.Text = tmp_txt;
            exec_button.Enabled = true;
          }
        }
        /// <summary>
        /// Empty command text: the adjustment runs only through the button, and SetValue below
        /// reports success without changing anything.
        /// </summary>
        public override string GetCommandString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            return string.Empty;
        }
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings,
                                        bool control_enalbe = true)
        {
            return true;
        }
    }
}

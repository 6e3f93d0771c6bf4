/*
 * A setting row holding a single button. After an OK/Cancel warning, the button asks the
 * communication target to run zero adjustment and reports whether it succeeded. The button, its
 * group box and its form stay locked for the whole exchange and are restored afterwards. The item
 * sends no command and ignores incoming values.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingDemagExec : CSettingItem
    {

        public CSettingDemagExec(string disp_label, string query = null, string query_long = null, CSettingItem.ATTRIUTE attr = ATTRIUTE.NONE) : base(disp_label, query, query_long, null, null, attr)
        {
            CreateDemagButton();
        }

        public void CreateDemagButton()
        {

            // Index 0 of the control array holds the button, and the click handler reads it back
            // from there.
            CreateControlArray(1);

            Button button_demag = new Button();
            button_demag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            button_demag.Anchor = AnchorStyles.Left;
            button_demag.Dock = DockStyle.Fill;
            button_demag.Click += new System.EventHandler(demag_button_Click);
            button_demag.Text = Properties.Resources.STR_EXEC;
            m_Controls[0] = button_demag;
        }

        private void demag_button_Click(object sender, EventArgs e)
        {

            Button target = (Button)m_Controls[0];

            if (target != null)
            {
                if (m_CommTarget != null)
                {

                    // Everything is locked before the dialog opens, so nothing else can be clicked
                    // while the user decides or while the adjustment runs. The original text is
                    // saved so it can be put back afterwards.
                    target.Enabled = false;
                    string stringBefore = target.Text;
                    target.Text = Properties.Resources.STR_PLEASE_WAIT;

                    target.Parent.Enabled = false;//グループボックスを操作不能にする

                    Form parent = target.FindForm();
                    if (parent != null)
                    {
                        parent.Enabled = false;
                    }

                    // Button2 is the default, so pressing Enter cancels rather than starting the
                    // adjustment.
                    DialogResult ret = MessageBox.Show(Properties.Resources.STR_EXEC_ZERO_ADJ,
                                                        Properties.Resources.STR_ZERO_ADJ,
                                                        MessageBoxButtons.OKCancel,
                                                        MessageBoxIcon.Warning,
                                                        MessageBoxDefaultButton.Button2);

                    if (ret == DialogResult.OK)
                    {
                        if (parent != null)
                        {
                            parent.Cursor = Cursors.WaitCursor;
                        }

                        // ExecZeroAdjust is called directly and returns its result. The form
                        // therefore stays disabled, with the wait cursor, until it finishes.
                        bool run_ret = m_CommTarget.ExecZeroAdjust();

                        if (run_ret)
                        {
                            MessageBox.Show(Properties.Resources.STR_COMPLETED);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.STR_FAIL_ZERO_ADJ);
                        }

                        if (parent != null)
                        {
                            parent.Cursor = Cursors.Default;
                        }
                    }


                    // Unlocking runs whether the user chose OK or Cancel, in the reverse order of
                    // locking.
                    if (parent != null)
                    {
                        parent.Enabled = true;
                    }
                    target.Parent.Enabled = true;


                    target.Text = stringBefore;


                    target.Enabled = true;

                }
            }
        }

        /// <summary>
        /// This returns empty and SetValue below accepts anything, so this item contributes no
        /// command and has no value to load.
        /// </summary>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            return string.Empty;
        }
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool ret = true;
            return ret;
        }

    }
}

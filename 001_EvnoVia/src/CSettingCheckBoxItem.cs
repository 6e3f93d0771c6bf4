/*
 * Shows a setting as a row of WinForms check boxes, one per entry of the initial-value array. For
 * commands each box becomes the text ON or OFF, and when values are read back the text ON or 1
 * checks it. The base constructor first builds Label controls, and CreateCheckBoxes replaces them;
 * when no initial values are given those labels stay. Each toggle passes its checked state to the
 * related item through InvokeRelationAction. With REFLECT_OTHER a toggle also asks the
 * communication target to refresh all setting controls.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingCheckBoxItem : CSettingItem
    {
        public CSettingCheckBoxItem(string disp_label,
            string query = null,
            string query_long = null,
            bool[] initial_values = null,
            string[][] sub_index_string = null,
            ATTRIUTE attr = ATTRIUTE.NONE
            )
            : base(disp_label, query, query_long, null, sub_index_string, attr, /*skip_num*/0)
        {
            // The check box count comes only from initial_values; sub_index_string reaches the
            // base for command formatting and its own label count.
            int num = 0;
            if (initial_values != null)
            {
                num = initial_values.GetLength(0);
            }
            CreateCheckBoxes(num, initial_values);
        }

        private void CreateCheckBoxes(int create_num, bool[] initial_values = null)
        {
            if (create_num > 0)
            {
                this.CreateControlArray(create_num);

                for (int i = 0; i < create_num; i++)
                {
                    m_Controls[i] = new CheckBox();
                    CheckBox chkbox = (CheckBox)m_Controls[i];
                    // The state is set before the handlers below are attached, so building the
                    // boxes fires neither the relation call nor the refresh.
                    chkbox.Checked = initial_values[i];
                    chkbox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    chkbox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                    chkbox.CheckedChanged += new EventHandler(CheckedChanged);
                    if(m_Attribute.HasFlag(ATTRIUTE.REFLECT_OTHER))
                    {
                        chkbox.CheckedChanged += new EventHandler(check_box_CheckedChanged);
                    }
                }
            }
        }
        private void check_box_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkbox = (CheckBox)sender;
            // The box is disabled while UpdateSettingControls runs, and its earlier Enabled state
            // is written back afterwards, so an enable change made to this box during the refresh
            // does not last.
            bool backup = chkbox.Enabled;
            chkbox.Enabled = false;
            if (m_CommTarget != null)
            {
                if (m_ControlEventEnable)
                {
                    m_CommTarget.UpdateSettingControls();
                }
            }
            chkbox.Enabled = backup;
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            bool enabled = cb.Checked;

            InvokeRelationAction(cb, enabled);
        }

        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string str = string.Empty;
            try
            {
                // Any failure, such as the control at that index still being a base Label, is
                // logged and leaves the empty string.
                CheckBox chkb = (CheckBox)GetSettingControl(sub_index_x);
                if (chkb != null)
                {
                    str = chkb.Checked ? "ON" : "OFF";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }
            return str;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool updated = true;
            try
            {
                // An index outside the array changes nothing, yet the method still reports true,
                // as it also does after a logged exception.
                if(sub_index_x >= 0 && sub_index_x < m_Controls.GetLength(0))
                {
                    CheckBox chkbox = (CheckBox)m_Controls[sub_index_x];
                    bool check_status = false;
                    // Matching is exact and case-sensitive: "ON" or "1" checks the box, and any
                    // other text, including "on" or "0", clears it.
                    string[] on_string = new string[] { "ON", "1" };
                    for (int i = 0; i < on_string.GetLength(0); i++)
                    {
                        if (setting_strings[0] == on_string[i])
                        {
                            check_status = true;
                        }
                    }
                    chkbox.Checked = check_status;
                    SetControlEnable(sub_index_x, control_enalbe);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return updated;
        }

    }
}

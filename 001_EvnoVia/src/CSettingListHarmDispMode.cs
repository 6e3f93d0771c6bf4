/*
 * Like the display mode list, it stores the selected value as the target's display mode string. It
 * then asks the target for the HARM_DISP_ORD_COMMON flag of that mode and passes the result
 * through InvokeRelationAction to the related item before the base handler refreshes. The
 * communication target must be of that specific device class, or the cast throws.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace EvnoVia
{
    public class CSettingListHarmDispMode : CSettingListItem
    {
        public CSettingListHarmDispMode(string disp_label, 
            string query = null, string query_long = null,
            ArrayList setting_list = null, 
            string initial_value = null, 
            ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, setting_list, initial_value, /*sub_index_string*/null, attr)
        {
        }

        protected override void cmbbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_CommTarget != null)
            {
                ComboBox combo = (ComboBox)sender;

                ((CPw3337)this.m_CommTarget).m_DispModeString = (string)combo.SelectedValue;

                string mode_string = (string)combo.SelectedValue;

                bool embedded = m_CommTarget.GetBinaryInfo("HARM_DISP_ORD_COMMON", (string)combo.SelectedValue);

                InvokeRelationAction(combo, embedded);
            }
            base.cmbbox_SelectedIndexChanged(sender, e);
        }
    }
}

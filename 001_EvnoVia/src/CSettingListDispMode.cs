/*
 * A list setting whose selection handler, attached only with REFLECT_OTHER, stores the selected
 * value as the display mode string of the communication target. The target is cast to a specific
 * device class, and the value is stored before the base handler asks for a refresh, so the refresh
 * sees the new mode.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EvnoVia
{
    public class CSettingListDispMode : CSettingListItem
    {
        public CSettingListDispMode(string disp_label, 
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
            }
            base.cmbbox_SelectedIndexChanged(sender, e);
        }
    }
}

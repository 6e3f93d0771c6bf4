/*
 * Wires the integration-mode, wiring and integration-state settings to a C3390 communication
 * target. The first two subscribe to the SelectedIndexChanged event of every non-null combo box. A
 * mode change only resets DA outputs. A wiring change is first checked by the target: an accepted
 * value is remembered and pushed to the target, and a rejected one puts the combo back to the last
 * accepted value. The integration-state item disables its controls when the target reports the
 * setting as unavailable.
 */
#pragma warning disable 0219

using System;
using System.Collections;

namespace EvnoVia
{
    internal class CSettingIntegMode3390 : CSettingListItem
    {
        public CSettingIntegMode3390(
            string disp_label,
            string query = null,
            string query_long = null,
            ArrayList setting_list = null,
            string initial_value = null,
            string[][] sub_index_string = null,
            ATTRIUTE attr = ATTRIUTE.NONE,
            string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            if (this.m_Controls != null)
            {
                int count = this.m_Controls.GetLength(0);
                for (int ch = 0; ch < count; ch++)
                {
                    // A control that is not a ComboBox throws here. Null slots are skipped.
                    System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)m_Controls[ch];
                    if (combo == null) { continue; }

                    combo.SelectedIndexChanged += new System.EventHandler(this.cmbbox_SelectedIndexChanged);
                }
            }
        }

        protected override void cmbbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A target that is not a C3390 throws InvalidCastException, while a null target skips
            // the call. The base handler is not called.
            var _3390_comm_ctrl = (C3390)this.m_CommTarget;
            if (_3390_comm_ctrl != null)
            {
                _3390_comm_ctrl.NormalizeDaOutput();   // DA端子使用中の積分モードから未使用の積分モードに切り替わった場合は、DA端子も未使用に切り替える
            }
        }
    }

    internal class CSettingWiring3390 : CSettingListItem
    {
        /// <summary>
        /// Holds the last wiring value the target accepted, so that a rejected choice can be rolled
        /// back.
        /// </summary>
        private string m_PreSetting = "TYPE1";

        public CSettingWiring3390(
            string disp_label,
            string query = null,
            string query_long = null,
            ArrayList setting_list = null,
            string initial_value = null,
            string[][] sub_index_string = null,
            ATTRIUTE attr = ATTRIUTE.NONE,
            string decimal_format_string = "F")
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            if (this.m_Controls != null)
            {
                int count = this.m_Controls.GetLength(0);
                for (int ch = 0; ch < count; ch++)
                {
                    System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)m_Controls[ch];
                    if (combo == null) { continue; }

                    combo.SelectedIndexChanged += new System.EventHandler(this.cmbbox_SelectedIndexChanged);
                }
            }
        }

        protected override void cmbbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var _3390_comm_ctrl = (C3390)this.m_CommTarget;
            if (_3390_comm_ctrl != null)
            {
                string wiring_setting = this.GetSettingString(0, 0);
                // 結線構成が受け入れられるかどうか
                if (_3390_comm_ctrl.IsAcceptableWiringSetting(wiring_setting))
                {
                    // The DA outputs are normalised before the target applies the new wiring.
                    m_PreSetting = wiring_setting;
                    _3390_comm_ctrl.NormalizeDaOutput();   // DA端子使用中の結線構成から未使用の結線構成に切り替わった場合は、DA端子も未使用に切り替える
                    _3390_comm_ctrl.UpdateWiringSetting(wiring_setting);  // 結線構成に従って表示も変えものを変える
                }
                else
                {
                    // 前回の結線構成に戻す
                    int index = 0;
                    // Writes the previous value back into control 0. The base handler below still
                    // runs in both branches.
                    this.SetValue(index, new string[] { m_PreSetting }, true);
                }
            }
            base.cmbbox_SelectedIndexChanged(sender, e);
        }
    }

    public class CSettingIntegState3390 : CSettingIntegState
    {
        public CSettingIntegState3390(
            string disp_label,
            string query = null,
            string query_long = null,
            System.Collections.ArrayList setting_list = null,
            string initial_value = null,
            string[][] sub_index_string = null,
            CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr)
        {
        }

        /// <summary>
        /// The arguments are ignored, and null is always returned. Only a non-null answer whose
        /// first entry is false changes anything: it disables the first IncludeNumX controls.
        /// </summary>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            bool[] enables = m_CommTarget.GetSettingEnable(m_QueryString);
            if ((enables != null) && (!enables[0]))
            {
                if (m_Controls != null)
                {
                    for (int ch = 0; ch < IncludeNumX; ch++)
                    {
                        SetControlEnable(ch, enables[0]);
                    }
                }
            }
            return null;
        }
    }
}

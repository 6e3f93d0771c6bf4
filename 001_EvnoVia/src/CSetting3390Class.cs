/*
 * Provides the C3390-specific setting rows. One row has execute and clear buttons that run the
 * motor phase zero adjustment after an OK/Cancel confirmation. A composite row gathers per-channel
 * D/A output selections from context-menu button cells. A sensor row shows type, rating and AC/DC
 * per channel, and a button row hands off to the target's CSV save item display. Each class
 * reaches the instrument through the inherited m_CommTarget cast to C3390. The D/A composite maps
 * a channel number to a child cell through m_SettingItemColumnNo and passes comma-separated
 * strings to those cells in channel order. The sensor row recomputes rating and AC/DC from the
 * target whenever a type changes, a value is set or controls are updated, then copies sensor types
 * between channels that the wiring mode pairs.
 */
using System;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Row with no value of its own: it shows an execute and a clear button, and both drive
    /// C3390.ExecMotorPhaseZeroAdjust, with false meaning execute and true meaning clear.
    /// </summary>
    public class CSettingMotorPhaseZeroAdjExec3390 : CSettingItem
    {
        /// <summary>
        /// モーター出力に対するチャネル間の位相ゼロ校正設定（実行）コンストラクタ．
        /// </summary>
        public CSettingMotorPhaseZeroAdjExec3390(string disp_label, string query = null,
                                    string query_long = null,
                                    ATTRIUTE attr = ATTRIUTE.NONE)
          :base(disp_label, query, query_long, null, null, attr)
        {
          // The buttons are created in the constructor, so slots 0 and 1 of m_Controls are filled
          // as soon as the item exists; the click handlers read the buttons back from those slots.
          CreateExecButton();
        }
        public void CreateExecButton()
        {
          // Slot 0 holds the execute button and slot 1 the clear button; the handlers depend on
          // these exact indexes.
          CreateControlArray(2);

          System.Windows.Forms.Button exec_button = new System.Windows.Forms.Button();
          exec_button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          exec_button.Anchor = System.Windows.Forms.AnchorStyles.Left;
          exec_button.Dock = System.Windows.Forms.DockStyle.Fill;
          // The execute label comes from the resource table, and clicking runs the adjustment in
          // execute mode.
          exec_button.Click += this.exec_button_Click;
          exec_button.Text = EvnoVia.Properties.Resources.STR_EXEC;
          m_Controls[0] = exec_button;

          System.Windows.Forms.Button clear_button = new System.Windows.Forms.Button();
          clear_button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          clear_button.Anchor = System.Windows.Forms.AnchorStyles.Left;
          clear_button.Dock = System.Windows.Forms.DockStyle.Fill;
          clear_button.Click += this.clear_button_Click;

          clear_button.Text = EvnoVia.Properties.Resources.STR_CLEAR;

          // The clear button sits in the second slot, which clear_button_Click reads.
          m_Controls[1] = clear_button;
        }
        /// <summary>
        /// Locks the UI while the adjustment runs: the button, its parent and the whole form are
        /// disabled and the label switches to a wait text before the confirmation dialog is shown.
        /// Only OK calls the adjustment, and its outcome is reported in a second message box.
        /// Afterwards the label and every disabled level are restored, whether the user confirmed
        /// or cancelled.
        /// </summary>
        private void exec_button_Click(object sender, System.EventArgs e)
        {
          System.Windows.Forms.Button exec_button = (System.Windows.Forms.Button)m_Controls[0];
          // Without a connected target the click does nothing, and the button stays enabled and
          // unchanged.
          if (exec_button != null && m_CommTarget != null)
          {
            exec_button.Enabled = false;
            // Keeps the original label so it can be put back after the wait text is shown.
            string tmp_txt = exec_button.Text;
            exec_button.Text = EvnoVia.Properties.Resources.STR_PLEASE_WAIT;
            exec_button.Parent.Enabled = false;
            // Disabling the owning form blocks clicks elsewhere on it while the adjustment call
            // runs on the UI thread.
            System.Windows.Forms.Form parentform = exec_button.FindForm();
            if (parentform != null)
              parentform.Enabled = false;
            // Button2 makes Cancel the default answer, so pressing Enter does not start the
            // adjustment.
            if (System.Windows.Forms.MessageBox.Show(
                EvnoVia.Properties.Resources.STR_EXEC_ZERO_ADJ,
                EvnoVia.Properties.Resources.STR_PHASE_ZERO_ADJ,
                System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Exclamation,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
              // m_CommTarget must be a C3390 for this row to work.
              C3390 target3390 = (C3390)m_CommTarget;
              // The wait cursor is shown only while the adjustment call itself runs, not while the
              // confirmation is open.
              if (parentform != null)
                parentform.Cursor = System.Windows.Forms.Cursors.WaitCursor;
              // false selects the execute mode; clear_button_Click passes true to the same method.
              if (target3390.ExecMotorPhaseZeroAdjust(false))
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_COMPLETED);
              else
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_FAIL_ZERO_ADJ);
              if (parentform != null)
                parentform.Cursor = System.Windows.Forms.Cursors.Default;
            }
            // Re-enables the controls in the reverse order of the locking steps.
            parentform.Enabled = true;
            exec_button.Parent.Enabled = true;
            exec_button.Text = tmp_txt;
            exec_button.Enabled = true;
          }
        }
        /// <summary>
        /// Follows the same lock, confirm and restore sequence as the execute handler, but uses the
        /// clear prompt and ExecMotorPhaseZeroAdjust(true). Unlike execute, it leaves the form
        /// cursor unchanged.
        /// </summary>
        private void clear_button_Click(object sender, System.EventArgs e)
        {
          System.Windows.Forms.Button clear_button = (System.Windows.Forms.Button)m_Controls[1];
          if (clear_button != null && m_CommTarget != null)
          {
            clear_button.Enabled = false;
            string tmp_txt = clear_button.Text;
            clear_button.Text = EvnoVia.Properties.Resources.STR_PLEASE_WAIT;
            clear_button.Parent.Enabled = false;
            System.Windows.Forms.Form parentform = clear_button.FindForm();
            if (parentform != null)
              parentform.Enabled = false;
            if (System.Windows.Forms.MessageBox.Show(
                EvnoVia.Properties.Resources.STR_ADJ_CLEAR,
                EvnoVia.Properties.Resources.STR_PHASE_ZERO_ADJ,
                System.Windows.Forms.MessageBoxButtons.OKCancel,
                System.Windows.Forms.MessageBoxIcon.Exclamation,
                System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.OK)
            {
              C3390 target3390 = (C3390)m_CommTarget;
              // true is the flag this row uses for its clear action.
              if (target3390.ExecMotorPhaseZeroAdjust(true))
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_COMPLETED);
              else
                System.Windows.Forms.MessageBox.Show(EvnoVia.Properties.Resources.STR_FAIL_ZERO_ADJ);
            }
            parentform.Enabled = true;
            clear_button.Parent.Enabled = true;
            clear_button.Text = tmp_txt;
            clear_button.Enabled = true;
          }
        }
        /// <summary>
        /// The row has no query or command text of its own, because its action happens only through
        /// the buttons.
        /// </summary>
        public override string GetQueryString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            return string.Empty;
        }
        public override string GetCommandString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            return string.Empty;
        }
        /// <summary>
        /// Accepts any input, changes nothing and reports success, so loading settings leaves the
        /// buttons untouched.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings,
                                        bool control_enalbe = true)
        {
            return true;
        }
    }
    /// <summary>
    /// Composite row for D/A output selections. Each channel's selection lives in a
    /// CSettingDAoutContextMenuItem3390 inside a child CSettingComplexItem row, and this row joins
    /// or splits all of them as one comma-separated string ordered by channel.
    /// </summary>
    public class CSettingDAoutWaveComplexItem3390 : CSettingMultiRowItem
    {
        /// <summary>
        /// Two column numbers passed to GetSettingItem: element 0 serves channels 0–7 and element 1
        /// serves channels 8–15. Both elements must exist.
        /// </summary>
        private int[] m_SettingItemColumnNo;

        public CSettingDAoutWaveComplexItem3390(string disp_label, string query = null,
                                                string query_long = null,
                                                CSettingItem[] setting_items = null,
                                                int[] setting_item_column_no = null,
                                                ATTRIUTE attr = ATTRIUTE.NONE)
          :base(disp_label, setting_items, attr)
        {
            // The query strings are stored directly because the base constructor used here takes
            // only the label, the children and the attributes.
            m_QueryString = query;
            m_QueryStringLong = query_long;

            m_SettingItemColumnNo = setting_item_column_no;
        }
        /// <summary>
        /// Only position (0,0) has a command base and every other position returns empty, so the
        /// composite produces a single command for all channels.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x=0, int sub_index_y=0, bool long_format = false)
        {
          string ret = string.Empty;

          if (sub_index_x == 0 && sub_index_y == 0)
            ret = GetCommandBaseStringOfMine(0, sub_index_y, long_format);

          return ret;
        }
        /// <summary>
        /// Returns one channel's setting string, or "OFF" when no cell exists for that channel.
        /// </summary>
        private string GetSettinStringSingle(int da_ch)
        {
            string setting = "OFF";
            CSettingDAoutContextMenuItem3390 da_setting = GetDaSettingItem(da_ch);
            if (da_setting != null) {
                setting = da_setting.GetSettingString();
            }

            return setting;
        }
        /// <summary>
        /// Maps a channel to its cell. Channels 0–7 use row da_ch in column
        /// m_SettingItemColumnNo[0], and channels 8–15 use row da_ch − DaChNum/2 in column
        /// m_SettingItemColumnNo[1]. Channels outside 0–15 fall through with row 0 and column
        /// number 0. Any exception is printed to the console and gives null.
        /// </summary>
        private CSettingDAoutContextMenuItem3390 GetDaSettingItem(int da_ch)
        {
            CSettingDAoutContextMenuItem3390 da_setting = null;

            CSettingComplexItem setting_item = null;

            int setting_val_index = 0;

            int setting_no = 0;

            try {
                if (MathEx.IsRangeIn(da_ch, 0, 7)) {
                    setting_val_index = da_ch;
                    setting_no = m_SettingItemColumnNo[0];
                }
                else if (MathEx.IsRangeIn(da_ch, 8, 15)) {
                    // From channel 8 the row count restarts at 0: with DaChNum 16, channel 8 maps
                    // to row 0 and channel 15 to row 7 of the second column.
                    setting_val_index = da_ch - (m_CommTarget.DaChNum/2);
                    setting_no = m_SettingItemColumnNo[1];
                }
                // A row index past the number of children leaves setting_item null, so the method
                // returns null instead of reading past the array.
                if (setting_val_index < m_SettingItems.GetLength(0))
                    setting_item = (CSettingComplexItem)(m_SettingItems[setting_val_index]);

                if (setting_item != null)
                    da_setting = (CSettingDAoutContextMenuItem3390)setting_item.GetSettingItem(setting_no, 0);
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingDAoutWaveComplexItem3390.GetDaSettingItem():" +
                                            e.Message + "\n" + e.TargetSite);
            }

            return da_setting;
        }

        /// <summary>
        /// Joins the per-channel strings with commas for DaChNum channels, channel 0 first. For
        /// example, three channels where channel 1 has no cell give "X,OFF,Y". Other positions, or
        /// a missing target, give an empty string.
        /// </summary>
        public override string GetSettingString(int sub_index_x=0, int sub_index_y=0)
        {
            string ret = string.Empty;
            string str_conj = string.Empty;

            try
            {
                if (sub_index_x == 0 && sub_index_y == 0 && m_CommTarget != null) {
                    for (int da_ch = 0; da_ch < m_CommTarget.DaChNum; da_ch++) {
                        string setting = GetSettinStringSingle(da_ch);
                        ret += str_conj + setting;
                        // The separator is set after the first element, so the result has no
                        // leading comma.
                        str_conj = ",";
                    }
                }
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingDAoutWaveComplexItem3390.GetSettingString():" +
                                            e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }
        /// <summary>
        /// Upper-cases and splits the first string on commas, then gives element da_ch to channel
        /// da_ch's cell; the fields must therefore come in channel order. ret holds the result of
        /// the last cell that was set, and exceptions are printed while ret is returned as it
        /// stands.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings,
                                        bool control_enalbe = true)
        {
            bool ret = true;
            try {
                if (sub_index_x == 0 && sub_index_y == 0 && m_CommTarget != null) {
                    // Upper-casing normalises the letters before each value reaches its cell, so
                    // "off" and "OFF" are treated the same.
                    string[] setting_st = setting_strings[0].ToUpper().Split(new char[] {(',') });
                    for (int da_ch = 0; da_ch < m_CommTarget.DaChNum; da_ch++) {
                        CSettingDAoutContextMenuItem3390 da_setting = GetDaSettingItem(da_ch);
                        if (da_setting != null)
                            ret = da_setting.SetValue(0, 0, new string[] { setting_st[da_ch] }, control_enalbe);
                    }
                }
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingDAoutWaveComplexItem3390.SetValue():" +
                                            e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }
        /// <summary>
        /// Reads the ":AOUT:MON" list setting from the target and tells every D/A cell whether wave
        /// output is on, then normalises each cell. The returned array is new, sized IncludeNumY
        /// and all false, because this row computes no per-row update result.
        /// </summary>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables,
                                            bool[] pre_setting_enables = null)
        {
          bool[] update_ret = new bool[this.IncludeNumY];

          if (m_CommTarget != null) {
              try {
                  // Wave mode follows the current selection in the ":AOUT:MON" control, not a
                  // value read from the instrument.
                  CSettingListItem output_mon_item = (CSettingListItem)(m_CommTarget.SearchSettingItem(":AOUT:MON", -1));
                  string str_output_mon = (string)((ComboBox)(output_mon_item.GetSettingControl(0, 0))).SelectedValue;

                  // Any value other than "ON", including a null SelectedValue, leaves wave output
                  // off.
                  bool wave_enable_req = (str_output_mon == "ON");

                  for (int da_ch = 0; da_ch < m_CommTarget.DaChNum; da_ch++) {
                      CSettingDAoutContextMenuItem3390 da_setting = GetDaSettingItem(da_ch);
                      if (da_setting != null) {
                          da_setting.SetControlEnable(control_enable_req, wave_enable_req);
                          // Normalising after the enable update replaces selections that the
                          // current instrument setup rejects with "OFF".
                          da_setting.NormalizeDaOutput();
                      }
                  }
              }
              catch(System.Exception e)  {
                  System.Console.WriteLine("CSettingDAoutWaveComplexItem3390.UpdateControl():" +
                                              e.Message + "\n" + e.TargetSite);
              }
          }

          return update_ret;
        }
        /// <summary>
        /// Send permission is taken from the child at column m_SettingItemColumnNo[1], row 0, and
        /// is false when that child does not exist.
        /// </summary>
        public override bool IsSendCommandEneble(int sub_item_no = 0)
        {
          bool request_enable = false;

          CSettingItem setting_item_da1 = GetSettingItem(m_SettingItemColumnNo[1], 0);

          if (setting_item_da1 != null)
            request_enable = setting_item_da1.IsSendCommandEneble();

          return request_enable;
        }
        public void NormalizeDaOutput()
        {
            // Without a target, 16 channels are assumed, which is the full range GetDaSettingItem
            // maps.
            int da_ch_range = (m_CommTarget != null) ? m_CommTarget.DaChNum : 16;
            for (int da_ch = 0; da_ch < da_ch_range; da_ch++) {
                CSettingDAoutContextMenuItem3390 da_setting = GetDaSettingItem(da_ch);
                if (da_setting != null) {
                    da_setting.NormalizeDaOutput();
                }
            }
        }
    }

    /// <summary>
    /// D/A selection cell shown as buttons that open a context menu of choices. When a wave label
    /// is configured and wave output is requested, the first button is disabled and shows that
    /// label instead of the selection.
    /// </summary>
    public class CSettingDAoutContextMenuItem3390 : CSettingContextMenuItem
    {
        /// <summary>
        /// Label shown while wave output is active; a null or empty value means this cell never
        /// enters wave mode.
        /// </summary>
        private string m_WaveOutItemString;
        /// <summary>
        /// Text meaning "no selection". GetCommandString produces nothing while the button shows
        /// it.
        /// </summary>
        protected const string INVALID_SETTING_STRING = "OFF";

        /// <summary>
        /// Last wave state applied by SetControlEnable; it changes only when m_WaveOutItemString is
        /// set.
        /// </summary>
        public bool WaveEneble { get; private set;}
        
        /// <summary>
        /// Updates only the first button. In wave mode it shows the wave label and is disabled.
        /// Otherwise it follows control_enable_req and shows the selected item's label, "OFF" when
        /// the menu has no selection, or empty text when the button has no menu.
        /// </summary>
        public void SetControlEnable(bool control_enable_req, bool wave_enable) {
            Button control = (Button)m_Controls[0];

            if (control != null) {
                ContextMenuStripAddInfo tag = (ContextMenuStripAddInfo)(control.ContextMenuStrip);
                string current_value = (tag != null) ?
                                            ((tag.SelectedValue != null) ? tag.SelectedValue.Label : INVALID_SETTING_STRING) :
                                            string.Empty;
                // Cells without a wave label keep WaveEneble at its default false, so they always
                // show their selection.
                if (!string.IsNullOrEmpty(m_WaveOutItemString))
                    WaveEneble = wave_enable;

                if (WaveEneble) {
                    // Disabling the button stops the menu from opening while the wave label is
                    // shown.
                    control.Enabled = false;
                    control.Text = m_WaveOutItemString;
                }
                else {
                    control.Enabled = control_enable_req;
                    control.Text = current_value;
                }
            }
        }
        /// <summary>
        /// Creates one button per supplied menu; null sel_menues creates none.
        /// </summary>
        public CSettingDAoutContextMenuItem3390(string disp_label, string query = null,
                                        string query_long = null,
                                        ContextMenuStripAddInfo[] sel_menues = null,
                                        string initial_value = null,
                                        string wave_item_string = null,
                                        ATTRIUTE attr = ATTRIUTE.NONE)
          :base(disp_label, query, query_long, sel_menues, initial_value, attr)   {
          CreateControls(sel_menues);

          m_WaveOutItemString = wave_item_string;
        }
        /// <summary>
        /// Binds menu ch to button ch and stores ch in the button's Tag, so button_Click knows
        /// which menu slot to refresh. The menu array is kept in m_SelectMenues so menus can be
        /// replaced later.
        /// </summary>
        private void CreateControls(ContextMenuStripAddInfo[] sel_menues)
        {
          int create_num = ((sel_menues != null) ? sel_menues.GetLength(0) : 0);

        CreateControlArray(create_num);

        m_SelectMenues = sel_menues;
        for (int ch = 0; ch < create_num; ch++)
        {
          Button ch_control_button = new System.Windows.Forms.Button();
          ch_control_button.ContextMenuStrip = sel_menues[ch];
          m_Controls[ch] = ch_control_button;

          ch_control_button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          ch_control_button.Dock = System.Windows.Forms.DockStyle.Fill;
          ch_control_button.Tag = ch;

          ch_control_button.Click += new System.EventHandler(button_Click);

          sel_menues[ch].SetClickedEventHandar(ch_control_button);
        }

        }

        /// <summary>
        /// Rebuilds the menu before opening it, so the choices reflect the target's current state,
        /// then shows it at the button's top-left corner.
        /// </summary>
        private void button_Click(object sender, System.EventArgs e)
        {
            Button control = (Button)sender;
            if (control.ContextMenuStrip != null) {
                // Tag holds the button index set in CreateControls.
                int ch = (int)control.Tag;
                UpdateContextMenu(ch);
                control.ContextMenuStrip.Show(control, new Point(0, 0));
            }
        }
        /// <summary>
        /// The query is the command base string itself; a whitespace-only base becomes empty.
        /// </summary>
        public override string GetQueryString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            string ret = string.Empty;

            string qry_base = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);
            if (!string.IsNullOrWhiteSpace(qry_base))
                ret = qry_base;

            return ret;
        }
        /// <summary>
        /// Suppresses the command while the button text is "OFF"; any other text, including a wave
        /// label, lets the base build it.
        /// </summary>
        public override string GetCommandString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            string ret = string.Empty;

            Button control = (Button)GetSettingControl(sub_index_x, 0);
            if (control.Text != INVALID_SETTING_STRING)
                ret = base.GetCommandString(sub_index_x, sub_index_y, is_long_format);

            return ret;
        }
        /// <summary>
        /// Asks the target for a fresh menu, copies state from the current one and installs it. If
        /// the target returns null, the old menu stays.
        /// </summary>
        private void UpdateContextMenu(int sub_index_x)
        {
            if ((C3390)m_CommTarget != null)
            {
                // The new menu is always attached to button 0, while the array slot it is stored
                // in follows sub_index_x.
                Button control_dsp = (Button)m_Controls[0];
                ContextMenuStripAddInfo pre_ContextMenuStrip = (ContextMenuStripAddInfo)control_dsp.ContextMenuStrip;

                ContextMenuStripAddInfo new_ContextMenuStrip = ((C3390)m_CommTarget).ReCreateDaItemMenu();

                if (new_ContextMenuStrip != null)
                {
                    // Copying from the previous menu carries its state over to the rebuilt list.
                    new_ContextMenuStrip.CopyPropaties(pre_ContextMenuStrip);

                    m_SelectMenues[sub_index_x] = new_ContextMenuStrip;
                    control_dsp.ContextMenuStrip = new_ContextMenuStrip;
                }
            }
        }
        /// <summary>
        /// Refreshes the menu first, so the incoming value is matched against the current choices.
        /// If the base rejects the value and it is "OFF", the cell is forced into the no-selection
        /// state and success is reported; any other rejected value returns false.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings,
                                        bool control_enalbe = true)
        {
            UpdateContextMenu(sub_index_x);
            bool ret = base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);

            if (!ret && setting_strings[0] == INVALID_SETTING_STRING) {
                // 機能と結線の組み合わせによって，たまたま対応した周波数・周波数帯が存在しなかった場合
                Button control_dsp = (Button)GetSettingControl(sub_index_x, 0);
                // The button text, the menu's value and the result are all set together, so
                // GetCommandString and SetControlEnable treat the cell as having no selection.
                control_dsp.Text = INVALID_SETTING_STRING;
                CSettingValue tag_value = new CSettingValue(INVALID_SETTING_STRING, null);
                m_SelectMenues[sub_index_x].SetValue(tag_value);
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// For each button position, checks the selected value with
        /// C3390.IsValidMeasItem4InstrumentSetting and replaces a rejected one with "OFF". Empty
        /// selections, and any position when there is no target, are left alone.
        /// </summary>
        internal void NormalizeDaOutput()
        {
            int samples_num = m_Controls.GetLength(0);
            for (int sub_index_x = 0; sub_index_x < samples_num; sub_index_x++) {
                CSettingValue ctrl_selected_value = GetSelectedMemuItem(sub_index_x, 0);
                // A null or empty value counts as "nothing selected" and is not checked.
                if (ctrl_selected_value != null && !string.IsNullOrEmpty(ctrl_selected_value.Value)) {
                    C3390 current3390 = (C3390)m_CommTarget;
                    if (current3390 != null && !current3390.IsValidMeasItem4InstrumentSetting(ctrl_selected_value.Value)) {
                        this.SetValue(sub_index_x, new string[] { INVALID_SETTING_STRING }, true);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Per-channel sensor row made of up to three child rows: an optional sensor type list, a
    /// rating line and an AC/DC line. Whether a channel uses the type list or automatic detection
    /// depends on m_UseCT9920, which is refreshed from the target before each recomputation.
    /// </summary>
    internal class CSettingSensorInfoItem3390 : CSettingMultiRowItem
    {
        /// <summary>
        /// One flag per channel, sized to IncludeNumX in the constructor.
        /// </summary>
        private bool[] m_UseCT9920; //false=未使用，true=使用
        /// <summary>
        /// Prefix added to every sensor list label and to the "AUTO" text shown for auto channels.
        /// </summary>
        private string m_ListPaddingString = string.Empty;

        /// <summary>
        /// Returns false while the flags are unallocated; otherwise ch must lie within IncludeNumX.
        /// </summary>
        internal bool IsUseCT9920(int ch)
        {
            bool ret = false;

            if (m_UseCT9920 != null)
                ret = m_UseCT9920[ch];

            return ret;
        }

        private CSettingListItem m_SensorTypeSetting;
        private CSettingInformationItem m_SensorRatingInfo;
        private CSettingInformationItem m_SensorAcDcTypeInfo;

        /// <summary>
        /// The static CreateSettingItems builds the children before the base constructor runs, so
        /// their order is fixed: type (only when selectable), then rating, then AC/DC. The
        /// constructor reads them back in that order and hooks each channel's type ComboBox.
        /// </summary>
        public CSettingSensorInfoItem3390(string disp_label, string query = null,
                                                string query_long = null,
                                                string[][] sub_index_string = null,
                                                bool sensor_selectable = true,
                                                ATTRIUTE attr = ATTRIUTE.NONE,
                                                string list_padding = null)
          : base(disp_label, CreateSettingItems(query, query_long, sub_index_string,
                                                sensor_selectable, list_padding, attr), attr)
        {
            m_ListPaddingString = list_padding;

            // Every channel starts as an auto channel until UpdateUseCT9920Info runs.
            m_UseCT9920 = new bool[this.IncludeNumX];
            for (int ch = 0; ch < this.IncludeNumX; ch++) {
                m_UseCT9920[ch] = false;
            }

            int setting_item_index = 0;
            // The index advances only when the type row exists, matching the layout
            // CreateSettingItems produced.
            m_SensorTypeSetting = (sensor_selectable) ? (CSettingListItem)m_SettingItems[setting_item_index++] : null;
            m_SensorRatingInfo = (CSettingInformationItem)m_SettingItems[setting_item_index++];
            m_SensorAcDcTypeInfo = (CSettingInformationItem)m_SettingItems[setting_item_index++];

            if (m_SensorTypeSetting != null) {
                for (int ch = 0; ch < this.IncludeNumX; ch++) {
                    ComboBox ctrl_sensor_type = (ComboBox)(m_SensorTypeSetting.GetSettingControl(ch, 0));
                    if (ctrl_sensor_type != null) {
                        ctrl_sensor_type.SelectedIndexChanged += sensor_type_cmbbx_SelectedIndexChanged;
                        // The Tag carries the channel number to the change handler.
                        ctrl_sensor_type.Tag = ch;
                    }
                }
            }
        }
        /// <summary>
        /// A type change recomputes rating and AC/DC for all channels, then lets the target rebuild
        /// the current range list for the changed channel, then copies types between paired
        /// channels.
        /// </summary>
        private void sensor_type_cmbbx_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int current_ch = (int)(((ComboBox)sender).Tag);

            UpdateSensorRatingAndAcDc();

            C3390 target3390 = (C3390)m_CommTarget;
            if (target3390 != null)
                target3390.UpdateCurrentRangeList(current_ch);
            NormalizeSensorType();
        }
        /// <summary>
        /// Always returns a three-element array; when the type row is omitted, the last slot stays
        /// null.
        /// </summary>
        static CSettingItem[] CreateSettingItems(string query = null, string query_long = null,
                                        string[][] sub_index_string = null,
                                        bool sensor_selectable = true,
                                        string list_padding = "",
                                        ATTRIUTE attr = ATTRIUTE.NONE)
        {
            CSettingItem[] setting_items = new CSettingItem[3];

            int setting_item_index = 0;
            if (sensor_selectable)
            {
                CSettingListItem sensor_type = new CSettingListItem(
                        EvnoVia.Properties.Resources.STR_CURR_SENSOR,
                        query, query_long, new System.Collections.ArrayList()
                        {
                            new CSettingValue("100uV/A", list_padding + "100uV/A"),
                            new CSettingValue("1mV/A", list_padding + "1mV/A"),
                            new CSettingValue("10mV/A", list_padding + "10mV/A"),
                            new CSettingValue("100mV/A", list_padding + "100mV/A"),
                            new CSettingValue("CT7642", list_padding + "CT7642"),
                            new CSettingValue("CT7742", list_padding + "CT7742"),
                            new CSettingValue("CT7044", list_padding + "CT7044"),
                            new CSettingValue("CT7045", list_padding + "CT7045"),
                            new CSettingValue("CT7046", list_padding + "CT7046"),
                        }, null, sub_index_string,
                        attr:attr, decimal_format_string:"F");
                setting_items[setting_item_index++] = sensor_type;
            }

            CSettingInformationItem sensor_rating = new CSettingInformationItem(
                EvnoVia.Properties.Resources.STR_RATING,
                null, null, sub_index_string, attr:attr);
            setting_items[setting_item_index++] = sensor_rating;

            CSettingInformationItem sensor_acdc_type = new CSettingInformationItem(
                "AC/DC",
                null, null, sub_index_string, attr:attr);
            setting_items[setting_item_index++] = sensor_acdc_type;

            return setting_items;
        }

        /// <summary>
        /// Only row 0 has a command base. It is taken from the type list in short form regardless
        /// of long_format, and is empty when the type is not selectable.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x=0, int sub_index_y=0, bool long_format = false)
        {
            string qry_base = string.Empty;

            if (sub_index_y == 0) {
                if (m_SensorTypeSetting != null)
                    qry_base = m_SensorTypeSetting.GetCommandBaseString(sub_index_x, 0, false);
            }
            return qry_base;
        }

        /// <summary>
        /// Returns a setting only for row 0 of a channel that uses the type list; auto channels and
        /// other rows give an empty string. Exceptions are printed to the console.
        /// </summary>
        public override string GetSettingString(int sub_index_x=0, int sub_index_y=0)
        {
            string ret = string.Empty;

            try {
                if (sub_index_y == 0 && m_CommTarget != null) {
                    if ((m_SensorTypeSetting != null) && IsUseCT9920(sub_index_x)) {
                       ret = m_SensorTypeSetting.GetSettingString(sub_index_x, 0);
                    }
                }
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingSensorInfoItem3390.GetSettingString():" +
                                            e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

        internal string GetAcDcTypeString(int sub_index_x = 0)
        {
            string str_setting = m_SensorAcDcTypeInfo.GetSettingString4Disp(sub_index_x, 0);
            return str_setting;
        }

        internal string GetRatioString(int sub_index_x = 0)
        {
            string str_setting = m_SensorRatingInfo.GetSettingString4Disp(sub_index_x, 0);
            return str_setting;
        }

        /// <summary>
        /// Returns "AUTO" for auto channels, otherwise the type list's display text, which may
        /// include the padding prefix.
        /// </summary>
        internal string GetSensorTypeString(int sub_index_x = 0)
        {
            string str_setting = string.Empty;

            if (IsUseCT9920(sub_index_x)) {
                str_setting = m_SensorTypeSetting.GetSettingString4Disp(sub_index_x, 0);
            }
            else {
                // CT9920未使用時
                str_setting = "AUTO";
            }

            return str_setting;
        }

        /// <summary>
        /// Joins the three parts with commas as "type,rating,acdc", for example "AUTO,50A,AC".
        /// </summary>
        internal string GetSensorInfoString(int sub_index_x = 0)
        {
            return GetSensorTypeString(sub_index_x) + "," + 
                    GetRatioString(sub_index_x) + "," + 
                    GetAcDcTypeString(sub_index_x);
        }

        /// <summary>
        /// Only row 0 can be set. The value goes to the type list when present, then rating and
        /// AC/DC are recomputed for every channel. The result is always true, and exceptions are
        /// printed to the console.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings,
                                        bool control_enable = true)
        {
            bool ret = true;
            try {
                if (sub_index_y == 0 && this.m_CommTarget != null) {
                    if (m_SensorTypeSetting != null) {
                        m_SensorTypeSetting.SetValue(sub_index_x, setting_strings, control_enable);
                    }
                    UpdateSensorRatingAndAcDc();
                }
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingDAoutWaveComplexItem3390.SetValue():" +
                                            e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }
        /// <summary>
        /// Marks a channel when the target's sensor option text for it contains the marker string
        /// searched for below. The method always returns true.
        /// </summary>
        internal bool UpdateUseCT9920Info(C3390 target3390)
        {
            bool ret = true;

            for (int ch = 0; ch < this.IncludeNumX; ch++) {
                string qry_sensor_ope_use = target3390.GetSensorInfoFromOpt(ch);
                m_UseCT9920[ch] = (qry_sensor_ope_use.IndexOf("CT9920") >= 0);
            }
            return ret;
        }
        /// <summary>
        /// For auto channels, rating and AC/DC come from the sensor type the target reports. For
        /// type-list channels, both come from CurrentSensorInfo using the chosen code. Empty
        /// lookups fall back to NO_REPLY, and the method returns silently when the target is not a
        /// C3390.
        /// </summary>
        private void UpdateSensorRatingAndAcDc()
        {
            if (!(m_CommTarget is C3390))
                return;

            C3390 target3390 = (C3390)m_CommTarget;

            // The flags are refreshed first, so the branch below follows the target's current
            // option state.
            UpdateUseCT9920Info(target3390);

            for (int ch = 0; ch < this.IncludeNumX; ch++) {
                string qry_sensor_ctype = target3390.GetCurrentSensorType(ch);

                string str_ratio = NO_REPLY;
                string str_acdc_type = NO_REPLY;
                if (!IsUseCT9920(ch)) {
                    Regex re = new Regex("[^0-9]");
                    // The rating is every digit of the reported type followed by "A": "AB50C"
                    // becomes "50A", and a type without digits gives just "A".
                    str_ratio = re.Replace(qry_sensor_ctype, "") + "A";

                    // "ACDC" is tested first because a string containing it also contains both
                    // "AC" and "DC".
                    if (qry_sensor_ctype.IndexOf("ACDC") >= 0) {
                        str_acdc_type = "ACDC";
                    }
                    else if (qry_sensor_ctype.IndexOf("AC") >= 0) {
                        str_acdc_type = "AC";
                    }
                    else if (qry_sensor_ctype.IndexOf("DC") >= 0) {
                        str_acdc_type = "DC";
                    }
                }
                else {
                    string current_sensor_code = m_SensorTypeSetting.GetSettingString(ch, 0);
                    str_ratio = CurrentSensorInfo.GetRatingString(current_sensor_code);
                    if (string.IsNullOrEmpty(str_ratio))
                        str_ratio = NO_REPLY;
                    str_acdc_type = CurrentSensorInfo.GetAcDcTypeString(current_sensor_code);
                    if (string.IsNullOrEmpty(str_acdc_type))
                        str_acdc_type = NO_REPLY;
                }
                if (m_SensorRatingInfo != null)
                    m_SensorRatingInfo.SetValue(ch, new string[] { str_ratio }, true);
                if (m_SensorAcDcTypeInfo != null)
                    m_SensorAcDcTypeInfo.SetValue(ch, new string[] { str_acdc_type }, true);
            }
        }
        /// <summary>
        /// Runs the base update and a recompute, then sets each type ComboBox. Auto channels get a
        /// disabled DropDown-style box showing the padded "AUTO" text, since a DropDownList cannot
        /// show text that is not in its list. Type-list channels return to DropDownList. Exceptions
        /// are printed to the console.
        /// </summary>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, 
                                                bool[] presetting_enables = null)
        {
            bool[] update_ret = base.UpdateControl(control_enable_req, ch_enables, presetting_enables);

            try {
                UpdateSensorRatingAndAcDc();

                if (m_SensorTypeSetting != null) {
                    for (int ch = 0; ch < this.IncludeNumX; ch++) {
                        ComboBox ctrl_sensor_type = (ComboBox)(m_SensorTypeSetting.GetSettingControl(ch, 0));
                        if (ctrl_sensor_type != null) {
                            if (!IsUseCT9920(ch)) {
                                ctrl_sensor_type.Enabled = false;
                                ctrl_sensor_type.DropDownStyle = ComboBoxStyle.DropDown;
                                ctrl_sensor_type.Text = m_ListPaddingString + "AUTO";
                            }
                            else {
                                // A channel is enabled only when both its ch_enables flag and the
                                // base update result allow it; ch_enables needs at least
                                // IncludeNumX elements.
                                ctrl_sensor_type.Enabled = ch_enables[ch] && update_ret[ch];

                                ctrl_sensor_type.DropDownStyle = ComboBoxStyle.DropDownList;
                            }
                        }
                    }
                }
            }
            catch(System.Exception e)  {
                System.Console.WriteLine("CSettingSensorInfoItem3390.UpdateControl():" +
                                            e.Message);
            }
            return update_ret;
        }
        /// <summary>
        /// Copies sensor types between the channels that the wiring mode groups. Modes ONE–TWO copy
        /// channel 0 to 1. THREE_SPLIT–THREE_CONT copy 0 to 1 and 2 to 3. FOUR_SPLIT–FOUR_CONT copy
        /// 0 to both 1 and 2. A copy happens only when the strings differ, and NO_ACTIVE changes
        /// nothing. Channels 0–3 are always read, so the row needs four channels.
        /// </summary>
        internal void NormalizeSensorType()
        {
            C3390 target3390 = (C3390)m_CommTarget;

            if (target3390 != null) {
                C3390.WIRING freq_wiring = target3390.GetWiringSetting4InstrumentSetting;
                // Trim drops surrounding whitespace, so a padded value and a plain one compare
                // equal when the padding is whitespace.
                string[] current_t1 = { this.GetSensorTypeString(0).Trim() };
                string[] current_t2 = { this.GetSensorTypeString(1).Trim() };
                string[] current_t3 = { this.GetSensorTypeString(2).Trim() };
                string[] current_t4 = { this.GetSensorTypeString(3).Trim() };
                bool control_enable_req = false;

                // The range tests compare the enum's integer values, so they depend on the order
                // of the C3390.WIRING members.
                if (freq_wiring != C3390.WIRING.NO_ACTIVE) {
                    if (MathEx.IsRangeIn((int)freq_wiring, 
                                        (int)C3390.WIRING.ONE, (int)C3390.WIRING.TWO)) {
                        if (current_t1[0] != current_t2[0])
                            this.SetValue(1, 0, current_t1, control_enable_req);
                    }
                    else if (MathEx.IsRangeIn((int)freq_wiring, 
                                        (int)C3390.WIRING.THREE_SPLIT, (int)C3390.WIRING.THREE_CONT)) {
                        if (current_t1[0] != current_t2[0])
                            this.SetValue(1, 0, current_t1, control_enable_req);
                        if (current_t3[0] != current_t4[0])
                            this.SetValue(3, 0, current_t3, control_enable_req);
                    }
                    else if (MathEx.IsRangeIn((int)freq_wiring, 
                                            (int)C3390.WIRING.FOUR_SPLIT, (int)C3390.WIRING.FOUR_CONT)) {
                        if (current_t1[0] != current_t2[0])
                            this.SetValue(1, 0, current_t1, control_enable_req);
                        if (current_t1[0] != current_t3[0])
                            this.SetValue(2, 0, current_t1, control_enable_req);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Row with one button that closes the target and calls its CSV save item display. It also
    /// carries measurement item and harmonic parameters.
    /// </summary>
    internal class CSettingSaveItem3390 : CSettingItem
    {
        /// <summary>
        /// Created with fixed arguments by the main constructor and assigned from the original by
        /// the copy constructor.
        /// </summary>
        internal C3390.MeasItemParam3390 m_MeasParam;
        internal C3390.MeasHarmItemParam3390 m_MeasHarmParam;

        public CSettingSaveItem3390(string disp_label, string query = null,
                                           string query_long = null,
                                           string initial_value = null,
                                           string[][] sub_index_string = null,
                                           ATTRIUTE attr = ATTRIUTE.NONE)
          :base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
          const int NUMBER_CONTROLS = 1;
          CreateButtonControl(NUMBER_CONTROLS, initial_value);
          m_MeasParam = new C3390.MeasItemParam3390(false);
          m_MeasHarmParam = new C3390.MeasHarmItemParam3390(0);
        }
        /// <summary>
        /// Does not call CreateButtonControl and passes null as the initial value; only the
        /// parameters are taken from the original.
        /// </summary>
        public CSettingSaveItem3390(CSettingSaveItem3390 original)
          : base(original.m_DispLabel, original.m_QueryString,
                original.m_QueryStringLong, null, original.m_SubIndexString, original.m_Attribute)
        {
            m_MeasParam = original.m_MeasParam;
            m_MeasHarmParam = original.m_MeasHarmParam;
        }
        /// <summary>
        /// create_num only decides whether a button is made; at most one button is placed, at index
        /// 0, even when more slots are allocated.
        /// </summary>
        public void CreateButtonControl(int create_num, string initial_value = null)
        {
            if (create_num > 0) {
                CreateControlArray(create_num);
                int pos = 0;
                Button csvsavemeasitem_button = new Button();
                csvsavemeasitem_button.Text = EvnoVia.Properties.Resources.STR_SETTING;
                csvsavemeasitem_button.Anchor = AnchorStyles.Left;
                csvsavemeasitem_button.Dock = DockStyle.Fill;
                csvsavemeasitem_button.TextAlign = ContentAlignment.MiddleCenter;
                csvsavemeasitem_button.Click += button_Click;
                m_Controls[pos++] = csvsavemeasitem_button;
            }
        }
        /// <summary>
        /// Disables the button during the call and restores its earlier enabled state in finally.
        /// Nothing runs without a C3390 target or when the button was already disabled. Otherwise
        /// the target is closed before the CSV save display is called. Exceptions are printed to
        /// the console.
        /// </summary>
        private void button_Click(object sender, System.EventArgs e)
        {
            Button control = (Button)(sender);
            bool pre_enable = control.Enabled;
            ((Button)sender).Enabled = false;

            try {
                C3390 target = (C3390)m_CommTarget;
                if (target == null) {
                    control.Enabled = pre_enable;
                    return;
                }
                if (!pre_enable) {
                    control.Enabled = pre_enable;
                    return;
                }
                target.Close();
                target.CSVSaveMeasItemSettingDisplay();
            }
            catch(System.Exception ex)  {
                 System.Console.WriteLine("CSettingCSVSaveMeasItemButton csvsavemeasitem_button_Click():" +
                                            ex.Message);
            }
            finally {
                control.Enabled = pre_enable;
            }
        }
        /// <summary>
        /// Only position 0 has a base, chosen by is_long_format; the check looks at the short query
        /// even when the long one is returned.
        /// </summary>
        public override string GetCommandBaseString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
          string ret = string.Empty;

          if (!string.IsNullOrWhiteSpace(m_QueryString) && sub_index_x == 0)
          {
              ret = is_long_format ? m_QueryStringLong : m_QueryString ;
          }

          return ret;
        }
        /// <summary>
        /// Always empty, so this row supplies no query.
        /// </summary>
        public override string GetQueryString(int sub_index_x=0, int sub_index_y=0, bool is_long_format = false)
        {
            return string.Empty;
        }
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            bool[] update_ret = base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
            return update_ret;
        }
    }
}

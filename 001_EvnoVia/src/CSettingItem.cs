/*
 * Base for one setting row: it owns WinForms controls indexed by sub index x, a caption, and short
 * and long command templates, and derived items replace the default Labels with their own
 * controls. RegistControl places caption and controls into a TableLayoutPanel. The command methods
 * turn the template, optionally filled from m_SubIndexString, into query and set strings. The read
 * methods parse a saved text line or binary record and hand the value to the virtual SetValue.
 * Enable state flows through SetControlEnable, driven by UpdateControl and by relation calls that
 * pass a control's state to m_RelationSetting.
 */
using System;
using System.Windows.Forms;


namespace EvnoVia
{
    /// <summary>
    /// SettingItemの基本クラス
    /// </summary>
    public class CSettingItem
    {
        /// <summary>
        /// 属性
        /// </summary>
        [Flags]
        public enum ATTRIUTE : uint
        {
            NONE = 0x00000000, /// <summary>属性なし</summary>
            DISP_ONLY = 0x00000001, /// <summary>表示専用</summary>
            ALWAYS_ENABLE = 0x00000002, /// <summary>常にEnableにするかに従う</summary>
            READ_ONLY = 0x00000008, /// <summary>Readのみ設定</summary>
            REFLECT_OTHER = 0x00000004, /// <summary>他項目に設定変更内容を反映するか</summary>
            CH_DATA = 0x00000010, /// <summary>chごとのデータ項目エネーブル連動対象</summary>
            REGULAR_UPDATE = 0x00000020, /// <summary>定期更新反映対象</summary>
            WIDE_SETTING = 0x00000040, /// <summary>横方向に大きな設定内容を持つ</summary>
            FULL_WIDE_SETTING = 0x00000080, /// <summary>横方向フルの設定内容を持つ</summary>
            /// <summary>
            /// Makes SetControlEnable set every control of the item to one state, and makes
            /// UpdateControl work out only index 0.
            /// </summary>
            ENABLE_SHARE = 0x00000100,
            /// <summary>
            /// With m_RelationSetting set, a control's change is passed to the same index of the
            /// related item: RELATION_NEXT passes the state as is, and RELATION_NEXT_REV passes its
            /// inverse.
            /// </summary>
            RELATION_NEXT = 0x00000200,
            RELATION_NEXT_REV = 0x00000400,
            DATA_SRC_SHARE = 0x00000800, /// <summary>DataSourceを使い回す</summary>
            DELAY_UPLOAD = 0x00001000, /// <summary>アップロードを遅らせる</summary>
            TRIPLE_SETTING = 0x00002000, /// <summary>横方向に３つ並べられる設定内容を持つ</summary>
            /// <summary>
            /// The following attributes mark items for the model classes; none of them is tested
            /// by the setting items.
            /// </summary>
            BROADCAST = 0x00004000,
            MODE_COMMON = 0x00008000,
            CM_DATA = 0x00010000,
            GROUP_LAT = 0x00020000,
            GROUP_DELIMITER = 0x00040000,
            IMMEDIATELY_EXEC = 0x00080000,
            SIMULTANEOUS = 0x00100000,
            CSV_ONLY = 0x00200000,
            EXEC_CAN_DELAY = 0x00400000,
            HAS_CAPTION = 0x00800000,
            LIST_DISABLE = 0x01000000,
            DONT_DEFAULT = 0x02000000,
            FIRST_STEP = 0x04000000,
            SYNC_CHECK = 0x08000000,
            CHANGE_INFOMATION = 0x10000000,
            UPDATE_MEASURE_VALUE = 0x20000000,

        }



        /// <summary>
        /// Jagged array read as [y][x]: each string fills the {0} of the command template for that
        /// cell, and the base constructor makes one control per row of it.
        /// </summary>
        public string[][] m_SubIndexString;
        /// <summary>
        /// Reply text treated as no value; the list item skips its search fallbacks for it.
        /// </summary>
        public const string NO_REPLY = "---";

        public Control m_Label = null;
        /// <summary>
        /// One control per sub index x; it stays null when the constructor gets an empty
        /// sub_index_string, which IncludeNumX then reports as 0.
        /// </summary>
        public Control[] m_Controls = null;

        protected TableLayoutPanel m_TableLayoutPanel = null;

        public CSettingItem m_RelationSetting = null;

        public CSettingItem.ATTRIUTE m_Attribute = ATTRIUTE.NONE;


        /// <summary>
        /// The loops in RegistControl and UpdateControl and the relation range check all run on
        /// this count.
        /// </summary>
        public virtual int IncludeNumX
        {
            get
            {
                int num = 0;
                if (m_Controls != null)
                {
                    num = m_Controls.GetLength(0);
                }
                return num;
            }
        }
        public virtual int IncludeNumY
        {
            get
            {
                return 1;
            }
        }

        public virtual int QueryAnsNum
        {
            get
            {
                return 1;
            }
        }

        public string m_DispLabel = string.Empty;
        public string m_QueryString = string.Empty;
        public string m_QueryStringLong = string.Empty;
        /// <summary>
        /// Cleared by code that changes values, so that selection and check handlers do not ask the
        /// communication target to refresh all controls.
        /// </summary>
        public bool m_ControlEventEnable = true;
        public CCommTarget m_CommTarget = null;


        public bool m_Skip = false;
        public int m_SkipNum = 0;


        public CSettingItem()
        {
            // A default item gets one Label with no text.
            CreateSettingControls(1, null);
        }

        public CSettingItem(string disp_label, string query = null,
            string query_long = null, string initial_value = null, string[][] sub_index_string = null,
            ATTRIUTE attr = ATTRIUTE.NONE, int skip_num = 0)
        {
            m_DispLabel = disp_label;
            m_QueryString = query;
            m_QueryStringLong = query_long;
            m_Attribute = attr;
            m_SubIndexString = sub_index_string;
            m_SkipNum = skip_num;

            // The rows of sub_index_string set the control count, with 1 when it is null; for
            // example, two rows give two Labels, each with initial_value as its text.
            int create_num = 1;
            if (m_SubIndexString != null)
            {
                create_num = m_SubIndexString.GetLength(0);
            }
            CreateSettingControls(create_num, initial_value);
        }

        public void CreateSettingControls(int create_num = 1, string initial_value = null)
        {
            if (create_num > 0)
            {
                CreateControlArray(create_num);

                for (int i = 0; i < create_num; i++)
                {
                    m_Controls[i] = new Label();
                    Label lbl = (Label)m_Controls[i];
                    lbl.Text = initial_value;
                }
            }
        }
        
        protected void CreateControlArray(int create_num)
        {
            // Replaces the whole array, so controls made earlier, such as the base Labels, are
            // dropped from it before a derived class fills the new slots.
            m_Controls = new Control[create_num];
        }

        /// <summary>装備コントロール取得</summary>
        /// <param name="sub_index_x">サブインデックスxy座標</param>
        public virtual Control GetSettingControl(int sub_index_x = 0, int sub_index_y = 0)
        {
            Control control = null;
            // An index at or past the end gives null, but a negative index or a null array throws;
            // sub_index_y is ignored here.
            if (sub_index_x < m_Controls.GetLength(0))
            {
                control = m_Controls[sub_index_x];
            }
            return control;
        }

        public virtual CSettingItem GetSettingRowItem(int sub_index_y)
        {
            return null;
        }

        public virtual bool IsSendCommandEneble(int sub_item_no = 0)
        {
            bool enable = true;
            Control cnt = GetSettingControl(sub_item_no);
            // A missing control counts as enabled, so only an existing disabled control blocks
            // sending.
            if (cnt != null && !cnt.Enabled)
            {
                enable = false;
            }
            return enable;
        }

        /// <summary>組み込みコントロールをform画面に登録</summary>
        /// <returns>登録した行数の合計</returns>
        public virtual int RegistControl(TableLayoutPanel tbl_panel, int base_row, int base_colmn)
        {
            // Holds the number of rows used, which is row - base_row after the loop, or 0 if an
            // exception stops it.
            int colmn_num = 0;
            try
            {
                int colmn = base_colmn;
                int row = base_row;
                m_TableLayoutPanel = tbl_panel;

                // The item's own caption goes only in the first row, in column base_colmn.
                if (!string.IsNullOrEmpty(m_DispLabel))
                {
                    Label lbl = new Label();
                    lbl.Text = m_DispLabel;
                    lbl.AutoSize = true;
                    lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    lbl.Dock = DockStyle.Fill;
                    m_Label = lbl;
                    tbl_panel.Controls.Add(lbl, colmn, row);
                }

                for (int i = 0; i < IncludeNumY; i++)
                {
                    colmn = base_colmn;

                    // Without its own caption, each row may take the caption of its row item; the
                    // base GetSettingRowItem returns null, so only derived items add these.
                    if (string.IsNullOrEmpty(m_DispLabel))
                    {
                        var item = GetSettingRowItem(i);
                        if (item != null)
                        {
                            var label = item.m_DispLabel;
                            if (!string.IsNullOrEmpty(label))
                            {
                                Label lbl = new Label();
                                lbl.Text = label;
                                lbl.AutoSize = true;
                                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                                lbl.Dock = DockStyle.Fill;
                                tbl_panel.Controls.Add(lbl, colmn, row);
                            }
                        }
                    }
                    // Controls start one column right of the caption: control j of row i sits at
                    // column base_colmn + 1 + j.
                    colmn = base_colmn + 1;

                    for (int j = 0; j < IncludeNumX; j++)
                    {
                        Control cnt = GetSettingControl(j, i);
                        if (cnt != null)
                        {
                            tbl_panel.Controls.Add(cnt, colmn, row);
                            // WIDE_SETTING is tested first, so it wins over the other two;
                            // FULL_WIDE_SETTING spans to the last column, so with 5 columns and j
                            // = 0 the span is 4.
                            if (this.m_Attribute.HasFlag(ATTRIUTE.WIDE_SETTING))
                            {
                                tbl_panel.SetColumnSpan(cnt, 2);
                            }
                            else if (this.m_Attribute.HasFlag(ATTRIUTE.FULL_WIDE_SETTING))
                            {
                                tbl_panel.SetColumnSpan(cnt, tbl_panel.ColumnCount - 1 - j);
                            }
                            else if (this.m_Attribute.HasFlag(ATTRIUTE.TRIPLE_SETTING))
                            {
                                tbl_panel.SetColumnSpan(cnt, 3);
                            }
                        }
                        colmn++;
                    }
                    row++;
                }
                // With the base IncludeNumY of 1, a call at base_row 3 ends with row 4 and returns
                // 1.
                colmn_num = row - base_row;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingItem.RegistControl():" + e.Message + "\n" + e.TargetSite);
            }
            return colmn_num;
        }

        public virtual string GetCurrentSetting(int sub_index = 0)
        {
            string str = string.Empty;
            return str;
        }
        
        // 設定項目のコマンド部を返却
        public virtual string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            string str = string.Empty;
            // No template or no controls gives an empty string, which the query and command
            // methods pass on as empty.
            if (!string.IsNullOrWhiteSpace(m_QueryString) && IncludeNumX > 0)
            {
                string command_format = this.m_QueryString;
                if (long_format && !string.IsNullOrWhiteSpace(m_QueryStringLong))
                {
                    command_format = m_QueryStringLong;
                }

                if (m_SubIndexString != null)
                {
                    // With template "A{0}" and m_SubIndexString[0][1] = "2", sub index x 1 and y 0
                    // give "A2"; a template without {0} stays as is, and an index past the array
                    // throws.
                    str = string.Format(command_format, m_SubIndexString[sub_index_y][sub_index_x]);
                }
                else
                {
                    str = command_format;
                }
            }
            return str;
        }

        // 設定項目のクエリ用コマンドを返却
        public virtual string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string str = string.Empty;
            string base_str = this.GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);
            if (!string.IsNullOrWhiteSpace(base_str))
            {
                // Appends ?, so "A2" becomes "A2?".
                str = base_str + "?";
            }
            return str;
        }

        // 設定項目のコマンド部＋設定値を返却
        public virtual string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string str = string.Empty;
            // READ_ONLY items never produce a set command.
            if (!this.m_Attribute.HasFlag(ATTRIUTE.READ_ONLY))
            {
                str = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);
                if (!string.IsNullOrEmpty(str))
                {
                    string set_str = GetSettingString(sub_index_x, sub_index_y);
                    // A blank value drops the whole command instead of sending the bare header.
                    // Because the base GetSettingString is empty, a base item always ends here
                    // with an empty string; "A2" with value "ON" gives "A2 ON".
                    if (!string.IsNullOrWhiteSpace(set_str))
                    {
                        str += " " + set_str;
                    }
                    else
                    {
                        str = string.Empty;
                    }
                }
            }
            return str;
        }

        // 設定項目設定値を返却
        public virtual string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string str = string.Empty;
            return str;
        }

        // 設定項目設定値を返却
        public virtual string GetSettingString4Disp(int sub_index_x = 0, int sub_index_y = 0)
        {
            string str = string.Empty;
            try
            {
                if (this.m_Controls != null)
                {
                    if (sub_index_x < m_Controls.GetLength(0))
                    {
                        // Reads the control's Text; a null array or an index past the end gives an
                        // empty string.
                        str = m_Controls[sub_index_x].Text;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingItem.GetSettingString4Disp():" + e.Message + "\n" + e.TargetSite);
            }
            return str;
        }

        // 機器から読み出した値を反映
        public virtual bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enable = true)
        {
            bool updated = true;
            // The base keeps no value and only applies the enable request.
            SetControlEnable(sub_index_x, control_enable);
            return updated;
        }
        public virtual bool SetValue(int sub_index_x, string[] setting_strings, bool control_enable = true)
        {
            int sub_index_y = 0;
            return SetValue(sub_index_x, sub_index_y, setting_strings, control_enable);
        }

        // ファイルに記録されたの設定情報（文字列で記録）を設定情報としてセット
        public virtual bool ReadSettingStringFromFile(int sub_index_x, int sub_index_y, string setting_string)
        {
            bool updated = false;
            try
            {
                if (this.m_Controls != null)
                {
                    string value_string = string.Empty;

                    // Both templates are compared upper-cased, and so is the line, unless a
                    // communication target is set and its model name starts with the literal
                    // tested below, in which case the line keeps its case.
                    string query_string = GetCommandBaseString(sub_index_x, sub_index_y, /*long_format*/false).ToUpper();
                    string query_string_long = GetCommandBaseString(sub_index_x, sub_index_y, /*long_format*/true).ToUpper();

                    if (m_CommTarget == null || m_CommTarget.m_IdnData.ModelName.IndexOf("PW6001") != 0)
                    {
                        setting_string = setting_string.ToUpper();
                    }
                    if (!string.IsNullOrWhiteSpace(query_string))
                    {
                        bool is_query_match = false;
                        // The short template matches when the line starts with it and it is
                        // followed by the end or a space; otherwise the long template is tried as
                        // a plain prefix, and if it matches it replaces query_string.
                        if (setting_string.IndexOf(query_string) == 0 &&
                            (setting_string.Length == query_string.Length || setting_string[query_string.Length] == ' '))
                        {
                            is_query_match = true;
                        }
                        else
                        if (setting_string.IndexOf(query_string_long) == 0)
                        {
                            query_string = query_string_long;
                            is_query_match = true;
                        }

                        // Whichever template was chosen is then checked for a following space, so
                        // with long template "ALPHA2" the line "ALPHA2X 1" is rejected.
                        int query_length = query_string.Length;

                        // クエリ後にそのまま文字列が続いている場合は除外する
                        if (setting_string.Length > query_length && setting_string[query_length] != ' ')
                        {
                            is_query_match = false;
                        }

                        if (is_query_match)
                        {
                            // Every occurrence of the template and every space is removed, so "A2
                            // ON" gives "ON", which goes to SetValue with the control enabled.
                            value_string = setting_string.Replace(query_string, "").Replace(" ", "");
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(value_string))
                    {
                        updated = this.SetValue(sub_index_x, sub_index_y, new string[] { value_string });
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingItem.ReadSettingStringFromFile():" + e.Message + "\n" + e.TargetSite);
            }
            return updated;
        }

        // ファイルに記録されたの設定情報（バイナリデータで記録）を設定情報としてセット
        public virtual bool ReadSettingDataFromBinaryFile(int sub_index_x, int sub_index_y, CSettingBinaryFileData binData)
        {
            bool updated = false;
            try
            {
                // These formatted strings are replaced below by the raw templates whenever those
                // are non-null; the sub indexes reach the binary record as separate arguments.
                string query_string = GetQueryString(sub_index_x, sub_index_y, /*long_format*/false).Replace("?", "");
                string query_string_long = GetQueryString(sub_index_x, sub_index_y, /*long_format*/true).Replace("?", "");

                if (m_QueryString != null)
                {
                    query_string = m_QueryString;
                }
                if (m_QueryStringLong != null)
                {
                    query_string_long = m_QueryStringLong;
                }
                string[] value_strings = null;

                binData.GetQueryAnswerStringFromBinaryData(sub_index_x, sub_index_y, query_string, query_string_long, out value_strings);

                if (this.m_Controls != null)
                {
                    // Without a value from the record nothing is set and the method returns false.
                    if (value_strings != null)
                    {
                        updated = SetValue(sub_index_x, sub_index_y, value_strings);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingItem.ReadSettingDataFromBinaryFile():" + e.Message + "\n" + e.TargetSite);
            }
            return updated;
        }

        public void SetControlEnable(int sub_index_x, bool enable_reqesut)
        {
            Control cnt = GetSettingControl(sub_index_x);
            if (cnt != null)
            {
                cnt.Enabled = enable_reqesut;
            }
            // ENABLE_SHARE spreads the request to all controls, including the one set above.
            if (this.m_Attribute.HasFlag(ATTRIUTE.ENABLE_SHARE))
            {
                int num = m_Controls.GetLength(0);
                for(int i = 0; i < num; i++)
                {
                    cnt = GetSettingControl(i);
                    if (cnt != null)
                    {
                        cnt.Enabled = enable_reqesut;
                    }
                }
            }
        }

        public void RestoreEnableStatus()
        {

        }

        public virtual void SetCommTarget(CCommTarget comm_target)
        {
            m_CommTarget = comm_target;
        }

        protected bool SendCommand(string command_string)
        {
            bool success = false;
            try
            {
                if (m_CommTarget != null)
                {
                    // Success means a target is present and its SendCommand returned a count above
                    // zero; a thrown exception is logged and gives false.
                    if (m_CommTarget.SendCommand(command_string) > 0)
                    {
                        success = true;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.SendCommand(" + command_string + "):" + e.Message + "\n" + e.TargetSite);
            }
            return success;
        }

        public virtual void SetRelationSetting(CSettingItem item)
        {
            m_RelationSetting = item;
        }

        protected void InvokeRelationAction(Control trigger_control, bool enabled)
        {
            if (this.m_Attribute.HasFlag(ATTRIUTE.RELATION_NEXT) || this.m_Attribute.HasFlag(ATTRIUTE.RELATION_NEXT_REV))
            {
                if (this.m_RelationSetting != null)
                {
                    // The control must already sit in a TableLayoutPanel, as RegistControl
                    // arranges; otherwise the cast or call throws out of the event handler. Column
                    // - 1 gives the sub index when the item starts at column 0, so column 3 gives
                    // index 2.
                    TableLayoutPanelCellPosition pos = ((TableLayoutPanel)trigger_control.Parent).GetCellPosition(trigger_control);
                    int sub_x = pos.Column - 1;
                    this.InvokeRelationAction(sub_x, enabled);
                }
            }
        }

        protected void InvokeRelationAction(int sub_index_x, bool enabled)
        {
            if (m_RelationSetting == null) return;

            // Indexes outside the related item's controls are ignored; if both flags are set
            // RELATION_NEXT wins, and with neither flag the request is true.
            if (sub_index_x >= 0 && sub_index_x < m_RelationSetting.IncludeNumX)
            {
                bool update_enabled = true;
                if (this.m_Attribute.HasFlag(ATTRIUTE.RELATION_NEXT))
                {
                    update_enabled = enabled;
                }
                else if (this.m_Attribute.HasFlag(ATTRIUTE.RELATION_NEXT_REV))
                {
                    update_enabled = !enabled;
                }
                m_RelationSetting.RelationAction(sub_index_x, update_enabled);
            }
        }

        public virtual void RelationAction(int sub_index_x, bool enabled)
        {
            // The related item applies the state through SetControlEnable, so its own ENABLE_SHARE
            // also takes effect.
            SetControlEnable(sub_index_x, enabled);
        }


        public virtual bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            // m_CommTarget must be set here; its per-index enable list for this query may be null
            // or shorter than the controls.
            bool[] enables = this.m_CommTarget.GetSettingEnable(this.m_QueryString);
            bool enable = control_enable_req;
            bool[] used_enables = new bool[IncludeNumX];
            for (int i = 0; i < this.IncludeNumX; i++)
            {
                enable = true;
                // CH_DATA needs ch_enables to have an entry for each control.
                if (this.m_Attribute.HasFlag(ATTRIUTE.CH_DATA))
                {
                    enable = ch_enables[i];
                }
                if (this.m_Attribute.HasFlag(ATTRIUTE.DISP_ONLY))
                {
                    enable = false;
                }
                else if (pre_setting_enables != null)
                {
                    // A given pre_setting_enables replaces the channel result, even a false one,
                    // for the indexes it covers; indexes past its end keep the channel result.
                    if (i < pre_setting_enables.GetLength(0))
                    {
                        enable = pre_setting_enables[i];
                    }
                }
                else if (enable)
                {
                    // Reached only for an index still enabled. ALWAYS_ENABLE ignores
                    // control_enable_req and uses the device list, or true past its end; otherwise
                    // control_enable_req must be true and the device list decides where it
                    // reaches. With CH_DATA, ch_enables {true, false}, request true and device
                    // list {false, true}, the result is {false, false}.
                    if (this.m_Attribute.HasFlag(ATTRIUTE.ALWAYS_ENABLE))
                    {
                        if (enables != null && i < enables.GetLength(0))
                        {
                            enable = enables[i];
                        }
                        else
                        {
                            enable = true;
                        }
                    }
                    else
                    {
                        enable = control_enable_req;
                        if (enable)
                        {
                            if (enables != null)
                            {
                                if (i < enables.GetLength(0))
                                {
                                    enable = enables[i];
                                }
                            }
                        }
                    }
                }

                // READ_ONLY overrides every earlier step.
                if (this.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.READ_ONLY))
                {
                    enable = false;
                }
                SetControlEnable(i, enable);

                used_enables[i] = enable;

                // With ENABLE_SHARE only index 0 is worked out; SetControlEnable has already
                // spread it to all controls, and the other returned entries stay false.
                if (this.m_Attribute.HasFlag(CSettingItem.ATTRIUTE.ENABLE_SHARE))
                {
                    break;
                }
            }
            return used_enables;
        }

        public virtual CSettingItem SearchSettingItem(string setting_id)
        {
            CSettingItem item = null;
            try
            {
                // Exact ordinal match on the short template, so a null id matches an item whose
                // template is null.
                if (m_QueryString == setting_id)
                {
                    item = this;
                }
                else
                {
                    // 派生クラスを参照させるさせるためvirtualしておく
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingItem.SearchSettingItem():" + e.Message + "\n" + e.TargetSite);
            }
            return item;
        }
    }
}

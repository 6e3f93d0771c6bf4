/*
 * Defines setting items that build Windows Forms controls for device settings and convert between
 * control state and setting strings. The checked-list item keeps one CheckedListBox per column and
 * reports each row as "ON" or "OFF", while the bit-array item packs checked entries into
 * comma-separated register integers. The variable-list item refills a combo box from lists
 * supplied by m_CommTarget, and the reset button sends "*RST" and then reloads settings. Each item
 * allocates m_Controls through CreateControlArray before it indexes it, and all device access goes
 * through m_CommTarget.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using System.Linq;
using System.Resources;

namespace EvnoVia {
    /// <summary>
    /// Groups several CSettingCheckBoxItem rows into one CheckedListBox per column: sub_index_x
    /// picks the list box, and sub_index_y picks both the row item and the entry inside that list
    /// box. Query and command strings are passed on to the row item, while the check state is read
    /// from and written to the list box.
    /// </summary>
    public class CSettingCheckedListBoxItem : CSettingItem {
        /// <summary>
        /// Row items in entry order. When the lists are built, their own controls supply the
        /// initial check marks, and a null array means no list boxes are created.
        /// </summary>
        private CSettingCheckBoxItem[] m_CheckItems;

        /// <summary>
        /// コンストラクタ(CSettingCheckedListBoxItem)
        /// </summary>
        /// <param name="disp_label">		Label(表示テキスト)		</param>
        /// <param name="query">			問い合わせ文字列			</param>
        /// <param name="query_long">	問い合わせ文字列（詳細）	</param>
        /// <param name="check_items">	個別チェックボックス		</param>
        /// <param name="sub_index_string">	少項目部文字列			</param>
        /// <param name="attr">			属性						</param>
        public CSettingCheckedListBoxItem(string disp_label, string query = null, string query_long = null, CSettingCheckBoxItem[] check_items = null, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, null, null, null, sub_index_string, attr, 0) {
            // The column count comes from the first row of m_SubIndexString, so that row must
            // exist whenever check_items is given. For example, a first row of 4 strings yields 4
            // list boxes. Without check_items the count stays 0 and no controls are made.
            int create_num = 0;
            if (check_items != null) {
                create_num = this.m_SubIndexString[0].GetLength(0);
            }
            // Must be stored before CreateCheckBoxes runs, because that method reads every row
            // item.
            this.m_CheckItems = check_items;
            this.CreateCheckBoxes(create_num);
        }
        /// <summary>
        /// 設定出力の（Y方向の数：原則1)登録数取得
        /// </summary>
        public override int IncludeNumY {
            // Returns one row per check item, so 3 items give rows 0 to 2 for sub_index_y, and a
            // null array gives 0.
            get {
                int num = 0;
                if (this.m_CheckItems != null) {
                    num = this.m_CheckItems.GetLength(0);
                }
                return (num);
            }
        }

        /// <summary>
        /// チェックボックス作成
        /// </summary>
        /// <param name="create_num">個数</param>
        private void CreateCheckBoxes(int create_num) {
            if (create_num > 0) {
                // Allocates m_Controls with create_num slots, which the loop then fills by column
                // index.
                CreateControlArray(create_num);

                for (int sub_index_x = 0; sub_index_x < create_num; sub_index_x++) {        // 多段群 分

                    // Control(チェックリストボックス)を作成
                    this.m_Controls[sub_index_x] = new CheckedListBox();
                    CheckedListBox clb = (CheckedListBox)this.m_Controls[sub_index_x];



                    clb.Items.Clear();
                    clb.SelectionMode = SelectionMode.One;

                    // MultiColumn spreads the entries over 70-pixel columns, and CheckOnClick
                    // toggles a mark on the first click instead of needing a select and then a
                    // second click.
                    clb.MultiColumn = true;
                    clb.ColumnWidth = 70;
                    clb.CheckOnClick = true;
                    clb.Anchor = AnchorStyles.Left | AnchorStyles.Right;

                    // Each entry copies its initial mark from the row item's checkbox in the same
                    // column, so every row item needs at least create_num controls. After this,
                    // the CheckedListBox alone holds the state.
                    for (int y = 0, length = this.m_CheckItems.GetLength(0); y < length; y++) {
                        CSettingItem item = this.m_CheckItems[y];
                        CheckBox cb = (CheckBox)item.m_Controls[sub_index_x];
                        clb.Items.Add(item.m_DispLabel, cb.Checked);
                    }
                    clb.Leave += new EventHandler(checked_list_box_Leave);
                }
            }
        }
        /// <summary>
        /// チェックリストボックスの項目で、選択枠がある状態なのが嫌なので、クリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checked_list_box_Leave(object sender, EventArgs e) {
            ((CheckedListBox)(sender)).ClearSelected();
        }

        /// <summary>
        /// 問い合わせ文字列取得　（続きのクエリ）
        /// </summary>
        /// <param name="sub_index_x">	少項目番(横)			</param>
        /// <param name="sub_index_y">	少項目番(縦)			</param>
        /// <param name="long_format">		詳細フラグ			</param>
        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false) {
            // The row item chosen by sub_index_y builds the query, and both indices are passed to
            // it unchanged.
            return (this.m_CheckItems[sub_index_y].GetQueryString(sub_index_x, sub_index_y, long_format));
        }
        /// <summary>
        /// 設定コマンド文字列取得 （基本部）
        /// </summary>
        /// <param name="sub_index_x">	少項目番(横)			</param>
        /// <param name="sub_index_y">	少項目番(縦)			</param>
        /// <param name="long_format">		詳細フラグ			</param>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false) {
            // Rows marked DISP_ONLY give an empty command base, so no command is built for them.
            // Other rows build their own command.
            CSettingCheckBoxItem item = this.m_CheckItems[sub_index_y];
            string base_str = string.Empty;
            if (!item.m_Attribute.HasFlag(ATTRIUTE.DISP_ONLY))
            {
                base_str = item.GetCommandBaseString(sub_index_x, sub_index_y, long_format);
            }
            return (base_str);
        }

        /// <summary>
        /// チェック状態から 問い合わせ文字列 再取得
        /// </summary>
        /// <param name="sub_index_x">	少項目番(横)			</param>
        /// <param name="sub_index_y">	少項目番(縦)			</param>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0) {
            string value = string.Empty;
            try {

                // A null slot casts to null and is skipped, leaving the empty string. An
                // out-of-range row or column throws and is logged, which also returns the empty
                // string.
                CheckedListBox clb_item = (CheckedListBox)m_Controls[sub_index_x];

                if (clb_item != null) {

                    // Rows are reported as "ON" or "OFF"; SetValue accepts these same words back.
                    value = (clb_item.GetItemChecked(sub_index_y)) ? "ON" : "OFF";
                }
            }
            catch (Exception ex) {
                Console.WriteLine("CSettingCheckedListBoxItem.GetSettingString():" + ex.Message + "\n" + ex.TargetSite);
            }
            return (value);
        }

        /// <summary>
        /// 文字列設定
        /// </summary>
        /// <param name="sub_index_x">			少項目番(横)			</param>
        /// <param name="sub_index_y">			少項目番(縦)			</param>
        /// <param name="setting_string">	設定文字列			</param>
        /// <param name="control_enalbe">	コントロールイネーブル	</param>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true) {
            bool result = true;
            try {
                // A column index outside m_Controls is ignored without any message, and the method
                // still returns true.
                if (sub_index_x >= 0 && sub_index_x < this.m_Controls.GetLength(0)) {
                    CheckedListBox clb_item = (CheckedListBox)m_Controls[sub_index_x];

                    // Only an exact, case-sensitive "ON" or "1" checks the entry. For example, "1"
                    // gives Checked, while "on", "0", "OFF" or "TRUE" give Unchecked. A null array
                    // throws and is logged.
                    CheckState check_state = CheckState.Unchecked;
                    string[] on_values = new string[] { "ON", "1" };
                    for (int index = 0, length = on_values.GetLength(0); index < length; index++) {
                        if (setting_strings[0] == on_values[index]) {
                            check_state = CheckState.Checked;
                            break;
                        }
                    }


                    // The mark is set first, and then the whole column's list box is enabled or
                    // disabled, not just the single entry.
                    clb_item.SetItemCheckState(sub_index_y, check_state);
                    this.SetControlEnable(sub_index_x, control_enalbe);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("CSettingCheckedListBoxItem.SetValue():" + ex.Message + "\n" + ex.TargetSite);
            }
            // Returns true on every path, including when an exception was logged.
            return (result);
        }
    }

    /// <summary>
    /// ビット演算設定チェックボックス
    /// </summary>
    public class CSettingBitArrayCheckboxItem : CSettingItem {
        /// <summary>
        /// Entry i of each list box stands for m_BitInfo[i], so this order fixes both the display
        /// order and the bit that each entry maps to.
        /// </summary>
        private BIT_INFO[] m_BitInfo;   // 各ビットの機能
        /// <summary>
        /// Number of registers that GetSettingString emits. The constructor always overwrites it
        /// with register_num, whose default of 0 makes GetSettingString return an empty string.
        /// </summary>
        private int m_RegisterNum = 1;		// 設定必要レジスタ数


        /// <summary>
        /// コンストラクタ(ビット演算設定チェックボックス)
        /// </summary>
        /// <param name="disp_label">		Label(表示テキスト)		</param>
        /// <param name="query">			問い合わせ文字列			</param>
        /// <param name="query_long">		問い合わせ文字列（詳細）	</param>
        /// <param name="register_num">	設定が必要なレジスタ数	</param>
        /// <param name="bit_info">	BIT情報					</param>
        /// <param name="sub_index_string">	少項目部文字列			</param>
        /// <param name="attr">			属性						</param>
        public CSettingBitArrayCheckboxItem(string disp_label, string query = null, string query_long = null, int register_num = 0, BIT_INFO[] bit_info = null, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            : base(disp_label, query, query_long, null, sub_index_string, attr, 0) {
            // m_BitInfo must be set before CreateCheckBoxes, because the entries are built from
            // it. The column count comes from the base class's IncludeNumX.
            this.m_RegisterNum = register_num;
            this.m_BitInfo = bit_info;
            this.CreateCheckBoxes(this.IncludeNumX);
        }

        /// <summary>
        /// ビット数取得
        /// </summary>
        private int BitNum {
            get {
                // Needs m_BitInfo to be non-null, since every caller loops over this count.
                return (this.m_BitInfo.GetLength(0));
            }
        }
        /// <summary>
        /// レジスタ値取得
        /// </summary>
        /// <param name="reg_no">レジスタ番号</param>
        private int GetRegisterValue(int reg_no, int sub_index = 0) {
            // Adds 1 << BitNo for each checked entry whose RegNo matches. For example, entries
            // (reg 0, bit 0), (reg 0, bit 3) and (reg 1, bit 0) with the first two checked give 1
            // + 8 = 9 for register 0 and 0 for register 1.
            CheckedListBox clb_item = ((CheckedListBox)this.m_Controls[sub_index]);
            int value = 0;
            for (int bit_no = 0; bit_no < this.BitNum; bit_no++) {
                if (this.m_BitInfo[bit_no].RegNo == reg_no) { // レジスタ番号が一致
                    if (clb_item.GetItemChecked(bit_no)) // チェック
                    {
                        value += (1 << this.m_BitInfo[bit_no].BitNo); // ビット加算
                    }
                }
            }
            return (value);
        }

        /// <summary>
        /// レジスタ値設定
        /// </summary>
        /// <param name="reg_no">	レジスタ番号	</param>
        /// <param name="value">	値			</param>
        private void SetRegisterValue(int reg_no, int value) {
            // Single-column shortcut that always writes to list box 0.
            this.SetRegisterValue(reg_no, 0, value);
        }

        /// <summary>
        /// レジスタ値設定
        /// </summary>
        /// <param name="reg_no">	レジスタ番号	</param>
        /// <param name="value">	値			</param>
        private void SetRegisterValue(int reg_no, int sub_index, int value) {
            // Only entries whose RegNo matches are touched, and each one's mark follows its bit in
            // value. Writing 9 to register 0 checks the bit 0 and bit 3 entries, clears the other
            // register 0 entries, and leaves register 1 entries as they were.
            CheckedListBox clb_item = ((CheckedListBox)this.m_Controls[sub_index]);
            for (int bit_no = 0; bit_no < this.BitNum; bit_no++) {
                if (this.m_BitInfo[bit_no].RegNo == reg_no) {       // レジスタ番号が一致
                    clb_item.SetItemChecked(bit_no, ((value & (1 << this.m_BitInfo[bit_no].BitNo)) != 0));
                }
            }
        }
        /// <summary>
        /// チェックボックス作成
        /// </summary>
        /// <param name="create_num">個数</param>
        private void CreateCheckBoxes(int create_num) {
            if (create_num > 0) {
                CreateControlArray(create_num);

                for (int sub_index_x = 0; sub_index_x < create_num; sub_index_x++) {        // 多段群 分

                    // Control(チェックリストボックス)を作成
                    this.m_Controls[sub_index_x] = new CheckedListBox();
                    // Same layout as the checked-list item, but with 56-pixel columns.
                    CheckedListBox clb = (CheckedListBox)this.m_Controls[sub_index_x];



                    clb.Items.Clear();
                    clb.SelectionMode = SelectionMode.One;

                    clb.MultiColumn = true;
                    clb.ColumnWidth = 56;
                    clb.CheckOnClick = true;
                    clb.Anchor = AnchorStyles.Left | AnchorStyles.Right;

                    // Entries start unchecked; their marks come from SetValue through
                    // SetRegisterValue.
                    for (int bit = 0, length = this.BitNum; bit < length; bit++) {
                        clb.Items.Add(this.m_BitInfo[bit].Label);
                    }
                    clb.Leave += new EventHandler(checked_list_box_Leave);
                }
            }
        }
        /// <summary>
        /// チェックリストボックスの項目で、選択枠がある状態なのが嫌なので、クリア
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checked_list_box_Leave(object sender, EventArgs e) {
            ((CheckedListBox)(sender)).ClearSelected();
        }




        /// <summary>
        /// 文字列設定
        /// </summary>
        /// <param name="sub_index_x">			少項目番(横)			</param>
        /// <param name="sub_index_y">			少項目番(縦)			</param>
        /// <param name="setting_string">	設定文字列			</param>
        /// <param name="control_enalbe">	コントロールイネーブル	</param>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true) {
            bool result = true;
            try {
                if (sub_index_x >= 0 && sub_index_x < this.m_Controls.GetLength(0)) {
                    CheckedListBox clb_item = (CheckedListBox)m_Controls[sub_index_x];
                    // Reads "9,1" as register 0 = 9 and register 1 = 1, parsed with the invariant
                    // culture. A piece that is not an integer throws: registers before it stay
                    // written, later ones are skipped, and the enable step below is skipped as
                    // well.
                    string[] str_array = setting_strings[0].Split(',');
                    for (int bit_no = 0, length = str_array.GetLength(0); bit_no < length; bit_no++) {
                        int value = int.Parse(str_array[bit_no], CultureInfo.InvariantCulture);
                        // The position in the list is the register number, written to list box
                        // sub_index_x.
                        this.SetRegisterValue(bit_no, sub_index_x, value);
                    }

                    // Runs only after every register value has parsed and been applied.
                    this.SetControlEnable(sub_index_x, control_enalbe);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("CSettingBitArrayCheckboxItem.SetValue():" + ex.Message + "\n" + ex.TargetSite);
            }
            return (result);
        }

        /// <summary>
        /// 文字列取得
        /// </summary>
        /// <param name="sub_index_x">			少項目番(横)			</param>
        /// <param name="sub_index_y">			少項目番(縦)			</param>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0) {
            string result = string.Empty;
            string separator = string.Empty;
            try {
                // Joins registers 0 to m_RegisterNum - 1 from column sub_index_x with commas,
                // ignoring sub_index_y. With the marks above and m_RegisterNum = 2, the result is
                // "9,0", which SetValue can read back.
                for (int reg_no = 0; reg_no < this.m_RegisterNum; reg_no++) {
                    int value = this.GetRegisterValue(reg_no, sub_index_x);
                    result = result + separator + value.ToString();
                    separator = ",";
                }
            }
            catch (Exception ex) {
                Console.WriteLine("CSettingBitArrayCheckboxItem.GetSettingString():" + ex.Message + "\n" + ex.TargetSite);
            }
            return (result);
        }
        /// <summary>
        /// ビット情報構造体
        /// </summary>
        public struct BIT_INFO {
            /// <summary>
            /// Text shown for this bit's entry in the list box.
            /// </summary>
            public string Label;
            /// <summary>
            /// Register this bit belongs to; it matches the comma position in the setting string.
            /// </summary>
            public int RegNo;
            /// <summary>
            /// Shift count of the bit inside its register, so 3 stands for the value 8.
            /// </summary>
            public int BitNo;
            //---------------------------------------------
            /// <summary>
            /// 初期化
            /// </summary>
            /// <param name="label">	表示ラベル		</param>
            /// <param name="reg_no">	レジスタ番号	</param>
            /// <param name="bit_no">	ビットレジスタ	</param>
            public BIT_INFO(string label, int reg_no, int bit_no) {
                this.Label = label;		// 名称
                this.RegNo = reg_no;
                this.BitNo = bit_no;
            }
        };
    }

    /// <summary>
    /// 可変リスト選択コンボ（基底クラス：各ユニットIndexで選択ID独立）
    /// </summary>
    public class CSettingValiableListItem : CSettingListItem {
        /// <summary>
        /// Picks which variable list GetVariableList returns.
        /// </summary>
        private int m_ListNo;		// 選值リスト番号
        /// <summary>
        /// Column count; it sizes m_strSetValue and sets how many lists UpdateControl rebuilds.
        /// </summary>
        private int m_IndexNum;     // index 数（1/2/4）
        /// <summary>
        /// Last value given to SetValue for each column, with numbers normalized, and read back by
        /// UpdateList while SettingFlag is set.
        /// </summary>
        private string[] m_strSetValue;
        //---------------------------------------------
        private String m_SettingItemID = string.Empty;
        /// <summary>
        /// When left empty, UpdateList uses the padding from m_CommTarget instead.
        /// </summary>
        private string m_ListPadding = string.Empty;

        /// <summary>
        /// コンストラクタ(CSettingValiableListItem)
        /// </summary>
        /// <param name="disp_label">		Label(表示テキスト)		</param>
        /// <param name="query">			問い合わせ文字列			</param>
        /// <param name="query_long">		問い合わせ文字列（詳細）	</param>
        /// <param name="list_no">		選值リスト番号			</param>
        /// <param name="initial_value">	初期値					</param>
        /// <param name="sub_index_string">	少項目部文字列			</param>
        /// <param name="attr">			属性						</param>
        /// <param name="decimal_format_string">	数値のString Format String(Default "F") </param>
        /// <param name="list_padding">	パディング文字列 </param>
        public CSettingValiableListItem(string disp_label, string query = null, string query_long = null, int list_no = 0,
                        string initial_value = null, string[][] sub_index_string = null,
                        CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                        string list_padding = null,
                        string decimal_format_string = "F")
            : base(disp_label, query, query_long, null, initial_value, sub_index_string, attr, decimal_format_string) {
            this.m_ListNo = list_no;
            // Uses the length of the first sub-index row, or 1 if there are none. A sub_index_x of
            // this value or higher makes SetValue throw when it stores into m_strSetValue.
            this.m_IndexNum = (this.m_SubIndexString != null) ? this.m_SubIndexString[0].GetLength(0) : 1;
            this.m_strSetValue = new string[this.m_IndexNum];


            if (!string.IsNullOrEmpty(list_padding)) {
                this.m_ListPadding = list_padding;
            }
        }


        /// <summary>
        /// 可変リストの更新
        /// </summary>
        /// <param name="control_enable_req">	コントロールイネーブル要求値	</param>
        /// <param name="ch_enables">	要求更新ユニットリスト	</param>
        /// <param name="pre_setting_enables">	設定テーブル反映時更新フラグ	</param>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null) {

            // Lists are rebuilt only when a communication target is attached. An exception stops
            // the remaining columns, but base.UpdateControl still runs.
            if (m_CommTarget != null) {
                try {
                    for (int index_x = 0; index_x < this.m_IndexNum; index_x++) {
                        this.UpdateList(index_x);
                    }
                }
                catch (Exception ex) {
                    Console.WriteLine("CSettingValiableListItem.UpdateControl():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
            return (base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables));
        }



        /// <summary>
        /// 選値リストの内容を更新
        /// </summary>
        /// <param name="index_x">チャンネル番号 </param>
        public void UpdateList(int index_x) {
            string padding = (string.IsNullOrEmpty(this.m_ListPadding)) ? this.m_CommTarget.GetListPadding() : this.m_ListPadding;
            ArrayList list = this.m_CommTarget.GetVariableList(this.m_ListNo, index_x, padding);

            // The combo box is found through m_CommTarget by this item's query string rather than
            // taken from m_Controls, then fetched for column index_x.
            CSettingListItem com = (CSettingListItem)(this.m_CommTarget.SearchSettingItem(this.m_QueryString, -1));
            ComboBox combo_box = (ComboBox)(com.GetSettingControl(index_x, 0));


            // The selected value is saved as text before the data source is cleared.
            string org_value = null;
            if (combo_box.SelectedValue != null) {
                org_value = combo_box.SelectedValue.ToString();	// 元の値（リスト更新で消えてしまうのでコピー）
            }

            // 一度この変数化をFalseにしないと、以下のコードでValueChagedを引き起こしてしまい、コントロール探索で死ぬ事がある

            bool enableback_control_event_enable = this.m_ControlEventEnable;
            this.m_ControlEventEnable = false;
            // DataSource is set to null before Items.Clear, because Windows Forms does not allow
            // Items to be changed while the box is bound.
            combo_box.DataSource = null;
            combo_box.Items.Clear();			// リストアイテムを空にする
            this.m_ControlEventEnable = enableback_control_event_enable;

            // The flag stays false from here until the end of the method, so rebinding and
            // reselecting do not trigger handlers that check m_ControlEventEnable.
            this.m_ControlEventEnable = false;
            combo_box.DataSource = list;

            // "Label" and "Value" are the properties of the CSettingValue elements the list holds;
            // they are set after binding.
            combo_box.DisplayMember = "Label";	// 表示文字列の指定
            combo_box.ValueMember = "Value";	// 値の指定
            // Outside a settings load the earlier choice is kept. During a load, the value last
            // passed to SetValue for this column is selected instead, and blank values are skipped
            // in both cases.
            if (!this.m_CommTarget.SettingFlag) { // 設定中のフラグがオフの時
                if (!string.IsNullOrWhiteSpace(org_value)) {
                    combo_box.SelectedValue = org_value;	// 元の値（リスト更新で消えてしまうのでコピー）
                }
            }
            else {
                if (!string.IsNullOrWhiteSpace(this.m_strSetValue[index_x])) {
                    com.SetComboboxSelectedIndex(index_x, this.m_strSetValue[index_x]);
                }
            }
            // If nothing is selected after this, the first entry is chosen. An empty list throws
            // here, and UpdateControl catches it.
            if (combo_box.SelectedValue == null) {
                combo_box.SelectedValue = ((CSettingValue)list[0]).Value;
            }
            // Restores the flag value saved before the rebuild, not a fixed true.
            this.m_ControlEventEnable = enableback_control_event_enable;
        }


        /// <summary>
        /// コントロール値設定系
        /// </summary>
        /// <param name="sub_index_x">		小項目番(横)		</param>
        /// <param name="sub_index_y">		小項目番(縦)		</param>
        /// <param name="setting_strings">	設定文字列		</param>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true) {


            // The raw first string is cached; a value that does not parse, such as "AUTO", stays
            // as it is.
            this.m_strSetValue[sub_index_x] = setting_strings[0];

            decimal d_value;
            CultureInfo ci = CultureInfo.InvariantCulture;
            // The '+' signs are removed and NumberStyles.Any is used, so "+1.50" parses as 1.50
            // and is cached in the formatted form. Only the cache changes; the base class receives
            // the original strings.
            if (decimal.TryParse(setting_strings[0].Replace("+", ""), NumberStyles.Any, ci, out d_value)) {
                string decimal_format = this.g;
                m_strSetValue[sub_index_x] = d_value.ToString(decimal_format, CultureInfo.InvariantCulture);
            }

            return (base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe));
        }
    }

    /// <summary>
    /// 設定ボタン
    /// </summary>
    public class CSettingResetButton : CSettingItem {
        /// <summary>
        /// コンストラクタ(CSettingResetButton)
        /// </summary>
        /// <param name="disp_label">		Label(表示テキスト)		</param>
        /// <param name="query">			問い合わせ文字列			</param>
        /// <param name="query_long">	問い合わせ文字列（詳細）	</param>
        /// <param name="initial_value">	初期値					</param>
        /// <param name="sub_index_string">	少項目部文字列			</param>
        /// <param name="attr">			属性						</param>
        public CSettingResetButton (string disp_label, string query = null, string query_long = null,
                                string initial_value = null, string[][] sub_index_string = null,
                                CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
            :base(disp_label, query, query_long, initial_value, sub_index_string, attr, 0) {
            // Always exactly one button, stored at index 0.
            int create_num = 1;	// 固定
            this.CreateResetButtonControl(create_num, initial_value);
        }
        /// <summary>
        /// リセットボタン作成
        /// </summary>
        /// <param name="create_num">作成数</param>
        /// <param name="initial_value">初期値</param>
        public void CreateResetButtonControl(int create_num, string initial_value = null) {
            if (create_num > 0) {
                CreateControlArray(create_num);

                int index = 0;

                // Control(ボタン)を作成
                Button button = new Button();
                // Docked to fill its cell, with a caption taken from the resources.
                button.Text = EvnoVia.Properties.Resources.STR_EXEC;
                button.Anchor = AnchorStyles.Left;
                button.Dock = DockStyle.Fill;
                button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                button.Click += new EventHandler(reset_button_Click);
                this.m_Controls[index] = button;

            }
        }

        /// <summary>
        /// リセットボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reset_button_Click(object sender, EventArgs e) {
            bool exec_flag = false;
            if (m_CommTarget != null) {
                try {
                    // Remembers whether the link was already open, so that a link opened here is
                    // closed again and one already open stays open.
                    bool open_flag = this.m_CommTarget.m_Opened;
                    if (!open_flag) {
                        this.m_CommTarget.Open();
                    }

                    // If Open fails, no dialog is shown and no reset or reload happens.
                    if (this.m_CommTarget.m_Opened) {
                        // Button2 (Cancel) is the default, so pressing Enter does not reset the
                        // device.
                        if (MessageBox.Show(EvnoVia.Properties.Resources.STR_EXEC_SYS_RESET, EvnoVia.Properties.Resources.STR_SYSTEM_RESET,
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK) {

                            this.m_CommTarget.SendCommand("*RST");
                            exec_flag = true;

                            // A link error after the reset throws, which skips the reload. A link
                            // this handler opened is closed first.
                            if (this.m_CommTarget.m_Status == CCommTarget.STATUS.ERROR) {
                                if (!open_flag) {
                                    this.m_CommTarget.Close();
                                }
                                throw new Exception("reset_button_Click:Comm Error!");
                            }
                        }
                    }

                    // The link goes back to its earlier state before any reload starts.
                    if (!open_flag) {
                        this.m_CommTarget.Close();
                    }
                    // Settings are reloaded only when the reset command was sent without a link
                    // error.
                    if (exec_flag) {
                        this.m_CommTarget.DownloadSetting(-1, false);
                    }
                }
                catch (Exception ex) {
                    // The link error thrown above also ends up here, so it is only logged.
                    Console.WriteLine("CSettingResetButton.reset_button_Click():" + ex.Message + "\n" + ex.TargetSite);
                }
            }
        }
        /// <summary>
        /// 設定コマンド文字列取得(チャンネル番号指定付き)
        /// </summary>
        /// <param name="sub_index_x">		小項目番(横)		</param>
        /// <param name="sub_index_y">		小項目番(縦)		</param>
        /// <param name="is_long_format">	詳細フラグ		</param>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false) {
            // Only column 0 yields a command, and it uses the long or short query based on the
            // flag. Other columns, or an item without a query, yield an empty string.
            string result = string.Empty; ;

            if (!string.IsNullOrWhiteSpace(this.m_QueryString)) {
                if (sub_index_x == 0) {
                    result = (is_long_format) ? this.m_QueryStringLong : this.m_QueryString;
                }
            }
            return (result);
        }

        /// <summary>
        /// 問い合わせ文字列取得
        /// </summary>
        /// <param name="sub_index_x">		小項目番(横)		</param>
        /// <param name="sub_index_y">		小項目番(縦)		</param>
        /// <param name="is_long_format">	詳細フラグ		</param>
        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false) {

            // Always empty, so nothing is ever read back for this button.
            string result = string.Empty;

            return (result);
        }
        /// <summary>
        /// コントロール更新
        /// </summary>
        /// <param name="control_enable_req">	コントロールイネーブル要求値	</param>
        /// <param name="ch_enables">			要求更新ユニットリスト		</param>
        /// <param name="pre_setting_enables">	設定テーブル反映時更新フラグ	</param>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null) {
            // Adds nothing to the base behavior.
            return (base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables));
        }
    }
}

/*
 * Builds the setting items for UDF entries and the hold state of a CPw6001 communication target.
 * There are four item classes: a row of buttons borrowed from child context-menu items, a row of
 * text boxes, a list item that reacts to selection changes, and a hold-state panel. SetValue
 * splits a comma-separated reply across the controls of the button and text-box items, with
 * m_ControlEventEnable cleared around each write. GetCommandString appends the control values to
 * the query string and gives an empty string if any value is blank. The button item converts text
 * through the CPw6001 target, so SetCommTarget must be called before values flow; otherwise
 * conversions throw and are only logged. The hold-state panel sends its state directly from its
 * buttons, opening and closing the connection around each send.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoVia
{
    // UDF用のクラス
    public class CSettingUDFItem : CSettingItem
    {
        // 制御項目へのアクセス用
        protected CSettingItem[] m_SettingItems = null;

        /// <summary>
        /// Gives callers the child item behind each button so they can reach its menu handling. It
        /// stays null until CreateUDFItemControls runs with a positive count.
        /// </summary>
        public CSettingItem[] GetSettingItems { get { return m_SettingItems; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label"></param>
        /// <param name="query"></param>
        /// <param name="query_long"></param>
        /// <param name="initial_index"></param>
        /// <param name="sub_index_string"></param>
        public CSettingUDFItem(string disp_label,
                    string query = null, string query_long = null,
                    string initial_value = null,
                    string[][] sub_index_string = null,
                    ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                    int skip_num = 0,
                    ContextMenuStripForDispItemSel[] aMenu = null
            )
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr, 0)
        {
            // UDF数分ループしてコントロール作る
            int num = 1;    // 1は決め打ち
            // The number of buttons is the length of the first row of sub-index strings. For
            // example, { { "1", "2", "3" } } makes three buttons. Without sub-index strings, one
            // button is made.
            if (m_SubIndexString != null)
            {
                num = m_SubIndexString[0].GetLength(0);
            }
            // UDF数分ループしてコントロール作る
            CreateUDFItemControls(num, initial_value, aMenu);
        }

        /// <summary>
        /// UDF用のコントールを中のアイテム分入れていく
        /// </summary>
        public void CreateUDFItemControls(int create_num, string initial_value = null, ContextMenuStripForDispItemSel[] aMenu = null)
        {
            // aMenu must hold at least create_num entries. A null or shorter array throws inside
            // the loop, and the exception is only logged, so the later slots stay empty.
            try
            {
                // A count of zero or less builds nothing, so m_SettingItems stays null.
                if (create_num > 0)
                {
                    // コントローラー作成
                    this.CreateControlArray(create_num);

                    // 今回はListなので中へ入る分だけ配列を作る
                    m_SettingItems = new CSettingItem[create_num];

                    for (int i = 0; i < create_num; i++)
                    {
                        string disp_label = "UDF1ITEM";
                        // とりあえずUrms1で作っておいて後から入れ替えるか
                        m_SettingItems[i] = new CSettingUDFContextMenuItem(disp_label, null, null, new ContextMenuStripForDispItemSel[] { aMenu[i] }, "Urms1", CSettingItem.ATTRIUTE.NONE);
                        // The parent and the child share one Button object. Text set through this
                        // item is what the child's control shows, and the cast assumes the child's
                        // first control is a Button.
                        m_Controls[i] = (Button)m_SettingItems[i].m_Controls[0];
                        // 要素全域に広がるように
                        Button my_control = (Button)m_Controls[i];
                        my_control.Dock = DockStyle.Fill;

                        // A non-null initial value is written to every button. With null, each
                        // button keeps the text its child item gave it.
                        if (initial_value != null)
                        {
                            my_control.Text = initial_value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFFunctionControls.CreateSettingList():" + e.Message + "\n" + e.TargetSite);
            }
        }

        /// <summary>
        /// 通信対象を中のアイテムにも設定する
        /// </summary>
        /// <param name="comm_target"></param>
        public override void SetCommTarget(CCommTarget comm_target)
        {
            // The target is stored first, so this item's own reply-to-display conversions use it.
            // It is then passed to each child, so every button's item works with the same target.
            m_CommTarget = comm_target;
            if (m_SettingItems != null)
            {
                int length = m_SettingItems.GetLength(0);
                for (int i = 0; i < length; i++)
                {
                    // Slots can be null if creation stopped early on an exception.
                    if (m_SettingItems[i] != null)
                    {
                        m_SettingItems[i].SetCommTarget(comm_target);
                    }
                }
            }
        }


        /// <summary>
        /// Splits the first string on commas and sends piece i to button i after converting it with
        /// ConvertStrReplytoDisp. For example, the reply "A,B" sets button 0 from "A" and button 1
        /// from "B". The method always returns true, even when an exception was logged.
        /// </summary>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            bool is_success = true;
            string whole_string = setting_strings[0];
            string[] arr_str = whole_string.Split(',');
 
            try
            {
                // まず、一致するやつを探す
                if (sub_index_x == 0 && !(string.IsNullOrWhiteSpace(whole_string)))
                {

                    for (int i = 0; i < arr_str.Length; i++)
                    {
                        Button my_control = (Button)GetSettingControl(i, 0);
                        if (my_control != null)
                        {
                            // The flag is cleared only around the Text write and then restored to
                            // its previous value, including when it was already false.
                            bool my_control_event_enable = this.m_ControlEventEnable;
                            this.m_ControlEventEnable = false;
                            if (arr_str.Length < i)
                            {
                                Console.WriteLine("CreateUDFItemControls.SetValue() FAIL:" + m_DispLabel + "<-" + whole_string + "->" + "< i:" + i);
                            }
                            else
                            {
                                // m_CommTarget must be a CPw6001. Otherwise the cast throws, the
                                // exception is logged and the rest of the list is skipped.
                                my_control.Text = ((CPw6001)m_CommTarget).ConvertStrReplytoDisp(arr_str[i]);
                            }
                            this.m_ControlEventEnable = my_control_event_enable;

                        }
                        // 使用可否
                        SetControlEnable(i, control_enalbe);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFItemControls.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return is_success;
        }

        /// <summary>
        /// Query文字列を返す
        /// </summary>
        /// <returns></returns>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // Returns empty unless x is 0 and the short query is non-blank. The check looks only
            // at the short string, so the long format returns m_QueryStringLong as it is.
            string command_string = String.Empty;
            if (!(String.IsNullOrWhiteSpace(m_QueryString)))
            {
                if (sub_index_x == 0)
                {
                    command_string = is_long_format ? m_QueryStringLong : m_QueryString;
                }
            }
            return command_string;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = String.Empty;
            // A READ_ONLY item yields an empty string, so it contributes no command.
            if (!(m_Attribute.HasFlag(ATTRIUTE.READ_ONLY)))
            {
                if (sub_index_x == 0)
                {
                    // まずはQueryのみの文字列をゲットして
                    command_string = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);

                    string return_string = string.Empty;
                    // Joins the query and every button value. For example, the query ":X" with the
                    // values "a" and "b" becomes ":X a, b," and then ":X a, b". A blank value at
                    // any position empties the whole command and stops the loop.
                    for (int i = 0; i < m_Controls.Length; i++)
                    {
                        return_string = GetSettingString(i, sub_index_y);
                        // 文字列が空だったらその要素はないことになるので文字列を空にして終了
                        if (!string.IsNullOrWhiteSpace(return_string))
                        {
                            command_string += " " + return_string + ",";
                        }
                        else
                        {
                            command_string = string.Empty;
                            break;
                        }
                    }
                    // 最後の","を取る
                    if (command_string != string.Empty)
                    {
                        // Removes the trailing comma. With an empty query the result starts with a
                        // space, for example " a".
                        command_string = command_string.Substring(0, command_string.Length - 1);
                    }
                }
            }
            return command_string;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            // sub_index_x picks the button, and its text is converted back to reply form by the
            // CPw6001 target. Any failure is logged and returns an empty string, which makes
            // GetCommandString drop the whole command.
            string return_string = string.Empty;
            try
            {
                Button my_control = (Button)this.GetSettingControl(sub_index_x, 0);
                if (my_control != null)
                {
                    return_string = ((CPw6001)m_CommTarget).ConvertStrDisptoReply(my_control.Text);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingListItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return return_string;
        }

    }

    // UDF用のテキストボックスだけのクラス
    public class CSettingUDFConstTextBoxs : CSettingDispTextBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label"></param>
        /// <param name="query"></param>
        /// <param name="query_long"></param>
        /// <param name="initial_index"></param>
        /// <param name="sub_index_string"></param>
        public CSettingUDFConstTextBoxs(string disp_label,
                    string query = null, string query_long = null,
                    string initial_value = null,
                    string[][] sub_index_string = null,
                    ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                    int aMaxLen = 9
            )
            : base(disp_label, query, query_long, initial_value, sub_index_string,attr)
        {
            // UDF数分ループしてコントロール作る
            int num = 1;    // 1は決め打ち
            // The text boxes are counted the same way as the buttons of CSettingUDFItem: the first
            // sub-index row's length, or 1 without sub-index strings.
            if (m_SubIndexString != null)
            {
                num = m_SubIndexString[0].GetLength(0);
            }
            // UDF数分ループしてコントロール作る
            CreateUDFControls(num, initial_value, aMaxLen);
        }

        /// <summary>
        /// UDF用のコントールを中のアイテム分入れていく
        /// </summary>
        public void CreateUDFControls(int create_num, string initial_value = null ,int aMaxLen=9)
        {
            try
            {
                if (create_num > 0)
                {
                    // コントローラー作成
                    this.CreateControlArray(create_num);

                    for (int i = 0; i < create_num; i++)
                    {
                        // Each box has IME input disabled, its length capped at aMaxLen (9 by
                        // default) and its text centred. Unlike the buttons, no Dock style is set.
                        m_Controls[i] = new MyTextBox();
                        MyTextBox my_control = (MyTextBox)m_Controls[i];
                        my_control.ImeMode = System.Windows.Forms.ImeMode.Disable;
                        my_control.MaxLength = aMaxLen;
                        my_control.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                        
                        // A non-null initial value is copied into every box.
                        if (initial_value != null)
                        {
                            my_control.Text = initial_value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFConstControls.CreateSettingList():" + e.Message + "\n" + e.TargetSite);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="setting_value"></param>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Uses the same comma split as the button item, but each piece is taken literally with
            // all double quotes removed. For example, "\"1.5\",\"2\"" fills the boxes with 1.5 and
            // 2. The method always returns true.
            bool is_success = true;
            string whole_string = setting_strings[0];
            string[] arr_str = whole_string.Split(',');
            try
            {
                // まず、一致するやつを探す
                if (sub_index_x == 0 && !(string.IsNullOrWhiteSpace(whole_string)))
                {

                    for (int i = 0; i < arr_str.Length; i++)
                    {
                        MyTextBox my_control = (MyTextBox)GetSettingControl(i, 0);
                        if (my_control != null)
                        {
                            bool my_control_event_enable = m_ControlEventEnable;
                            m_ControlEventEnable = false;
                            // Piece i always goes to box i. Text written here is reused as-is by
                            // GetSettingString when the command is built.
                            if (arr_str.Length < i)
                            {
                                Console.WriteLine("CreateUDFConstControls.SetValue() FAIL:" + m_DispLabel + "<-" + whole_string + "->" + "< i:" + i);
                            }
                            else
                            {
                                my_control.Text = arr_str[i].Replace("\"", "");                //strip ""
                            }
                            m_ControlEventEnable = my_control_event_enable;
                        }
                        // X方向
                        SetControlEnable(i, control_enalbe);
                    }
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("CreateUDFConstControls.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return is_success;
        }
        
        /// <summary>
        /// Query文字列を返す
        /// </summary>
        /// <returns></returns>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // Same rule as the button item: a query only for x = 0 with a non-blank short query,
            // otherwise empty.
            string command_string = String.Empty;
            if (!(String.IsNullOrWhiteSpace(m_QueryString)))
            {
                if (sub_index_x == 0)
                {
                    command_string = is_long_format ? m_QueryStringLong : m_QueryString;
                }
            }
            return command_string;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = String.Empty;
            if (!(m_Attribute.HasFlag(ATTRIUTE.READ_ONLY)))
            {
                if (sub_index_x == 0)
                {
                    // まずはQueryのみの文字列をゲットして
                    command_string = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);

                    string return_string = string.Empty;
                    // Builds one quoted list from all the boxes. Any blank box empties the whole
                    // command.
                    for (int i = 0; i < m_Controls.Length; i++)
                    {
                        return_string = GetSettingString(i, sub_index_y);
                        // The culture check uses the currency decimal separator. When it is a
                        // comma, every comma in a value becomes a period, so a value typed as
                        // "1,5" is sent as "1.5" and cannot split the list.
                        if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator == ",")
                        {
                            return_string = return_string.Replace(",", ".");
                        }
                        // Quotes are added only to a non-blank value, so an empty entry still
                        // discards the command.
                        // 文字列が空だったらその要素はないことになるので文字列を空にして終了
                        if (!string.IsNullOrWhiteSpace(return_string))
                        {
                            return_string = '\"' + return_string + '\"';                                        //文字列抽出用に""で囲む
                            // For the query ":Q" with the values 1.5 and 2, the loop gives ":Q
                            // \"\"1.5\", \"2\",". Only the first value gets the extra opening
                            // quote.
                            if (i == 0) return_string = '\"' + return_string;                               //先頭に"を付加
                            command_string += " " + return_string + ",";
                        }
                        else
                        {
                            command_string = string.Empty;
                            break;
                        }
                    }
                    // 最後の","を取る
                    if (command_string != string.Empty)
                    {
                        command_string = command_string.Substring(0, command_string.Length - 1);
                        // Continuing the example, the trailing comma is removed and a closing
                        // quote is added: ":Q \"\"1.5\", \"2\"\"". The whole list ends up inside
                        // one outer pair of quotes as well as the per-value quotes.
                        command_string = command_string + '\"';

                    }
                }
            }
            return command_string;
        }
    }

    // ホールド設定用のリストクラス
    public class CSettingHoldItemList : CSettingListItem
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label"></param>
        /// <param name="query"></param>
        /// <param name="query_long"></param>
        /// <param name="setting_list"></param>
        /// <param name="initial_index"></param>
        /// <param name="sub_index_string"></param>
        /// <param name="decimal_format_string"></param>
        public CSettingHoldItemList(string disp_label,
                    string query = null, string query_long = null,
                    System.Collections.ArrayList setting_list = null,
                    string initial_value = null,
                    string[][] sub_index_string = null,
                    ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE,
                    string decimal_format_string = "F"
                )
            : base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
        {
            ((System.Windows.Forms.ComboBox)m_Controls[0]).SelectedIndexChanged += new System.EventHandler(this.cmboBox_SelectedIndexChanged);
        }
        // ValueChenge
        private void cmboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing when no target is set. The cast requires the target to be a CPw6001.
            CPw6001 pl7000comm_target = (CPw6001)m_CommTarget;

            if (pl7000comm_target != null)
            {

                try
                {
                    // Reads the list item registered under ":HOLD", which is not necessarily this
                    // item, and checks that item's combo box.
                    CSettingListItem iitemIventList = (CSettingListItem)pl7000comm_target.SearchSettingItem(":HOLD", -1);
                    if (iitemIventList != null)
                    {
                        ComboBox ccmboBoxIventList = (System.Windows.Forms.ComboBox)iitemIventList.m_Controls[0];
                        // Any value other than "OFF", including a null SelectedValue, disables the
                        // target's setting controls. Only "OFF" enables them again.
                        if (ccmboBoxIventList != null && (string)ccmboBoxIventList.SelectedValue != "OFF")
                        {
                            pl7000comm_target.UpdateSettingControlsState(false);
                        }
                        else
                        {
                            pl7000comm_target.UpdateSettingControlsState(true);
                        }
                    }
                }
                catch (Exception error)
                {
                    // Errors from the lookup or the casts are logged, and the controls keep their
                    // current state.
                    Console.WriteLine("CSettingHoldItemList.UpdateControl():" + error.Message + "\n" + error.TargetSite);
                }
            }
        }
    }



    /// <summary>
    /// 
    /// </summary>
    public class CSettingHoldState : CSettingItem
    {
        // コンボボックス用
        private System.Collections.ArrayList m_SettingList = null;

        /// <summary>
        /// setting_list is kept by reference. It needs at least three entries, and the third must
        /// be a CSettingValue whose Label becomes the peak button's text. A shorter list throws
        /// during construction outside any try block.
        /// </summary>
        public CSettingHoldState(string disp_label,
                    string query = null, string query_long = null,
                    System.Collections.ArrayList setting_list = null,
                    string initial_value = null,
                    string[][] sub_index_string = null,
                    ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE
            )
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr, 0)
        {
            // コンボボックスに表示させるリストのアドレスコピー
            m_SettingList = setting_list;

            // The four slots have a fixed layout that the handlers rely on: index 0 is the
            // display, and 1 to 3 are the OFF, ON and peak buttons.
            int num = 4;    // 4は決め打ち
            CreateHoldStatusControls(num, initial_value);
        }

        public void CreateHoldStatusControls(int create_num, string initial_value = null)
        {
            if (create_num > 0)
            {
                // 数分ボタン作る
                this.CreateControlArray(create_num);

                int n = 0;

                // The read-only text box at index 0 only shows the state. GetSettingString reads
                // it and UpdateControl writes it, and it is skipped by the Tab key.
                TextBox MainTextBox = new TextBox();    //サイズ指定のためTextBoxを作る（メモ）
                MainTextBox.TextAlign = HorizontalAlignment.Center;
                MainTextBox.ReadOnly = true;
                MainTextBox.Dock = DockStyle.Fill;
                // TabStopをfalseに設定
                MainTextBox.TabStop = false;
                m_Controls[n] = MainTextBox;


                IconUtility iconUtility = new IconUtility();
                ImageList imageList ;
                int ImageIndex = 0;
                imageList = new ImageList();
                ImageIndex = 176;

                // Loads one icon from Shell32.dll into imageList, and Images[0] is shown on all
                // three buttons.
                IconUtility.ImageAddIcon("Shell32.dll", ImageIndex, imageList);

                n++;

                //Off
                Button offButton = new Button();
                offButton.Text = "OFF";
                offButton.TextAlign = ContentAlignment.MiddleCenter;
                offButton.Anchor = AnchorStyles.Left;
                offButton.Dock = DockStyle.Fill;
                offButton.Click += new EventHandler(off_button_Click);
                offButton.BackColor = System.Drawing.Color.YellowGreen;
                offButton.Image = imageList.Images[0];

                offButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                m_Controls[n] = offButton;

                n++;

                //on
                Button onButton = new Button();
                onButton.Text = "ON";
                onButton.Anchor = AnchorStyles.Left;
                onButton.Dock = DockStyle.Fill;
                onButton.TextAlign = ContentAlignment.MiddleCenter;
                onButton.Click += new EventHandler(on_button_Click);
                onButton.BackColor = System.Drawing.Color.LightSalmon;
                onButton.Image = imageList.Images[0];

                onButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                m_Controls[n] = onButton;

                n++;

                //peak
                Button peakButton = new Button();
                CSettingValue settingValueAR = (CSettingValue)(m_SettingList[2]);
                peakButton.Text = settingValueAR.Label;
                peakButton.Anchor = AnchorStyles.Left;
                peakButton.Dock = DockStyle.Fill;
                peakButton.TextAlign = ContentAlignment.MiddleCenter;
                peakButton.Click += new EventHandler(peak_button_Click);
                peakButton.BackColor = System.Drawing.Color.Salmon;
                peakButton.Image = imageList.Images[0];

                peakButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                m_Controls[n] = peakButton;
            }

        }




        /// <summary>
        /// OFFボタンclick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void off_button_Click(object sender, EventArgs e)
        {
            //表示用コントロール取得
            TextBox my_control = (TextBox)m_Controls[0];
            // Remembers whether the connection was already open and opens it if needed. The state
            // is sent only if the open succeeded, and the display is refreshed from HoldState
            // either way. The connection is closed only if this handler opened it, so a connection
            // opened elsewhere stays open.
            if (my_control != null && m_CommTarget != null)
            {
                bool opened = m_CommTarget.m_Opened;
                if (!opened)
                {
                    m_CommTarget.Open();
                }
                if (m_CommTarget.m_Opened)
                {
                    m_CommTarget.SetHoldState(CCommTarget.HOLD_STATE.OFF);
                }
                UpdateControl(m_CommTarget.HoldState);

                if (!opened)
                {
                    m_CommTarget.Close();
                }
            }
        }
        /// <summary>
        /// ONボタンclick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void on_button_Click(object sender, EventArgs e)
        {
            // Uses the same open, send, refresh and close pattern as the OFF button, but does not
            // check the display control first.
            if (m_CommTarget != null)
            {
                bool opened = m_CommTarget.m_Opened;
                if (!opened)
                {
                    m_CommTarget.Open();
                }
                if (m_CommTarget.m_Opened)
                {
                    m_CommTarget.SetHoldState(CCommTarget.HOLD_STATE.ON);
                }
                UpdateControl(m_CommTarget.HoldState);

                if (!opened)
                {
                    m_CommTarget.Close();
                }
            }

        }

        /// <summary>
        /// Peakボタンclick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void peak_button_Click(object sender, EventArgs e)
        {
            // Declared virtual so a subclass can replace what the peak button sends; the default
            // follows the same pattern as the other buttons.
            if (m_CommTarget != null)
            {
                bool opened = m_CommTarget.m_Opened;
                if (!opened)
                {
                    m_CommTarget.Open();
                }
                if (m_CommTarget.m_Opened)
                {
                    m_CommTarget.SetHoldState(CCommTarget.HOLD_STATE.PEAK);
                }
                UpdateControl(m_CommTarget.HoldState);

                if (!opened)
                {
                    m_CommTarget.Close();
                }
            }
        }



        /// <summary>
        /// Returns the display text, which is "OFF", "ON", "PEAK" or empty. Errors are logged and
        /// give an empty string.
        /// </summary>
        public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            string return_string = string.Empty;
            try
            {
                return_string = ((TextBox)m_Controls[0]).Text;
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingHoldState.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return return_string;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ch_enables"></param>
        /// <returns></returns>
        public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = String.Empty;
            if (!(String.IsNullOrWhiteSpace(m_QueryString)))
            {
                if (sub_index_x == 0)
                {
                    command_string = is_long_format ? m_QueryStringLong : m_QueryString;
                }
            }
            return command_string;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string GetCommandString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // Always empty, so the hold state is never part of a batched setting command. It is
            // sent only through SetHoldState from the buttons.
            return string.Empty;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ch_enables"></param>
        /// <param name="setting_string"></param>
        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Hands the raw reply to the target for parsing and then refreshes the display. With
            // no target, nothing changes and true is still returned.
            bool is_success = true;
            try
            {
                if (m_CommTarget != null)
                {
                    // 機器の設定状態を更新
                    m_CommTarget.UpdateHoldState(setting_strings[0]);
                    // 状態に応じてコントローラー表示を更新
                    UpdateControl(m_CommTarget.HoldState);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingHoldState.SetValue():" + e.Message + "\n" + e.TargetSite);
            }
            return is_success;
        }

        /// <summary>
        /// オーバーライドメソッド
        /// 設定可否に応じてコントロールの使用可否を更新する
        /// </summary>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            // Controls are only disabled here, and only when the first flag is false. A true flag
            // leaves them as they are. The returned array is whatever GetSettingEnable gave, which
            // may be null.
            bool[] control_enables = new bool[1];
            control_enables = m_CommTarget.GetSettingEnable(m_QueryString);
            if (control_enables != null)
            {
                if (control_enables[0] == false)
                {
                    if (m_Controls != null)
                    {
                        for (int i = 0; i < IncludeNumX; i++)
                        {
                            SetControlEnable(i, control_enables[0]);
                        }
                    }
                }
            }
            return control_enables;
        }



        /// <summary>
        /// ホールド状態に応じてコントローラー表示情報を更新する
        /// </summary>
        protected virtual bool UpdateControl(CCommTarget.HOLD_STATE hold_state)
        {
            bool is_success = true;
            try
            {
                // Maps the state to display text, and any other value shows an empty text.
                TextBox my_control = (TextBox)m_Controls[0];
                string s_hold_state = string.Empty;
                switch (hold_state)
                {
                    case CCommTarget.HOLD_STATE.OFF:
                        {
                            s_hold_state = "OFF";
                        }
                        break;
                    case CCommTarget.HOLD_STATE.ON:
                        {
                            s_hold_state = "ON";
                        }
                        break;
                    case CCommTarget.HOLD_STATE.PEAK:
                        {
                            s_hold_state = "PEAK";
                        }
                        break;
                    default:
                        break;
                }
                my_control.Text = s_hold_state;

                if (m_CommTarget != null)
                {
                    // After every display change, including those from the button handlers, the
                    // target is told to refresh its setting controls.
                    m_CommTarget.UpdateSettingControls();
                }


            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingHoldState.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return is_success;
        }
    }
}

/*
 * Provides the pull-down menu for choosing DA-output user-defined-function items, and the
 * menu-item type that turns a choice into a value/label pair. The menu has three levels: groups at
 * the top, type items under groups, and optional free items under type items. Each item carries
 * measurement-item info. SetValue walks the levels looking for an item whose query string matches
 * a response, and stores that item's CSettingValue in m_SelectedValue. SetClickedEventHandar
 * stores the parent button and attaches one click handler to selectable items. That handler writes
 * the chosen label into the button and asks the comm target to refresh its setting controls. The
 * comm target must be a CPw6001.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static EvnoVia.CMeasItem;


namespace EvnoVia
{
    /// <summary>
    /// 出力機能（DA出力）_ユーザ定義関数設定のプルダウンメニューのクラス
    /// </summary>
    [DesignerCategory("Code")] // デザイナを使わずコードエディタで開く
    public class ContextMenuStripForPW6001DaItemSel : ContextMenuStripForDispItemSel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">通信対象</param>
        public ContextMenuStripForPW6001DaItemSel(CCommTarget target = null)
            : base(target)
        {
        }

        public override void SetValue(string setting_string)
        {
            try
            {
                // Cleared first so that a response matching nothing leaves m_SelectedValue null.
                m_SelectedValue = null;
                int grp_num = Items.Count;
                for (int i = 0; i < grp_num; i++)
                {
                    // Every top-level entry must be a ToolStripMenuItem and every nested one this
                    // file's item type; otherwise the cast throws and the search ends in the catch
                    // below.
                    ToolStripMenuItem item_grp = (ToolStripMenuItem)Items[i];
                    int type_num = item_grp.DropDownItems.Count;
                    for (int j = 0; j < type_num; j++)
                    {
                        ToolStripMenuItemWithMeasItemInfoFor6001Da type_item = (ToolStripMenuItemWithMeasItemInfoFor6001Da)item_grp.DropDownItems[j];
                        // Only the first element of the info array is used to find the measurement
                        // item.
                        CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING item_info = type_item.m_MeasItemInfoCSVSetting[0];
                        int grp = item_info.group;
                        int free_item_num = type_item.DropDownItems.Count;
                        int item_no = item_info.item_no;
                        CMeasItemPw6001 meas_item = (CMeasItemPw6001)(m_CommTarget as CPw6001).GetMeasItem(grp, item_no);
                        // Items the target reports no measurement item for are never matched.
                        if (meas_item != null)
                        {
                            // Items with sub-items compare against each sub-item's DA-output query
                            // string, built with the long channel label and upper-cased. Because
                            // == is case-sensitive, the response must be upper case to match here.
                            if (free_item_num >= 1)
                            {
                                for (int k = 0; k < free_item_num; k++)
                                {
                                    ToolStripMenuItemWithMeasItemInfoFor6001Da item = (ToolStripMenuItemWithMeasItemInfoFor6001Da)type_item.DropDownItems[k];
                                    CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING free_item_info = item.m_MeasItemInfoCSVSetting[0];
                                    int ch = free_item_info.ch;
                                    int type = free_item_info.type;
                                    bool is_long_format = true;
                                    string ch_string = m_CommTarget.GetMeasItemChLabel(ch, is_long_format);
                                    string item_string = meas_item.MakeMeasQItemStringWithTypePurpose(ch_string, type, 
                                        MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT, 0).ToUpper();
                                    if (setting_string == item_string)
                                    {
                                        m_SelectedValue = item.MakeDaSettingValue(m_CommTarget);
                                        // break ends the sub-item loop and j = type_num ends the
                                        // type loop; the loop over groups still continues.
                                        grp = grp_num;
                                        j = type_num;
                                        k = free_item_num;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                string item_string = meas_item.MakeMeasQItemString(string.Empty, 0, 0);
                                // Items without sub-items are compared case-insensitively against
                                // a query string built with no channel and type 0.
                                if (string.Compare(setting_string, item_string, true) == 0)
                                {
                                    m_SelectedValue = type_item.MakeDaSettingValue(m_CommTarget);
                                    grp = grp_num;
                                    j = type_num;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception m_SelectedValue keeps whatever was set before the failure.
                Console.WriteLine("ContextMenuStripForPW6001DaItemSel.SetValue: err: {0}", e);
            }
        }
        /// <summary>
        /// 親Buttonコントロールにクリックイベントハンドラを追加する関数
        /// </summary>
        /// <param name="parent_button">クリックイベントハンドラを登録するButton</param>
        public override void SetClickedEventHandar(Button parent_button)
        {
            // Stored before the handlers are attached, because the click handler writes into
            // m_Parent.
            m_Parent = parent_button;
            try
            {
                int grp_num = Items.Count;
                for (int i = 0; i < grp_num; i++)
                {
                    ToolStripMenuItem item_grp = (ToolStripMenuItem)Items[i];
                    int type_num = item_grp.DropDownItems.Count;
                    // A group with no children gets a handler only if its text is OFF or CONST;
                    // any other empty group cannot be chosen.
                    if (type_num == 0)
                    {
                        if (item_grp.Text == "OFF")
                        {
                            item_grp.Click += new System.EventHandler(menu_grp_item_type_Click);
                        }
                        if (item_grp.Text == "CONST")
                        {
                            item_grp.Click += new System.EventHandler(menu_grp_item_type_Click);
                        }
                    }
                    for (int j = 0; j < type_num; j++)
                    {
                        ToolStripMenuItemWithMeasItemInfoFor6001Da type_item = (ToolStripMenuItemWithMeasItemInfoFor6001Da)item_grp.DropDownItems[j];
                        CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING item_info = type_item.m_MeasItemInfoCSVSetting[0];
                        int grp = item_info.group;
                        int free_item_num = type_item.DropDownItems.Count;

                        //無効なメジャリング項目にはクリックイベントハンドラを登録しない
                        CMeasItemPw6001 meas_item = (CMeasItemPw6001)(m_CommTarget as CPw6001).GetMeasItem(grp, item_info.item_no);
                        // Measurement items the target does not return are left without a handler.
                        if (meas_item != null)
                        {
                            //TypeもしくはDisplayFunctionが設定されている場合
                            if (free_item_num >= 1)
                            {
                                for (int k = 0; k < free_item_num; k++)
                                {
                                    ToolStripMenuItemWithMeasItemInfoFor6001Da item = (ToolStripMenuItemWithMeasItemInfoFor6001Da)type_item.DropDownItems[k];
                                    item.Click += new System.EventHandler(menu_grp_item_type_Click);
                                }
                            }
                            //グループのみの設定の場合
                            else
                            {
                                type_item.Click += new System.EventHandler(menu_grp_item_type_Click);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ContextMenuStripForDispItemSel.SetClickedEventHandar: err: {0}", e);
            }
        }
        /// <summary>
        /// プルダウンメニューに登録されているグループ・アイテム・Type選択のためのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">ToolStripMenuItemWithMeasItemInfoFor6001Da</param>
        /// <param name="e">EventArgs</param>
        protected void menu_grp_item_type_Click(object sender, EventArgs e)
        {
            // Without a parent button, clicks do nothing.
            if (m_Parent != null)
            {
                string label = string.Empty;
                ToolStripMenuItemWithMeasItemInfoFor6001Da item = (ToolStripMenuItemWithMeasItemInfoFor6001Da)sender;
                // CONST sets the label only and leaves m_SelectedValue as it was.
                if (item.Text == "CONST")
                {
                    label = "CONST";
                }
                else
                {
                    // An item with no info, or none from the target, yields an empty value and
                    // label from MakeDaSettingValue.
                    m_SelectedValue = item.MakeDaSettingValue(m_CommTarget);
                    if (m_SelectedValue != null)
                    {
                        label = m_SelectedValue.Label;
                    }
                }
                m_Parent.Text = label;
                // DA出力機能による設定値が他の出力設定値に影響をおよぼすため、設定値は更新する必要がある
                if (m_CommTarget != null)
                {
                    // Needed because the DA choice changes other output settings, which must then
                    // be re-read into their controls.
                    m_CommTarget.UpdateSettingControls();
                }
            }
        }
    }

    [DesignerCategory("Code")] // デザイナを使わずコードエディタで開く
    public class ToolStripMenuItemWithMeasItemInfoFor6001Da : ToolStripMenuItem
    {
        /// <summary>
        /// メニューアイテムがチャネル・定義済み関数に対応している場合に(グループ+チャネル+定義済み関数)を保持する構造体
        /// </summary>
        public CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING[] m_MeasItemInfoCSVSetting;
        /// <summary>
        /// メニューアイテムに含まれる数値項目を設定する場合に設定値として与える文字列
        /// </summary>
        public string m_InfoString = string.Empty;

        /// <summary>
        /// Data type numbers of an item (INST, MAX, MIN as in CMeasItemPw6001InstMaxMin, then AVG).
        /// </summary>
        private enum eTYPE
        {
            /// <summary>
            /// Numbered from 0; only AVG (3) is tested, in MakeDaSettingValue.
            /// </summary>
            INST,
            MAX,
            MIN,
            AVG,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        /// <param name="info"></param>
        public ToolStripMenuItemWithMeasItemInfoFor6001Da(string text, CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING[] info = null, string info_string = null)
            : base(text)
        {
            // A null info array is stored as is, and makes MakeDaSettingValue return an empty
            // pair.
            m_MeasItemInfoCSVSetting = info;
            // Null or blank info strings become empty.
            m_InfoString = string.Empty;
            if (!string.IsNullOrWhiteSpace(info_string))
            {
                m_InfoString = info_string;
            }
        }

        public CSettingValue MakeDaSettingValue(CCommTarget target)
        {
            string label = string.Empty;
            string value = string.Empty;
            // Missing info or target returns an empty value and an empty label.
            if (m_MeasItemInfoCSVSetting != null && target != null)
            {
                //設定値の生成
                CDispSetting.MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING item_info = m_MeasItemInfoCSVSetting[0];
                CMeasItemPw6001 meas_item = (CMeasItemPw6001)(target as CPw6001).GetMeasItem(item_info.group, item_info.item_no);
                if (meas_item != null)
                {
                    bool with_q_mark = true;
                    // Items whose channel attribute is NONE get no channel text; otherwise the
                    // label is built with the question-mark form.
                    string ch_string = (meas_item.m_ChExistAttr != (uint)CH_ATTR.CH_ATTR_NONE) ?
                        (target as CPw6001).GetMeasItemChLabel(meas_item, item_info.ch, with_q_mark)
                        : string.Empty; //製品のグループには定義されているが、無効なCh設定値の場合には必ずNONE属性となっている                               

                    int type = item_info.type;
                    // The value starts as the query item string built from channel and type.
                    value = meas_item.MakeMeasQItemString(ch_string, type, 0);

                    //ユーザー定義関数の場合には、チャネル文字列を設定値とする
                    if (meas_item.m_MeasQueryLabel.Contains("UDF"))
                    {
                        value = ch_string;
                    }

                    //Labelの生成
                    bool bWithParameter = false;
                    string postfix_str = " ";
                    MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT; //出力設定の場合と処理共通
                    // True only when the type is 3 (AVG).
                    bool is_type_auto_but_avg = type == (int)eTYPE.AVG;
                    // The CSV element's fields are copied into a MEAS_ITEM_LIST_ELEMENT, because
                    // the label builder takes that type.
                    label = (target as CPw6001).GetMeasItemLabel(new CDispSetting.MEAS_ITEM_LIST_ELEMENT(item_info.target_no, item_info.group, item_info.item_no, item_info.ch, item_info.type, item_info.da_type, item_info.ord),
                        bWithParameter, postfix_str, purpose, is_type_auto_but_avg);

                    //ユーザー定義関数の場合には、表示ラベルにチャネル文字列を付加する
                    if (meas_item.m_DispLabel.Contains("UDF"))
                    {
                        // UDF items replace the generic label with the channel's display label
                        // followed by the channel string.
                        label = meas_item.GetDispLabel(item_info.ch, true) + ch_string;
                    }

                }
                else
                {
                    // When the target has no such item, the label becomes "OFF" and the value
                    // stays empty.
                    label = "OFF";
                }
            }

            return new CSettingValue(value, label);
        }
    }
}

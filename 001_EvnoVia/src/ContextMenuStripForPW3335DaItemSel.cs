/*
 * Context menu that picks what a PW3335 analog output carries, by walking a menu tree: top-level
 * group item, channel item, type item, and for harmonic groups an optional lower item. SetValue
 * maps a setting string back to the matching leaf and stores its CSettingValue in m_SelectedValue.
 * SetClickedEventHandar attaches handlers to the same leaves, so that a user pick produces the
 * value in the same way. Both walks branch on IsHarmonicGourp for the top-level index and on
 * whether a channel item has children, and both cast each level to the item type they expect.
 * IsVda selects the analog or voltage form passed to MakeDaSettingValue.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// アナログ出力用のPW3335用コンテキストメニューを拡張したクラス
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]        // デザイン機能を使用しない。
    public class ContextMenuStripForPW3335DaItemSel : ContextMenuStripForDispItemSel
    {
        /// <summary>
        /// アナログ出力/電圧出力のどちらか判定するプロパティ
        /// </summary>
        public bool IsVda { get; protected set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">通信管理オブジェクト</param>
        public ContextMenuStripForPW3335DaItemSel(CCommTarget target = null) : base(target)
        {
            // Defaults to the analog-output form; the voltage-output subclass sets it to true in
            // its own constructor, which runs after this one.
            IsVda = false;
        }

        /// <summary>
        /// 設定値を反映する。
        /// </summary>
        /// <param name="setting_string">設定値の文字列</param>
        public override void SetValue(string setting_string)
        {
            try
            {
                // Cleared first, so a string that matches no leaf leaves no selection instead of
                // the previous one.
                m_SelectedValue = null;
                int toplevel_ct = this.Items.Count;
                for (int ct1 = 0; ct1 < toplevel_ct; ct1++)
                {
                    // Each level is cast to the type the walk expects; an item of another type
                    // throws InvalidCastException, which the catch below logs, ending the whole
                    // walk.
                    ToolStripMenuItem top_level_item = (ToolStripMenuItem)(this.Items[ct1]);
                    int ch_item_ct = top_level_item.DropDownItems.Count;
                    for (int ct2 = 0; ct2 < ch_item_ct; ct2++)
                    {
                        ToolStripMenuItemWithMeasItemInfo menu_ch = (ToolStripMenuItemWithMeasItemInfo)top_level_item.DropDownItems[ct2];

                        // メニュー項目の測定項目情報を構成する情報のうち主なものをを取得する
                        var meas_item_info_ch = menu_ch.m_MeasItemInfo[0];
                        // grp_no and item_no come from the channel item's first info entry and
                        // select the measurement item; item_typ_ct decides whether the channel has
                        // type children.
                        var grp_no = meas_item_info_ch.group;
                        var item_typ_ct = menu_ch.DropDownItems.Count;
                        var item_no = meas_item_info_ch.item_no;

                        // CH用のメニューに対応する測定項目を取得する
                        var meas_item_ch = (CMeasItemPw333x)m_CommTarget.GetMeasItem(grp_no, item_no);
                        // A channel whose measurement item is not found is skipped, and no match
                        // is tried for it.
                        if (meas_item_ch != null)
                        {
                            if (0 < item_typ_ct)
                            {
                                // The top-level index ct1 is what is passed as the group here; in
                                // non-harmonic groups the type items directly under the channel
                                // are the leaves.
                                if (!m_CommTarget.IsHarmonicGourp(ct1))
                                {
                                    for (int ct3 = 0; ct3 < item_typ_ct; ct3++)
                                    {
                                        // タイプのメニュー項目を取得する
                                        var menu_type = (ToolStripMenuItemWithMeasItemInfoForPW3335Da)menu_ch.DropDownItems[ct3];

                                        // メニュー項目の測定項目情報を構成する情報のうち主なものをを取得する
                                        var meas_item_info_type = menu_type.m_MeasItemInfo[0];

                                        // 選択肢の文字列が一致しているか
                                        bool localize = false;
                                        string query_string = meas_item_ch.m_MeasQueryLabel;
                                        // The candidate is the item's query label followed by the
                                        // DA type suffix for this leaf's da_type, built
                                        // unlocalized and with IsVda.
                                        query_string += meas_item_ch.GetDataTypeStringForDaOutput(meas_item_info_type.da_type, localize, IsVda);
                                        // Only the candidate is upper-cased, so the comparison is
                                        // case-sensitive and succeeds only when setting_string is
                                        // already upper case.
                                        if (setting_string == query_string.ToUpper())
                                        {
                                            // 一致する場合はこのメニューの測定項目情報が設定値
                                            m_SelectedValue = menu_type.MakeDaSettingValue(m_CommTarget, IsVda);

                                            // 一致したので終了
                                            grp_no = toplevel_ct;
                                            // Pushing ct2 and ct3 to their limits ends the type
                                            // and channel loops for the current top-level item;
                                            // the loop over top-level items still moves on to the
                                            // next one.
                                            ct2 = ch_item_ct;
                                            ct3 = item_typ_ct;
                                        }
                                    }
                                }
                                else
                                {
                                    // Harmonic groups: ct3 holds the type count and ct_limit is
                                    // the running index, which is also passed as the order
                                    // argument to MakeMeasQItemStringForHarmDa.
                                    for (int ct3 = item_typ_ct, ct_limit = 0; ct_limit < ct3; ct_limit++)
                                    {
                                        // タイプのメニュー項目を取得する
                                        var menu_type = (ToolStripMenuItem)menu_ch.DropDownItems[ct_limit];

                                        var items_of_lower_menu = menu_type.DropDownItems.Count;

                                        // A type item with children holds the selectable leaves
                                        // one level lower; a type item without children is itself
                                        // the leaf.
                                        if (items_of_lower_menu > 0)
                                        {
                                            for (int ct_low = 0; ct_low < items_of_lower_menu; ct_low++)
                                            {
                                                var menu_low = (ToolStripMenuItemWithMeasItemInfoForPW3335Da)menu_type.DropDownItems[ct_low];

                                                // メニュー項目の測定項目情報を構成する情報のうち主なものをを取得する
                                                var meas_item_info_low = menu_low.m_MeasItemInfo[0];

                                                // 選択肢の文字列が一致しているか
                                                bool localize = false;
                                                string harm_numStr = "1";
                                                // Every lower leaf under one type shares the order
                                                // ct_limit and the fixed "1" string, and differs
                                                // only in its da_type.
                                                string query_string = meas_item_ch.MakeMeasQItemStringForHarmDa(harm_numStr, ct_limit, meas_item_info_low.da_type, localize);
                                                if (setting_string == query_string.ToUpper())
                                                {
                                                    // 一致する場合はこのメニューの測定項目情報が設定値
                                                    m_SelectedValue = menu_low.MakeDaSettingValue(m_CommTarget, IsVda);

                                                    // 一致したので終了
                                                    grp_no = toplevel_ct;
                                                    ct2 = ch_item_ct;
                                                    // Setting ct_limit to ct3 and breaking out of the
                                                    // lower loop also ends the type loop for this
                                                    // channel, because the next test sees ct3 + 1 < ct3
                                                    // fail.
                                                    ct_limit = ct3;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // menu_ch.DropDownItems[ct_limit] is the same item as
                                            // menu_type, here cast to the DA menu item type so
                                            // that its info can be read.
                                            var menu_low = (ToolStripMenuItemWithMeasItemInfoForPW3335Da)menu_ch.DropDownItems[ct_limit];
                                            bool localize = false;
                                            string harm_numStr = "1"; //planNo,scaleFactorNo=次数
                                            var meas_item_info_low = menu_low.m_MeasItemInfo[0];
                                            string query_string = meas_item_ch.MakeMeasQItemStringForHarmDa(harm_numStr, ct_limit, meas_item_info_low.da_type, localize);

                                            if (setting_string == query_string.ToUpper())
                                            {
                                                // 一致する場合はこのメニューの測定項目情報が設定値
                                                bool isVda = true;
                                                m_SelectedValue = menu_low.MakeDaSettingValue(m_CommTarget, isVda);

                                                // 一致したので終了
                                                grp_no = toplevel_ct;
                                                ct2 = ch_item_ct;
                                                ct_limit = ct3;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 選択肢の文字列が一致しているか
                                string query_string = meas_item_ch.MakeMeasQItemString(string.Empty, 0, 0);
                                // Channel items without type children are compared
                                // case-insensitively with the plain query string built from an
                                // empty string and two zeros, and give MakeSettingValue instead of
                                // the DA form.
                                if (string.Compare(setting_string, query_string, true) == 0)
                                {
                                    // 一致する場合はこのメニューの測定項目情報が設定値
                                    m_SelectedValue = menu_ch.MakeSettingValue(m_CommTarget);

                                    // 一致したので終了
                                    grp_no = toplevel_ct;
                                    ct2 = ch_item_ct;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console; m_SelectedValue keeps whatever was
                // assigned before the exception.
                System.Console.WriteLine("ContextMenuStripForDispItemSel.SetValue: err: {0}", e);
            }
        }

        /// <summary>
        /// クリックされた時のイベントハンドラを設定する。
        /// </summary>
        /// <param name="parent_button">親ボタン</param>
        public override void SetClickedEventHandar(Button parent_button)
        {
            // m_Parent is stored before the walk, so it is in place even if the walk throws
            // partway.
            m_Parent = parent_button;
            try
            {
                int toplevel_ct = this.Items.Count;
                for (int ct1 = 0; ct1 < toplevel_ct; ct1++)
                {
                    ToolStripMenuItem top_level_item = (ToolStripMenuItem)(this.Items[ct1]);
                    int ch_item_ct = top_level_item.DropDownItems.Count;
                    for (int ct2 = 0; ct2 < ch_item_ct; ct2++)
                    {
                        ToolStripMenuItemWithMeasItemInfo menu_ch = (ToolStripMenuItemWithMeasItemInfo)top_level_item.DropDownItems[ct2];

                        var grp_no_for_ch = menu_ch.m_MeasItemInfo[0].group;

                        var item_typ_ct = menu_ch.DropDownItems.Count;

                        // CH用のメニューに対応する測定項目を取得する
                        var meas_item_ch = m_CommTarget.GetMeasItem(
                            grp_no_for_ch, ct2);
                        if (meas_item_ch != null)
                        {
                            if (0 < item_typ_ct)
                            {
                                // Handlers go on the same leaves that SetValue searches, so a
                                // click and a loaded setting choose from one set of items. Each
                                // call adds another subscription, so calling this twice runs a
                                // handler twice per click.
                                if (!m_CommTarget.IsHarmonicGourp(ct1))
                                {
                                    for (int ct3 = 0; ct3 < item_typ_ct; ct3++)
                                    {
                                        // タイプのメニュー項目に設定したイベントハンドラが呼ばれるようにすると
                                        // サブメニューのみクリックされても呼ばれてしまうのでCH用のメニュー項目の配下にある
                                        // タイプのメニュー項目に対してイベントハンドラを設定する
                                        ((ToolStripMenuItemWithMeasItemInfoForPW3335Da)(menu_ch.DropDownItems[ct3])).Click += new System.EventHandler(this.menu_grp_item_type_Click);
                                    }
                                }
                                else
                                {
                                    // Same harmonic layout as in SetValue: type items with
                                    // children pass the click on to their lower items, and the
                                    // others take it themselves.
                                    for (int ct3 = item_typ_ct, ct_limit = 0; ct_limit < ct3; ct_limit++)
                                    {
                                        // タイプのメニュー項目に設定したイベントハンドラが呼ばれるようにすると
                                        // サブメニューのみクリックされても呼ばれてしまうのでCH用のメニュー項目の配下にある
                                        // タイプのメニュー項目に対してイベントハンドラを設定する
                                        var menu_type = (ToolStripMenuItem)menu_ch.DropDownItems[ct_limit];

                                        var items_of_lower_menu = menu_type.DropDownItems.Count;
                                        if (items_of_lower_menu > 0)
                                        {
                                            for (int ct_low = 0; ct_low < items_of_lower_menu; ct_low++)
                                            {
                                                ((ToolStripMenuItemWithMeasItemInfoForPW3335Da)(menu_type.DropDownItems[ct_low])).Click += new System.EventHandler(this.menu_grp_item_type_Click);
                                            }
                                        }
                                        else
                                        {
                                            // A type item with no lower items is the leaf and
                                            // receives the click itself.
                                            menu_type.Click += new System.EventHandler(this.menu_grp_item_type_Click);
                                        }

                                    }
                                }

                            }
                            else
                            {
                                // Channel items without type children get the channel click
                                // handler instead of the DA type handler.
                                menu_ch.Click += new System.EventHandler(this.menu_grp_item_ch_Click);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("ContextMenuStripForDispItemSel.SetClickedEventHandar: err: {0}", e);
            }
        }

        /// <summary>
        /// 選択された項目の成分の組み合わせが変化した時のイベントハンドラ
        /// 親ボタンにクリックされた項目を表示する。
        /// </summary>
        protected void menu_grp_item_type_Click(object sender, System.EventArgs e)
        {
            // Nothing happens until SetClickedEventHandar has set m_Parent.
            if (m_Parent != null)
            {
                string text_for_setting = string.Empty;
                ToolStripMenuItemWithMeasItemInfoForPW3335Da sender_com = (ToolStripMenuItemWithMeasItemInfoForPW3335Da)sender;
                // This is built with IsVda, so clicking an entry creates the form that
                // matches the menu's output mode.
                m_SelectedValue = sender_com.MakeDaSettingValue(m_CommTarget, IsVda);
                if (m_SelectedValue != null)
                {
                    //親ボタンに表示する文字列は単位あり文字列
                    text_for_setting = m_SelectedValue.Label;
                }

                // The parent button shows the value's label, or an empty string when no value was
                // made.
                m_Parent.Text = text_for_setting;
            }
        }
    }
}

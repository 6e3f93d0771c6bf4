/*
 * Context menus let the user pick a measurement item, per channel where the item has channels,
 * from a nested menu, and write the chosen item's label onto a button. Each class has two entry
 * points. SetValue takes a setting string, rebuilds the query string each menu entry would
 * produce, and keeps the matching entry's CSettingValue in m_SelectedValue. SetClickedEventHandar
 * stores the parent button and wires click handlers that fill m_SelectedValue and the button text.
 * The display and DA variants share one group/item/channel walk and differ only in the
 * MEAS_ITEM_TYPE_PURPOSE used, while the harmonic variant walks a two-level menu indexed by the
 * device's harmonic items; the menu entries and m_CommTarget must be in place before either entry
 * point runs.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 計測器計測値アイテム選択用コンテキストメニュー
    /// ToolStripMenuItemをネスト構成しコンテキストメニューを構成
    /// ボタンクリック時にこれを表示し、その内容からアイテムを選択
    /// その情報からデバイス本体に計測値アイテム、各チャンネルの設定コマンドを投げる
    /// 親となるボタンには選択アイテムのラベル文字列を表示
    /// </summary>
    public class ContextMenuStripForDispItemSel : ContextMenuStripAddInfo
    {
        /// <summary>
        /// Collect CDispSettingで計測値として設定出来る計測器が持つ計測アイテム
        /// をクリックで選択できるように構成するコンテキストメニュー
        /// </summary>
        /// <param name="target">メニューのref情報として使用される計測器の各機能を実行するオブジェクト</param>
        public ContextMenuStripForDispItemSel(CCommTarget target = null) :
            base(target)
        {
        }

        /// <summary>
        /// 設定文字列から選択表示をするための情報を作成
        /// ただし、表示アイテムの設定であるので、MEAS_ITEM_TYPE_PURPOSE.
        /// DISP_SELECTを指定してSetValue(string setting_string, CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose)を呼ぶ
        /// </summary>
        /// <param name="setting_string">計測器に設定するコマンド計算に利用する文字列</param>
        public override void SetValue(string setting_string)
        {
            // Routes to the two-argument overload with DISP_SELECT, so both the channel query
            // strings and the channel-level setting values are built for display selection.
            SetValue(setting_string, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT);
        }

        /// <summary>
        /// 設定文字列から選択表示をするための情報を作成
        /// (DAOutSettingに見えるのは今回だけで別件で表示用に細部は異なる。なのでこのオーバロードをした)
        /// </summary>
        /// <param name="setting_string">計測器に設定するコマンド計算に利用する文字列</param>
        public virtual void SetValue(string setting_string, CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose)
        {
            // Any exception in the walk, such as a menu entry that is not a
            // ToolStripMenuItemWithMeasItemInfo, is caught below and logged, leaving
            // m_SelectedValue at whatever the walk had set so far, null if nothing had matched
            // yet.
            try
            {
                m_SelectedValue = null; // 選択値リセット

                // The menu is read as three levels: top entries are groups, their drop-downs are
                // measurement items, and those items' drop-downs, if any, are channels.
                int h_max = this.Items.Count;
                for (int h = 0; h < h_max; h++)
                {
                    ToolStripMenuItem grp_item_ch = (ToolStripMenuItem)this.Items[h];
                    int m_max = grp_item_ch.DropDownItems.Count;
                    for (int m = 0; m < m_max; m++)
                    {
                        ToolStripMenuItemWithMeasItemInfo item_ch = (ToolStripMenuItemWithMeasItemInfo)grp_item_ch.DropDownItems[m];
                        // Only the first element of m_MeasItemInfo is read; its group and item_no
                        // select the CMeasItem on the device object, and entries for which that
                        // lookup returns null are skipped.
                        CDispSetting.MEAS_ITEM_LIST_ELEMENT item_inf = item_ch.m_MeasItemInfo[0];
                        int group = item_inf.group;
                        int ch_max = item_ch.DropDownItems.Count;
                        int item_no = item_inf.item_no;
                        CMeasItem meas_item = m_CommTarget.GetMeasItem(group, item_no);
                        if (meas_item != null)
                        {
                            // An item with channel sub-entries is matched per channel; one without
                            // is matched as a whole with an empty channel label.
                            if (ch_max >= 1)
                            {
                                for (int ch = 0; ch < ch_max; ch++)
                                {
                                    ToolStripMenuItemWithMeasItemInfo ch_info = (ToolStripMenuItemWithMeasItemInfo)item_ch.DropDownItems[ch];
                                    CDispSetting.MEAS_ITEM_LIST_ELEMENT ch_info_inf = ch_info.m_MeasItemInfo[0];
                                    int item_ch_no = ch_info_inf.ch;
                                    int type = ch_info_inf.type;
                                    bool useAmpere = true;
                                    // Each channel's label comes from that entry's own ch number,
                                    // with useAmpere fixed to true, and is combined with the
                                    // entry's type into the query string.
                                    string ch_label = m_CommTarget.GetMeasItemChLabel(item_ch_no, useAmpere);
                                    string mqi_str = meas_item.MakeMeasQItemStringWithTypePurpose(ch_label, type, type_purpose, 0).ToUpper();
                                    // The query string is upper-cased and compared with ==, so
                                    // setting_string has to be upper-case to match a channel
                                    // entry; for example "abc" never equals "ABC" here.
                                    if (setting_string == mqi_str)
                                    {
                                        // Channel entries pass type_purpose straight to
                                        // MakeSettingValue, while the channel-less branch goes
                                        // through the virtual MakeSelectedValue.
                                        m_SelectedValue = ch_info.MakeSettingValue(m_CommTarget, type_purpose);
                                        group = h_max;
                                        // Setting m to m_max makes the item loop stop once the
                                        // break leaves the channel loop, because the following m++
                                        // takes it past m_max.
                                        m = m_max;
                                        ch = ch_max;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Type 0 and an empty label are used because the item has no
                                // channels to tell apart.
                                string mqi_str = meas_item.MakeMeasQItemStringWithTypePurpose(String.Empty, 0, type_purpose, 0).ToUpper();
                                // This comparison ignores case, so "abc" does match "ABC" here,
                                // unlike in the channel branch.
                                if (String.Compare(setting_string, mqi_str, true) == 0)
                                {
                                    // Channel-less items build their value the same way a click
                                    // does.
                                    m_SelectedValue = MakeSelectedValue(item_ch);
                                    group = h_max;
                                    m = m_max;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console; the caller gets no signal that matching
                // failed.
                Console.WriteLine("ContextMenuStripForDispItemSel.SetValue: err: {0}", e);//dbg
            }
        }

        /// <summary>
        /// 呼び出し元から親ボタンを設定し呼ばれ、メニューからアイテム選択時にアイテム選択情報クラスCSettingValueに情報の書き込みが行われ、
        /// ２つ目のメニューの画面位置の指定と表示をする
        /// </summary>
        /// <param name="parent_button">親になるボタン</param>
        public override void SetClickedEventHandar(Button parent_button)
        {
            // The button is stored first so the click handlers can write the chosen label onto it;
            // without it they do nothing.
            m_Parent = parent_button;
            try
            {

                int h_max = this.Items.Count;
                for (int h = 0; h < h_max; h++)
                {
                    ToolStripMenuItem grp_item_ch = (ToolStripMenuItem)this.Items[h];
                    int m_max = grp_item_ch.DropDownItems.Count;
                    if (m_max == 0) // 高調波の時のように表示アイテムが、無いグループでもmenu構成される場合の対処
                    {
                        // The handler only acts if this group entry is itself a
                        // ToolStripMenuItemWithMeasItemInfo; a click on a plain ToolStripMenuItem
                        // is ignored there.
                        grp_item_ch.Click += new EventHandler(menu_grp_item_ch_Click);
                    }
                    else
                    {
                        for (int m = 0; m < m_max; m++)
                        {
                            ToolStripMenuItemWithMeasItemInfo item_ch = (ToolStripMenuItemWithMeasItemInfo)grp_item_ch.DropDownItems[m];
                            CDispSetting.MEAS_ITEM_LIST_ELEMENT item_inf = item_ch.m_MeasItemInfo[0];
                            int group = item_inf.group;
                            int ch_max = item_ch.DropDownItems.Count;
                            // Here the CMeasItem is looked up by the entry's position m within the
                            // group; when it comes back null, no handler is attached and that
                            // entry cannot be selected by clicking.
                            CMeasItem meas_item = m_CommTarget.GetMeasItem(group, m);
                            if (meas_item != null)
                            {
                                // Handlers go on the leaves only: on each channel entry when there
                                // are channels, otherwise on the item entry itself, so clicking an
                                // item that has channels selects nothing.
                                if (ch_max >= 1)
                                {
                                    for (int ch = 0; ch < ch_max; ch++)
                                    {
                                        ((ToolStripMenuItemWithMeasItemInfo)item_ch.DropDownItems[ch]).Click += new EventHandler(menu_grp_item_ch_Click);
                                    }
                                }
                                else
                                {
                                    item_ch.Click += new EventHandler(menu_grp_item_ch_Click);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ContextMenuStripForDispItemSel.SetClickedEventHandar: err: {0}", e);//dbg
            }
        }

        /// <summary>
        /// UIのコンテキストメニュー上でアイテムをクリックした際に呼ばれる処理
        /// 及び同メニューを格納する呼び出し元の親ボタンのラベル書き換え
        /// ToolStripMenuItemWithMeasItemInfoが計測器のアイテム選択を行う項目であるので、
        /// 該当するとき処理を行う
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        protected void menu_grp_item_ch_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a parent button the click is ignored, so SetClickedEventHandar must have
                // been called first.
                if (m_Parent != null)
                {
                    // Entries of any other type are ignored.
                    if (sender is ToolStripMenuItemWithMeasItemInfo)
                    {
                        string txt = String.Empty;
                        ToolStripMenuItemWithMeasItemInfo t = (ToolStripMenuItemWithMeasItemInfo)sender;
                        // MakeSelectedValue is virtual, so the DA subclass builds a DA_OUTPUT
                        // value here without overriding this handler.
                        m_SelectedValue = MakeSelectedValue(t);
                        if (m_SelectedValue != null)
                        {
                            txt = m_SelectedValue.Label;
                        }
                        // If no value could be built, m_SelectedValue is null and the button text
                        // is cleared to the empty string rather than keeping the old label.
                        m_Parent.Text = txt;
                    }
                }
            }
            catch (Exception e1)
            {
                Console.WriteLine("ContextMenuStripForDispItemSel.menu_grp_item_ch_Click: err: {0}", e1);//dbg
            }
        }

        /// <summary>
        /// ToolStripMenuItemWithMeasItemInfoから選択値クラスインスタンス作成を行うメソッドを呼ぶが、
        /// オーバロードすることで、呼び出し先メソッドを切り替えられる
        /// </summary>
        /// <param name="selected_menu">選択対象のメニューオブジェクト</param>
        /// <returns>選択値クラスインスタンスが返る</returns>
        protected virtual CSettingValue MakeSelectedValue(ToolStripMenuItemWithMeasItemInfo selected_menu)
        {
            // Uses the MakeSettingValue overload that takes no purpose argument; the DA subclass
            // replaces this call with one that passes DA_OUTPUT.
            return selected_menu.MakeSettingValue(m_CommTarget);
        }
    }

    /// <summary>
    /// 計測器計測値アイテム選択用コンテキストメニュー(DAOutSetting向け)
    /// ToolStripMenuItemをネスト構成しコンテキストメニューを構成
    /// ボタンクリック時にこれを表示し、その内容からアイテムを選択
    /// その情報からデバイス本体に計測値アイテム、各チャンネルの設定コマンドを投げる
    /// 親となるボタンには選択アイテムのラベル文字列を表示
    /// </summary>
    public class ContextMenuStripForDaItemSel : ContextMenuStripForDispItemSel
    {
        /// <summary>
        /// Collect CDispSettingで計測値として設定出来る計測器が持つ計測アイテム
        /// をクリックで選択できるように構成するコンテキストメニュー
        /// DAOutSettingは表示アイテムの設定に見えるが、実はチェックボックスオン時
        /// に自動デフォルト設定として機能するものであるため、異なる挙動となったこ
        /// とからオーバロードして中身を色々つぎはぎディスオーバロードしている
        /// </summary>
        /// <param name="target">メニューのref情報として使用される計測器の各機能を実行するオブジェクト</param>
        public ContextMenuStripForDaItemSel(CCommTarget target = null) :
            base(target)
        {
        }

        /// <summary>
        /// 設定文字列から選択表示をするための情報を作成
        /// ただし、DA出力設定であるので、MEAS_ITEM_TYPE_PURPOSE.
        /// DA_OUTPUTを指定してSetValue(string setting_string, CMeasItem.MEAS_ITEM_TYPE_PURPOSE type_purpose)を呼ぶ
        /// </summary>
        /// <param name="setting_string">計測器に設定するコマンド計算に利用する文字列</param>
        public override void SetValue(string setting_string)
        {
            // Only the purpose changes: the shared walk builds channel strings and values for
            // DA_OUTPUT, and the channel-less branch gets DA_OUTPUT through the MakeSelectedValue
            // override below.
            SetValue(setting_string, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT);
        }

        /// <summary>
        /// ToolStripMenuItemWithMeasItemInfoから選択値クラスインスタンス作成を行うメソッドを呼ぶが、
        /// オーバロードすることで、呼び出し先メソッドを切り替えられる
        /// </summary>
        /// <param name="selected_menu">選択対象のメニューオブジェクト</param>
        /// <returns>選択値クラスインスタンスが返る</returns>
        protected override CSettingValue MakeSelectedValue(ToolStripMenuItemWithMeasItemInfo selected_menu)
        {
            // Click selections and channel-less matches in SetValue both come through here, and
            // channel matches already receive DA_OUTPUT directly, so every value this menu
            // produces carries DA_OUTPUT.
            return selected_menu.MakeSettingValue(m_CommTarget, CMeasItem.MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT);
        }
    }

    /// <summary>
    /// 計測器計測値アイテム選択用コンテキストメニュー
    /// ToolStripMenuItemをネスト構成しコンテキストメニューを構成
    /// ボタンクリック時にこれを表示し、その内容からアイテムを選択
    /// その情報からデバイス本体に計測値アイテム、各チャンネルの設定コマンドを投げる
    /// 親となるボタンには選択アイテムのラベル文字列を表示
    /// </summary>
    public class ContextMenuStripForDispHarmItemSel : ContextMenuStripAddInfo
    {
        /// <summary>
        /// Collect CDispSettingで計測値として設定出来る計測器が持つ計測アイテム
        /// をクリックで選択できるように構成するコンテキストメニュー
        /// </summary>
        /// <param name="target">メニューのref情報として使用される計測器の各機能を実行するオブジェクト</param>
        public ContextMenuStripForDispHarmItemSel(CCommTarget target = null) :
            base(target)
        {
        }

        /// <summary>
        /// 設定文字列から選択表示をするための情報を作成
        /// </summary>
        /// <param name="setting_string">計測器に設定するコマンド計算に利用する文字列</param>
        public override void SetValue(string setting_string)
        {
            // Exceptions, including an index past the end of Items or a wrong entry type, are
            // caught below and logged, and m_SelectedValue stays null unless a match was already
            // stored.
            try
            {
                // The group count comes from the device's harmonic item count, not from
                // Items.Count, so the menu needs at least that many top entries, in the same order
                // as m_MeasHarmItems.
                int h_max = m_CommTarget.GetHarmItemNum();
                m_SelectedValue = null; // 選択値リセット

                for (int h = 0; h < h_max; h++)
                {
                    ToolStripMenuItem grp_item_ch = (ToolStripMenuItem)this.Items[h];
                    CHarmItem harm_item = m_CommTarget.m_MeasHarmItems[h];
                    int group = harm_item.GetHarmGroupNo();
                    // All channel labels for this group are derived from the CMeasItem that the
                    // harmonic item returns for index 0.
                    CMeasItem meas_item = harm_item.GetHarmMeasItem(m_CommTarget, 0);
                    // At least one pass is made per group: with three sub-entries m runs from 0 to
                    // 2; with none, m_max is 1 and the group entry itself is tested as m = 0.
                    int m_max = Math.Max(grp_item_ch.DropDownItems.Count, 1);
                    for (int m = 0; m < m_max; m++)
                    {
                        ToolStripMenuItemWithHarmItemInfo item = grp_item_ch.DropDownItems.Count > 0 ? (ToolStripMenuItemWithHarmItemInfo)grp_item_ch.DropDownItems[m] : (ToolStripMenuItemWithHarmItemInfo)Items[h];
                        // A candidate value is built for every entry before the comparison and is
                        // kept only on a match.
                        CSettingValue candidate = item.MakeSettingValue(m_CommTarget);
                        bool useAmpere = true;
                        // The loop index m is passed as the channel, so sub-entry m is labelled as
                        // channel m, and a group without sub-entries is labelled as channel 0.
                        string ch_label = m_CommTarget.GetMeasItemChLabel(meas_item, m, useAmpere);
                        string mqi_str = harm_item.MakeMeasQItemString(ch_label).ToUpper();
                        // The comparison is case-sensitive against the upper-cased query string,
                        // so a lower-case setting_string never matches.
                        if (setting_string == mqi_str)
                        {
                            m_SelectedValue = candidate;
                            // Setting h as well as m makes a match end both loops, so the first
                            // matching entry wins.
                            h = h_max;
                            m = m_max; // foreach文で無いので、ループ抜けには自分で継続判定値を書き込んでbreakする必要がある
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ContextMenuStripForDispItemSel.SetValue: err: {0}", e);//dbg
            }
        }

        /// <summary>
        /// 呼び出し元から親ボタンを設定し呼ばれ、メニューからアイテム選択時にアイテム選択情報クラスCSettingValueに情報の書き込みが行われ、
        /// ２つ目のメニューの画面位置の指定と表示をする
        /// </summary>
        /// <param name="parent_button">親になるボタン</param>
        public override void SetClickedEventHandar(Button parent_button)
        {
            // The button is stored first so that menu_item_ch_Click can write the chosen label
            // onto it.
            m_Parent = parent_button;
            try
            {
                int h_max = m_CommTarget.GetHarmItemNum();
                for (int h = 0; h < h_max; h++)
                {
                    // Top entries must be ToolStripMenuItemWithHarmItemInfo, because a group entry
                    // can itself receive the click handler.
                    ToolStripMenuItemWithHarmItemInfo grp_item_ch = (ToolStripMenuItemWithHarmItemInfo)this.Items[h];
                    int group = m_CommTarget.m_MeasHarmItems[h].GetHarmGroupNo();
                    int m_max = grp_item_ch.DropDownItems.Count;
                    // With zero or one sub-entry the group entry takes the click; only groups with
                    // two or more sub-entries get a handler on each sub-entry.
                    if (m_max < 2)
                    {
                        grp_item_ch.Click += new EventHandler(menu_item_ch_Click);
                    }
                    else
                    {
                        for (int m = 0; m < m_max; m++)
                        {
                            ToolStripMenuItemWithHarmItemInfo item = (ToolStripMenuItemWithHarmItemInfo)grp_item_ch.DropDownItems[m];
                            item.Click += new EventHandler(menu_item_ch_Click);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ContextMenuStripForDispItemSel.SetClickedEventHandar: err: {0}", e);//dbg
            }
        }

        /// <summary>
        /// UIのコンテキストメニュー上でアイテムをクリックした際に呼ばれる処理
        /// 及び同メニューを格納する呼び出し元の親ボタンのラベル書き換え
        /// ToolStripMenuItemWithHarmItemInfoが計測器のアイテム選択を行う項目であるので、
        /// 該当するとき処理を行う
        /// </summary>
        /// <param name="sender">クリックされたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void menu_item_ch_Click(object sender, EventArgs e)
        {
            // Without a parent button the click does nothing, so SetClickedEventHandar must have
            // run first.
            if (m_Parent != null)
            {
                string txt = String.Empty;
                // The cast has no type check and relies on SetClickedEventHandar attaching this
                // handler only to ToolStripMenuItemWithHarmItemInfo entries; an exception here is
                // not logged but reaches the click event.
                ToolStripMenuItemWithHarmItemInfo t = (ToolStripMenuItemWithHarmItemInfo)sender;
                // The one-argument MakeSettingValue is used here as well as for SetValue's
                // candidates, so a clicked entry and a matched setting string produce their values
                // the same way.
                m_SelectedValue = t.MakeSettingValue(m_CommTarget);
                if (m_SelectedValue != null)
                {
                    txt = m_SelectedValue.Label;
                }
                // The button text becomes empty when no value was built.
                m_Parent.Text = txt;
            }
        }
    }
}

/*
 * Shows user-defined-function choices as buttons, each of which opens a context menu. The
 * constructor creates one Button per supplied menu and registers that menu's item handlers against
 * the button. When a comm target is set, a click first rebuilds the measurement-item table while
 * keeping the saved settings, then re-reads the instrument settings. It then recreates the DA item
 * menu and attaches it to the button before showing it. GetQueryString returns the base command,
 * or empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvnoVia
{
    /// <summary>
    /// user defined function機能用のContextMenuStrip設定項目のクラス
    /// </summary>
    public class CSettingUDFContextMenuItem : CSettingContextMenuItem
    {
        private const string INVALID_SETTING_STRING = "OFF";
        private const string CONST_SETTING_STRING = "CONST";

        public CSettingUDFContextMenuItem(string disp_label, string query = null, string query_long = null, ContextMenuStripAddInfo[] sel_menues = null, string initial_value = null, ATTRIUTE attr = ATTRIUTE.NONE)
           : base(disp_label, query, query_long, sel_menues, initial_value, attr)
        {
            CreateControls(sel_menues); //コントロールの作成
        }

        private void CreateControls(ContextMenuStripAddInfo[] sel_menues)
        {
            // A null menu array gives zero buttons.
            int ctr_num = (sel_menues != null) ? sel_menues.GetLength(0) : 0; //メニュー数分のコントロール作成
            CreateControlArray(ctr_num); //コントロールリストの作成
            m_SelectMenues = sel_menues;

            for (int i=0; i<ctr_num; i++)
            {
                Button btn = new Button();
                // Assigning ContextMenuStrip also lets the menu open on right-click; the Click
                // handler below opens it on left-click.
                btn.ContextMenuStrip = sel_menues[i];
                m_Controls[i] = btn; //メニュー付きボタンをセット
                btn.TextAlign = ContentAlignment.MiddleCenter; // ボタン内テキスト中央表示
                btn.Dock = DockStyle.Fill;
                btn.Click += button_Click; //ボタンクリックでコンテキストメニューを表示する
                // Passes the button as parent so that menu-item clicks can write the chosen label
                // back into the button text.
                sel_menues[i].SetClickedEventHandar(btn);
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            ContextMenuStrip menu = (ContextMenuStrip)btn.ContextMenuStrip;
            if (menu != null)
            {
                // Without a comm target the existing menu is shown unchanged.
                if (m_CommTarget != null)
                {
                    //メニューを作る前に、測定項目の一覧と設定値を作る（測定項目を作ると、文字列が変わる）
                    CCommTarget reserved_info = new CCommTarget();
                    reserved_info.CopyMeasItemData(m_CommTarget.m_MeasItems);
                    m_CommTarget.BuildMeasItemData(); //Verup113:測定項目テーブル更新
                    m_CommTarget.CopySaveSetting(reserved_info); //ファイルから読み込んだ設定値がクリアされるので戻す

                    //さらに設定値を作ってからメニュー項目を作る
                    m_CommTarget.GetPWSettings(); //Verup113:測定項目テーブル＆出力設定設定値更新

                    //メニューを作り直してボタンにセットする
                    menu = (m_CommTarget as CPw6001).ReCreateDaItemMenu(); //雛型だと、プルダウンリストでリストを選択した時に前の内容が残って'n'個に増え続けるので、
                    // The new menu replaces the old one, and its handlers are registered for the
                    // same button so that selections still update it.
                    btn.ContextMenuStrip = menu;
                    ((ContextMenuStripAddInfo)menu).SetClickedEventHandar(btn);
                }
                // Opens the menu at the button's top-left corner.
                menu.Show(btn, new Point(0, 0));//ボタンクリックイベントハンドラと競合するのでShowはクリックイベントハンドラ内で呼ばないとダメ
            }
        }

        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            string command_string = string.Empty;

            string command_base = GetCommandBaseString(sub_index_x, sub_index_y, is_long_format);
            // A whitespace-only base is returned as empty.
            if (!string.IsNullOrWhiteSpace(command_base))
            {
                command_string = command_base;
            }

            return command_string;
        }
    }
}

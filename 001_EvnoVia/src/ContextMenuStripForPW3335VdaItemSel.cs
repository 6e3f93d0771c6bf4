/*
 * Voltage-output variant of the PW3335 DA item menu; it reuses the walk and click handling of its
 * base and only sets IsVda to true.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 電圧出力用のPW3335用コンテキストメニューを拡張したクラス
    /// </summary>
    [System.ComponentModel.DesignerCategory("Code")]        // デザイン機能を使用しない。
    public class ContextMenuStripForPW3335VdaItemSel : ContextMenuStripForPW3335DaItemSel
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="target">通信管理オブジェクト</param>
        public ContextMenuStripForPW3335VdaItemSel(CCommTarget target = null) : base(target)
        {
            // Runs after the base constructor set IsVda to false, so this value wins.
            IsVda = true;
        }
    }
}

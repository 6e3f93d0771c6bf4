/*
 * Menu item that turns its first measurement info entry into a CSettingValue pair: an unlocalized
 * query string and a localized display string. Harmonic groups build both strings through the
 * harmonic DA helpers, and is_vda chooses the voltage display form. Other groups join the item's
 * query label with its DA type suffix, and the target's label with the localized type text.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// 測定項目情報を含んだToolStripMenuItemクラスを拡張したアナログ出力専用クラス
    /// </summary>
    public class ToolStripMenuItemWithMeasItemInfoForPW3335Da : ToolStripMenuItemWithMeasItemInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">メニューアイテムに表示する文字列。</param>
        /// <param name="info">このメニュー項目に対応した測定項目情報</param>
        /// <param name="info_string">機能追加時にWKSAVEで出力する文字列。</param>
        public ToolStripMenuItemWithMeasItemInfoForPW3335Da(string text, CDispSetting.MEAS_ITEM_LIST_ELEMENT[] info = null, string info_string = null)
            : base(text, info, info_string)
        {
        }

        /// <summary>
        /// 設定値を生成する。
        /// </summary>
        /// <param name="target">通信管理オブジェクト</param>
        /// <param name="is_vda">電圧出力用の場合にtrueを設定する。</param>
        /// <returns>設定値</returns>
        public CSettingValue MakeDaSettingValue(CCommTarget target, bool is_vda = false)
        {
            string set_string = string.Empty;
            string analoge_string = string.Empty;
            // With no info or no target, both strings stay empty, but a new CSettingValue is still
            // returned.
            if (m_MeasItemInfo != null && target != null)
            {
                CDispSetting.MEAS_ITEM_LIST_ELEMENT meas_info = m_MeasItemInfo[0];
                var meas_item = (CMeasItemPw333x)target.GetMeasItem(meas_info);
                if (meas_item != null)
                {
                    bool localize = false;

                    if (target.IsHarmonicGourp(meas_info.group))
                    {
                        string harm_numStr = "1"; //planNo,scaleFactorNo=次数
                        analoge_string = meas_item.MakeMeasQItemStringForHarmDa(harm_numStr, meas_info.ord, meas_info.da_type, localize);
                        // localize is switched to true only after the query string is built, so
                        // the query form is unlocalized and the display form is localized.
                        localize = true;

                        // is_vda changes only the display string; the query string in this branch
                        // is built with the DA helper either way.
                        if (!is_vda)
                        {
                            set_string = meas_item.MakeMeasQItemStringForHarmDa(harm_numStr, meas_info.ord, meas_info.da_type, localize);
                        }
                        else
                        {
                            set_string = meas_item.MakeMeasQItemStringForHarmVda(harm_numStr, meas_info.ord, meas_info.da_type, localize);
                        }
                    }
                    else
                    {
                        analoge_string = meas_item.m_MeasQueryLabel + meas_item.GetDataTypeStringForDaOutput(meas_info.da_type, localize);
                        const bool with_unit = false;
                        const string separator = " ";
                        const bool with_meas_item_label = true;
                        set_string = target.GetMeasItemLabel(meas_info, with_unit, separator, localize, with_meas_item_label);
                        localize = true;

                        // Example: a frequency item with da_type 1 gives its query label plus "_5"
                        // as the query string and its label plus " 5Hz" as the display string.
                        set_string = set_string + " " + meas_item.GetDataTypeStringForDaOutput(meas_info.da_type, localize);
                    }
                }
            }

            return new CSettingValue(analoge_string, set_string);
        }
    }
}

/*
 * A numeric setting for a lower frequency limit, held in one spin box that accepts whole numbers
 * from 0 to 200 in steps of 1. The constructor creates that single control and sets it to
 * initial_value.
 */
using System.Windows.Forms;
namespace EvnoVia
{
    /// <summary>
    /// 下限周波数の設定 
    /// （0～200）
    /// </summary>
    public class CSettingLowerFrequency : CSettingItem
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label">リスト項目名</param>
        /// <param name="query">要求コマンド文字列</param>
        /// <param name="query_long">要求コマンド長バージョン文字列</param>
        /// <param name="initial_value">初期値</param>
        /// <param name="sub_index_string">要求コマンド文字列のサブインデックス文字列</param>
        /// <param name="attr">Write/Readのアトリビュート</param>
        public CSettingLowerFrequency(string disp_label, string query = null, string query_long = null,
                                      int initial_value = 0, string[][] sub_index_string = null, 
                                      ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, null, sub_index_string, attr)
        {
 			int create_num=1;
            // create_num is fixed at 1, so m_Controls[0] exists for the next assignment. An
            // initial_value outside 0 to 200 makes the NumericUpDown Value setter throw
            // ArgumentOutOfRangeException.
            CreateLowerFrequencyControl(create_num);
            ((NumericUpDown)m_Controls[0]).Value = initial_value;
        }

        // コントロールのリストの追加
        public void CreateLowerFrequencyControl(int create_num)
        {
            if (create_num > 0)
            {
                // Only slot 0 is filled, whatever create_num is.
                CreateControlArray(create_num); // 1ch分
                int index = 0;
                NumericUpDown new_numeric = new System.Windows.Forms.NumericUpDown();
                new_numeric.Maximum = 200;
                new_numeric.Minimum = 0;
                new_numeric.Increment = (decimal)1.0;
                new_numeric.DecimalPlaces = 0;
                new_numeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                m_Controls[index] = new_numeric;
 				index++;
            }
        }
    }
}

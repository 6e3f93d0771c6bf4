/*
 * Groups the measurement items of one harmonic relative-value category. It stores only group/item
 * coordinates, in two arrays, and resolves each pair to a CMeasItem through
 * CCommTarget.GetMeasItem on every call, so it never holds the items themselves. The harmonic
 * array and the normal array are handled in parallel: the count properties give their sizes, the
 * Get methods look up one entry by position, and ClearDispSetting walks both arrays to clear
 * display bits on each item it resolves. The label and query string stay with the indexes, so
 * callers can build a query by appending a channel suffix.
 */
using System;

namespace EvnoVia
{
    /// <summary>
    /// 高調波相対値大類別
    /// </summary>
    /// <remarks>
    /// [parameter Group] 測定項目群クラスのコレクション要素番号
    /// [parameter Item]  測定項目群クラスのコレクションの測定項目細目クラスの要素
    /// </remarks>
    public class CHarmItem
    {
        /// <summary>
        /// 測定項目要素番号構造体
        /// </summary>
        public struct MEAS_ITEM_INDEX
        {
            public int group;   ///< 測定項目群クラスあるいは計算式クラスのコレクション要素番号
            public int item;    ///< 測定項目細目クラスあるいは計算式細目クラスの要素の要素

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="_group"></param>
            /// <param name="_item"></param>
            public MEAS_ITEM_INDEX(int _group, int _item)
            {
                group = _group;
                item = _item;
            }
        }

        /// <summary>
        /// The parameterless constructor leaves both index arrays null. The members below treat a
        /// null array as having no entries: the counts are 0, the lookups return null, the group
        /// number is -1 and the clear loop is skipped.
        /// </summary>
        public CHarmItem()
        {
        }
        /// <summary>
        /// 高調波相対値大類別のパラメータ初期化処理
        /// </summary>
        /// <param name="label"></param>
        /// <param name="query_string"></param>
        /// <param name="harm_indexes"></param>
        /// <param name="normal_indexes"></param>
        public CHarmItem(string label, string query_string, MEAS_ITEM_INDEX[] harm_indexes, MEAS_ITEM_INDEX[] normal_indexes)
        {
            // The arrays are stored by reference, so later changes the caller makes to their
            // elements are seen by this object.
            m_Label = label;
            m_QueryString = query_string;
            m_HarmItemIndexes = harm_indexes;
            m_NormItemIndexes = normal_indexes;
        }

        public string m_Label = string.Empty; ///< 高調波相対値大類別ディスプレイ文字列

        public MEAS_ITEM_INDEX[] m_HarmItemIndexes; ///< 高調波相対値項目インデックス配列

        public MEAS_ITEM_INDEX[] m_NormItemIndexes; ///< 標準項目インデックス配列

        /// <remarks>
        /// 相対値測定時はHARM_DATA（標準実効値は基本波を返してくる）
        /// 標準項目測定時はRMS_VALUE（標準実効値を返してくる）
        /// </remarks>
        public string m_QueryString = string.Empty;
        #region 高調波相対値配列の数の取得
        /// <summary>
        /// 各CHの高調波相対値配列の数の取得
        /// </summary>
        public int HarmMeasItemNum
        {
            get
            {
                // On a one-dimensional array GetLength(0) equals Length, and a null array counts
                // as zero entries.
                int num = 0;
                if (m_HarmItemIndexes != null)
                {
                    num = m_HarmItemIndexes.GetLength(0);
                }
                return num;
            }
        }
        #endregion
        #region 各CH、各インデックスの高調波相対Itemの取得
        /// <summary>
        /// 各CH、各インデックスの高調波相対値Itemの取得
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public CMeasItem GetHarmMeasItem(CCommTarget target, int index)
        {
            CMeasItem ret = null;
            try
            {
                // Only the target and the array are tested for null here; the index is not
                // compared with the length. An out-of-range index therefore throws inside the try,
                // and the method returns null after logging.
                if (target != null &&
                    m_HarmItemIndexes != null)
                {
                    int group = m_HarmItemIndexes[index].group;
                    int item = m_HarmItemIndexes[index].item;
                    // The item is looked up again on each call, so the result follows the target's
                    // current collection and nothing is cached here.
                    ret = target.GetMeasItem(group, item);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CHarmItem.GetHarmMeasItem: err: {0}", e);
            }
            return ret;
        }
        #endregion

        #region 標準項目配列の数の取得
        /// <summary>
        /// 標準項目配列の数の取得
        /// </summary>
        public int NormMeasItemNum
        {
            get
            {
                int num = 0;
                if (m_NormItemIndexes != null)
                {
                    num = m_NormItemIndexes.GetLength(0);
                }
                return num;
            }
        }
        #endregion
        #region 各CH、各インデックスの標準項目Itemの取得
        /// <summary>
        /// 各CH、各インデックスの標準項目Itemの取得
        /// </summary>
        /// <param name="target"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public CMeasItem GetNormMeasItem(CCommTarget target, int index)
        {
            CMeasItem item_ret = null;
            try
            {
                // Here the index is compared with the length first, so an index at or past the end
                // returns null without an exception. A negative index still throws, and the catch
                // leaves the result null.
                if (target != null &&
                    m_NormItemIndexes != null &&
                    index < m_NormItemIndexes.GetLength(0))
                {
                    int group = m_NormItemIndexes[index].group;
                    int item = m_NormItemIndexes[index].item;
                    item_ret = target.GetMeasItem(group, item);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CHarmItem.GetHarmMeasItem: err: {0}", e);
            }
            return item_ret;
        }
        #endregion

        #region 高調波相対値大類別インデックスのグループ番号を取得
        /// <summary>
        /// 高調波相対値大類別インデックスのグループ番号を取得
        /// </summary>
        public int GetHarmGroupNo()
        {
            // Returns -1 when there is no harmonic array; otherwise only the group of entry 0 is
            // read. The array must hold at least one entry, because this method has no catch.
            int group_no = -1;
            if (m_HarmItemIndexes != null)
            {
                group_no = m_HarmItemIndexes[0].group; //item0_index
            }
            return group_no;
        }
        #endregion

        #region ディスプレイ設定をクリア
        /// <summary>
        /// ディスプレイ設定をクリア
        /// </summary>
        /// <param name="target"></param>
        public void ClearDispSetting(CCommTarget target)
        {
            // Both loops share one try, so an exception on any entry, for example from a null
            // target, stops the remaining entries from being cleared.
            try
            {
                // i is declared outside the loops and set back to 0 before the second loop.
                int i = 0;
                if (m_HarmItemIndexes != null)//2019.08.30 Fixed that a project file cannot be shared due to null referece
                {
                    for (;i < m_HarmItemIndexes.GetLength(0); i++)
                    {
                        int group = m_HarmItemIndexes[i].group;
                        int item = m_HarmItemIndexes[i].item;
                        CMeasItem measitem = target.GetMeasItem(group, item);
                        if (measitem != null)
                        {
                            // CMeasItem.ClearDispSetting keeps the save bit and the calc-factor
                            // bit of each attribute, so only the display selections are removed.
                            measitem.ClearDispSetting();
                        }
                    }
                }

                if (m_NormItemIndexes != null)
                {
                    for (i = 0; i < m_NormItemIndexes.GetLength(0); i++)
                    {
                        int group = m_NormItemIndexes[i].group;
                        int item = m_NormItemIndexes[i].item;
                        CMeasItem measitem = target.GetMeasItem(group, item);
                        if (measitem != null)
                        {
                            measitem.ClearDispSetting();
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("CHarmItem.ClearDispSetting: err: {0}", e);
            }
        }
        #endregion

        
        /// <summary>
        /// 測定結果文字列
        /// </summary>
        /// <param name="ch_string"></param>
        /// <returns></returns>
        public string MakeMeasQItemString(string ch_string)
        {
            // The two strings are joined with nothing between them: m_QueryString "Q" and
            // ch_string "1" give "Q1".
            return m_QueryString + ch_string;
        }

        /// <summary>
        /// HARM_ITEM_TYPE毎の表示名を取得
        /// </summary>
        /// <remarks>
        /// CVoltageからCVoltageHarmへ、CCurrentからCCurrentHarmへ移動
        /// </remarks>
        /// <param name="harm_type"></param>
        /// <returns></returns>
        public static string GetHarmTypeString(HARM_ITEM_TYPE harm_type)
        {
            // Any harm_type without a case below returns this empty string.
            string ret = string.Empty;
            switch (harm_type)
            {
                case HARM_ITEM_TYPE.ITEM_LEVEL:
                    ret = EvnoVia.Properties.Resources.STR_HARM_ITEM_LEVEL;
                    break;
                case HARM_ITEM_TYPE.ITEM_PERCENT:
                    ret = EvnoVia.Properties.Resources.STR_HARM_ITEM_PERCENT;
                    break;
                case HARM_ITEM_TYPE.ITEM_PHASE_ANGLE:
                    ret = EvnoVia.Properties.Resources.STR_HARM_ITEM_PHASE;
                    break;
            }
            return ret;
        }
    }
}// namespace EvnoVia

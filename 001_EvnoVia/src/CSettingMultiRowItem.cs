/*
 * Stacks several child setting items as rows. The vertical index sub_index_y chooses the row, and
 * sub_index_x goes into that row as its column. As in CSettingComplexItem, the constructor keeps
 * the children and puts each child's first control into m_Controls at the same index. Value,
 * string and control lookups find the row and forward (sub_index_x, 0) to it. Communication
 * target, relation settings and enabled state go to every non-null row. IncludeNumY is the row
 * count, IncludeNumX comes from the first row, and UpdateControl reduces each row's per-channel
 * results to one flag per row.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    //--------------------------------------------------------------
    //--------------------------------------------------------------
    /// <summary>
    /// 表示複数行項目
    /// </summary>
    public class CSettingMultiRowItem : CSettingItem
    {
        /// <summary>
        /// Rows from top to bottom; null when the constructor got null.
        /// </summary>
        protected CSettingItem[] m_SettingItems = null;
        //要素の取得
        public CSettingItem[] SettingItems { get { return m_SettingItems; } }

        /// <summary>
        /// Picks the row by sub_index_y and asks that row for column sub_index_x. The row child's
        /// control is returned, not this item's m_Controls entry; for example, (2,1) returns column
        /// 2 of row 1. The result is null when the row is missing or past the row count.
        /// </summary>
        public override System.Windows.Forms.Control GetSettingControl(int sub_index_x = 0, int sub_index_y = 0)
        {
            Control ret = null;

            CSettingItem item = null;

            if (m_SettingItems != null 
                && m_SettingItems.GetLength(0) > sub_index_y )
            {
                item = m_SettingItems[sub_index_y];
             }
            
            if (item != null)
            {               
                {
                    ret = item.GetSettingControl(sub_index_x, 0);
                }
            }
            return ret;
        }
        /// <summary>
        /// For a CSettingComplexItem row, this goes down to the child at sub_index_x. For any other
        /// row type it returns the row itself whatever sub_index_x is. For example, (1,0), where
        /// row 0 is a composite of three, returns that row's second child.
        /// </summary>
        public CSettingItem GetSettingItem(int sub_index_x = 0, int sub_index_y = 0)
        {
            CSettingItem ret = null;

            if (m_SettingItems != null)
            {
                CSettingItem sub_item = GetSettingRowItem(sub_index_y);
                if (sub_item != null)
                {
                    if (sub_item is CSettingComplexItem)
                    {
                        ret = ((CSettingComplexItem)sub_item).GetSettingItem(sub_index_x, 0);
                    }
                    else
                    {
                        ret = sub_item;
                    }
                }
            }

            return ret;
        }
        /// <summary>
        /// Returns the row at sub_index_y, or null when there are no rows or the index is at or
        /// past the row count.
        /// </summary>
        public override CSettingItem GetSettingRowItem(int sub_index_y)
        {
            CSettingItem ret = null;
            if (m_SettingItems != null
                && m_SettingItems != null
                && m_SettingItems.GetLength(0) > sub_index_y)
            {
                ret = m_SettingItems[sub_index_y];
            }
            return ret;
        }

        /// <summary>
        /// The first row's IncludeNumX stands for every row; a row with a different count is not
        /// detected here.
        /// </summary>
        public override int IncludeNumX
        {
            get
            {
                int item_nums = 0;

                if (m_SettingItems != null)
                {
                    //一つ目を見る（各要素の数が一致しているものとする）
                    item_nums = m_SettingItems[0].IncludeNumX;
                }

                return item_nums;
            }
        }

        /// <summary>
        /// Row count, 0 when there are no rows. The range checks and loops below use it as their
        /// bound.
        /// </summary>
        public override int IncludeNumY 
        { 
            get
            {
                int setting_nums = 0;

                if (m_SettingItems != null)
                {
                    setting_nums = m_SettingItems.GetLength(0);
                }

                return setting_nums;
            }
        }

        public CSettingMultiRowItem(string disp_label,
                                    CSettingItem[] setting_items,
                                    ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, null, null, null, null, attr)
        {
            try
            {
                m_SettingItems = setting_items;

                if (m_SettingItems != null)
                {
					//コントロール生成
                    int create_num = m_SettingItems.GetLength(0);

                    // One control slot per row, so slot i belongs to row i.
                    CreateControlArray(create_num);

                    for (int i = 0; i < create_num; i++)
                    {
                        if (m_SettingItems[i] != null)
                        {
                            // Each row gives only its first control (0,0); a null row's slot is
                            // not assigned here.
                            m_Controls[i] = m_SettingItems[i].GetSettingControl(0, 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingMultiRowItem.CSettingMultiRowItem():" + e.Message + "\n" + e.TargetSite);
            }
        }

        //本体通信制御 
        public override void SetCommTarget(CCommTarget comm_target)
        {
            // Stored on this item and pushed to every non-null row, so both levels share one
            // target.
            m_CommTarget = comm_target;
            if (m_SettingItems != null)
            {
                foreach (CSettingItem item in m_SettingItems)
                {
                    if (item != null)
                    {
                        item.SetCommTarget(comm_target);
                    }
                }
            }
        }

		//単に、各CSettingItemのセッティング文字列を差し出しているだけの処理
        public override string GetCommandBaseString(int sub_index_x = 0,
                                                    int sub_index_y = 0,
                                                    bool long_format = false)
        {
            String command_base_string = string.Empty;

            // The row is chosen by sub_index_y, and the row child gets sub_index_x with a vertical
            // index of 0.
            if(sub_index_y < IncludeNumY)
			{
				CSettingItem item = m_SettingItems[sub_index_y];
				if (item != null)
				{
					command_base_string = item.GetCommandBaseString(sub_index_x, 0, long_format);
				}
            }
            return command_base_string;
        }

        /// <summary>
        /// Skips the forwarding to rows and calls the CSettingItem implementation on this item's
        /// own fields, for code that needs the multi-row item's own base string.
        /// </summary>
        protected string GetCommandBaseStringOfMine(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
        {
            return base.GetCommandBaseString(sub_index_x, sub_index_y, long_format);
        }
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        /// <summary>
        /// 設定文字列の取得
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <param name="sub_index_y"></param>
        /// <returns></returns>
        public override String GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            String setting_string = string.Empty;
            try
            {
                if (sub_index_y < IncludeNumY)
                {
                    CSettingItem item = m_SettingItems[sub_index_y];
                    if (item != null)
                    {
						// sub_index_x passes through to the row here, whereas CSettingComplexItem
						// gives its child (0,0).
						setting_string = item.GetSettingString(sub_index_x, 0);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingMultiRowItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return setting_string;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Defaults to true, so a row index past the count, or a null row, reports success.
            bool ret = true;

            try
            {
                if (sub_index_y < IncludeNumY)
                {
                    CSettingItem item = m_SettingItems[sub_index_y];
                    if (item != null)
                    {
                        ret = item.SetValue(sub_index_x, 0, setting_strings, control_enalbe);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingComlexItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }


        //--------------------------------------------------------------
        //リレー制御用
        public override void SetRelationSetting(CSettingItem item)
        {
            // The base registers the relation first, then every non-null row gets the same
            // relation item.
            base.SetRelationSetting(item);
            if (m_SettingItems != null)
            {
                foreach (CSettingItem set_item in m_SettingItems)
                {
                    if (set_item != null)
                    {
                        set_item.SetRelationSetting(item);
                    }
                }
            }
        }

        //リレー制御用
        //--------------------------------------------------------------
        //--------------------------------------------------------------
        //関係性を解析して、自分の項目が、設定可能・不能かを呼び出し元に通知
        public override void RelationAction(int sub_index_dummy, bool enabled)
        {
            // sub_index_dummy is not used; every row gets the same enabled state.
            for (int i = 0; i < IncludeNumY; i++)
            {
                CSettingItem item = m_SettingItems[i];
                if (item != null)
                {
                    item.RelationAction(0, enabled);
                }
            }
        }

        //--------------------------------------------------------------
        //--------------------------------------------------------------
        /// <summary>
        /// コントロールの更新
        /// true : 設定可
        /// false: 設定不可
        /// </summary>
        public override bool[] UpdateControl(bool control_enable_req, 
                                             bool[] ch_enables,
                                             bool[] presetting_enables = null)
        {
            // One flag per row; null rows stay false.
            bool[] ret = new bool[IncludeNumY];

            for (int index = 0; index < IncludeNumY; index++)
            {
               
                CSettingItem item = m_SettingItems[index];
                if (item != null)
                {
                    bool[] ch_en_param = null;
                    // presetting_enables is indexed by row, and the row's flag is passed on as a
                    // one-element array.
                    if (presetting_enables != null)
                    {
						// BOOL値要素１つの配列を作成する(BOOL [] プリセット 有効) 
                        ch_en_param = new bool[1] { presetting_enables[index] };                       
                    }
                    bool[] re = item.UpdateControl(control_enable_req, ch_enables, ch_en_param);

                    //いずれかのチャンネルが有効ならtrue それ以外はfalse
                    ret[index] = false;
                    // OR across the row's channel results; for example, {false, true, false} gives
                    // true, and an empty result leaves false.
                    foreach (bool ch_ret in re)
                    {
                        ret[index] |= ch_ret;
                    }
                }
            }

            return ret;
        }
        //--------------------------------------------------------------
        //項目探索
        public override CSettingItem SearchSettingItem(string setting_id)
        {
            CSettingItem item = null;

            try
            {
                // Rows are searched in order, and the first non-null match ends the search.
                for (int ix = 0; ix < IncludeNumY; ix++)
                {
                    CSettingItem check_item = m_SettingItems[ix];
                    if (check_item != null)
                    {
                        item = check_item.SearchSettingItem(setting_id);
                        if (item != null)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingMultiRowItem.SearchSettingItem():" + e.Message + "\n" + e.TargetSite);
            }
            return item;
        }
    }
}

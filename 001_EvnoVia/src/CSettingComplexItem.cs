/*
 * Combines several child CSettingItem objects into one composite setting item, where the
 * horizontal index sub_index_x picks the child. The constructor stores the children and puts each
 * child's first control into the inherited m_Controls array, so slot i of the controls belongs to
 * child i. Calls for command strings, setting strings and values go to the selected child at
 * horizontal index 0. Communication target, relation settings, enabled state and control updates
 * go to every non-null child. Indexes at or past the child count, and null children, give an empty
 * string, null or the default result instead of reaching a child.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    //--------------------------------------------------------------
    //	表示複合項目
    //--------------------------------------------------------------
    public class CSettingComplexItem : CSettingItem
    {
        /// <summary>
        /// Children in horizontal order. This is null when the constructor got null, and every
        /// method then treats the item as having no children.
        /// </summary>
        protected CSettingItem[] m_SettingItems = null;
        //要素の取得
        public CSettingItem[] GetSettingItems { get { return m_SettingItems; } }

        /// <summary>
        /// Child count, or 0 when the array is null. Loops and range checks bounded by it therefore
        /// skip a null array without a separate null test.
        /// </summary>
        private int IncludeSettingNum
        {
            get
            {
                int ret = 0;

                if (m_SettingItems != null)
                {
                    ret = m_SettingItems.GetLength(0);
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the child at sub_index_x and ignores sub_index_y. The result is null when the
        /// array is null or the index is at or past the length; for example, with 3 children, index
        /// 3 gives null. CSettingMultiRowItem.GetSettingItem uses this to reach one cell of a
        /// composite row.
        /// </summary>
        public CSettingItem GetSettingItem(int sub_index_x = 0, int sub_index_y = 0)
        {
            CSettingItem item = null;
            if (m_SettingItems != null 
                && m_SettingItems.GetLength(0) > sub_index_x)
            {
                item = m_SettingItems[sub_index_x];
            }
            return item;
        }

        /// <summary>
        /// Only the label and attribute reach the base constructor. The composite's other four base
        /// arguments stay null, so its own behaviour comes from forwarding to the children.
        /// </summary>
        public CSettingComplexItem(string disp_label,
                                   CSettingItem[] setting_items,
                                   ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, null, null, null, null, attr)
        {
            try
            {
                m_SettingItems = setting_items;

                if (m_SettingItems != null)
                {
                    int create_num = m_SettingItems.GetLength(0);

                    // The control array is sized to the child count so that control indexes line
                    // up with child indexes.
                    CreateControlArray(create_num);

                    for (int i = 0; i < create_num; i++)
                    {
                        if (m_SettingItems[i] != null)
                        {
                            // Each child gives only its first control (0,0). The slot of a null
                            // child is not assigned here.
                            m_Controls[i] = m_SettingItems[i].GetSettingControl(0, 0);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged to the console and swallowed, so the item can be left
                // with a partly filled control array.
                Console.WriteLine("CSettingComlexItem.CSettingComlexItem():" + e.Message + "\n" + e.TargetSite);
            }
        }

        //本体通信制御 
        public override void SetCommTarget(CCommTarget comm_target)
        {
            // The target is stored on the composite itself as well as on each child, so code
            // reading m_CommTarget at either level sees the same target.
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

		// 必要な設定文字列を設定し取得する
		public override string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
		{
			String command_base_string = string.Empty;
			// A range check against the child count. The child is always asked for column 0, while
			// sub_index_y and long_format pass through unchanged.
			if (sub_index_x < IncludeSettingNum)
			{
				CSettingItem item = m_SettingItems[sub_index_x];
				if (item != null)
				{
					command_base_string = item.GetCommandBaseString(0, sub_index_y, long_format);
				}
			}
			return command_base_string;
		}

        //--------------------------------------------------------------
        //--------------------------------------------------------------
        /// <summary>
        /// 設定文字列の取得
        /// </summary>
        /// <param name="sub_index_x"></param>
        /// <returns></returns>
        public override String GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
        {
            String setting_string = string.Empty;
            try
            {
                if (sub_index_x < IncludeSettingNum)
                {
                    CSettingItem item = m_SettingItems[sub_index_x];
                    if (item != null)
                    {
                        // The child is asked with (0,0), so sub_index_y is dropped here, unlike in
                        // GetCommandBaseString and SetValue.
                        setting_string = item.GetSettingString(0, 0);
                    }
                }
            }   
            catch (Exception e)
            {
                Console.WriteLine("CSettingComlexItem.GetSettingString():" + e.Message + "\n" + e.TargetSite);
            }

            return setting_string;
        }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Defaults to true. An index past the range, or a null child, therefore reports
            // success, and an exception logged below still returns the last value of ret.
            bool ret = true;

            try
            {
                if (sub_index_x < IncludeSettingNum)
                {
                    CSettingItem item = m_SettingItems[sub_index_x];
                    if (item != null)
                    {
                        ret = item.SetValue(0, sub_index_y, setting_strings, control_enalbe);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CSettingComlexItem.SetValue():" + e.Message + "\n" + e.TargetSite);
            }

            return ret;
        }

		// リレー制御用
        public override void SetRelationSetting(CSettingItem item)
        {
            // The base registers the relation first, then each child gets the same relation item,
            // so the relation holds at both levels.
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

		// リレー制御用
        //関係性を解析して、自分の項目が、設定可能・不能かを呼び出し元に通知
        public override void RelationAction(int sub_index_dummy, bool enabled)
        {
            // sub_index_dummy is not used; every non-null child gets the same enabled state at
            // index 0.
            for (int i = 0; i < IncludeSettingNum; i++)
            {
                CSettingItem item = m_SettingItems[i];
                if (item != null)
                {
                    item.RelationAction(0, enabled);
                }
            }
        }

        public override bool[] UpdateControl(bool control_enable_req, 
                                             bool[] ch_enables,
                                             bool[] presetting_enables = null)
        {
            // Holds one entry per child; entries for null children stay false.
            bool[] ret = new bool[IncludeSettingNum];

            for (int index = 0; index < IncludeSettingNum; index++)
            {
                CSettingItem item = m_SettingItems[index];
                if (item != null)
                {
                    bool[] ch_en_param = null;
                    if (presetting_enables != null)
                    {
                        // This child's pre-setting flag is wrapped as a one-element array.
                        // presetting_enables is indexed by child, so it needs at least as many
                        // entries as there are children.
                        ch_en_param = new bool[1] { presetting_enables[index] };                       
                    }
                    bool[] re = item.UpdateControl(control_enable_req, ch_enables, ch_en_param);
                    // Only the first element of the child's result is kept for this column.
                    ret[index] = re[0];
                }
            }

            return ret;
        }

        //項目探索
        public override CSettingItem SearchSettingItem(string setting_id) 
        {
            CSettingItem item = null;

            try
            {
                // The search goes depth-first in child order; the first child that returns a match
                // ends the loop.
                for (int ix = 0; ix < IncludeSettingNum; ix++)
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
                Console.WriteLine("CSettingComlexItem.SearchSettingItem():" + e.Message + "\n" + e.TargetSite);
            }
            return item;
        }
    }
}

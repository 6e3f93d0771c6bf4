using System;
using System.Collections;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : Slip(input type)
	/// </summary>
	public class CSettingSlipItemList : CSettingListItem
	{
		/// <summary>
		/// Channel number counted from 1 that selects which mode rule applies.
		/// </summary>
		private int m_ChNo;


		#region constructor
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="_ChNo">channel number</param>
		/// <param name="disp_label">setting item name</param>
		/// <param name="query">setting command for short</param>
		/// <param name="query_long">setting command for long</param>
		/// <param name="setting_list">setting item string array</param>
		/// <param name="initial_value">initial setting value (integer value of array index of setting_list)</param>
		/// <param name="sub_index_string">sub item name text array</param>
		/// <param name="attr">setting control type</param>
		/// <param name="decimal_format_string">string.format(decimal_format_string)(it is exist)</param>
		public CSettingSlipItemList(int _ChNo, string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null, 
			string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE, string decimal_format_string = "F")
			: base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr, decimal_format_string)
		{
			this.m_ChNo = _ChNo;
			
		}
		#endregion

		
		#region override methods

		/// <summary>
		/// Update the control which settings and link with related controls state
		/// </summary>
		/// <param name="control_enable_req">control enable or read only</param>
		/// <param name="ch_enables">channel(sub index lengh)</param>
		/// <param name="pre_setting_enables">setting value num states</param>
		/// <returns></returns>
		override public bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
		{
			CPw6001 pw6001 = (CPw6001)m_CommTarget;
			if (pw6001 != null)
			{
				try
				{
					string nMode = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE", -1)).GetSettingControl(0)).SelectedValue;

					// SINGLE allows only channel 2, DUAL only channels 3 and 4, and IND none, the
					// same rules as the motor poles item.
					if ((nMode == "SINGLE") && (m_ChNo != 2))
					{
						control_enable_req = false;
					}
					if ((nMode == "DUAL" ) && (m_ChNo != 3) && (m_ChNo != 4))
					{
						control_enable_req = false;
					}
					if (nMode == "IND")
					{
						control_enable_req = false;
					}

				}
				catch (Exception exce)
				{
					// If the mode lookup fails, the caller's enable request is passed through
					// unchanged.
					Console.WriteLine("CSettingSlipItemList.UpdateControl():" + exce.Message + "\n" + exce.TargetSite);
				}
			}

			return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
		}
		#endregion


	}
}

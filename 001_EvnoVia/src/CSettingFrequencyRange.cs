using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : Low Cut-off Filter
	/// </summary>
	public class CSettingFrequencyRange : CSettingItem
	{
		#region Private
		/// <summary>
		/// Motor index used as the slot of the paired center frequency item.
		/// </summary>
		private int m_MotorNo;
		/// <summary>
		/// Last range accepted by the limit check, used to revert values that are out of range. It
		/// starts at Minimum, the value the control holds before any value has been accepted.
		/// </summary>
		private decimal m_decFrequencyRange_oldvalue = 1000;
		#endregion

		#region constructor

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="_MotorNo"></param>
		/// <param name="disp_label">setting item name</param>
		/// <param name="query">setting command for short</param>
		/// <param name="query_long">setting command for long</param>
		/// <param name="initial_value">initial setting value (integer value of array index of setting_list)</param>
		/// <param name="sub_index_string">sub item name text array</param>
		/// <param name="attr">setting control type</param>
		public CSettingFrequencyRange(int _MotorNo, string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, null, sub_index_string, attr, 0)
		{
			this.m_MotorNo = _MotorNo;
			int create_num = 1; 
			CreateFrequencyRangeControl(create_num);

		}
		#endregion

		#region create control methods

		/// <summary>
		/// Create FrequencyRange Control
		/// </summary>
		/// <param name="create_num"></param>
		public void CreateFrequencyRangeControl(int create_num)
		{
			if (create_num > 0)
			{
				CreateControlArray(create_num);
				int index;
				index = 0;

				NumericUpDown numudFrequencyRange = new NumericUpDown();

				// 249500 is the largest range that still fits around the smallest center, 250500,
				// inside the 1000..500000 window.
				numudFrequencyRange.Maximum = 249500;
				numudFrequencyRange.Minimum = 1000;
				numudFrequencyRange.Increment = 1;
				numudFrequencyRange.DecimalPlaces = 0;
				numudFrequencyRange.TextAlign = HorizontalAlignment.Center;
				numudFrequencyRange.ValueChanged += new EventHandler(numudFrequencyRange_ValueChanged);

				m_Controls[index] = numudFrequencyRange;
				index++;
			}

		}


		void numudFrequencyRange_ValueChanged(object sender, EventArgs e)
		{

			decimal decValue = ((NumericUpDown)sender).Value;


			NumericUpDown numud_lcao_center_frequency = (NumericUpDown)GetCenterFrequencyControl().m_Controls[0];
			decimal lcao_center_frequency = 0;
			if (numud_lcao_center_frequency != null)
			{
				lcao_center_frequency = numud_lcao_center_frequency.Value;
			}

			// Same window rule as the center control, checked here on every change rather than on
			// Leave.
			if ((lcao_center_frequency + decValue <= 500000) && (lcao_center_frequency - decValue >= 1000))
			{
				m_decFrequencyRange_oldvalue = decValue;
			}
			else
			{
				((NumericUpDown)m_Controls[0]).Value = m_decFrequencyRange_oldvalue;
			}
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
				// Follows the enable state the center frequency item decided, so this item should
				// be updated after it; the caller's request is ignored.
				control_enable_req = GetCenterFrequencyControl().m_ControlEnabel;

			return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
		}


		#endregion
		private CSettingCenterFrequency GetCenterFrequencyControl()
		{
			try
			{
				CPw6001 pw6001 = (CPw6001)this.m_CommTarget;
				if (pw6001 != null)
				{
					CSettingItems ExternalItems = pw6001.m_SettingItems[(int)CPw6001.EXTERNAL_ITEM_INDEX.EXTERNAL_SETTINGS];
					if (ExternalItems.m_Items != null)
					{
						int len = ExternalItems.m_Items.GetLength(0);
						for (int i = 0; i < len; i++)
						{
							if (ExternalItems.m_Items[i].GetType().Name == "CSettingExternalComplexItemList")
							{
								CSettingExternalComplexItemList ExternalItem = (CSettingExternalComplexItemList)ExternalItems.m_Items[i];

								if (ExternalItem.iIncludeSettingNum >= 2 && ExternalItem != null && ExternalItem.SettingItems[m_MotorNo] != null && ExternalItem.SettingItems[m_MotorNo].GetType().Name == "CSettingCenterFrequency")
								{
									CSettingItem item_centerfrequency = ExternalItem.SettingItems[m_MotorNo];
									return (CSettingCenterFrequency)item_centerfrequency;
								}

							}
						}
					}
				}
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingFrequencyRange.GetCenterFrequencyControl():" + exce.Message + "\n" + exce.TargetSite);
			}

			return null;
		}

		
	}
}

/*
 * Provides one numeric entry for a center value and pairs it with the range value held by the
 * CSettingFrequencyRange item at the same motor index, which it finds through the device's
 * external settings list. When focus leaves the entry, the pair is checked so that center minus
 * range is at least 1000 and center plus range is at most 500000; if not, the center is reset.
 * UpdateControl enables the entry from the ":EXT:MODE" combo and the ":EXTA:FREQ" or ":EXTB:FREQ"
 * combo, and stores the outcome in m_ControlEnabel, which the range item reads for its own
 * enabling. SetValue and GetSettingString carry both values as one "center,range" string.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : Center Frequency (Low-pass filter cut-off frequency)
	/// </summary>
	public class CSettingCenterFrequency : CSettingItem
	{
		/// <summary>
		/// Used as a zero-based index straight into SettingItems of the complex list, with no minus
		/// one as in the pulse classes.
		/// </summary>
		private int m_MotorNo;
		/// <summary>
		/// Public flag set by UpdateControl for the EXT1 and EXT2 query strings;
		/// CSettingFrequencyRange copies it as its own enable request, so it is only current after
		/// this item's UpdateControl has run. It starts false.
		/// </summary>
		public bool m_ControlEnabel;
		
	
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
		public CSettingCenterFrequency(int _MotorNo, string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, null, sub_index_string, attr, 0)
		{
			this.m_MotorNo = _MotorNo;
			
			int create_num = 1; 
			// Only one control is created, so m_Controls[0] is the center entry that every handler
			// and override below uses.
			CreateCenterFrequencyControl(create_num);
		}

		#endregion

		#region create control methods

		/// <summary>
		/// Create CenterFrequency Control
		/// </summary>
		/// <param name="create_num"></param>
		public void CreateCenterFrequencyControl(int create_num)
		{
			if (create_num > 0)
			{
				// CreateControlArray sizes m_Controls from create_num; only slot 0 is filled here.
				CreateControlArray(create_num);
				int index;
				index = 0;

				NumericUpDown numudCenterFrequency = new NumericUpDown();

				// These limits match the pair rule at the range's smallest value: with range 1000,
				// center must lie in 2000..499000.
				numudCenterFrequency.Maximum = 499000;
				numudCenterFrequency.Minimum = 2000;
				numudCenterFrequency.Increment = 1;
				numudCenterFrequency.DecimalPlaces = 0;
				numudCenterFrequency.TextAlign = HorizontalAlignment.Center;
				// Value changes are not checked while stepping; the pair check runs only on Leave,
				// so values typed part way are not corrected mid-edit.
				numudCenterFrequency.ValueChanged += new EventHandler(numudCenterFrequency_ValueChanged);
				numudCenterFrequency.Leave += new EventHandler(numudCenterFrequency_Leave);

				m_Controls[index] = numudCenterFrequency;
				index++;
			}
		}


		/// <summary>
		/// Has no body; the center is checked in numudCenterFrequency_Leave instead.
		/// </summary>
		void numudCenterFrequency_ValueChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Checks the center just left against the current range from the paired item.
		/// </summary>
		private void numudCenterFrequency_Leave(object sender, EventArgs e)
		{

			decimal decValue = ((NumericUpDown)sender).Value;

			NumericUpDown numud_lcao_frequency = (NumericUpDown)GetFrequencyRangeControl().m_Controls[0];
			// Stays 0 when the range control is null, so only the center bounds are tested.
			decimal lcao_range = 0;
			if (numud_lcao_frequency != null)
			{
				lcao_range = numud_lcao_frequency.Value;
			}

			// Example: center 10000, range 5000 gives 15000 and 5000, both in bounds, so nothing
			// changes. Center 3000, range 5000 gives -2000, below 1000, so the center becomes
			// 6000; center 499000, range 2000 gives 501000 and also resets the center to 3000.
			// Either failure sets the lowest center that passes for that range.
			if ((decValue + lcao_range <= 500000) && (decValue - lcao_range >= 1000))
			{

			}
			else
			{
				((NumericUpDown)m_Controls[0]).Value = lcao_range + 1000;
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
			// Any failure in the combo or item lookups is logged, and the base call below still
			// runs with the request as it stood.
			try
			{
				CPw6001 pw6001 = (CPw6001)this.m_CommTarget;
				if (pw6001 != null)
				{
					string min_single_range = string.Empty;
					string min_dual_range = string.Empty;
					// Mode is taken from the SelectedValue of the ":EXT:MODE" combo; the string
					// comparisons below use that value.
					string nSingleDualSetting = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE", -1)).GetSettingControl(0)).SelectedValue;

					bool command_bState = false;
					CSettingItems ExternalItems = pw6001.m_SettingItems[(int)CPw6001.EXTERNAL_ITEM_INDEX.EXTERNAL_SETTINGS];

					// The same class serves two query strings; any query other than these two
					// passes control_enable_req to the base unchanged and leaves m_ControlEnabel
					// as it was.
					if (this.m_QueryString.ToUpper().Trim() == ":EXT1:FREQ:RANG")//Word Comparison CenterFrequency
					{
							min_single_range = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTA:FREQ", -1)).GetSettingControl(0)).SelectedValue;
							// Since && binds tighter than ||, this reads as SINGLE with ON or DUAL
							// with ON; any other mode, or ":EXTA:FREQ" not ON, disables the entry.
							if (nSingleDualSetting == "SINGLE" && min_single_range == "ON" || nSingleDualSetting == "DUAL" && min_single_range == "ON")
							{
								command_bState = control_enable_req;
								this.m_ControlEnabel = control_enable_req;
							}
							else
							{
								command_bState = false;
								this.m_ControlEnabel = false;
							}

							((NumericUpDown)this.m_Controls[0]).Enabled = command_bState;
							// Passing the decided state on keeps the base call from enabling a
							// control that was just disabled here.
							control_enable_req = command_bState;	
					

					}
					else if (this.m_QueryString.ToUpper().Trim() == ":EXT2:FREQ:RANG")//Word Comparison CenterFrequency
					{
							// The second entry is only enabled in DUAL mode with ":EXTB:FREQ" ON;
							// in SINGLE mode it is always disabled.
							min_dual_range = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTB:FREQ", -1)).GetSettingControl(0)).SelectedValue;
							if (nSingleDualSetting == "DUAL" && min_dual_range == "ON")
							{
								command_bState = control_enable_req;
								this.m_ControlEnabel = control_enable_req;
							}
							else
							{
								command_bState = false;
								this.m_ControlEnabel = false;
							}

							((NumericUpDown)this.m_Controls[0]).Enabled = command_bState;
							control_enable_req = command_bState;

					}

				}
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingCenterFrequency.UpdateControl():" + exce.Message + "\n" + exce.TargetSite);
			}
			// Runs in every path, including after an exception above.
			return base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
		}

		/// <summary>
		/// Set setting value on sub_index_x
		/// </summary>
		/// <param name="sub_index_x">x</param>
		/// <param name="sub_index_y">y</param>
		/// <param name="setting_strings">setting value numbers array</param>
		/// <param name="control_enalbe"></param>
		/// <returns></returns>
		override public bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
		{
			// Never set false, so callers get true even when the catch below has logged a parse
			// failure.
			bool result = true;
			// Expects the "center,range" shape that GetSettingString builds, e.g. "10000,5000".
			string[] strVal = setting_strings[0].Split(',');
			try
			{
				((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value = (decimal)NumStringUtility.ParseIntByInvariantCulture(strVal[0], System.Globalization.NumberStyles.Integer);

				// The range is written after the center, so the range item's ValueChanged check
				// compares the new range against the new center and may restore its last accepted
				// range.
				NumericUpDown numud_lcao_frequency = (NumericUpDown)GetFrequencyRangeControl().m_Controls[0];
				if (numud_lcao_frequency != null)
				{
					numud_lcao_frequency.Value = (decimal)NumStringUtility.ParseIntByInvariantCulture(strVal[1], System.Globalization.NumberStyles.Integer);
				}

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingCenterFrequency.SetValue():" + exce.Message + "\n" + exce.TargetSite);

			}
			return result;

		}

		/// <summary>
		/// Get send command string  
		/// </summary>
		/// <param name="sub_index_x"></param>
		/// <param name="sub_index_y"></param>
		/// <param name="long_format">long format</param>
		/// <returns></returns>
		override public string GetCommandBaseString(int sub_index_x = 0, int sub_index_y = 0, bool long_format = false)
		{
			// Gives the long or short query string, or an empty string when the short one is
			// blank.
			string strSendBase = string.Empty;
			if (!string.IsNullOrWhiteSpace(m_QueryString))
			{
				strSendBase = (long_format ? m_QueryStringLong : m_QueryString);
			}
			return strSendBase;
		}

		override public string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
		{
			string ret = string.Empty;
			try
			{
				ret = ((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value.ToString();

				NumericUpDown numud_lcao_frequency = (NumericUpDown)GetFrequencyRangeControl().m_Controls[0];
				if (numud_lcao_frequency != null)
				{
					string lcao_frequency = numud_lcao_frequency.Value.ToString();
					// Gives e.g. "10000,5000"; without a paired range item only the center is
					// returned.
					ret += "," + lcao_frequency;
				}

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingCenterFrequency.GetSettingString():" + exce.Message + "\n" + exce.TargetSite);
			}
			return ret;

		}
		#endregion

		/// <summary>
		/// Scans external settings for a CSettingExternalComplexItemList with iIncludeSettingNum of
		/// at least 2 whose slot m_MotorNo holds a CSettingFrequencyRange, matching types by their
		/// runtime name, and returns the first hit.
		/// </summary>
		private CSettingFrequencyRange GetFrequencyRangeControl()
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

								if (ExternalItem.iIncludeSettingNum >= 2 && ExternalItem != null && ExternalItem.SettingItems[m_MotorNo] != null && ExternalItem.SettingItems[m_MotorNo].GetType().Name == "CSettingFrequencyRange")
								{
									CSettingItem item_frequencyrange = ExternalItem.SettingItems[m_MotorNo];
									return (CSettingFrequencyRange)item_frequencyrange;
								}

							}
						}
					}
				}
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingCenterFrequency.GetFrequencyRangeControl():" + exce.Message + "\n" + exce.TargetSite);
			}

			// Reached when no list matches, the target is null, or the lookup threw.
			return null;
		}


	}
}

/*
 * Provides a numeric entry for a pulse number from 1 to 60000, paired with the
 * CSettingPulseMotorpoles item of the same channel. When focus leaves the entry, the value is
 * rounded up to a multiple of half the poles value, capped at Maximum. Enabling follows
 * ":EXT:MODE": in SINGLE only channel 2, and that one is disabled when ":EXT:PATT" is "TSOO"
 * unless ":EXTB:FREQ" is "ON"; in DUAL only channels 3 and 4; in IND none. The poles item does the
 * same snapping from its side and removes this class's public ValueChanged handler while it writes
 * here.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : Lower(pulse slip setting)
	/// </summary>
	public class CSettingPulseNumber : CSettingItem
	{
		/// <summary>
		/// One-based channel number; the paired poles item is found at index m_ChNo-1.
		/// </summary>
		private int m_ChNo;
		
		#region constructor

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="_ChNo"></param>
		/// <param name="disp_label">setting item name</param>
		/// <param name="query">setting command for short</param>
		/// <param name="query_long">setting command for long</param>
		/// <param name="initial_value">initial setting value (integer value of array index of setting_list)</param>
		/// <param name="sub_index_string">sub item name text array</param>
		/// <param name="attr">setting control type</param>
		public CSettingPulseNumber(int _ChNo, string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, null, sub_index_string, attr, 0)
		{
			this.m_ChNo = _ChNo;

			int create_num = 1;  
			CreatePulseNumberControl(create_num);
		}
		#endregion

		#region create control methods

		/// <summary>
		/// Create Pulse Number Control
		/// </summary>
		/// <param name="create_num"></param>
		public void CreatePulseNumberControl(int create_num)
		{
			if (create_num > 0)
			{
				CreateControlArray(create_num);
				int index;
				index = 0;

				NumericUpDown numudPulseNumber = new NumericUpDown();

				// Maximum also bounds the snapping loops here and in the poles item: no multiple
				// above it is chosen.
				numudPulseNumber.Maximum = 60000;
				numudPulseNumber.Minimum = 1;
				numudPulseNumber.Increment = 1;
				numudPulseNumber.DecimalPlaces = 0;
				numudPulseNumber.TextAlign = HorizontalAlignment.Center;
				// Both handlers are public: the poles item removes and re-adds
				// numudPulseNumber_ValueChanged by reference around its write.
				numudPulseNumber.ValueChanged += new EventHandler(numudPulseNumber_ValueChanged);
				// Rounding runs on Leave, so typing is not corrected digit by digit.
				numudPulseNumber.Leave += new EventHandler(numudPulseNumber_Leave);


				m_Controls[index] = numudPulseNumber;
				index++;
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
			CPw6001 pw6001 = (CPw6001)m_CommTarget;
			if (pw6001 != null)
			{
				try
				{
					string AllMode = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE", -1)).GetSettingControl(0)).SelectedValue;

					if (AllMode == "SINGLE")
					{
						// In SINGLE mode only channel 2 can stay enabled; every other channel is
						// disabled below.
						if (m_ChNo == 2)
						{
							string single_method = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:PATT", -1)).GetSettingControl(0)).SelectedValue;

							string extb_frequency = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXTB:FREQ", -1)).GetSettingControl(0)).SelectedValue;

							// Example: "TSOO" with ":EXTB:FREQ" not ON disables; "TSOO" with ON,
							// or any other pattern, keeps the request as given.
							if ((single_method == "TSOO") && (extb_frequency != "ON"))
							{
								control_enable_req = false;
							}

						}
						else
						{
							control_enable_req = false;
						}
					}


					// Like the rules above, these only turn the request off and never turn it on.
					if (AllMode == "DUAL" && (m_ChNo != 3) && (m_ChNo != 4))
					{
						control_enable_req = false;
					}

					if (AllMode == "IND")
					{
						control_enable_req = false;
					}


				}
				catch (Exception exce)
				{
					// A failed lookup is logged; the request keeps whatever the rules set before
					// the failure.
					Console.WriteLine("CSettingSlipItemList.UpdateControl():" + exce.Message + "\n" + exce.TargetSite);
				}
			}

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
			// Never set false; parse failures are only logged by the catch.
			bool result = true;
			try
			{
				((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value = (decimal)NumStringUtility.ParseIntByInvariantCulture(setting_strings[0], System.Globalization.NumberStyles.Integer);

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseNumber.SetValue():" + exce.Message + "\n" + exce.TargetSite);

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
			// Gives the long or short query string, or empty when the short one is blank.
			string strSendBase = string.Empty;
			if (!string.IsNullOrWhiteSpace(m_QueryString))
			{
				strSendBase = (long_format ? m_QueryStringLong : m_QueryString);
			}
			return strSendBase;
		}

		/// <summary>
		///	get setting string
		/// </summary>
		/// <param name="sub_index_x">x</param>
		/// <param name="sub_index_y">y</param>
		/// <returns></returns>
		override public string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
		{
			string ret = string.Empty;
			try
			{
				// A single integer string from this item's own control.
				ret = ((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value.ToString();
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseNumber.GetSettingString():" + exce.Message + "\n" + exce.TargetSite);
			}
			return ret;

		}
		#endregion


		/// <summary>
		/// Has no body; it is public only so the poles item can remove and re-add it around its
		/// write.
		/// </summary>
		public void numudPulseNumber_ValueChanged(object sender, EventArgs e)
		{

		}


		/// <summary>
		/// Here pulseMotorpoles_Value holds this item's own pulse number, and
		/// pulseMotorpolesControlValue holds the paired poles value.
		/// </summary>
		public void numudPulseNumber_Leave(object sender, EventArgs e)
		{
			NumericUpDown numud_lcao_pulseslipSetting_pulseNumber = (NumericUpDown)m_Controls[0];
			decimal pulseMotorpoles_Value = numud_lcao_pulseslipSetting_pulseNumber.Value;

			decimal pulseMotorpolesControlValue = ((NumericUpDown)GetPulseMotorpolesControl().m_Controls[0]).Value;

			decimal realValue = 0;
			// Finds the smallest multiple of poles/2 at least the entered number, staying at or
			// below Maximum. Example: poles 6, step 3, entry 10 gives 3, 6, 9, 12, so 12; entry 1
			// gives 3.
			for (int i = 0; i < 60000; i++)
			{
				if ((pulseMotorpolesControlValue / 2 * (i + 1)) > numud_lcao_pulseslipSetting_pulseNumber.Maximum) break;
				realValue = (pulseMotorpolesControlValue / 2 * (i + 1));
				if (realValue >= pulseMotorpoles_Value) break;

			}
			// The ValueChanged handler is removed for the write and added back after it, so the
			// write does not raise it.
			numud_lcao_pulseslipSetting_pulseNumber.ValueChanged -= numudPulseNumber_ValueChanged;


			numud_lcao_pulseslipSetting_pulseNumber.Value = realValue;

			numud_lcao_pulseslipSetting_pulseNumber.ValueChanged += numudPulseNumber_ValueChanged;
		}

		/// <summary>
		/// Scans external settings for a CSettingExternalComplexItemList with iIncludeSettingNum of
		/// at least m_ChNo whose slot m_ChNo-1 holds a CSettingPulseMotorpoles, matching by runtime
		/// type name, and returns the first hit.
		/// </summary>
		private CSettingPulseMotorpoles GetPulseMotorpolesControl()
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

								if (ExternalItem.iIncludeSettingNum >= m_ChNo && ExternalItem != null && ExternalItem.SettingItems[m_ChNo-1] != null && ExternalItem.SettingItems[m_ChNo-1].GetType().Name == "CSettingPulseMotorpoles")
								{
									CSettingItem item = ExternalItem.SettingItems[m_ChNo-1];
									return (CSettingPulseMotorpoles)item;
								}

							}
						}
					}
				}
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseNumber.GetPulseMotorpolesControl():" + exce.Message + "\n" + exce.TargetSite);
			}
			// Reached when no list matches or the lookup threw.
			return null;
		}

	}
}

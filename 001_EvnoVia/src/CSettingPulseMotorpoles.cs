/*
 * Provides a numeric entry for an even value from 2 to 254, paired with the CSettingPulseNumber
 * item of the same channel. Each change forces the value even, then snaps the paired pulse number
 * up to the next multiple of half this value, capped at the pulse-number maximum. Enabling follows
 * ":EXT:MODE": SINGLE leaves only channel 2 enabled, DUAL only channels 3 and 4, IND none.
 * SetValue and GetSettingString exchange one integer string.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// The setting item : Motor 
	/// </summary>
	public class CSettingPulseMotorpoles : CSettingItem
	{
		/// <summary>
		/// Channel number is one-based: the paired item is looked up at index m_ChNo-1.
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
		/// <param name="initial_value">initial setting value (integer value of array index of setting_list)</param>
		/// <param name="sub_index_string">sub item name text array</param>
		/// <param name="attr">setting control type</param>
		public CSettingPulseMotorpoles(int _ChNo, string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			:base(disp_label, query, query_long, null, sub_index_string, attr,0)
		{
			this.m_ChNo = _ChNo;
			
			int create_num = 1;
			// One control is created, so m_Controls[0] is the entry used by the handler below.
			CreateLowerPulseMotorpoles(create_num);
		}
		#endregion

		#region create control methods

		/// <summary>
		/// Create LowerPulseMotorpoles Control
		/// </summary>
		/// <param name="create_num"></param>
		public void CreateLowerPulseMotorpoles(int create_num)
		{
			if (create_num > 0)
			{
				CreateControlArray(create_num);
				int index;
				index = 0;

				NumericUpDown numudPulseMotorPoles = new NumericUpDown();

				// Increment 2 keeps arrow steps even from an even start; a typed value that is not
				// even is corrected in numudPulseMotorpoles_ValueChanged.
				numudPulseMotorPoles.Maximum = 254;
				numudPulseMotorPoles.Minimum = 2;
				numudPulseMotorPoles.Increment = 2;
				numudPulseMotorPoles.DecimalPlaces = 0;
				numudPulseMotorPoles.TextAlign = HorizontalAlignment.Center;
				numudPulseMotorPoles.ValueChanged += new EventHandler(numudPulseMotorpoles_ValueChanged);


				m_Controls[index] = numudPulseMotorPoles;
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
					string nMode = (string)((ComboBox)((CSettingListItem)pw6001.SearchSettingItem(":EXT:MODE", -1)).GetSettingControl(0)).SelectedValue;

					// Each rule can only turn the request off, never on, so a false request stays
					// false. Example: DUAL with channel 2 disables; DUAL with channel 3 passes the
					// request on; a mode matching none of the three leaves it as given.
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
					// A failed lookup is logged and the request keeps whatever value the rules had
					// set before the failure.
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
			// Never set false; parse failures are only logged by the catch below.
			bool result = true;
			try
			{
				((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value = (decimal)NumStringUtility.ParseIntByInvariantCulture(setting_strings[0], System.Globalization.NumberStyles.Integer);

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseMotorpoles.SetValue():" + exce.Message + "\n" + exce.TargetSite);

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
				// A single integer string, with no paired value added.
				ret = ((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value.ToString();
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseMotorpoles.GetSettingString():" + exce.Message + "\n" + exce.TargetSite);
			}
			return ret;

		}
		#endregion

		/// <summary>
		/// Runs on every change of the poles value, typed or set by SetValue.
		/// </summary>
		private void numudPulseMotorpoles_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown numud_lcao_pulseslipSetting_pulseMotorPoles = (NumericUpDown)m_Controls[0];
			decimal pulseMotorpoles_Value = numud_lcao_pulseslipSetting_pulseMotorPoles.Value;

			// Example: 7 becomes 6. Writing Value raises this handler again with 6, which snaps
			// the pulse number; the outer call then goes on with 6 and snaps it again to the same
			// result.
			if ((pulseMotorpoles_Value) % 2 != 0)
			{
				pulseMotorpoles_Value--;
				numud_lcao_pulseslipSetting_pulseMotorPoles.Value = pulseMotorpoles_Value;
			}


			NumericUpDown numud_lcao_pulseslipSetting_pulseNumber = (NumericUpDown)GetPulseNumberControl().m_Controls[0];
			decimal pulseNumber_Value = numud_lcao_pulseslipSetting_pulseNumber.Value;

			decimal realValue = 0;
			// Finds the smallest multiple of poles/2 that is at least the current pulse number,
			// stopping before a multiple passes the pulse-number Maximum. Example: poles 8, pulse
			// number 10: step 4 gives 4, 8, 12, so 12. Poles 254, pulse number 59999: 127 times
			// 472 is 59944 and times 473 is 60071, over 60000, so 59944.
			for (int i = 0; i < 60000; i++)
			{
				if ((pulseMotorpoles_Value / 2 * (i + 1)) > numud_lcao_pulseslipSetting_pulseNumber.Maximum) break;
				realValue = (pulseMotorpoles_Value / 2 * (i + 1));
				if (realValue >= pulseNumber_Value) break;

			}

			// The paired item's public ValueChanged handler is removed around the write and added
			// back after it, so the write does not raise it.
			numud_lcao_pulseslipSetting_pulseNumber.ValueChanged -= GetPulseNumberControl().numudPulseNumber_ValueChanged;
			numud_lcao_pulseslipSetting_pulseNumber.Value = realValue;
			numud_lcao_pulseslipSetting_pulseNumber.ValueChanged += GetPulseNumberControl().numudPulseNumber_ValueChanged;
		}

		/// <summary>
		/// Scans external settings for a CSettingExternalComplexItemList with iIncludeSettingNum of
		/// at least m_ChNo whose slot m_ChNo-1 holds a CSettingPulseNumber, matching by runtime
		/// type name, and returns the first hit.
		/// </summary>
		private CSettingPulseNumber GetPulseNumberControl()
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

								if (ExternalItem.iIncludeSettingNum >= m_ChNo && ExternalItem != null && ExternalItem.SettingItems[m_ChNo-1] != null && ExternalItem.SettingItems[m_ChNo-1].GetType().Name == "CSettingPulseNumber")
								{
									CSettingItem item = ExternalItem.SettingItems[m_ChNo-1];
									return (CSettingPulseNumber)item;
								}

							}
						}
					}
				}
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseMotorpoles.GetPulseNumberControl():" + exce.Message + "\n" + exce.TargetSite);
			}
			// Reached when no list matches or the lookup threw.
			return null;
		}
	}
}

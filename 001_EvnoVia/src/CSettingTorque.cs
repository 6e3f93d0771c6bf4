using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : torque
	/// </summary>
	public class CSettingTorque : CSettingItem
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="disp_label">setting item name</param>
		/// <param name="query">setting command for short</param>
		/// <param name="query_long">setting command for long</param>
		/// <param name="initial_value">initial setting value (integer value of array index of setting_list)</param>
		/// <param name="sub_index_string">sub item name text array</param>
		/// <param name="attr">setting control type</param>
		public CSettingTorque(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, null, sub_index_string, attr, 0)
		{
			// One decimal-input control is always created, at m_Controls[0].
			int create_num = 1;
			CreateTorqueControl(create_num);
		}


		/// <summary>
		/// create numericupdown control
		/// </summary>
		/// <param name="create_num"></param>
		public void CreateTorqueControl(int create_num)
		{
			if (create_num > 0)
			{
				CreateControlArray(create_num);
				int index = 0;

				NumericUpDown numudTorque = new NumericUpDown();
				// Two decimal places with a 0.01 step; zero is not allowed.
				numudTorque.Maximum = (decimal)9999.99;
				numudTorque.Minimum = (decimal)0.01;
				numudTorque.Increment = (decimal)0.01;
				numudTorque.DecimalPlaces = 2;
				numudTorque.TextAlign = HorizontalAlignment.Center;

				m_Controls[index] = numudTorque;
				index++;
			}
		}


		/// <summary>
		///Set setting value on sub_index_x
		/// </summary>
		/// <param name="sub_index_x">x</param>
		/// <param name="sub_index_y">y</param>
		/// <param name="setting_strings">setting value numbers array</param>
		/// <param name="control_enalbe"></param>
		/// <returns></returns>
		override public bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
		{
			bool result = true;
			try
			{
				((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value = NumStringUtility.ParseDecimalByInvariantCulture(setting_strings[0], System.Globalization.NumberStyles.Number);
				
			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingScaling.SetValue():" + exce.Message + "\n" + exce.TargetSite);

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
				// Written with the invariant culture so the command always uses '.' as the decimal
				// separator.
				ret = ((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value.ToString(CultureInfo.InvariantCulture);

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingTorque.GetSettingString():" + exce.Message + "\n" + exce.TargetSite);
			}
			return ret;

		}


	}
}

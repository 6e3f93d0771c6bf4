using System;
using System.Globalization;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// Setting Item : RATE_SPEED
	/// </summary>
	public class CSettingRateSpeed : CSettingItem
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
		public CSettingRateSpeed(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, null, sub_index_string, attr, 0)
		{
			int create_num = 1;
			CreateRateSpeedControl(create_num);
		}


		/// <summary>
		/// create numericupdown control
		/// </summary>
		/// <param name="create_num">create controls num</param>
		public void CreateRateSpeedControl(int create_num)
		{
			if (create_num > 0)
			{
				CreateControlArray(create_num);
				int index = 0;

				NumericUpDown numudRateSpeed = new NumericUpDown();
				// Five decimal places are shown, but the arrows step by 1, so fine values have to
				// be typed.
				numudRateSpeed.Maximum = (decimal)99999.9;
				numudRateSpeed.Minimum = (decimal)0.00001;
				numudRateSpeed.Increment = (decimal)1.0;
				numudRateSpeed.DecimalPlaces = 5;
				numudRateSpeed.TextAlign = HorizontalAlignment.Center;

				m_Controls[index] = numudRateSpeed;
				index++;
			}
		}


		/// <summary>
		/// Set setting value setting_strings[0] -> NumericUpDown(GetSettingControl(sub_index_x))
		/// </summary>
		/// <param name="sub_index_x">x</param>
		/// <param name="sub_index_y">y</param>
		/// <param name="setting_strings">setting value numbers array</param>
		/// <param name="control_enalbe">(unuse)</param>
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
				Console.WriteLine("CSettingRateSpeed.SetValue():" + exce.Message + "\n" + exce.TargetSite);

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
				// Invariant formatting keeps the decimal point the same whatever the UI culture.
				ret = ((NumericUpDown)this.GetSettingControl(sub_index_x, (int)ATTRIUTE.NONE)).Value.ToString(CultureInfo.InvariantCulture);

			}
			catch (Exception exce)
			{
				Console.WriteLine("CSettingPulseNumber.GetSettingString():" + exce.Message + "\n" + exce.TargetSite);
			}
			return ret;

		}

	}
}

using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Frequency adjustment input limited to 0.1 to 999.9 in steps of 0.1.
    /// </summary>
    public class CSettingFrequencyADJOffset : CSettingNumUD
    {
        public CSettingFrequencyADJOffset(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
			: base(disp_label, query, query_long, (decimal)(initial_value), sub_index_string, attr) { }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Always returns true, even when the index is out of range or parsing fails.
            bool returnvalue = true;
			try
			{
				if (((sub_index_x >= 0) && (sub_index_x < this.m_Controls.GetLength(0))))
				{
					string strVal = setting_strings[0];

					NumericUpDown numud = (NumericUpDown)m_Controls[sub_index_x];
					if (this.m_CommTarget != null)
					{
						// The range is set before Value, so the new value is checked against these
						// limits. A value outside them throws and is only logged.
						numud.Maximum = (decimal)999.9;
						numud.Minimum = (decimal)0.1;
						numud.Increment = (decimal)0.1;
						numud.DecimalPlaces = 1;
					}

                    numud.Value = NumStringUtility.ParseDecimalByInvariantCulture(strVal, System.Globalization.NumberStyles.Number);

					// When the control shows no text, the raw string is shown instead.
					if ((String.IsNullOrWhiteSpace(numud.Text)))
					{
						numud.Text = strVal;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("CSettingFrequencyADJOffset.SetValue():" + ex.Message + "\n" + ex.TargetSite);
			}
			return (returnvalue);
        }
    }
}

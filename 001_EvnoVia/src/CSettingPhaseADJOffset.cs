using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Phase adjustment input limited to -90.00 to 90.00 in steps of 0.01.
    /// </summary>
    public class CSettingPhaseADJOffset : CSettingNumUD
    {
        public CSettingPhaseADJOffset(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
			: base(disp_label, query, query_long, (decimal)(initial_value), sub_index_string, attr) { }

        public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true)
        {
            // Always returns true, including when the index is out of range or the value is
            // rejected.
            bool returnvalue = true;
			try
			{
				if (((sub_index_x >= 0) && (sub_index_x < this.m_Controls.GetLength(0))))
				{
					string strVal = setting_strings[0];

					NumericUpDown numud = (NumericUpDown)m_Controls[sub_index_x];
					if (this.m_CommTarget != null)
					{
						// The limits are applied before Value, so a value outside ±90 throws and
						// is only logged.
						numud.Maximum = (decimal)90.00;
						numud.Minimum = (decimal)(-90.00);
						numud.Increment = (decimal)0.01;
						numud.DecimalPlaces = 2;
					}

                    numud.Value = NumStringUtility.ParseDecimalByInvariantCulture(strVal, System.Globalization.NumberStyles.Number);

					// When the control's text is blank, the raw setting string is shown instead.
					if ((String.IsNullOrWhiteSpace(numud.Text)))
					{
						numud.Text = strVal;
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("CSettingPhaseADJOffset.SetValue():" + ex.Message + "\n" + ex.TargetSite);
			}
			return (returnvalue);
        }
    }
}

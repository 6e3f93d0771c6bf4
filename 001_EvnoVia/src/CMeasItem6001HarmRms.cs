using System;

namespace EvnoVia
{
	public class CMeasItem6001HarmRms : CMeasItem6001Harm
	{
        #region constructor
		#region constructor(none)
		public CMeasItem6001HarmRms()
		{
		}
        #endregion

		#region constructor(label, meas_unit, meas_q_label, ch_exist_attr)
		public CMeasItem6001HarmRms(string label, string meas_unit, string meas_q_label, CMeasItemPw6001.CH_ATTR_PW6001 ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr)
		{
		}
		#endregion
		#endregion

		#region Public Method(override)
		/// <summary>
		/// Kind letter "L" is used for harmonic level queries.
		/// </summary>
		protected override string m_QueryHarmKindString
		{
			get { return "L"; }
		}

		/// <summary>
		/// Builds a 12-field harmonic list command. Fields 0 to 3 belong to this class: HU, HI, HP,
		/// and the sum channel.
		/// </summary>
		public override string MakeMeasHarmItemString(int ich, string str_chlabel, string stritem, string strContent, bool bSumch)
		{
			int bitValue = 0;
			int Index = 0;

			if (!bSumch)
			{
				// One bit per channel, e.g. ich 2 gives 4. An unknown item name leaves Index at 0,
				// which is the HU field.
				bitValue = (1 << ich);

				if (stritem == "HU")
				{
					Index = 0;
				}
				if (stritem == "HI")
				{
					Index = 1;
				}
				if (stritem == "HP")
				{
					Index = 2;
				}
			}
			else
			{
				// Sum channels are numbered from 6, so ich 6 maps to bit 1.
				bitValue = (1 << (ich - 6));
				Index = 3;
			}

			string temp = string.Empty;
			string strReturn = string.Empty;

			for (int i = 0; i < 12; i++)
			{
				if (i == Index)
				{
					temp = string.Format("{0},", bitValue);
					strReturn = strReturn + temp;
				}
				else
				{
					strReturn = strReturn + "0,";
				}
			}

			// Removes the trailing comma left by the loop.
			strReturn = strReturn.Substring(0, (strReturn.Length - 1));


			return string.Format(":MEAS:ITEM:HARM:LIST {0}", strReturn);
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
		{
			// Example: label "U", channel "1", order 3 with unit "V" gives "U1L003(V)".
			return (string.Format("{0}{1}{2}{3:D3}", this.m_MeasQueryLabel, ch_string, m_QueryHarmKindString, ord) + "(" + m_MeasUnit + ")");
		}
        #endregion
    }
}

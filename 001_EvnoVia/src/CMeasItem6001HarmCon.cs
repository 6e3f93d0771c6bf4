using System;

namespace EvnoVia
{
	/// <summary>
	/// Harmonic content item, using kind letter "D". Its list fields are 4 to 7.
	/// </summary>
	public class CMeasItem6001HarmCon : CMeasItem6001Harm
	{
        #region constructor
        #region constructor(none)
        public CMeasItem6001HarmCon()
		{
		}
        #endregion

		#region constructor(label, meas_unit, meas_q_label, ch_exist_attr)
		public CMeasItem6001HarmCon(string label, string meas_unit, string meas_q_label, CMeasItemPw6001.CH_ATTR_PW6001 ch_exist_attr)
			: base( label, meas_unit, meas_q_label, ch_exist_attr)
		{
		}
		#endregion
        #endregion

		#region Public Method(override)
		protected override string m_QueryHarmKindString
		{
			get { return "D"; }
		}
		/// <summary>
		/// Same 12-field layout as the level item, but HDU, HDI and HDP use fields 4 to 6 and the
		/// sum channel uses field 7.
		/// </summary>
		public override string MakeMeasHarmItemString(int ich, string str_chlabel, string stritem, string strContent, bool bSumch)
		{
			int bitValue = 0;
			int Index = 0;
			if (!bSumch)
			{
				// Any unmatched item name leaves Index at 0, which writes the bit into the level
				// item's HU field.
				bitValue = (1 << ich);

				if (stritem == "HDU")
				{
					Index = 4;
				}
				if (stritem == "HDI")
				{
					Index = 5;
				}
				if (stritem == "HDP")
				{
					Index = 6;
				}
			}
			else
			{
				// Sum channels start at 6, so the bit is counted from there.
				bitValue = (1 << (ich - 6));
				Index = 7;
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

			strReturn = strReturn.Substring(0, (strReturn.Length - 1));


			return string.Format(":MEAS:ITEM:HARM:LIST {0}", strReturn);
		}
		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
		{
			// Content is always shown in percent, whatever m_MeasUnit holds.
			return (string.Format("{0}{1}{2}{3:D3}", this.m_MeasQueryLabel, ch_string, m_QueryHarmKindString, ord) + "(%)");
		}
        #endregion
    }
}

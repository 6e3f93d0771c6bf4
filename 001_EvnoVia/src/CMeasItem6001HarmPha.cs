using System;

namespace EvnoVia
{
	/// <summary>
	/// Harmonic phase item, using kind letter "P". Its list fields are 8 to 11.
	/// </summary>
	public class CMeasItem6001HarmPha : CMeasItem6001Harm
	{
        #region constructor
        #region constructor(none)
        public CMeasItem6001HarmPha()
		{
		}
        #endregion

        #region constructor(label, meas_unit, meas_q_label, ch_exist_attr)
        public CMeasItem6001HarmPha(string label, string meas_unit, string meas_q_label, CMeasItemPw6001.CH_ATTR_PW6001 ch_exist_attr)
			: base( label, meas_unit, meas_q_label, ch_exist_attr)
		{
		}
        #endregion
        #endregion

        #region Public Method(override)
        protected override string m_QueryHarmKindString
		{
			get { return "P"; }
		}

		public override string MakeMeasHarmItemString(int ich, string str_chlabel, string stritem, string strContent, bool bSumch)
		{
			int bitValue = 0;
			int Index = 0;

			if (!bSumch)
			{
				// An unmatched item name leaves Index at 0, so the bit goes into the level item's
				// HU field.
				bitValue = (1 << ich);

				if (stritem == "Hθ" + "U")
				{
					Index = 8;
				}
				if (stritem == "Hθ" + "I")
				{
					Index = 9;
				}
				if (stritem == "Hθ" + "P")
				{
					Index = 10;
				}
			}
			else
			{
				// Sum channel numbering starts at 6.
				bitValue = (1 << (ich - 6));
				Index = 11;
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
			// Phase is always labelled in degrees.
			return (string.Format("{0}{1}{2}{3:D3}", this.m_MeasQueryLabel, ch_string, m_QueryHarmKindString, ord) + "(°)");
		}
        #endregion
    }
}

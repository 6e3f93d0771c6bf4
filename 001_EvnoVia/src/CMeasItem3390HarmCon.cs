/*
 * A harmonic item whose query labels carry the kind letter "D" and whose typed label ends in a
 * percent unit.
 */
using System.Windows.Forms;
using static EvnoVia.C3390;


namespace EvnoVia
{
	public class CMeasItem3390HarmCon : CMeasItem3390Harm
	{
		public CMeasItem3390HarmCon()
		{
		}

		public CMeasItem3390HarmCon(string label, string meas_unit, string meas_q_label, CMeasItem3390.CH_ATTR ch_exist_attr, int meas_item_harm_list_arg_no, int meas_item_harm_list_arg_bit)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_harm_list_arg_no, meas_item_harm_list_arg_bit)
		{
		}

		protected override string m_QueryHarmKindString
		{
			get
			{
				return "D";
			}
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
		{
			// Ignores type and type_purpose, so every purpose gets the same text. For example,
			// label "U", channel "1" and ord 3 give "U1D003(%)".
			string str = string.Format("{0}{1}{2}{3:D3}", m_MeasQueryLabel, ch_string, m_QueryHarmKindString, ord);
			return str + "(%)";
		}
	}
}

/*
 * A harmonic item reduced to a single value with no order. Its query string is the bare label,
 * whatever channel, type or order is passed, and its value is always read from channel 0.
 */
using System.Windows.Forms;
using static EvnoVia.C3390;


namespace EvnoVia
{
	public class CMeasItem3390HarmFreq : CMeasItem3390Harm
	{
		public CMeasItem3390HarmFreq()
		{
		}

		public CMeasItem3390HarmFreq(string label, string meas_unit, string meas_q_label, CMeasItem3390.CH_ATTR ch_exist_attr, int meas_item_harm_list_arg_no, int meas_item_harm_list_arg_bit)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, meas_item_harm_list_arg_no, meas_item_harm_list_arg_bit)
		{
			// Removes order dependence and every channel slot except the first.
			m_MaxOrd = 0;
			m_ChTypeOrd[0].type_depend_attr[0].m_OrdDependAttr = null;
			for (int i = 1; i < m_ChTypeOrd.GetLength(0); i++)
			{
				m_ChTypeOrd[i] = null;
			}
			// Set after the slots are nulled; loops bounded by m_ChNum then touch only slot 0.
			m_ChNum = 1;
		}

		protected override string m_QueryHarmKindString
		{
			get
			{
				// The kind string is the label itself.
				return m_MeasQueryLabel;
			}
		}

		public override string MakeMeasQItemString(string ch_string, int type, int ord = 0)
		{
			return m_MeasQueryLabel;
		}

		public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
		{
			// Forces channel 0, because it is the only slot kept.
			return base.GetMeasValueString(0, data_type_no, ord, unit_string);
		}

		public override bool DaOutput()
		{
			return false;
		}
	}
}

/*
 * Defines a per-channel phase-angle measurement item. It marks its own bit in the uideg byte array
 * of a 3390 parameter block. It builds its query string by putting the channel number into its
 * query label.
 */
using System;

namespace EvnoVia
{
	public class CMeasItem3390DegUI : CMeasItem3390
	{
		/// <summary>
		/// Bit position that gets set in uideg[ch]. It stays 0 unless the full constructor assigns
		/// it.
		/// </summary>
		private int m_MeasItemUIDegArgBit;
		public override int RegistMeasItemParam(C3390.MeasItemParam3390 meas_item_param3390, int ch, int data_type = 0)
		{
			int outputed_count = 0;
			// A flag is set only when uideg exists, bit ch of m_ChExistAttr is set, and the
			// channel's output flag for data_type is nonzero. For example, arg bit 1 on channel 2
			// ORs 0x02 into uideg[2] and returns 1.
			if ((meas_item_param3390.uideg != null) &&
				(((ulong)m_ChExistAttr & ((ulong)1 << ch)) != 0) &&
				(m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0)) {
				meas_item_param3390.uideg[ch] |= (byte)((byte)1 << m_MeasItemUIDegArgBit);
				outputed_count = 1;
			}
			return outputed_count;
		}


		public CMeasItem3390DegUI()
		{
			Initialize();
		}
		public CMeasItem3390DegUI(CMeasItem original) : base(original)
		{
			Initialize();
		}

		public CMeasItem3390DegUI(string label, string meas_unit, string meas_q_label, CMeasItem3390.CH_ATTR ch_exist_attr, int meas_item_uideg_argbit,
			int da_output_num = 1, int vda_output_num = 1, OPTION option = OPTION.NONE) : base(label, meas_unit, meas_q_label, ch_exist_attr, 0,
			da_output_num, vda_output_num, option)
		{
			m_MeasItemUIDegArgBit = meas_item_uideg_argbit;
			Initialize();
		}

		/// <summary>
		/// Adds NOT_DISP_INSTRUMENT_SETTING on top of whatever options the constructor already set.
		/// </summary>
		private void Initialize()
		{
			//以下のオプションは指定条件厳しいか未実装のため以下はoption未指定
			m_Option |= OPTION.NOT_DISP_INSTRUMENT_SETTING;
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
		{
			String msg_str = String.Empty;

			int int_ch = 0;
			// A channel string that does not parse leaves int_ch at 0.
			Int32.TryParse(ch_string, out int_ch);

			switch (type_purpose) {
				case MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT:		//文字指定
					// For example, the label "HU{0}P" with channel "3" gives "HU3P"; COMMAND uses
					// the same format.
					msg_str = string.Format(m_MeasQueryLabel, int_ch);
					break;
				case MEAS_ITEM_TYPE_PURPOSE.COMMAND:
					msg_str = string.Format(m_MeasQueryLabel, int_ch);
					break;
				default:
					msg_str = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord);
					break;
			}
			return msg_str;
		}
	}
}

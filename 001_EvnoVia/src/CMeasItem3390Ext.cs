/*
 * A measurement item whose on/off state is one bit of the first byte of the parameter block's ext
 * array, instead of a per-channel field. RegistMeasItemParam sets that bit and
 * UpdateSaveSettingFromMeasItemParam reads it back into the save settings, so both depend on the
 * same m_MeasItemExtArgBit. Query labels for DA output and file save skip the channel-based
 * formatting of the base class.
 */
using System.Windows.Forms;
using static EvnoVia.C3390;


namespace EvnoVia
{
	public class CMeasItem3390Ext : CMeasItem3390
	{
		/// <summary>
		/// Bit position inside ext[0]. Values 0 to 7 fit the byte; with 8 or more, the byte cast
		/// yields 0 and no bit is set.
		/// </summary>
		private int m_MeasItemExtArgBit;
		private bool m_IsEnable = true;

		public CMeasItem3390Ext()
		{
		}

		public CMeasItem3390Ext(CMeasItem original)
			: base(original)
		{
		}

		public CMeasItem3390Ext(string label, string meas_unit, string meas_q_label, CMeasItem3390.CH_ATTR ch_exist_attr, int meas_item_ext_argbit, int da_output_num = 1, int vda_output_num = 1, CMeasItem.OPTION option = CMeasItem.OPTION.NONE)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 0, da_output_num, vda_output_num, option)
		{
			m_MeasItemExtArgBit = meas_item_ext_argbit;
		}

		public override int RegistMeasItemParam(MeasItemParam3390 meas_item_param3390, int ch = 0, int data_type = 0)
		{
			int result = 0;
			// Only the output flag of the given channel and data type decides; the bit carries no
			// channel information.
			if (m_IsEnable && m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0)
			{
				// OR-ing keeps bits that other items sharing ext[0] have already set; for example,
				// bit 3 adds 0x08. Returns 1 when the bit was set and 0 otherwise.
				meas_item_param3390.ext[0] |= (byte)(1 << m_MeasItemExtArgBit);
				result = 1;
			}
			return result;
		}

		public override void UpdateSaveSettingFromMeasItemParam(MeasItemParam3390 meas_item_param3390)
		{
			for (int i = 0; i < m_ChNum; i++)
			{
				if (IsEnable(i, true))
				{
					CheckState check = CheckState.Unchecked;
					// Every enabled channel receives the same check state, because the single bit
					// is shared by all channels.
					if ((meas_item_param3390.ext[0] & (1 << m_MeasItemExtArgBit)) != 0)
					{
						check = CheckState.Checked;
					}
					SetSaveSetting(check, i, 0);
				}
			}
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0)
		{
			string result = string.Empty;
			// DA output and file-save labels ignore ch_string, type and ord; every other purpose
			// uses the base formatting.
			if (type_purpose == MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT)
			{
				result = string.Format(m_MeasQueryLabel);
			}
			else if (type_purpose == MEAS_ITEM_TYPE_PURPOSE.FILESAVE)
			{
				result = m_DispLabel;
			}
			else
			{
				result = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord);
			}
			return result;
		}
	}
}

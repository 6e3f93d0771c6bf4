/*
 * Base for harmonic measurement items whose selection is stored as per-channel bits in a six-byte
 * harmonic list. Each item owns one byte index and a starting bit, and channel ch maps to bit
 * (start bit + ch) of that byte. MakeMeasHarmItemString writes this layout as command text,
 * RegistMeasHarmItemParam sets it in a parameter block, and UpdateSaveSettingFromMeasItemParam
 * reads it back. Subclasses change only the kind string appended to query labels.
 */
using System.Windows.Forms;
using static EvnoVia.C3390;


namespace EvnoVia
{
	public class CMeasItem3390Harm : CMeasItem3390
	{
		private int m_MeasHarmItemListArgNo;
		private int m_MeasHarmItemListArgBit;

		public CMeasItem3390Harm()
		{
		}

		public CMeasItem3390Harm(string label, string meas_unit, string meas_q_label, CMeasItem3390.CH_ATTR ch_exist_attr, int meas_item_harm_list_arg_no, int meas_item_harm_list_arg_bit)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 100, 0, 0)
		{
			m_MeasHarmItemListArgNo = meas_item_harm_list_arg_no;
			m_MeasHarmItemListArgBit = meas_item_harm_list_arg_bit;
		}

		protected virtual string m_QueryHarmKindString
		{
			get
			{
				return string.Empty;
			}
		}

		public override string MakeMeasQItemString(string ch_string, int type, int ord = 0)
		{
			string text = m_MeasQueryLabel + ch_string;
			if (type > 0)
			{
				text += GetDataTypeString(type);
			}
			// Worked example: label "U", ch_string "1", type 0, kind "D" and ord 5 give "U1D005".
			return text + m_QueryHarmKindString + string.Format("{0:000}", ord);
		}

		public string MakeMeasHarmItemString(int ch)
		{
			string text = ":MEAS:ITEM:HARM:LIST ";
			string text2 = string.Empty;
			// Writes six comma-separated fields, one per list byte; only this item's byte is
			// nonzero.
			for (int i = 0; i < 6; i++)
			{
				if (i == m_MeasHarmItemListArgNo)
				{
					// Addition binds tighter than the shift, so the shift count is bit + ch. With
					// list byte 2, bit 2 and ch 1, the result is 1<<3 = 8, and the text becomes
					// "...LIST 0,0,8,0,0,0".
					byte b = (byte)(1 << m_MeasHarmItemListArgBit + ch);
					text = text + text2 + b;
				}
				else
				{
					text = text + text2 + "0";
				}
				text2 = ",";
			}
			return text;
		}

		public int RegistMeasHarmItemParam(MeasHarmItemParam3390 meas_harm_item_param3390, int ch, int data_type = 0)
		{
			int result = 0;
			// The channel must be present in the m_ChExistAttr bitmask, unless the item has no
			// channel attribute.
			if (((ulong)m_ChExistAttr & (ulong)(1L << ch)) != 0L || IsNonChAttr)
			{
				if (m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag != 0)
				{
					meas_harm_item_param3390.list[m_MeasHarmItemListArgNo] |= (byte)(1 << ch + m_MeasHarmItemListArgBit);
					result = 1;
				}
			}
			return result;
		}

		public void UpdateSaveSettingFromMeasItemParam(MeasHarmItemParam3390 meas_item_harm_param3390)
		{
			for (int i = 0; i < m_ChNum; i++)
			{
				// For items without a channel attribute, channel 0 is always updated, even when
				// IsEnable(0) is false.
				if ((i == 0 && IsNonChAttr) || IsEnable(i))
				{
					CheckState check = CheckState.Unchecked;
					if ((meas_item_harm_param3390.list[m_MeasHarmItemListArgNo] & (byte)(1 << i + m_MeasHarmItemListArgBit)) != 0)
					{
						check = CheckState.Checked;
					}
					SetSaveSetting(check, i, 0);
				}
			}
		}

		/// <summary>
		/// Harmonic items never take part in DA output.
		/// </summary>
		public override bool DaOutput()
		{
			return false;
		}
	}
}

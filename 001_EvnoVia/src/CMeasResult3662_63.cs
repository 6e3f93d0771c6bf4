/*
 * Measurement item classes for the PW333x family. Each item describes one measured quantity with
 * channel and display bit masks, builds the query and label strings used for it, and turns raw
 * value strings into display text or numbers. CMeasItemPw333x holds the shared channel, display,
 * DA and sentinel logic. Subclasses narrow the data types to INST/MAX/MIN, change the digit count,
 * swap in degree signs, read the value as an h:m:s duration, or add a harmonic kind letter and
 * order. Getters read back the raw strings kept per channel, data type and order in m_ChTypeOrd.
 */
using System;

namespace EvnoVia {
	public class CMeasItemPw333x : CMeasItem {
		/// <summary>
		/// Bit flags for which channels an item has. IsEnable(n) tests bit n, so channel index 0
		/// checks CH_ATTR_CH1 (1) and index 3 checks CH_ATTR_CH0 (8). CH_ATTR_NONE uses the top bit
		/// for items not tied to a channel.
		/// </summary>
		public enum CH_ATTR_PW333x : uint {
			CH_ATTR_CH1 = 1,
			CH_ATTR_CH2 = 2,
			CH_ATTR_CH3 = 4,
			CH_ATTR_CH0 = 8,
			CH_ATTR_CH1_2_3_0 = (CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH3 | CH_ATTR_CH0),
			CH_ATTR_CH1_2_3 = (CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH3),
			CH_ATTR_CH1_3_0 = (CH_ATTR_CH1 | CH_ATTR_CH3 | CH_ATTR_CH0),
			CH_ATTR_CH1_2 = (CH_ATTR_CH1 | CH_ATTR_CH2),
			CH_ATTR_CH1_2_0 = (CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH0),
            CH_ATTR_CH2_3 = (CH_ATTR_CH2 | CH_ATTR_CH3),
            CH_ATTR_NONE = 0x80000000
		}

		/// <summary>
		/// Bit flags for display positions A to D. IsDispTarget(n) tests bit n, so disp_no 2 checks
		/// DISP_C (4).
		/// </summary>
		public enum DISP_ATTR : uint {
			DISP_A = 1,
			DISP_B = 2,
            DISP_C = 4,
			DISP_D = 8,
			DISP_ALL = (DISP_A | DISP_B | DISP_C | DISP_D),
			DISP_AB = (DISP_A | DISP_B),
            DISP_CD = (DISP_C | DISP_D),
		}

		/// <summary>
		/// Index into the two string tables in GetDataTypeStringForDaOutput. DA_OUTPUT_TYPE_NUM is
		/// the count of the five kinds, not a kind itself.
		/// </summary>
		public enum DA_OUTPUT_TYPE : uint {
			DA_2V = 0,
			DA_5V = 1,
			DA_FAST2V = 2,
			DA_FAST5V = 3,
			DA_WAVE = 4,
			DA_OUTPUT_TYPE_NUM = 5,
		}

		/// <summary>
		/// Only the full constructor changes this. The default and copy constructors leave every
		/// display position enabled.
		/// </summary>
		private DISP_ATTR m_DispAttr = DISP_ATTR.DISP_ALL;

		/// <summary>
		/// Sentinel text for an over-range reading. The '.' is swapped for the current decimal
		/// separator only when that separator contains no '.', so with ',' this becomes 999,99E+9.
		/// </summary>
		string OVER_RANGE_STRING {
			get {
				string over_range_string = "999.99E+9";
				string decimal_point_sep = NumStringUtility.GetDecimalSeparator();
				int period = decimal_point_sep.IndexOf(".");

				if (period < 0) {
					over_range_string = over_range_string.Replace(".", decimal_point_sep);
				}

				return over_range_string;
			}
		}

		/// <summary>
		/// Built the same way as OVER_RANGE_STRING, and used for a scaling-error reading.
		/// </summary>
		string SCALING_ERR_STRING {
			get {
				string scaling_err_string = "888.88E+9";
				// モデルによっても違うが、UNKNOWN的に使われていると判断
				string decimal_point_sep = NumStringUtility.GetDecimalSeparator();
				int period = decimal_point_sep.IndexOf(".");

				if (period < 0) {
					scaling_err_string = scaling_err_string.Replace(".", decimal_point_sep);
				}
				return scaling_err_string;
			}
		}

        /// <summary>
        /// Built the same way as OVER_RANGE_STRING, and used when the stored reading marks that no
        /// data is present.
        /// </summary>
        public string DATA_NONE_STRING {
            get {
                string data_none_string = "777.77E+9";
                // モデルによっても違うが、UNKNOWN的に使われていると判断
                string decimal_point_sep = NumStringUtility.GetDecimalSeparator();
                int period = decimal_point_sep.IndexOf(".");

                if (period < 0) {
                    data_none_string = data_none_string.Replace(".", decimal_point_sep);
                }
                return data_none_string;
            }
        }

		/// <summary>
		/// Tests bit disp_no of the display mask. With DISP_AB, disp_no 1 gives true and disp_no 2
		/// gives false.
		/// </summary>
		public override bool IsDispTarget(int disp_no) {
			return ((uint)m_DispAttr & (1 << disp_no)) != 0;
		}

		public CMeasItemPw333x()
			: base() {
		}


		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="original"></param>
		public CMeasItemPw333x(CMeasItem original)
			: base(original) { }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		/// <param name="type_num">データ種類数</param>
		/// <param name="ord">最大次数</param>
        /// <param name="da_output_num">DA出力数</param>
        /// <param name="vda_output_num">VDA出力数</param>
        /// <param name="disp_attr">基本表示属性(A/B/C/D)</param>
        /// <param name="option">オプション</param>
        public CMeasItemPw333x(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr, int type_num = 1, int ord = 0, int da_output_num = 1, int vda_output_num = 1, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
			: base((ch_exist_attr | CH_ATTR_PW333x.CH_ATTR_CH3) != 0 ? 4 : 3, label, meas_unit, meas_q_label, (uint)ch_exist_attr, type_num, ord, da_output_num, vda_output_num, option) {

			m_DispAttr = disp_attr;
		}

		/// <summary>
		/// A channel is enabled when its bit is set in m_ChExistAttr. An item flagged CH_ATTR_NONE
		/// reports enabled only for ch_no 0, and only when the caller passes non_ch_attr.
		/// </summary>
		public override bool IsEnable(int ch_no, bool non_ch_attr = false) {
			bool ret = false;

			if ((m_ChExistAttr & (1 << ch_no)) != 0) {
				ret = true;
			}
			if (non_ch_attr && ch_no == 0 && (m_ChExistAttr & (uint)CH_ATTR_PW333x.CH_ATTR_NONE) != 0) {
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// A plain item has a single data type, so every index maps to INST: the literal for
		/// commands, the localised resource string otherwise.
		/// </summary>
		public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND) {
			if (purpose == MEAS_ITEM_TYPE_PURPOSE.COMMAND) {
				return "INST";
			}
			else {
				return EvnoVia.Properties.Resources.STR_DATA_TYPE_INST;
			}
		}

		/// <summary>
		/// Returns empty when the item has no DA data types. Otherwise da_output_type indexes a
		/// five-entry table in DA_OUTPUT_TYPE order, holding display names or command suffixes.
		/// DA_FAST5V (3) gives FAST.5V or _F5V, and DA_2V gives no suffix at all. An index outside
		/// 0..4 throws out of this method.
		/// </summary>
		public virtual string GetDataTypeStringForDaOutput(int da_output_type, bool localize = false, bool is_vda = false) {
			string ret = string.Empty;

			if (m_DaDataTypeNum > 0) {
				if (localize) {
					string[] da_output_type_string = { "STD.2V", "STD.5V", "FAST.2V", "FAST.5V", "Wave" };
					ret = da_output_type_string[da_output_type];
				}
				else {
					string[] da_output_type_string = { "", "_5V", "_F", "_F5V", "_WV" };
					ret = da_output_type_string[da_output_type];
				}
			}

			return ret;
		}

		/// <summary>
		/// Routes the base signature to the overload with a digit count of 7. CMeasItem333xInteg
		/// overrides this to pass 8.
		/// </summary>
		public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord) {
			this.SetMeasValueString(meas_value_string, ch, type, ord, (int)7);
		}

		/// <summary>
		/// Overridable overload that takes a digit count. Here the string is handed on to the base
		/// four-argument version.
		/// </summary>
		public virtual void SetMeasValueString(string meas_value_string, int ch, int type, int ord, int keta = 7) {
			base.SetMeasValueString(meas_value_string, ch, type, ord);
		}

		/// <summary>
		/// Starts from the base exponent string. When it contains NaN, the stored raw string is
		/// searched for the over-range, scaling-error or no-data marker. The result becomes the raw
		/// string's first character plus the matching sentinel, so a raw string starting '-' and
		/// containing o.r gives -999.99E+9. Any other NaN passes through unchanged. Exceptions,
		/// such as a bad channel index, are logged and the base string is returned.
		/// </summary>
		public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			string exp_string = base.GetMeasValueExpString(ch, (int)data_type_no, ord, unit_string);

			try {
				if (exp_string.IndexOf("NaN") >= 0) {
					MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
					if (attr.m_MeasValueString.IndexOf("o.r") >= 0) {		// over range
						exp_string = attr.m_MeasValueString[0].ToString() + OVER_RANGE_STRING;
					}
					else if (attr.m_MeasValueString.IndexOf("S.Err") >= 0) {		// scaling error
						exp_string = attr.m_MeasValueString[0].ToString() + SCALING_ERR_STRING;
					}
					else if (attr.m_MeasValueString.IndexOf("-----") >= 0) {		// Data None
						exp_string = attr.m_MeasValueString[0].ToString() + DATA_NONE_STRING;
					}
				}
			}
			catch (Exception exp) {
				Console.WriteLine("CMeasItem3336_37.GetMeasValue: {0}", exp.Message);
			}

			return exp_string;
		}

        /// <summary>
        /// No harmonic DA label at this level; CMeasItem333xHarm overrides it.
        /// </summary>
        public virtual string MakeMeasQItemStringForHarmDa(string ch_label, int harm_ord, int fullscale, bool localize) {
            string str = string.Empty;

            return str;
        }

        /// <summary>
        /// VDA labels default to the DA label.
        /// </summary>
        public virtual string MakeMeasQItemStringForHarmVda(string ch_label, int harm_ord, int fullscale, bool localize) {
            return this.MakeMeasQItemStringForHarmDa(ch_label, harm_ord, fullscale, localize);
        }

    }

	/// <summary>
	/// Item with three data types, INST, MAX and MIN, indexed 0 to 2.
	/// </summary>
	public class CMeasItemPw333xInstMaxMin : CMeasItemPw333x {
		/// <summary>
		/// Each code is 1 shifted left by the matching DATA_ index, so MAX is 2 and INST_MAX_MIN is
		/// 7.
		/// </summary>
		public enum DATA_TYPE : uint {
			NONE = 0,
			INST = (1 << DATA_INST),
			MAX = (1 << DATA_MAX),
			MIN = (1 << DATA_MIN),
			INST_MAX = (INST | MAX),
			INST_MAX_MIN = (INST | MAX | MIN)
		}
		public const int DATA_INST = 0;
		public const int DATA_MAX = 1;
		public const int DATA_MIN = 2;
		public const int DATA_LAST = DATA_MIN;		// 最後のデータ名

		/// <summary>
		/// Converts a data type index into its bit code, so 2 gives MIN (4). Indexes above 2 give
		/// values with no named member.
		/// </summary>
		public static DATA_TYPE GetDataTypeCode(int data_type) {
			return (DATA_TYPE)(1 << data_type);
		}

		public CMeasItemPw333xInstMaxMin()
			: base() {
			// Sets the data type count to three directly, because these constructors do not go
			// through the full base constructor that receives 3.
			m_DataTypeNum = 3;
		}


		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="original"></param>
		public CMeasItemPw333xInstMaxMin(CMeasItem original)
			: base(original) {
			m_DataTypeNum = 3;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		/// <param name="ord">最大次数</param>
		/// <param name="da_output_num">DA出力数</param>
		/// <param name="disp_attr">基本表示属性(A/B/C/D)</param>
		/// <param name="option">オプション</param>
        public CMeasItemPw333xInstMaxMin(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr, int ord = 0, int da_output_num = 1, int vda_output_num = 1, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 3, ord, da_output_num, vda_output_num, disp_attr, option) {
		}

		/// <summary>
		/// Maps index 0..2 to INST, MAX or MIN, as command literals or localised resources. Any
		/// other index gives an empty string.
		/// </summary>
		public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND) {
			string data_string;

			if (purpose == MEAS_ITEM_TYPE_PURPOSE.COMMAND) {
				switch (data_type) {
					case DATA_INST:
						data_string = "INST";
						break;
					case DATA_MAX:
						data_string = "MAX";
						break;
					case DATA_MIN:
						data_string = "MIN";
						break;
					default:
						data_string = string.Empty;
						break;
				}
			}
			else {
				switch (data_type) {
					case DATA_INST:
						data_string = EvnoVia.Properties.Resources.STR_DATA_TYPE_INST;
						break;
					case DATA_MAX:
						data_string = EvnoVia.Properties.Resources.STR_DATA_TYPE_MAX;
						break;
					case DATA_MIN:
						data_string = EvnoVia.Properties.Resources.STR_DATA_TYPE_MIN;
						break;
					default:
						data_string = string.Empty;
						break;
				}
			}
			return data_string;
		}
	}


	/// <summary>
	/// Integration item: order fixed at 0, VDA output count defaulting to 13, and a digit count of
	/// 8 instead of 7.
	/// </summary>
	public class CMeasItem333xInteg : CMeasItemPw333x {
		public CMeasItem333xInteg()
			: base() {
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		/// <param name="type_num">データ数</param>
		/// <param name="da_output_num">DA出力数</param>
		/// <param name="vda_output_num">VDA出力数</param>
		/// <param name="disp_attr">基本表示属性(A/B/C/D)</param>
		/// <param name="option">オプション</param>
		public CMeasItem333xInteg(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr, int type_num = 1, int da_output_num = 1, int vda_output_num = 13, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, type_num, 0, da_output_num, vda_output_num, disp_attr, option) {
		}

		public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord) {
			this.SetMeasValueString(meas_value_string, ch, type, ord, (int)8);
		}
	}

	/// <summary>
	/// Per-channel degree item with INST/MAX/MIN data types. The constructor fixes order 0 and one
	/// DA and one VDA output.
	/// </summary>
	public class CMeasItem3336_37ChDeg : CMeasItemPw333xInstMaxMin {
		public CMeasItem3336_37ChDeg()
			: base() {
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>	
		public CMeasItem3336_37ChDeg(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 0, 1, 1) {
		}

		/// <summary>
		/// Forwards to the command-purpose builder, passing op through as its last argument.
		/// </summary>
		public override string MakeMeasQItemString(string ch_string, int type, int op = 0) {
			return this.MakeMeasQItemStringWithTypePurpose(ch_string, type, MEAS_ITEM_TYPE_PURPOSE.COMMAND, op);
		}

		/// <summary>
		/// Builds label + channel + '_1', then '_' and the data type name when type is above 0, so
		/// INST stays implicit. With query label X and channel 2, type 1 gives X2_1_MAX and type 0
		/// gives X2_1.
		/// </summary>
		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int op = 0) {
			string ret = m_MeasQueryLabel + ch_string + "_1";

			if (type > 0) {
				ret = ret + "_" + GetDataTypeString(type, type_purpose);
			}

			return ret;
		}

		/// <summary>
		/// Swaps the text 'deg' for the degree sign only when the unit is part of the string, so
		/// unit-less numeric text is left alone.
		/// </summary>
		public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			string measValueString = base.GetMeasValueString(ch, (int)data_type_no, ord, unit_string);

			if (unit_string) {
				measValueString = measValueString.Replace("deg", "\u00B0");
			}

			return measValueString;
		}
	}

	/// <summary>
	/// Same degree-sign handling as CMeasItem3336_37ChDeg, but keeps the inherited query builders.
	/// </summary>
	public class CMeasItem3336_37Deg : CMeasItemPw333xInstMaxMin {
		public CMeasItem3336_37Deg()
			: base() {
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>	
		public CMeasItem3336_37Deg(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 0, 1, 1) {
		}

		public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			string measValueString = base.GetMeasValueString(ch, (int)data_type_no, ord, unit_string);

			if (unit_string) {
				measValueString = measValueString.Replace("deg", "\u00B0");
			}

			return measValueString;
		}
	}


	/// <summary>
	/// Integration time item: one channel, flagged CH_ATTR_NONE, with no DA or VDA outputs. Its raw
	/// value is h:m:s text rather than a number.
	/// </summary>
	public class CMeasItem333xIntegTime : CMeasItemPw333x {
		public CMeasItem333xIntegTime()
			: base() {
			// Both constructors force a single channel after the base constructor has run.
			m_ChNum = 1;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="data_type_num">データ数</param>
		/// <param name="disp_attr">基本表示属性(A/B/C/D)</param>
		/// <param name="option">オプション</param>
		public CMeasItem333xIntegTime(string label, string meas_unit, string meas_q_label, int data_type_num = 1,
			DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
			: base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE, data_type_num, 0, 0, 0, disp_attr, option) {
			m_ChNum = 1;
		}

		/// <summary>
		/// Time values carry no data type suffix.
		/// </summary>
		public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND) {
			return string.Empty;
		}

		/// <summary>
		/// Stores the raw string directly in m_ChTypeOrd, bypassing the parent chain. A bad
		/// channel, type or order index is logged and nothing is stored.
		/// </summary>
		public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord) {
			try {
				m_ChTypeOrd[ch].GetAttr(type, ord).m_MeasValueString = meas_value_string;
			}
			catch (Exception exp) {
				Console.WriteLine("CMeasItem333xTime.SetMeasValue: {0}", exp.Message);
			}
		}

		/// <summary>
		/// Returns the stored raw text, or empty when the attribute reports it is not a valid
		/// measurement string. It also returns empty on any exception.
		/// </summary>
		public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			string measValueString = string.Empty;

			try {
				MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
				measValueString = attr.m_MeasValueString;
				if (!attr.IsValidMeasString()) {
					measValueString = string.Empty;
				}			
			}
			catch (Exception exp) {
				Console.WriteLine("CMeasItem333xTime.GetMeasValueString: {0}", exp.Message);
			}

			return measValueString;
		}

		/// <summary>
		/// For an invalid reading the raw text is returned as is. A valid one has its leading zeros
		/// stripped, and if a colon is then first, '00' is put back for the hour. So 0012:34:56
		/// becomes 12:34:56, and 00:05:10 becomes :05:10 and then 00:05:10.
		/// </summary>
		public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			string exp_string = string.Empty;
			try {
				MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
				if (!attr.IsValidMeasString()) {
					exp_string = attr.m_MeasValueString;
				}
				else {
					exp_string = this.GetMeasValueString(ch, data_type_no, ord, unit_string).TrimStart(new char[] { '0' });
					if (exp_string.IndexOf(':') == 0) {
						exp_string = "00" + exp_string;	
					}
				}
			}
			catch (Exception exp) {
				Console.WriteLine("CMeasItem333xTime.GetMeasValueExpString: {0}", exp.Message);
			}
			return exp_string;
		}
		
		/// <summary>
		/// Converts the h:m:s text to total seconds, so 1:02:03 gives 3723. Invalid or empty text
		/// gives 0.
		/// </summary>
		public override double GetMeasValue(int ch = 0, int data_type_no = 0, int ord = 0) {
			double value = 0;

			try {
				string meas_value_string = this.GetMeasValueString(ch, data_type_no, ord, false);
				value = Trans2TimeSpan(meas_value_string).TotalSeconds;
			}
			catch (Exception exp) {
				Console.WriteLine("CMeasItem333xTime.GetMeasValue: {0}", exp.Message);
			}

			return value;
		}

		/// <summary>
		/// Wraps the seconds value in an Exp3Value with unit sec and no decimal digits. Returns
		/// null only if that throws.
		/// </summary>
		public override Exp3Value GetExp3Value(int ch = 0, int data_type_no = 0, int ord = 0) {
			Exp3Value exp = null;

			try {
				double meas_value = this.GetMeasValue(ch, data_type_no, ord);

				int keta = 0;		// 整数値のため、小数点以下が存在しない

				exp = new Exp3Value(meas_value, "sec", keta);
			}
			catch (Exception ex) {
				Console.WriteLine("CMeasItem333xTime.GetExp3Value: {0}", ex.Message);
			}

			return exp;
		}

		/// <summary>
		/// Splits on ':' and parses hour, minute and second in that order. A failure is logged and
		/// any field not yet parsed stays 0, so '5' alone gives 5 hours and empty text gives zero.
		/// TimeSpan accepts hours above 23 and carries them into whole days.
		/// </summary>
		private TimeSpan Trans2TimeSpan(string meas_value_string) {
			int hour = 0;
			int min = 0;
			int sec = 0;

			try {
				string[] time_strings = meas_value_string.Split(new char[] { ':' });
				hour = int.Parse(time_strings[0]);
				min = int.Parse(time_strings[1]);
				sec = int.Parse(time_strings[2]);
			}
			catch(Exception exp) {
				Console.WriteLine("CMeasItem333xTime.Trans2TimeSpan: {0}", exp.Message);
			}

			return new TimeSpan(hour, min, sec);
		}
	}

	/// <summary>
	/// Harmonic item with INST/MAX/MIN data types whose strings carry a three-digit order.
	/// Subclasses supply the kind letter.
	/// </summary>
	public class CMeasItem333xHarm : CMeasItemPw333xInstMaxMin {
		/// <summary>
		/// Digit count passed to SetMeasValueString for harmonic values (its default, 7).
		/// </summary>
		public enum HarmOrder {
			ORD_DEFAULT = 7,
		}

		public CMeasItem333xHarm()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		public CMeasItem333xHarm(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr, 51, 1, 1) {
			m_MaxOrd = 50;		// 次数は０～５０次を設定
		}

		/// <summary>
		/// Kind letter placed before the order: empty here, and L, D or P in the subclasses.
		/// </summary>
		protected virtual string m_QueryHarmKindString {
			get { return string.Empty; }
		}

		/// <summary>
		/// Joins query label, channel, the data type name with no separator when type is above 0,
		/// the kind letter, and the order padded to three digits. With label U, channel 1, kind L
		/// and order 5, type 0 gives U1L005 and type 1 gives U1MAXL005.
		/// </summary>
		public override string MakeMeasQItemString(string ch_string, int type, int ord = 0) {
			string ret = m_MeasQueryLabel + ch_string;

			if (type > 0) {
				ret += GetDataTypeString(type, MEAS_ITEM_TYPE_PURPOSE.COMMAND);
			}

			ret += (m_QueryHarmKindString + string.Format("{0:000}", ord));

			return ret;
		}

		/// <summary>
		/// Builds the harmonic item selection command: prefix + label, then '_' + data type when
		/// type is above 0, then ':' + channel. Label U, type 2 and channel 1 give
		/// :MEAS:HARM:ITEM:U_MIN:1.
		/// </summary>
		public string MakeMeasHarmItemString(string ch_string, int type) {
			string ret = ":MEAS:HARM:ITEM:" + m_MeasQueryLabel;

			if (type > 0) {
				ret = ret + "_" + GetDataTypeString(type, MEAS_ITEM_TYPE_PURPOSE.COMMAND);
			}

			ret = ret + ":" + ch_string;

			return ret;
		}

        /// <summary>
        /// Builds a harmonic DA label from the first two characters of the display label, which
        /// must be at least two long. Then come the channel, kind letter and three-digit order,
        /// then the DA type text if it is not blank, with a space before it when localised.
        /// Fullscale 0 adds nothing unlocalised but ' STD.2V' localised, and fullscale 3
        /// unlocalised adds _F5V.
        /// </summary>
        public override string MakeMeasQItemStringForHarmDa(string ch_label, int harm_ord, int fullscale, bool localize) {
            string str = m_DispLabel.Substring(0, 2);

            str += ch_label;
            str += (m_QueryHarmKindString + harm_ord.ToString("000"));

            if (!string.IsNullOrWhiteSpace(this.GetDataTypeStringForDaOutput(fullscale, localize))) {
                str += localize ? " " : string.Empty; 
                str += this.GetDataTypeStringForDaOutput(fullscale, localize);
            }

            return str;
        }

        /// <summary>
        /// Same as the DA label but without any DA type suffix.
        /// </summary>
        public override string MakeMeasQItemStringForHarmVda(string ch_label, int harm_ord, int fullscale, bool localize) {
            string str = m_DispLabel.Substring(0, 2);

            str += ch_label;
            str += (m_QueryHarmKindString + harm_ord.ToString("000"));

            return str;
        }

        /// <summary>
        /// Appends '_' and the order to the inherited label, so order 3 adds _3.
        /// </summary>
        public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0) {
            string ret = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord);

            ret = ret + "_" + ord.ToString();

            return ret;
        }
    }

	/// <summary>
	/// Harmonic item with kind letter L that puts its unit in brackets after the typed label.
	/// </summary>
	public class CMeasItem333xHarmRms : CMeasItem333xHarm {
		public CMeasItem333xHarmRms()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		public CMeasItem333xHarmRms(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr) {
		}

		protected override string m_QueryHarmKindString {
			get { return "L"; }
		}

		/// <summary>
		/// Adds the item's unit in brackets, so unit V gives a label ending _3(V) for order 3.
		/// </summary>
		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0) {
			string ret = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord) + "(" + m_MeasUnit + ")";
			return ret;
		}
	}

	/// <summary>
	/// Harmonic item with kind letter D and a fixed (%) suffix.
	/// </summary>
	public class CMeasItem333xHarmCon : CMeasItem333xHarm {
		public CMeasItem333xHarmCon()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		public CMeasItem333xHarmCon(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr) {
		}

		protected override string m_QueryHarmKindString {
			get { return "D"; }
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0) {
			string ret = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord) + "(%)";
			return ret;
		}
	}

	/// <summary>
	/// Harmonic item with kind letter P and a degree-sign suffix.
	/// </summary>
	public class CMeasItem333xHarmPha : CMeasItem333xHarm {
		public CMeasItem333xHarmPha()
			: base() {
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="label">ラベル</param>
		/// <param name="meas_unit">単位</param>
		/// <param name="meas_q_label"></param>
		/// <param name="ch_exist_attr"></param>
		public CMeasItem333xHarmPha(string label, string meas_unit, string meas_q_label, CH_ATTR_PW333x ch_exist_attr)
			: base(label, meas_unit, meas_q_label, ch_exist_attr) {
		}

		protected override string m_QueryHarmKindString {
			get { return "P"; }
		}

		public override string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int ord = 0) {
			string ret = base.MakeMeasQItemStringWithTypePurpose(ch_string, type, type_purpose, ord) + "(" + "\u00B0" + ")";
			return ret;
		}

		/// <summary>
		/// Replaces 'deg' with the degree sign even when unit_string is false.
		/// </summary>
		public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true) {
			return base.GetMeasValueString(ch, (int)data_type_no, ord, unit_string).Replace("deg", "\u00B0"); ;
		}
	}
}

/*
 * Holds five identification strings for a device, each starting as "---", compares two records and
 * reads a number out of FarmVersion.
 */
using System;
using System.Text.RegularExpressions;

namespace EvnoVia {
	// ************************************************************************
	/// <summary>
	/// 機器の識別情報を保持するクラス
	/// </summary>
	// ------------------------------------------------------------------------
	public class CIdnData {
		public const string m_inisial_string = "---";

		public string Maker {
			get;
			set;
		}
		public string ModelName {
			get;
			set;
		}
		public string OptionString {
			get;
			set;
		}
		public string FarmVersion {
			get;
			set;
		}
		public string SerialNo {
			get;
			set;
		}

		public CIdnData() {
			Clear();
		}

		public CIdnData(CIdnData original) {
			this.Maker = original.Maker;
			this.ModelName = original.ModelName;
			this.OptionString = original.OptionString;
			this.FarmVersion = original.FarmVersion;
			this.SerialNo = original.SerialNo;
		}

		public void Clear() {
			this.Maker = m_inisial_string;
			this.ModelName = m_inisial_string;
			this.OptionString = m_inisial_string;
			this.FarmVersion = m_inisial_string;
			this.SerialNo = m_inisial_string;
		}

		public bool IsSame(CIdnData target) {
			bool b_ret = false;
			// Serials must match and the target's serial must not be "---", so two cleared records
			// never count as the same device.
			if((Maker == target.Maker)
			&& (ModelName == target.ModelName)
			&& (target.SerialNo != m_inisial_string)
			&& (SerialNo == target.SerialNo)) b_ret = true;
			return b_ret;
		}

		public float VersionNumber {
			get {
				float ret = 0;

				try {
					// Drops the first character and strips everything except digits and points
					// before parsing, so "V1.23" becomes "1.23". A null or empty FarmVersion
					// throws here and is caught, which returns 0.
					string numbers = this.FarmVersion.Substring(1);
					Regex rgx = new Regex("[^0-9.]");
					NumStringUtility.TryParseFloatByInvariantCulture(rgx.Replace(numbers, ""), out ret,System.Globalization.NumberStyles.Number);
				} catch(Exception ex) {
					Console.WriteLine("CIdnData.VersionNumber: {0}", ex.Message);
				}
				return ret;
			}
		}
	}
}

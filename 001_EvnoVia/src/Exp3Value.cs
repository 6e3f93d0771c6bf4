/*
 * Holds a number as a mantissa and a power-of-ten exponent, together with a unit string and a
 * decimal count, and turns it into text in exponent form, with an SI prefix letter, or as a plain
 * fixed-point number. SetValue(double) scales the mantissa magnitude into 1 up to below 1000 and
 * steps the exponent by 3. SetValue(string) parses text made of a number, an optional prefix
 * letter and a unit. m_ExpFix is the exponent of the stored mantissa and m_ExpDisp the exponent
 * used for display; the setters and operators set both equal. The operators combine values and
 * build a new instance through the constructor.
 */
using System;
using System.Linq;
using System.Globalization;

namespace EvnoVia{
	/// <summary>
	/// Exponetial 3桁表示/NaN表示/Engineering 3桁表示をサポートする数値保持Class
	/// </summary>
	public class Exp3Value{
		#region public

		/// <summary>
		/// After SetValue(double) its magnitude is in 1 up to below 1000, or it is 0, infinite or
		/// NaN. SetValue(string) stores the parsed number unscaled, so "12.34mV" keeps 12.34 with
		/// m_ExpFix -3.
		/// </summary>
		public double m_Mantissa;		
			//Value
		public string m_UnitString = String.Empty;	
			// {"y","z","a","f","p","n","u","m","  "," ","k","M","G","T","P","E","Z","Y"}
		public int    m_ExpFix;		//UnitStringに対応した10のべき数：SubUnitStringに対しての10のべき数
		/// <summary>
		/// When it differs from m_ExpFix, the formatters rescale the mantissa by 10^(m_ExpFix -
		/// m_ExpDisp) and take the prefix letter from this exponent.
		/// </summary>
		public int    m_ExpDisp;	//表示に使用する10のべき数		：標準では，ExpFixと同じ値
		const int KETA_DEFAULT = 3;
		/// <summary>
		/// SetValue(string) sets this from the digits after the decimal point, or 0 when there is
		/// no point.
		/// </summary>
		public int m_Keta = KETA_DEFAULT; // 表示桁数＝0.##のとき2
		/// <summary>
		/// GetValueStringEng switches to exponent form above this; SetValue(double) can reach such
		/// exponents for large enough values.
		/// </summary>
		public const int EXP_LIMIT = 24; // 表示可能な補助単位の上限指数。これより大きいと指数表記にする

		// ******************************************************************
		// 文字列解析で補助単位として認識する文字
		// ------------------------------------------------------------------
		public static string SubUnitChars = "pnumkMGT";
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Starts at zero with exponent 0, no unit and three decimals.
		/// </summary>
		public Exp3Value() {
			this.SetValue(0, String.Empty);
		}
		public Exp3Value(double value, string unit_string, int keta = KETA_DEFAULT){
			this.SetValue(value, unit_string, keta);
		}

		// ******************************************************************
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="original">コピー元</param>
		// ------------------------------------------------------------------
		public Exp3Value(Exp3Value original){
			// The copy goes through GetValue, so it is renormalized and its display exponent is
			// reset rather than copied. A null original gives 1 with no unit.
			if(original != null)SetValue(original.GetValue(), original.m_UnitString, original.m_Keta);
			else SetValue(1, String.Empty);
		}
		#endregion

		#region 補助単位・指数変換テーブル
		/// <summary>
		/// "k" gives 3 and "u" gives -6; any other string, including empty, gives 0.
		/// </summary>
		public static int SubUnit2Exp(string sub_unit) {

			int ret = 0;
			switch(sub_unit) {
			case "y": ret = -24; break;
			case "z": ret = -21; break;
			case "a": ret = -18; break;
			case "f": ret = -15; break;
			case "p": ret = -12; break;
			case "n": ret = -9; break;
			case "u": ret = -6; break;
			case "m": ret = -3; break;
			case "k": ret = +3; break;
			case "M": ret = +6; break;
			case "G": ret = +9; break;
			case "T": ret = +12; break;
			case "P": ret = +15; break;
			case "E": ret = +18; break;
			case "Z": ret = +21; break;
			case "Y": ret = EXP_LIMIT; break;
			default : ret = 0; break;
			}
			return ret;
		}
		/// <summary>
		/// Exponents that are not prefix multiples, including 0, give a single space, so
		/// GetValueStringEng output for plain values ends with a space.
		/// </summary>
		public static string Exp2SubUnit(int exp) {
			string ret = String.Empty;
			switch(exp) {
			case -24: ret = "y"; break;
			case -21: ret = "z"; break;
			case -18: ret = "a"; break;
			case -15: ret = "f"; break;
			case -12: ret = "p"; break;
			case -9: ret = "n"; break;
			case -6: ret = "u"; break;
			case -3: ret = "m"; break;
			case +3: ret = "k"; break;
			case +6: ret = "M"; break;
			case +9: ret = "G"; break;
			case +12: ret = "T"; break;
			case +15: ret = "P"; break;
			case +18: ret = "E"; break;
			case +21: ret = "Z"; break;
			case +24: ret = "Y"; break;
			default : ret = " "; break;
			}
			return ret;
		}
		#endregion

		#region 値の参照・設定
		/// <summary>
		/// For example, 12345 becomes 12.345 with exponent 3, and -0.00042 becomes -420 with
		/// exponent -6. The signed copy is scaled alongside the absolute one so the sign is kept.
		/// Zero and NaN skip both loops and keep exponent 0.
		/// </summary>
		public void SetValue(double value, string unit_string, int keta = KETA_DEFAULT){
			double a_dec5 = Math.Abs(value);
			double v_dec5 = value;
			int a_exp = 0;

			try{
				// Infinity is left unscaled because dividing it by 1000 never brings it below
				// 1000.
				if(!double.IsInfinity(a_dec5)) {
					if(a_dec5 >= 1000) {
						while(a_dec5>=1000) {
							a_exp += 3;
							a_dec5 /= 1000;
							v_dec5 /= 1000;
						}
					}
					else if(a_dec5 != 0 && a_dec5 < 1) {
						while(a_dec5<1) {
							a_exp -= 3;
							a_dec5 *= 1000;
							v_dec5 *= 1000;
						}
					}
				}

				m_Mantissa = v_dec5;
				m_ExpFix = a_exp;
				m_ExpDisp = this.m_ExpFix;
				m_Keta = keta;
				m_UnitString = unit_string;
			}catch(Exception e){
                Console.WriteLine("Exp3Value.SetValue: {0} <- {1},{2}", e.Message, value.ToString("0.###E-000"), unit_string);
			}
		}
		// ******************************************************************
		/// <summary>
		/// 値を数字として扱えないように、Mantissaをnanに、指数を0にしたオブジェクトにする
		/// </summary>
		// ------------------------------------------------------------------
		public void Reset(){
			m_Mantissa = double.NaN;
			m_ExpFix = 0;
			m_ExpDisp = m_ExpFix;
			m_Keta = KETA_DEFAULT;
			m_UnitString = String.Empty;
		}
		/// <summary>
		/// Parses text such as "12.34mV". The last digit '4' is at index 4, so 'm' at index 5 is
		/// the prefix and "V" is the unit. The result is mantissa 12.34, m_ExpFix -3 and m_Keta 2.
		/// Returns false only for null or a caught exception; text with no digit returns true with
		/// a NaN mantissa.
		/// </summary>
		public bool SetValue(string value_string_with_unit) {
			string sub_unit = String.Empty;
			string unit_string = String.Empty;
			double temp;
			bool result = false;
			int mantissa_pos = -1;
			int last_mantissa_num_pos = -1;
			int sub_unit_pos = -1;
			int unit_pos = -1;
			int keta = KETA_DEFAULT;

			try {
				// Reset runs first so any field the parse does not set stays NaN, 0 or empty.
				Reset();

				if(!string.IsNullOrEmpty(value_string_with_unit)) {
					int t;
					// Signed integers, with spaces removed, go through SetValue(double) and are
					// normalized: "1 200" becomes 1.2 with exponent 3.
					bool b_int_only = int.TryParse(value_string_with_unit.Replace(" ", ""), out t); // 符号付整数のみのとき
					if(b_int_only == true) { //「.」 を含まないとき
						SetValue((double)t, String.Empty, KETA_DEFAULT);
						return true;
					}
				} else if(value_string_with_unit == null) {
					return false;
				}

				// str変数の中身を一文字ずつ最後から先頭へサーチ
				// 最後の数字・Disp文字・単位文字を含む文字列があるかサーチ
				int index;
				for(index = value_string_with_unit.Length-1; index>=0; index--) {
					if("0123456789.".IndexOf(value_string_with_unit[index]) >= 0) {
						last_mantissa_num_pos = index;
						unit_pos = index + 1;
						break;
					}
				}
				// ↓sub_unitを認識するように措置
				if(index >= 0) {
					// Only the single character right after the last digit is tested, so "5 mV"
					// gives no prefix and the unit " mV".
					if((index + 1) < value_string_with_unit.Length) {
						if(SubUnitChars.IndexOf(value_string_with_unit[index + 1]) >= 0) {
							sub_unit_pos = index + 1;
							unit_pos = sub_unit_pos + 1;
						}
					}
				}
				// ↑sub_unitを認識するように措置

				while(index >= 0) {
					if(value_string_with_unit[index] == '.') { mantissa_pos = index; break; }
					index--;
				}

				// 小数点以下の桁数を調べる
				if(mantissa_pos >= 0) {
					keta = 0;
					while((mantissa_pos + keta + 1) < value_string_with_unit.Length && ("0123456789").IndexOf(value_string_with_unit[mantissa_pos + keta + 1]) >= 0) {
						keta++;
						if(value_string_with_unit.Length <= (mantissa_pos + keta + 1)) {
							break;
						}
					}
				}

				// This stays NaN when there is no digit or the mantissa text fails to parse. With
				// AllowExponent, "1e3V" parses as 1000 with the unit "V".
				m_Mantissa = double.NaN;
				// Position 0 is included, so a single-digit string such as "5V" is parsed.
				if(last_mantissa_num_pos >= 0) {
					//Mantissaの数値に変換する
					if(NumStringUtility.TryParseDoubleByInvariantCulture(value_string_with_unit.Substring(0, last_mantissa_num_pos + 1).Replace(" ",""),out temp
					, NumberStyles.AllowLeadingWhite|NumberStyles.AllowTrailingWhite|NumberStyles.AllowLeadingSign|NumberStyles.AllowDecimalPoint|NumberStyles.AllowThousands|NumberStyles.AllowExponent)) {
						m_Mantissa = temp;
					}
				}
				// The prefix sets the exponent but the mantissa stays as parsed: "2k" keeps 2 with
				// exponent 3.
				if(sub_unit_pos > 0) {
					unit_string += value_string_with_unit[sub_unit_pos];
					m_ExpFix = SubUnit2Exp(unit_string);
					m_ExpDisp = m_ExpFix;
				}
				if(unit_pos > 0) {
					m_UnitString = value_string_with_unit.Substring(unit_pos);
				}
				m_Keta = 0;
				if(mantissa_pos >= 0) {
					// Counts the digits between the point and the last digit: "1.500" gives 3 and
					// "2." gives 0.
					m_Keta = last_mantissa_num_pos - mantissa_pos ;
				}
				result = true;

			} catch(Exception e) {
                Console.WriteLine("Exp3Value.SetValue: {0} <- {1}", e.Message, value_string_with_unit);
			}

			return result;
		}

		/// <summary>
		/// With sub_unit_value true, m_ExpDisp is subtracted first, so equal exponents return the
		/// bare mantissa. For mantissa 12.34 and exponent -3 this gives 0.01234, or 12.34 with
		/// sub_unit_value.
		/// </summary>
		public double GetValue(bool sub_unit_value = false) {
			double value = double.NaN;
			if(m_Mantissa != double.NaN){
				int exp_value = m_ExpFix;
				if(sub_unit_value) exp_value -= m_ExpDisp;
				value = m_Mantissa * Math.Pow(10, exp_value);
			}
			return value;
		}
		#endregion

		/// <summary>
		/// Builds the format "##0." plus m_Keta zeros, followed by a signed two-digit exponent:
		/// mantissa 12.345, exponent 3 and m_Keta 3 give "12.345E+03". If m_ExpDisp differs,
		/// mantissa 1.5 with m_ExpFix 6 and m_ExpDisp 3 prints "1500.000E+03".
		/// </summary>
		public string ToExp3String(bool add_unit_string = false) {
			string format_string = String.Empty;
			for(int i = 0; i < m_Keta; i++) {
				format_string += "0";
			}
			string format = "{0:##0." + format_string + "}E{1:+00;-00}";
			string result;

			// double型の値を文字列に変換
			if(double.IsNaN(m_Mantissa) || double.IsInfinity(m_Mantissa)) {
				result = CMeasItem.DATA_NONE_STRING_APP; // NaNのときは文字列として認識できない
			}
			else if(m_ExpFix == m_ExpDisp) {
				result = string.Format(format, m_Mantissa, m_ExpFix);
			}
			else {
				double v = m_Mantissa * Math.Pow(10, m_ExpFix - m_ExpDisp);
				if(Math.Abs(Math.Log10(v))< (KETA_DEFAULT+3)) {
					result = string.Format(format, v, m_ExpDisp);
				} else {
					result = string.Format(format, v, m_ExpDisp);
				}
			}

			// The unit follows the exponent digits directly, without a space.
			if(add_unit_string) {
				result += m_UnitString;
			}
			return result;
		}

		/// <summary>
		/// Uses fixed-point in the current culture on the full value; 12.34 with exponent -3 and
		/// keta 4 gives "0.0123".
		/// </summary>
		public string GetValueString(int keta = -1) {
			if(keta<0) {
				keta = this.m_Keta;
			}
			double value = this.GetValue();
			string s = "F" + keta.ToString();
			return (value.ToString(s));
		}

		/// <summary>
		/// 表示桁数を指定して見た目の文字列に変換する
		/// </summary>
		/// <param name="force_invariant_culture">trueのときInvariantCultureで変換する</param>
		public string GetValueStringEng(bool force_invariant_culture) {
			return GetValueStringEng(-1, force_invariant_culture);
		}

		/// <summary>
		/// 表示桁数を指定して見た目の文字列に変換する
		/// 指定しない場合：m_Keta
		/// </summary>
		/// <param name="keta">表示桁数</param>
		/// <param name="force_invariant_culture">trueのときInvariantCultureで変換する</param>
		public string GetValueStringEng(int keta = -1, bool force_invariant_culture=false) {
			// A negative keta selects m_Keta. Mantissa 1.5 with both exponents 3 and keta 1 gives
			// "1.5k".
			if(keta<0) {
				keta = this.m_Keta;
			}
			string sub_unit = Exp3Value.Exp2SubUnit(m_ExpDisp);
			bool b_sub_unit = true;
			double value = this.GetValue(b_sub_unit);
			if(double.IsInfinity(value)) {
				sub_unit = String.Empty;
			}
			CultureInfo ctinfo = force_invariant_culture ? CultureInfo.InvariantCulture : System.Globalization.CultureInfo.CurrentCulture;
			string s = "F" + keta.ToString();
			string result = value.ToString(s,ctinfo) + sub_unit;

			// NaN gives "---", and exponents above EXP_LIMIT give exponent form without the unit.
			if(double.IsNaN(value)) {
				result = "---";
			} else if(m_ExpDisp > EXP_LIMIT){
				result = this.ToExp3String(false); // 表示すると補助単位だけでなく単位も表示してしまうので文字列を作るだけ
			}
			return result;
		}

		#region operator
		/// <summary>
		/// The sum of the full values is divided by 10^(larger m_ExpFix), the constructor
		/// normalizes it, and that exponent is added back. For example, 1.5k + 250 gives 1750, then
		/// 1.75 with exponent 3. The unit is kept only when both units match. A null argument is
		/// caught and yields NaN.
		/// </summary>
		public static Exp3Value operator +(Exp3Value arg1, Exp3Value arg2) {
			double result_value = double.NaN;
			string result_unit = String.Empty;
			int max_keta = 0;
			int exp_fix_result = 0;
			try{
				result_value = arg1.GetValue()+arg2.GetValue();
				result_unit = String.Empty;
				if(arg1.m_UnitString == arg2.m_UnitString) result_unit = arg1.m_UnitString;
				max_keta = Math.Min(arg1.m_Keta, arg2.m_Keta);
				exp_fix_result = Math.Max(arg1.m_ExpFix, arg2.m_ExpFix);
				result_value /= Math.Pow(10.0, exp_fix_result);
			}catch(Exception e){
                Console.WriteLine("Exp3Value.ope(+):" + e.Message + "\n" + e.TargetSite);
			}
			Exp3Value result = new Exp3Value(result_value, result_unit, max_keta);
			result.m_ExpFix += exp_fix_result;
			result.m_ExpDisp = result.m_ExpFix;

			return result;
		}
		/// <summary>
		/// Unlike +, a smaller decimal count of 0 falls back to the larger one. On a caught
		/// exception, arg1 itself is returned.
		/// </summary>
		public static Exp3Value operator -(Exp3Value arg1, Exp3Value arg2) {
			string result_unit = String.Empty;
			int max_keta = 0;
			int exp_fix_result = 0;
			Exp3Value result = arg1;
			try {
				double result_value = arg1.GetValue() - arg2.GetValue();
				result_unit = String.Empty;
				if(arg1.m_UnitString == arg2.m_UnitString) result_unit = arg1.m_UnitString;
				max_keta = Math.Min(arg1.m_Keta, arg2.m_Keta);  // 表示桁数はあわせる
				if(max_keta==0 )max_keta = Math.Max(arg1.m_Keta, arg2.m_Keta );
				exp_fix_result = Math.Max(arg1.m_ExpFix, arg2.m_ExpFix);
				result = new Exp3Value(result_value / Math.Pow(10.0, exp_fix_result), result_unit, max_keta);
				result.m_ExpFix += exp_fix_result;
				result.m_ExpDisp = result.m_ExpFix;
			}catch(Exception e){
				Console.WriteLine("Exp3Value.ope(-):" + e.Message + "\n" + e.TargetSite);
			}
			return result;
		}
		/// <summary>
		/// Mantissas are multiplied and exponents added, and units are concatenated ("V" and "A"
		/// give "VA"). For example, 20k × 300m gives 6000 with exponent 0, which the constructor
		/// renormalizes to 6 with exponent 3.
		/// </summary>
		public static Exp3Value operator *(Exp3Value arg1, Exp3Value arg2) {
			double result_mantissa = double.NaN;
			string result_unit = String.Empty;
			int max_keta = 0;
			int exp_fix_result = 0;

			try{
				result_mantissa = arg1.m_Mantissa * arg2.m_Mantissa;
				result_unit = arg1.m_UnitString + arg2.m_UnitString;
				max_keta = Math.Min(arg1.m_Keta, arg2.m_Keta); // 表示桁数はあわせる
				if(max_keta==0) max_keta = Math.Max(arg1.m_Keta, arg2.m_Keta);
				exp_fix_result = arg1.m_ExpFix + arg2.m_ExpFix;
			}catch(Exception e){
				Console.WriteLine("Exp3Value.ope(*):" + e.Message + "\n" + e.TargetSite);
			}
			Exp3Value result = new Exp3Value(result_mantissa, result_unit, max_keta);
			result.m_ExpFix += exp_fix_result;
			result.m_ExpDisp = result.m_ExpFix;
			return result;
		}
		/// <summary>
		/// Equal units cancel to empty; otherwise they are joined as "a/b". Returns null when the
		/// divisor mantissa is NaN or the quotient is NaN or infinite, as with a zero divisor.
		/// </summary>
		public static Exp3Value operator /(Exp3Value arg1, Exp3Value arg2) {
			double result_mantissa = double.NaN;
			string result_unit = String.Empty;
			int max_keta = 0;
			int exp_fix_result = 0;

			try{
				if(!double.IsNaN(arg2.m_Mantissa)) {
					result_mantissa = arg1.m_Mantissa / arg2.m_Mantissa;
					if((arg1.m_UnitString) != (arg2.m_UnitString))
						result_unit = arg1.m_UnitString + "/" + arg2.m_UnitString;
					max_keta = Math.Min(arg1.m_Keta, arg2.m_Keta); // 表示桁数はあわせる
					if(max_keta == 0) max_keta = Math.Max(arg1.m_Keta, arg2.m_Keta); ;
					exp_fix_result = arg1.m_ExpFix - arg2.m_ExpFix;
				}
			}catch(Exception e){
				Console.WriteLine("Exp3Value.ope(/):" + e.Message + "\n" + e.TargetSite);
			}
			Exp3Value result = null;

			if(!double.IsNaN(result_mantissa) && !double.IsInfinity(result_mantissa)){
				result = new Exp3Value(result_mantissa, result_unit, max_keta);
				result.m_ExpFix += exp_fix_result;
				result.m_ExpDisp = result.m_ExpFix;
			}
			return result;
		}
		#endregion
	}
}

using System.Globalization;

namespace EvnoVia
{
	/// <summary>
	/// 通信に使用する設定データを保持する
	/// </summary>
	public class CSettingValue
	{
		#region Variables
		/// <summary>
		/// Holds the value in the form sent over communication. Label falls back to it.
		/// </summary>
		public virtual string Value { get; set; }
		/// <summary>
		/// 表示用文字列
		/// </summary>
		protected string m_Label;
        /// <summary>
        /// 10進数
        /// </summary>
        public decimal m_ValueDecimal;
		#endregion

		#region Propaty
		/// <summary>
		/// 値
		/// </summary>
		public decimal DecimalValue
		{
			get { return this.m_ValueDecimal; }
		}
		/// <summary>
		/// 表示用文字列
		/// </summary>
		public string Label
		{
            // When no separate label was given, the display text is the raw value.
            get { return this.m_Label ?? this.Value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CSettingValue()
		{
		}

        public CSettingValue(string value, string label = null)
        {
            this.Value = value;
            this.m_Label = label;
        }

        /// <summary>
        /// 文字列化に時間のかかる10進数のキャッシュに使うIF
        /// </summary>
        /// <param name="value">数値</param>
        /// <param name="label">string Labelとして使われる文字列</param>
        /// <param name="decimal_string_format">10進数からstringに変換されたvalueが使用されるときのフォーマット</param>
        public CSettingValue(decimal value, string label = null, string decimal_string_format = "F")
        {
            // Invariant culture keeps the decimal separator as "." no matter what the system
            // locale is. With the default "F" format, 1.5m becomes "1.50".
            this.Value = value.ToString(decimal_string_format, CultureInfo.InvariantCulture);
            this.m_Label = label;
            this.m_ValueDecimal = value;
        }

        /// <summary>
        /// セッティングアイテムから設定値を登録
        /// </summary>
        /// <param name="value_string">設定値</param>
        public virtual void SetValue(string value_string)
        {
            // Only Value is updated. m_ValueDecimal keeps whatever it held before, so DecimalValue
            // can differ from Value after this call.
            this.Value = value_string;
        }
        #endregion
    }
}

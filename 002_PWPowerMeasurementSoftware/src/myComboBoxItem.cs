namespace PW_PowerMeasurementSoftware
{
	/// <summary>
	/// 電源設定の地域コンボボックス項目：地域名と、その定格電圧・周波数
	/// </summary>
	public class myComboBoxItem
	{
		public myComboBoxItem(string region, string voltage, string freq)
		{
			Region = region;
			Voltage = voltage;
			Freq = freq;
		}

		public string Region { get; private set; }
		public string Voltage { get; private set; }
		public string Freq { get; private set; }

		/// <summary>コンボボックスには地域名を表示する</summary>
		public override string ToString()
		{
			return Region;
		}
	}
}

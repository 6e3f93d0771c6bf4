using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// VT ratio inputs for each channel. The product of VT and CT on a channel is capped at
	/// 1,000,000.
	/// </summary>
	public class CSettingVT_Pw6001 : CSettingNumUD
	{
		private decimal[] m_decVTRatio;

		#region Constructor
		public CSettingVT_Pw6001(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
			: base(disp_label, query, query_long, (decimal)(initial_value), sub_index_string, attr)
		{
			// The last accepted ratio per channel starts at 1 and is used to roll back a rejected
			// change.
			this.m_decVTRatio = new decimal[this.m_Controls.Length];
			for (int i = 0; i < this.m_Controls.Length; i++)
			{
				((NumericUpDown)this.m_Controls[i]).ValueChanged += new EventHandler(this.numud_ValueChanged);
				((NumericUpDown)this.m_Controls[i]).Tag = i;
				this.m_decVTRatio[i] = 1;
			}
		}
		#endregion

		#region Protected Method (Override)
		protected override void SetInfoCode()
		{
			this.m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.VT_KETA;
			this.m_MaxCode  = CCommTarget.DECIMAL_INFO_CODE.VT_MAX;
			this.m_MinCode  = CCommTarget.DECIMAL_INFO_CODE.VT_MIN;
		}
		#endregion

		#region Private Method
		private void numud_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown numud = (NumericUpDown)sender;
			decimal dtemp = numud.Value;
			int chnum = (int)numud.Tag;
			CSettingCT_Pw6001 ctItem = GetCT_Pw6001Control();
			decimal mulCTRatio = (ctItem != null) ? ((NumericUpDown)ctItem.m_Controls[chnum]).Value : 1;

			// Example: with CT at 1000, a VT of 1000 is accepted, but 1001 would make the product
			// exceed 1,000,000 and is rejected.
			if ( (dtemp * mulCTRatio) <= (decimal)(1000000) )
			{
				SetNumUD_Keta(numud);
				this.m_decVTRatio[chnum] = dtemp;
			}
			else
			{
				//変更を抑制
				numud.Value = this.m_decVTRatio[chnum];
			}
		}
		/// <summary>
		/// Finds the CT item by type name in setting group 1. It returns null if none is found, and
		/// the caller then checks the VT value alone.
		/// </summary>
		private CSettingCT_Pw6001 GetCT_Pw6001Control()
		{
			try
			{
				CPw6001 bikoStatus = (CPw6001)this.m_CommTarget;
				if (bikoStatus != null)
				{
					CSettingItems spl1 = bikoStatus.m_SettingItems[1];
					if (spl1.m_Items != null)
					{
						int items = spl1.m_Items.GetLength(0);
						for (int i = 0; i < items; i++)
						{
							if (spl1.m_Items[i].GetType().Name == "CSettingCT_Pw6001")
							{
								CSettingCT_Pw6001 spli = (CSettingCT_Pw6001)spl1.m_Items[i];
								if (spli != null)
								{
									return (spli);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("CSettingVT_Pw6001.GetCT_Pw6001Control():" + ex.Message + "\n" + ex.TargetSite);
			}
			return null;
		}
		#endregion
	}
}

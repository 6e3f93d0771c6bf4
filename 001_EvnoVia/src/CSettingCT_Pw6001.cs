using System;
using System.Windows.Forms;

namespace EvnoVia
{
	/// <summary>
	/// CT ratio inputs for each channel. Like the VT inputs, the product of VT and CT on a channel
	/// is capped at 1,000,000.
	/// </summary>
	public class CSettingCT_Pw6001 : CSettingNumUD
	{
		private decimal[] m_decCTRatio;

		#region Constructor
		public CSettingCT_Pw6001(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE)
			: base(disp_label, query, query_long, (decimal)(initial_value), sub_index_string, attr)
		{
			// The last accepted ratio per channel starts at 1 and is used to undo an over-limit
			// change.
			this.m_decCTRatio = new decimal[this.m_Controls.Length];
			for (int i = 0; i < this.m_Controls.Length; i++)
			{
				((NumericUpDown)this.m_Controls[i]).ValueChanged += new EventHandler(this.numud_ValueChanged);
				((NumericUpDown)this.m_Controls[i]).Tag = i;
				this.m_decCTRatio[i] = 1;
			}
		}
		#endregion

		#region Protected Method (Override)
		protected override void SetInfoCode()
		{
			this.m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.CT_KETA;
			this.m_MaxCode  = CCommTarget.DECIMAL_INFO_CODE.CT_MAX;
			this.m_MinCode  = CCommTarget.DECIMAL_INFO_CODE.CT_MIN;
		}
		#endregion

		#region Private Method
		private void numud_ValueChanged(object sender, EventArgs e)
		{
			NumericUpDown numud = (NumericUpDown)sender;
			decimal dtemp = numud.Value;
			int chnum = (int)numud.Tag;
			decimal mulVTRatio ;
			CSettingVT_Pw6001 vtItem = GetVT_Pw6001Control();
			mulVTRatio = (vtItem != null) ? ((NumericUpDown)vtItem.m_Controls[chnum]).Value : 1;

			// Example: with VT at 500, a CT of 2000 is accepted, while 2001 pushes the product
			// past 1,000,000 and is reverted.
			if ( (dtemp * mulVTRatio) <= (decimal)(1000000) )
			{
				SetNumUD_Keta(numud);
				this.m_decCTRatio[chnum] = dtemp;
			}
			else
			{
				//変更を抑制
				numud.Value = this.m_decCTRatio[chnum];
			}
		}
		/// <summary>
		/// Finds the VT item by type name in setting group 1. It returns null if none exists, and
		/// the handler then checks the CT value alone.
		/// </summary>
		private CSettingVT_Pw6001 GetVT_Pw6001Control()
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
							if (spl1.m_Items[i].GetType().Name == "CSettingVT_Pw6001")
							{
								CSettingVT_Pw6001 spli = (CSettingVT_Pw6001)spl1.m_Items[i];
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
				Console.WriteLine("CSettingCT_Pw6001.GetVT_Pw6001Control():" + ex.Message + "\n" + ex.TargetSite);
			}
			return null;
		}
		#endregion
	}
}

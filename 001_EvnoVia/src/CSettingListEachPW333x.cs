/*
 * Setting list items for a PW333x-family instrument. The display update rate item offers 50, 100
 * and 200 ms, and shows its control and label only when the connected device reports the fast
 * display update special mode. The hold state item turns the peak button into a MAX/MIN toggle and
 * opens the connection for the call when needed. It then writes the resulting state back into its
 * text box.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace EvnoVia {
	public class CSettingDispUpdateRatePw3336 : CSettingListItem {
		/// <summary>
		/// Prepended to each choice's display text, so a list entry shows as this padding followed
		/// by 50ms.
		/// </summary>
		private const string list_padding = "              ";	//14SPの文字幅がベスト
		public CSettingDispUpdateRatePw3336(	// 表示更新間隔
			string disp_label)
			: base(disp_label, ":RESP", ":RESPONSE",
				new ArrayList() {	// 小数点後の表示は、正確ではないから消してしまう
                    new CSettingValue("50ms", list_padding + "50ms"),
					new CSettingValue("100ms", list_padding + "100ms"),
                    new CSettingValue("200ms", list_padding + "200ms"),
				}, "200ms", null, ATTRIUTE.ALWAYS_ENABLE, "F") {
		}
		/// <summary>
		/// After the base update, hides the control and label unless the device's special mode
		/// includes FAST_DISP_UPDATE_ENABLE. The target is cast directly to CPw3337, so a target of
		/// another type throws here.
		/// </summary>
		public override bool SetValue(int sub_index_x, int sub_index_y, string[] setting_strings, bool control_enalbe = true) {
			bool ret = base.SetValue(sub_index_x, sub_index_y, setting_strings, control_enalbe);
			if (m_CommTarget != null) {
				CPw3337 pw3337 = (CPw3337)m_CommTarget;
				Control control = m_Controls[0];
				if (pw3337 != null) {
					bool vis = ((CPw3337.SP_MODE)pw3337.SpecialMode).HasFlag(CPw3337.SP_MODE.FAST_DISP_UPDATE_ENABLE);
					if (control != null)
						control.Visible = vis;
					if (m_Label != null) {
						m_Label.Visible = vis;
					}
				}
			}
			return ret;
		}
	}
	public class CSettingHoldStatePW333x : CSettingHoldState {
		public CSettingHoldStatePW333x(string disp_label, string query = null, string query_long = null, ArrayList setting_list = null, string initial_value = null,
										string[][] sub_index_string = null, ATTRIUTE attr = ATTRIUTE.NONE)
			: base(disp_label, query, query_long, setting_list, initial_value, sub_index_string, attr) {
		}

		/// <summary>
		/// A box showing MAX requests MIN, and anything else requests MAX. A closed connection is
		/// opened for this call and closed again after the refresh; one already open is left open.
		/// The state is sent only if the connection is open, but the text is refreshed from
		/// HoldState either way.
		/// </summary>
		protected override void peak_button_Click(object sender, EventArgs e) {
			if (m_CommTarget != null) {
				bool ccChanged = m_CommTarget.m_Opened;
				CCommTarget.HOLD_STATE hold_state = CCommTarget.HOLD_STATE.MAX;

				if ((m_Controls[0] as TextBox).Text == "MAX") {		// PW3336/7のPEAKという設定項目は無いので「MAX」か「MIN」にして設定
					hold_state = CCommTarget.HOLD_STATE.MIN;
				}

				if (!ccChanged) {
					m_CommTarget.Open();
				}
				if (m_CommTarget.m_Opened) {
					m_CommTarget.SetHoldState(hold_state);
				}

				UpdateControl(m_CommTarget.HoldState);

				if (!ccChanged) {
					m_CommTarget.Close();
				}
			}
		}

		/// <summary>
		/// Writes the state name into the first control's text box, or empty for an unlisted state,
		/// then has the target refresh its setting controls. Errors are logged and the result is
		/// still true.
		/// </summary>
		protected override bool UpdateControl(CCommTarget.HOLD_STATE hold_state) {
			bool ret = true;

			try {
				TextBox tbx = (m_Controls[0] as TextBox);
				string label_string = string.Empty;
				switch (hold_state) {
					case CCommTarget.HOLD_STATE.OFF:
						label_string = "OFF";
						break;
					case CCommTarget.HOLD_STATE.ON:
						label_string = "ON";
						break;
					case CCommTarget.HOLD_STATE.PEAK:
						label_string = "PEAK";
						break;
					case CCommTarget.HOLD_STATE.MAX:
						label_string = "MAX";
						break;
					case CCommTarget.HOLD_STATE.MIN:
						label_string = "MIN";
						break;
				}

				tbx.Text = label_string;
				if (m_CommTarget != null)
					m_CommTarget.UpdateSettingControls();
			}
			catch (Exception e) {
				Console.WriteLine("CSettingHoldStatePW333x.SetValue():" + e.Message + "\n" + e.TargetSite?.ToString());
			}

			return ret;
		}
	}
}

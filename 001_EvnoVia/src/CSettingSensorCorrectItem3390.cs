/*
 * Groups three per-channel settings for current-sensor phase correction: an OFF/ON switch, plus
 * the correction frequency and angle that depend on it. The static CreateSettingItems builds the
 * items. The constructor recovers them from m_SettingItems by position and hooks each channel's
 * combo box. The dependent controls are refreshed whenever a switch changes, or when UpdateControl
 * runs and its first result is true. On each refresh, the frequency and angle controls of the
 * affected channels are enabled only when that channel's switch reads "ON".
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
	public class CSettingSensorCorrectItem3390 : CSettingMultiRowItem
	{
		bool[] m_UsePhaseCorrect = null;
		/// <summary>
		/// Returns false when the array has not been created.
		/// </summary>
		internal bool IsUsePhaseCorrect(int ch) { bool use_phase_correct = false; if (m_UsePhaseCorrect != null) { use_phase_correct = m_UsePhaseCorrect[ch]; } return use_phase_correct; }
		CSettingListItem m_PhaseCorrectSetting = null;
		CSettingNumUD m_CorrectFreqSetting = null;
		CSettingNumUD m_CorrectAngleSetting = null;

		private string m_ListPaddingString = string.Empty;
		public CSettingSensorCorrectItem3390(string disp_label, string query = null, string query_long = null, string[][] sub_index_string = null,
			ATTRIUTE attr = ATTRIUTE.NONE, string list_padding = null) : base(disp_label, CreateSettingItems(query, query_long, sub_index_string, list_padding, attr), attr)
		{
			m_ListPaddingString = list_padding;

			m_UsePhaseCorrect = new bool[IncludeNumX];
			for (int i = 0; i < IncludeNumX; i++) {
				m_UsePhaseCorrect[i] = false;
			}

			int index = 0;
			// These casts depend on the order used in CreateSettingItems: switch, frequency,
			// angle.
			m_PhaseCorrectSetting = (CSettingListItem)m_SettingItems[index++];
			m_CorrectFreqSetting = (CSettingNumUD)m_SettingItems[index++];
			m_CorrectAngleSetting = (CSettingNumUD)m_SettingItems[index++];

			for (int i = 0; i < IncludeNumX; i++) {
				// A channel without a created combo box gets no handler.
				ComboBox phase_correct_combobox = (ComboBox)m_PhaseCorrectSetting.GetSettingControl(i);
				if (phase_correct_combobox != null) {
					phase_correct_combobox.SelectedIndexChanged += phase_correct_cmbbx_SelectedIndexChanged;
				}
			}
		}
		void phase_correct_cmbbx_SelectedIndexChanged(object sender, EventArgs e)
		{
			int row = 0;
			ComboBox phase_correct_combobox = (ComboBox)sender;
			if (m_TableLayoutPanel != null) {
				// The channel index is the control's table column minus one, so column 2 gives
				// channel 1. Without a table panel, channel 0 is updated.
				row = m_TableLayoutPanel.GetPositionFromControl(phase_correct_combobox).Column - 1;
			}

			UpdatePhaseCorrectFreqAndAngle(row);
		}

		static CSettingItem[] CreateSettingItems(string query = null, string query_long = null, string[][] sub_index_string = null
			, string list_padding = "", ATTRIUTE attr = ATTRIUTE.NONE)
		{
			CSettingItem[] setting_items = new CSettingItem[3];
			int index = 0;
			#region 入力CHセンサ補正
			// Only this switch uses the caller's queries and attributes. The frequency and angle
			// items use fixed per-channel queries with CH_DATA.
			CSettingListItem correct_setting = new CSettingListItem(Properties.Resources.STR_PHASE_CORRECT, query, query_long, new System.Collections.ArrayList(){
				new CSettingValue("OFF", list_padding + "OFF"),
				new CSettingValue("ON", list_padding + "ON"),
			},  null, sub_index_string, attr, "F");
			setting_items[index++] = correct_setting;

			// Frequency in kHz from 0.001 to 999.999 in 0.001 steps, with three decimals. The
			// angle below runs from -90 to 90 degrees in 0.01 steps, with two decimals.
			CSettingNumUD correct_freq_setting = new CSettingNumUD(Properties.Resources.STR_FREQ + "(kHz)", ":CURR{0}:FREQ", ":CURRENT{0}:FREQUENCY",
				1M, sub_index_string, new CSettingNumUD.NUM_UD_RANGE(0.001M, 999.999M, 0.001M, 3),
				ATTRIUTE.CH_DATA
			);
			setting_items[index++] = correct_freq_setting;

			CSettingNumUD correct_angle_setting = new CSettingNumUD(Properties.Resources.STR_ANGLE + "(°)", ":CURR{0}:DEGR", ":CURRENT{0}:DEGREE",
				1M, sub_index_string, new CSettingNumUD.NUM_UD_RANGE(-90, 90, 0.01M, 2),
				ATTRIUTE.CH_DATA
			);
			setting_items[index++] = correct_angle_setting;
			#endregion //入力CHセンサ補正

			return setting_items;
		}
		private void UpdatePhaseCorrectFreqAndAngle(bool[] ch_enables)
		{
			// Only channels flagged true in ch_enables are refreshed, so ch_enables must hold at
			// least IncludeNumX entries.
			for (int i = 0; i < IncludeNumX; i++) {
				if (ch_enables[i]) {
					UpdatePhaseCorrectFreqAndAngle(i);
				}
			}
		}
		private void UpdatePhaseCorrectFreqAndAngle(int ch)
		{
			bool phase_correct = false;
			if (m_PhaseCorrectSetting != null) {
				// Any value other than "ON", including a missing switch setting, disables both
				// dependent controls.
				phase_correct = m_PhaseCorrectSetting.GetSettingString(ch) == "ON";
			}

			if (m_CorrectFreqSetting != null) {
				Control setting_control = (Control)m_CorrectFreqSetting.GetSettingControl(ch);
				if (setting_control != null) {
					setting_control.Enabled = phase_correct;
				}
			}
			if (m_CorrectAngleSetting != null) {
				Control setting_control = (Control)m_CorrectAngleSetting.GetSettingControl(ch);
				if (setting_control != null) {
					setting_control.Enabled = phase_correct;
				}
			}
		}
		public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] presetting_enables = null)
		{
			bool[] ret = base.UpdateControl(control_enable_req, ch_enables, presetting_enables);

			// Reapplies the switch dependency after the base has set the enable states. This keeps
			// frequency and angle disabled wherever correction is off.
			if (ret[0]) {
				UpdatePhaseCorrectFreqAndAngle(ch_enables);
			}

			return ret;
		}

		public override string GetSettingString(int sub_index_x = 0, int sub_index_y = 0)
		{
			string get_str = base.GetSettingString(sub_index_x, sub_index_y);
			return get_str;
		}
	}
}

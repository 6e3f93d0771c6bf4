/*
 * Specializes the 3390 communication target for the PW3390. It adjusts option bits from the model
 * name suffix and adds the current-sensor type and phase-correction settings. It extends the
 * averaging, color, D/A and system setting lists, and replaces the angle and option measurement
 * item lists. The sensor type setting built in CreateSettingItems_Sensor is kept in a field.
 * GetOptInfo refreshes its CT9920 information through that field, and GetCurrentSensorType reads
 * back the configured type for CT9920 channels. Motor phase zero adjustment is offered only when
 * the reported version number is at least 1.2.
 */
using System;
using System.Linq;
using System.Drawing;

namespace EvnoVia
{
	[Serializable]
	public class CPw3390 : C3390
	{
		#region コンストラクタ

		public CPw3390()
		{
			Initialize();
		}
		public CPw3390(CCommTarget original = null) : base(original)
		{
			Initialize(original);
		}

		#endregion // コンストラクタ

		#region メソッド

		/// <summary>
		/// After the base initialization, option bits follow the model name suffix. "-01" clears
		/// PMW_SSR and TORQUE, "-02" clears TORQUE and sets DA_OUTPUT, and "-03" sets DGMM and
		/// TORQUE; any other name leaves them unchanged. Because the test is IndexOf &gt; 0, a
		/// suffix at the very start of the name does not match. DeleteMeasItemList_Option runs only
		/// after the bits are adjusted.
		/// </summary>
		protected override void Initialize(CCommTarget orignal = null)
		{
			base.Initialize(orignal);

			m_SettingTitle = "// PW3390 SettingFile";

			if (m_IdnData.ModelName.IndexOf("-01") > 0) {
				m_OptInfo = m_OptInfo & ~(OPT_INFO.PMW_SSR | OPT_INFO.TORQUE);
			}
			else if (m_IdnData.ModelName.IndexOf("-02") > 0) {
				m_OptInfo = m_OptInfo & ~OPT_INFO.TORQUE;
				m_OptInfo |= OPT_INFO.DA_OUTPUT;
			}
			else if (m_IdnData.ModelName.IndexOf("-03") > 0) {
				m_OptInfo |= (OPT_INFO.DGMM | OPT_INFO.TORQUE);
			}

			DeleteMeasItemList_Option();
		}
		public override OPT_INFO GetOptInfo(string opt_resp)
		{
			// Returns the field m_OptInfo, not the base call's return value.
			base.GetOptInfo(opt_resp);

			// The sensor type setting stays null until CreateSettingItems_Sensor has run.
			if (m_CurrentSensorTypeSetting != null) {
				m_CurrentSensorTypeSetting.UpdateUseCT9920Info(this);
			}

			return m_OptInfo;
		}
		/// <summary>
		/// 電流センサ種別を返す
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		public override string GetCurrentSensorType(int ch = 0)
		{
			// The sensor name from the option response is used as is, unless it contains "CT9920".
			// In that case the channel's value from the sensor type setting replaces it.
			string cur_sensor = m_CurrentSensorFromOpt[ch];
			// CT9920接続時は設定値に合わせる。
			if (cur_sensor.IndexOf("CT9920") >= 0) {
				cur_sensor = m_CurrentSensorTypeSetting.GetSettingString(ch);
			}

			return cur_sensor;
		}
		private bool IsDcOkCurrentSensor(int ch)
		{
			bool is_dc_ok = false;

			CurrentSensorInfo.ACDC_TYPE acdc_type = CurrentSensorInfo.GetAcDcType(GetCurrentSensorType(ch));
			// Both NONE and DC count as DC-capable; any other type gives false.
			if (acdc_type == CurrentSensorInfo.ACDC_TYPE.NONE || acdc_type == CurrentSensorInfo.ACDC_TYPE.DC) {
				is_dc_ok = true;
			}

			return is_dc_ok;
		}

		protected override CSettingItem[] CreateSettingItems_Sensor(System.Collections.ArrayList wiring_setting_list, string list_padding = "")
		{
			// With m_InputChNum = 4, the sub-index strings are "1" to "4" and the labels are "CH1"
			// to "CH4". The single row of sub_index_string feeds both channel-indexed items.
			string[][] sub_index_string = new string[1][];
			sub_index_string[0] = new string[m_InputChNum];
			string[] label = new string[m_InputChNum];
			bool[] is_dc_oks = new bool[m_InputChNum];
			for (int i = 0; i < m_InputChNum; i++) {
				sub_index_string[0][i] = (i + 1).ToString();
				label[i] = "CH" + sub_index_string[0][i];
				is_dc_oks[i] = false;			//未接続時は交流として扱う
			}

			// Kept in a field so GetOptInfo and GetCurrentSensorType can reach it. It is read-only
			// and excluded from defaults.
			m_CurrentSensorTypeSetting = new CSettingSensorInfoItem3390(
					string.Empty, ":CURR{0}:TYPE", ":CURRENT{0}:TYPE", sub_index_string, true,
					CSettingItem.ATTRIUTE.READ_ONLY | CSettingItem.ATTRIUTE.DONT_DEFAULT | CSettingItem.ATTRIUTE.CH_DATA, list_padding);

			// Returned order: channel labels, then the wiring list, then the sensor type, then the
			// per-channel phase-correction group. The wiring list defaults to TYPE1 and is
			// sync-checked and applied in the first step.
			return new CSettingItem[]{
				new CSettingLabelItem(string.Empty, label),
				new CSettingListItem(Properties.Resources.STR_WIRING, ":MODE", ":MODE",
					wiring_setting_list, "TYPE1", null,
					CSettingItem.ATTRIUTE.SYNC_CHECK | CSettingItem.ATTRIUTE.DONT_DEFAULT | CSettingItem.ATTRIUTE.FIRST_STEP, "F"),
				m_CurrentSensorTypeSetting,
				new CSettingSensorCorrectItem3390(string.Empty, ":CURR{0}:CORR", ":CURRENT{0}:CORRECT", sub_index_string, CSettingItem.ATTRIUTE.CH_DATA, list_padding)
			};
		}

		protected override System.Collections.ArrayList CreateAverageSettingItemList(string list_padding = "")
		{
			System.Collections.ArrayList avg_list = base.CreateAverageSettingItemList(list_padding);
			// SLOW2 and SLOW3 are appended after the base averaging choices.
			avg_list.Add(new CSettingValue("SLOW2", list_padding + "SLOW2"));
			avg_list.Add(new CSettingValue("SLOW3", list_padding + "SLOW3"));
			return avg_list;
		}
		protected override System.Collections.ArrayList CreateColorSettingItemList(string list_padding = "")
		{
			System.Collections.ArrayList color_list = base.CreateColorSettingItemList(list_padding);

			int index = 0;
			// Removes only the first entry whose label contains "Mono", then appends COLOR5 at the
			// end.
			while (index < color_list.Count) { //"Mono"は削除する
				if (((CSettingValue)color_list[index]).Label.IndexOf("Mono") >= 0) {
					color_list.RemoveAt(index);
					break;
				}
				index++;
			}
			color_list.Add(new CSettingValue("COLOR5", list_padding + "Color5"));

			return color_list;
		}

		protected override CSettingItem[] CreateSettingItems_Da(System.Collections.ArrayList aout_freq_list, string list_padding = "")
		{
			CSettingItem[] da_setting_items = base.CreateSettingItems_Da(aout_freq_list, list_padding);

			// Base items 0 through include_da_index stay ahead of the two inserted items.
			int include_da_index = 1;

			CSettingItem[] setting_items;
			CSettingListItem aout_range_setting = new CSettingListItem(Properties.Resources.STR_OUTPUT_RANGE, ":AOUT:MON:SCAL", ":AOUT:MONITOR:SCALE",
				new System.Collections.ArrayList(){
					new CSettingValue("1", list_padding + "1V f.s"),
					new CSettingValue("2", list_padding + "2V f.s"),
				}, "2", null, 
				CSettingItem.ATTRIUTE.NONE, "F0"
			);
			CSettingLabelItem dummy_label_setting = new CSettingLabelItem(string.Empty);

			int index = 0;
			int src_index = 0;
			// For example, with 6 base items the result has 8. Base items 0-1 come first, then the
			// blank label at 2 and the output range list at 3. The range list offers 1 or 2 V full
			// scale, default 2. Base items 2-5 follow at 4-7.
			setting_items = new CSettingItem[da_setting_items.GetLength(0) + 2];	//2つ追加する
			System.Array.Copy(da_setting_items, src_index, setting_items, index, include_da_index + 1);
			index += include_da_index + 1;
			src_index += include_da_index + 1;
			setting_items[index++] = dummy_label_setting;
			setting_items[index++] = aout_range_setting;
			System.Array.Copy(da_setting_items, src_index, setting_items, index, da_setting_items.GetLength(0) - src_index);

			return setting_items;
		}
		protected override CSettingItem[] CreateSettingItems_System(string list_padding = "")
		{
			CSettingItem[] items = base.CreateSettingItems_System(list_padding);
			CSettingListItem csv_format_setting = new CSettingListItem(Properties.Resources.STR_CSV_FORMAT, ":SAVE:SEP", ":SAVE:SEPARATOR",
				new System.Collections.ArrayList(){
					new CSettingValue("CSV", list_padding + "CSV"),
					new CSettingValue("SSV", list_padding + "SSV"),
				}, "CSV", null, 
				CSettingItem.ATTRIUTE.NONE, "F"
			);

			// Overwrites slot 13 of the base system list with the CSV/SSV separator choice; the
			// list length does not change.
			int index = 13;

			items[index] = csv_format_setting;

			return items;
		}

		protected override CMeasItem3390[] CreateMeasItemList_Deg()
		{
			CMeasItem3390[] deg_meas_items = base.CreateMeasItemList_Deg();

			// Only the first base angle item is kept, after θU and θI, which use uideg bits 0 and
			// 1.
			return new CMeasItem3390[]{
				new CMeasItem3390DegUI("θU", "°", "HU{0}P", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 0, 1, 1),
				new CMeasItem3390DegUI("θI", "°", "HI{0}P", CMeasItem3390.CH_ATTR.CH_ATTR_CH1_2_3_4, 1, 1, 1),
				deg_meas_items[0]
			};
		}

		protected override MeasItemParam3390 MakeMaesItem3390()
		{
			// The DegUI items set their bits only when the parameter's uideg array is non-null.
			return new MeasItemParam3390(true);		//角測定項目対応
		}

		protected override CMeasItem3390[] CreateMeasItemList_Option()
		{
			// The channel A and B items are also held in fields, unlike Pm and Slip.
			m_MeasItemExtAch = new CMeasItem3390Ext("CH A", "", "EXTA", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 0);
			m_MeasItemExtBch = new CMeasItem3390Ext("CH B", "", "EXTB", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 1);

			return new CMeasItem3390[]{
				m_MeasItemExtAch,
				m_MeasItemExtBch,
				new CMeasItem3390Ext("Pm", "W", "Pm", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 2),
				new CMeasItem3390Ext("Slip", "%", "Slip", CMeasItem3390.CH_ATTR.CH_ATTR_NONE, 3)
			};
		}
		protected override CSettingItem CreateSettingItem_MotorPhaseZeroAdjust()
		{
			CSettingItem setting_item = null;

			// Below version 1.2 no setting is created and null is returned. The label method
			// applies the same test so item and label stay in step. The offset runs from -180 to
			// 180 in 0.01 steps, with two decimals.
			if (m_IdnData.VersionNumber >= 1.2) {
				setting_item = new CSettingNumUD(Properties.Resources.STR_PHASE_ADJUST, ":EXT:PHAS:OFFS", ":EXTERNAL:PHASE:OFFSET",
					1, null, new CSettingNumUD.NUM_UD_RANGE(-180, 180, 0.01M, 2)
				);
			}

			return setting_item;
		}
		protected override string CreateSettingItemLabel_MotorPhaseZeroAdjust()
		{
			string zero_adjust_label = null;
			if (m_IdnData.VersionNumber >= 1.2) {
				zero_adjust_label = Properties.Resources.STR_PHASE_ADJUST;
			}
			return zero_adjust_label;
		}

		#endregion // #region メソッド

		protected override Color[] InstWaveInitialColors
		{
			get
			{
				// Four initial waveform colors, in this order.
				return new Color[]{
					Color.Purple,
					Color.Yellow,
					Color.Aqua,

					Color.Gray
				};
			}
		}
	}
}

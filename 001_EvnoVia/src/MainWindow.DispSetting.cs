/*
 * Holds the display settings for measurement items: the item entries, optional harmonic entries
 * with display and save flags per slot, option words, a harmonic order range and a form size. An
 * entry whose group is below 0 is not a communication target, which IsCommTarget and
 * GetCommItemNum rely on. PrepareHarmItemList must run before ClearSaveSetting so that every
 * harmonic entry has its flag array.
 */
using System;

namespace EvnoVia {
	/// <summary>
	/// 測定値項目表示のための設定を保持するクラス
	/// </summary>
	public class CDispSetting{
		public CFormSizeInformation FormSizeInfo = null;  // Client Form のサイズ情報

		/// <summary>
		/// 表示欄番号 (index of CCommTarget.m_DispSetting)
		/// </summary>
		public enum DISP {
			NUMERIC = 0,
			NUMERIC2 = 1,
			HARM = 2,
		}

		/// <summary>
		/// 表示する項目数
		/// </summary>
		public int m_DispItemNum;

		/// <summary>
		/// 現在の表示項目を納めた配列
		/// </summary>
		public MEAS_ITEM_LIST_ELEMENT[] m_DispItemList = null;
		public HARM_ITEM_LIST_ELEMENT[] m_DispHarmItemList = null;

		/// <summary>
		/// オプション情報を格納した配列
		/// </summary>
		public UInt32[] m_Options;
		/// <summary>
		/// 測定値項目表示欄種別：true:マルチウィンドウ、false:複数
		/// </summary>
		public bool m_TypeMulti; // = true:マルチウィンドウ, false:複数

		/// <summary>
		/// 高調波次数範囲を保持するインスタンス
		/// </summary>
		public HARM_ORD_RANGE m_HarmOrd;
		/// <summary>
		/// XmlIgnore keeps the serializer from writing the order range twice, through the field and
		/// through this property.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public HARM_ORD_RANGE HarmOrd {
			get { return m_HarmOrd; }
			set { m_HarmOrd = value; }
		}

		// ================================================================
		/// <summary>
		/// アプリケーション起動直後のデフォルト値:XMLの保存時にエラーになる
		/// </summary>
		// ----------------------------------------------------------------
		public CDispSetting() {
		}

		// ================================================================
		/// <summary>
		/// 使用するとstaticインスタンス:m_DispSettingのうちm_DispItemListがカラになり表示が変わらなくなる
		/// </summary>
		// ----------------------------------------------------------------
		/// <param name="disp_item_num">表示する項目数</param>
		public CDispSetting(int disp_item_num, int option_num=0, bool type_multi=false) {
			// Default entries have group 0, so each one counts as a communication target until it
			// is cleared with a negative group. m_Options stays null when option_num is 0 or less.
			m_DispItemNum = disp_item_num;
			m_DispItemList = new MEAS_ITEM_LIST_ELEMENT[m_DispItemNum];
			if(option_num>0) m_Options = new UInt32[option_num];
			m_TypeMulti = type_multi;
		}
		/// <summary>
		/// 高調波アイテム表示リストの長さを指定して初期化する
		/// </summary>
		/// <param name="harm_item_num">高調波アイテム数</param>
		public void PrepareHarmItemList(int harm_item_num) {
			// A count of 0 or less leaves the existing list and order range untouched. New entries
			// get group -1 and three flag slots, all OFF because the byte enum defaults to 0.
			if(harm_item_num>0) {
				m_DispHarmItemList = new HARM_ITEM_LIST_ELEMENT[harm_item_num];
				for(int i = 0; i<harm_item_num; i++){
					m_DispHarmItemList[i].group = -1;
					if(m_DispHarmItemList[i].m_DispSave==null) m_DispHarmItemList[i].m_DispSave = new HARM_ITEM_LIST_ELEMENT.DISP_SAVE[3];
				}
				m_HarmOrd.Reset();
			}
		}
		/// <summary>
		/// 表示・保存設定をOFFにする
		/// </summary>
		public void ClearSaveSetting() {
			if(m_DispHarmItemList!=null) {
				// The loop runs over the harmonic list length.
				for(int i = 0; i<m_DispHarmItemList.Length; i++) {
					// Each entry must already have its flag array, from PrepareHarmItemList or the
					// entry constructor, or this throws.
					int ord_len = m_DispHarmItemList[i].m_DispSave.GetLength(0);
					for(int j = 0; j<ord_len; j++) m_DispHarmItemList[i].m_DispSave[j] = HARM_ITEM_LIST_ELEMENT.DISP_SAVE.OFF;
				}
			}
		}

		/// <summary>
		/// 指定して測定値項目が通信対象の項目であるか判定
		/// </summary>
		/// <param name="item_no">測定項目配列のインデクス（通常のアイテムは 0～:0x01～を-1）</param>
		public bool IsCommTarget(int item_no){
			bool b_ret = false;
			// An index past the array end reports false.
			if(m_DispItemList != null && item_no < m_DispItemList.GetLength(0))
				b_ret = m_DispItemList[item_no].group >= 0;
			return b_ret;
		}

		/// <summary>
		/// 通信対象測定値項目の数を取得する
		/// </summary>
		public int GetCommItemNum(){
			int num = 0;
			if(m_DispItemList != null) {
				// Loops to m_DispItemNum, which the sizing constructor keeps equal to the array
				// length.
				for(int i = 0;i < m_DispItemNum;i++) {
					if(IsCommTarget(i)) num ++;
				}
			}
			return num;
		}

		// ================================================================
		/// <summary>
		/// 測定値項目1要素の保持
		/// </summary>
		// ----------------------------------------------------------------
		public struct MEAS_ITEM_LIST_ELEMENT {
			public int target_no;
			public int group;
			public int item_no;
			public int ch;
			public int type;
			public int da_type;
			public int ord;
			// ================================================================
			/// <summary>
			/// 測定値項目1要素の保持 : コンストラクタ
			/// </summary>
			// ----------------------------------------------------------------
			public MEAS_ITEM_LIST_ELEMENT(int _target_no = -1, int _grp =0, int _item_no=0, int _ch=0, int _type = 0, int _da_type = 0, int _ord=0) {
				target_no = _target_no;
				group = _grp;
				item_no = _item_no;
				ch = _ch;
				type = _type;
				da_type = _da_type;
				ord = _ord;
			}
			/// <summary>
			/// Copies the identifying fields of a harmonic entry and zeroes da_type and ord, which
			/// that entry lacks.
			/// </summary>
			public MEAS_ITEM_LIST_ELEMENT(HARM_ITEM_LIST_ELEMENT harm_list_elem) {
				target_no = harm_list_elem.target_no;
				group = harm_list_elem.group;
				item_no = harm_list_elem.item_no;
				ch = harm_list_elem.ch;
				type = harm_list_elem.type;
				da_type = 0;
				ord = 0;
			}
			/// <summary>
			/// Sets target_no to -1 and the group to grp_value; a negative grp_value takes the
			/// entry out of IsCommTarget.
			/// </summary>
			public void Clear(int grp_value = 0) {
				this.target_no = -1;
				this.group = grp_value;
				this.item_no = 0;
				this.ch = 0;
				this.type = 0;
				this.da_type = 0;
				this.ord = 0;
			}
		}
		/// <summary>
		/// 高調波測定値項目1要素の保持
		/// </summary>
		public struct HARM_ITEM_LIST_ELEMENT {
			public int target_no;
			public int group;
			public int item_no;
			public int ch;
			public int type;
			/// <summary>
			/// 表示保存不要=0x00:保存のみ=0x01:表示のみ=0x02：表示+保存=0x03
			/// </summary>
			public enum DISP_SAVE :byte {
				OFF = 0x00,
				SAVE = 0x01,
				DISP = 0x02,
				/// <summary>
				/// The combined value ORs both bits (0x03), so the methods below test and change
				/// each bit on its own.
				/// </summary>
				DISP_SAVE = DISP|SAVE,
			};
			public DISP_SAVE[] m_DispSave;

			// ================================================================
			/// <summary>
			/// 高調波測定値項目1要素の保持 : コンストラクタ
			/// </summary>
			// ----------------------------------------------------------------
			public HARM_ITEM_LIST_ELEMENT(int _target_no = -1, int _grp = -1, int _item_no = 0, int _ch = 0, int _type=0) {
				// Slot 0 starts with display on and slots 1 and 2 off; the group defaults to -1,
				// unlike the measurement entry.
				target_no = _target_no;
				group = _grp;
				item_no = _item_no;
				ch = _ch;
				type = _type;
				m_DispSave = new DISP_SAVE[3];
				m_DispSave[0] = DISP_SAVE.DISP;
				for(int i = 1; i <3; i++) m_DispSave[i] = DISP_SAVE.OFF;
			}
			/// <summary>
			/// A default-initialized struct has a null flag array, so this needs the array from the
			/// constructor or PrepareHarmItemList.
			/// </summary>
			public void Clear(int grp_value=0) {
				this.target_no = -1;
				this.group = grp_value;
				this.item_no = 0;
				this.ch = 0;
				this.type = 0;
				for(int i = 0; i<3; i++) m_DispSave[i] = DISP_SAVE.OFF;
			}

			/// <summary>
			/// SAVE alone gives false; DISP or DISP_SAVE gives true.
			/// </summary>
			public bool IsDispEnable(int item) {
				bool b_ret = false;
				if((m_DispSave[item]&DISP_SAVE.DISP)!=0) b_ret = true;
				return b_ret;
			}
			public bool IsSaveEnable(int item) {
				bool b_ret = false;
				if((m_DispSave[item] & DISP_SAVE.SAVE) != 0) b_ret = true;
				return b_ret;
			}

			/// <summary>
			/// Changes only the display bit: DISP_SAVE with false becomes SAVE.
			/// </summary>
			public void SetDisp(int item, bool on_off) {
				if(on_off)
					m_DispSave[item] |= DISP_SAVE.DISP;
				else
					m_DispSave[item] &= (~DISP_SAVE.DISP);
			}
			public void SetSave(int item, bool on_off) {
				// Unlike SetDisp, an out-of-range slot or a missing array is caught and logged
				// instead of thrown.
				try {
					if(on_off)
						m_DispSave[item] |= DISP_SAVE.SAVE;
					else
						m_DispSave[item] &= (~DISP_SAVE.SAVE);
				} catch(Exception ex) { Console.WriteLine("HARM_ITEM_LIST_ELEMENT.SetSave: err: {0}",ex); }
			}
		}

		/// <summary>
		/// CSV設定用の測定値項目1要素の保持
		/// </summary>
		public struct MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING {
			/// <summary>
			/// Same fields and conversion from a harmonic entry as MEAS_ITEM_LIST_ELEMENT.
			/// </summary>
			public int target_no;
			public int group;
			public int item_no;
			public int ch;
			public int type;
			public int da_type;
			public int ord;
			// ================================================================
			/// <summary>
			/// 測定値項目1要素の保持 : コンストラクタ
			/// </summary>
			// ----------------------------------------------------------------
			public MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING(int _target_no = -1, int _grp =0, int _item_no=0, int _ch=0, int _type = 0, int _da_type = 0, int _ord=0) {
				target_no = _target_no;
				group = _grp;
				item_no = _item_no;
				ch = _ch;
				type = _type;
				da_type = _da_type;
				ord = _ord;
			}
			public MEAS_ITEM_LIST_ELEMENT_FOR_CSVSETTING(HARM_ITEM_LIST_ELEMENT harm_list_elem) {
				target_no = harm_list_elem.target_no;
				group = harm_list_elem.group;
				item_no = harm_list_elem.item_no;
				ch = harm_list_elem.ch;
				type = harm_list_elem.type;
				da_type = 0;
				ord = 0;
			}
			public void Clear(int grp_value = 0) {
				this.target_no = -1;
				this.group = grp_value;
				this.item_no = 0;
				this.ch = 0;
				this.type = 0;
				this.da_type = 0;
				this.ord = 0;
			}
		}
	}
}

/*
 * Stores one measurement item's results and output selections in a tree. m_ChTypeOrd holds one
 * CH_DEPEND per channel, each holds one CH_TYPE_DEPEND per data type, and each of those holds a
 * main MEAS_ITEM_ATTR plus, when the item has harmonic orders, one attribute per order. Each
 * attribute keeps a result string, the Exp3Value and double parsed from it, and a bit field: bit 0
 * marks saving, bits from 1 mark displays and bit 31 marks calc-factor use. Results go in through
 * SetMeasValueString and come out as raw, unit-stripped or three-digit-exponent strings. Virtual
 * members let derived items supply type strings, enabling and labels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvnoVia
{
    /// <summary>
    /// 測定項目クラス
    /// </summary>
    public class CMeasItem
    {
        /// <summary>
        /// 測定値属性
        /// </summary>
        public class MEAS_ITEM_ATTR
        {
            // 出力フラグはビットで管理。USEBとINFOでビットの位置を合わせるために共通の親クラスへ移動する。
            // CCsvSettingValueとしてSerializeできないと使えない。
            public UInt32 m_OutputFlag = 0;

            /// <summary>
            /// Because of XmlIgnore only the flags and the result string are serialized. After
            /// loading, the double and the Exp3Value have to be rebuilt from the string, which
            /// RestorSetting does by calling SetValue.
            /// </summary>
            [XmlIgnore]
            public double m_MeasValue = 0; ///< 測定値の浮動小数点表現

            public volatile string m_MeasValueString; ///< 測定値の数値表記の文字列

            [XmlIgnore]
            public volatile Exp3Value m_Exp3Value = new Exp3Value(0, String.Empty, 3); ///< 測定値の3桁ごと指数表記

            public MEAS_ITEM_ATTR()
            {

            }
            /// <summary>
            /// A null original leaves this attribute unchanged. m_Exp3Value is assigned rather than
            /// re-parsed, so both attributes then refer to the same Exp3Value object: a later
            /// SetValue through one of them is visible through the other.
            /// </summary>
            public void Copy(CMeasItem.MEAS_ITEM_ATTR original)
            {
                if (original != null)
                {
                    this.m_OutputFlag = original.m_OutputFlag;
                    this.m_MeasValue = original.m_MeasValue;
                    this.m_MeasValueString = original.m_MeasValueString;
                    this.m_Exp3Value = original.m_Exp3Value;
                }
            }
            /// <summary>
            /// A result string is valid unless it is null, empty or equal to DATA_ERR_STRING. A
            /// throwaway CMeasItem is built only because DATA_ERR_STRING is an instance property.
            /// </summary>
            public bool IsValidMeasString()
            {
                bool ret = true;
                CMeasItem temp_cmi = new CMeasItem();
                if (this.m_MeasValueString == null)
                {
                    ret = false;
                }
                else if (this.m_MeasValueString == string.Empty)
                {
                    ret = false;
                }
                else if (this.m_MeasValueString == temp_cmi.DATA_ERR_STRING)
                {
                    // 計算式測定の演算結果エラー
                    ret = false;
                }
                return ret;
            }
        }
        /// <summary>
        /// 測定対象依存属性クラス
        /// </summary>
        /// <remarks>
        /// [parameter OrdNum]   高調波次数番号数
        /// [parameter OrdDependAttrs] 測定値属性クラスのコレクション
        /// </remarks>
        public class CH_TYPE_DEPEND
        {
            /// <summary>
            /// Serialized as ORD elements. When ord_num is 1 or less the array stays null and every
            /// order lookup falls back to m_Attr.
            /// </summary>
            [XmlElement("ORD")]
            public MEAS_ITEM_ATTR[] m_OrdDependAttr; ///< high harm order

            public MEAS_ITEM_ATTR m_Attr = new MEAS_ITEM_ATTR();
            /// <summary>
            /// XmlSerializer and new CH_TYPE_DEPEND() both use this constructor, because C# prefers
            /// the overload that needs no optional arguments; it creates no order array.
            /// </summary>
            public CH_TYPE_DEPEND()
            {
            }
            /// <summary>
            /// Example: ord_num 51 (m_MaxOrd 50) builds attributes for orders 0 to 50, each
            /// separate from m_Attr; ord_num 1 builds none.
            /// </summary>
            public CH_TYPE_DEPEND(int ord_num = 1)
            {
                if (ord_num > 1)
                {
                    m_OrdDependAttr = new MEAS_ITEM_ATTR[ord_num];

                    for (int i = 0; i < ord_num; i++)
                    {
                        m_OrdDependAttr[i] = new MEAS_ITEM_ATTR();
                    }
                }
            }
            public MEAS_ITEM_ATTR GetAttr()
            {
                return m_Attr;
            }
            /// <summary>
            /// Falls back to m_Attr when there is no order array or when ord is at or past its end,
            /// so for items without orders the main value and order 0 are the same object. A null
            /// slot yields a new detached attribute, so writes to that result are not stored
            /// anywhere.
            /// </summary>
            public MEAS_ITEM_ATTR GetAttr(int ord)
            {
                MEAS_ITEM_ATTR ret = m_Attr;

                if (m_OrdDependAttr != null &&
                    ord < m_OrdDependAttr.GetLength(0))
                {
                    if (m_OrdDependAttr[ord] != null)
                    {
                        ret = m_OrdDependAttr[ord];
                    }
                    else
                    {
                        ret = new MEAS_ITEM_ATTR();
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// CH依存属性のビット位置定義
        /// </summary>
        public enum CH_ATTR : UInt32
        {
            // bit 0 ~ CH数 までは CH0 ~ CH数に割り当てられている。
            // bit 31 は CHに依存しない項目用
            CH_ATTR_NONE     = 0x80000000U,
        }

        /// <summary>
        /// CHに紐付かない測定項目か
        /// </summary>
        public bool IsNonChAttr 
        {
            get 
            {
                // Only bit 31 is tested, so channel bits set next to it do not change the answer.
                return ((m_ChExistAttr & (UInt32)CH_ATTR.CH_ATTR_NONE) != 0);
            }
        }
        /// <summary>
        /// CH依存属性
        /// </summary>
        /// <remarks>
        /// [parameter CH_TYPE_DEPEND] 測定対象依存属性クラスのコレクション
        /// </remarks>
        public class CH_DEPEND
        {
            /// <summary>
            /// Serialized as TYPE elements, one per data type. The parameterless constructor leaves
            /// this null until deserialization fills it.
            /// </summary>
            [XmlElement("TYPE")]
            public CH_TYPE_DEPEND[] type_depend_attr; ///< m_OrdDependAttr type_depend_attr
            public CH_DEPEND()
            {
            }
            /// <summary>
            /// Every type gets the same order count: type_num 3 and ord_num 51 give three main
            /// attributes plus 3 × 51 order attributes.
            /// </summary>
            public CH_DEPEND(int type_num, int ord_num = 1)
            {
                type_depend_attr = new CH_TYPE_DEPEND[type_num];
                for (int i = 0; i < type_num; i++)
                {
                    // TYPEにORDを持たせたので
                    type_depend_attr[i] = new CH_TYPE_DEPEND(ord_num);
                }
            }
            /// <summary>
            /// Returns null for a type at or past the end of the array; callers that copy or test
            /// values rely on that null to skip the type.
            /// </summary>
            public MEAS_ITEM_ATTR GetAttr(int type)
            {
                MEAS_ITEM_ATTR ret = null;
                if (type < type_depend_attr.GetLength(0))
                {
                    ret = type_depend_attr[type].GetAttr();
                }
                return ret;
            }
            public MEAS_ITEM_ATTR GetAttr(int type, int ord)
            {
                MEAS_ITEM_ATTR ret = null;
                if (type < type_depend_attr.GetLength(0))
                {
                    ret = type_depend_attr[type].GetAttr(ord);
                }
                return ret;
            }
        }

        /// <summary>
        /// 測定項目オプション種別
        /// </summary>
        public enum OPTION : int
        {
            /// <summary>
            /// Each value other than NONE is a single bit, so options can be combined with the |
            /// operator.
            /// </summary>
            NONE,                     ///< 指定なし
            ENABLE_TYPE_MENU_FOR_DISP_ITEM = 0x02, ///< 積算値ディスプレイ測定項目選択で、タイプを有効にし選択可能とする
            SLAVE = 0x04,         ///< スレーブ機
            NOT_DISP_MEAS_DISP = 0x08, ///< 測定値ディスプレイ非表示
            NOT_DISP_INSTRUMENT_SETTING = 0x10, ///< 測定条件ボタン非表示
            INTEG_DC_ONLY_ITEM = 0x20, // 積算DC項目

        }

        /// <summary>
        /// データエラー文字列の取得
        /// </summary>
        [XmlIgnore]
        public string DATA_ERR_STRING
        {
            // Example: with the decimal separator "," the result is "789,00E+9"; with "." the
            // literal is returned unchanged. A stored result string therefore matches only when it
            // uses the current separator.
            get
            {
                // データエラー文字列の取得
                string temp_err_string = "789.00E+9";
                string sep = NumStringUtility.GetDecimalSeparator();

                // DecimalSeparatorが「.」とそれ以外でフォーマットが分かれているため、
                // 「.」以外のDecimalSeparatorの場合、合わせる。
                if (sep.IndexOf(".") < 0)
                {
                    temp_err_string = temp_err_string.Replace(".", sep);
                }

                return temp_err_string;
            }
        }

        /// <summary>
        /// not_donex数値
        /// </summary>
        [XmlIgnore]
        public static string DATA_NONE_STRING_APP
        {
            // Localized in the same way as DATA_ERR_STRING, but static, so it can be read without
            // an instance.
            get
            {
                string temp_err_string = "777.00E+9";
                string sep = NumStringUtility.GetDecimalSeparator();

                // DecimalSeparatorが「.」とそれ以外でフォーマットが分かれているため、
                // 「.」以外のDecimalSeparatorの場合、合わせる。
                if (sep.IndexOf(".") < 0)
                {
                    temp_err_string = temp_err_string.Replace(".", sep);
                }
                return temp_err_string;
            }
        }

        /// <summary>
        /// 測定項目オプション
        /// </summary>
        public OPTION Option
        {
            get
            {
                return m_Option;
            }
        }

        /////<summary>
        ///// チャネル数
        /////</summary>
        [XmlIgnore]
        public int m_ChNum = 4;

        /////<summary>
        ///// 表示ラベル
        /////</summary>
        public string m_DispLabel = string.Empty;

        /////<summary>
        ///// 測定単位
        /////</summary>
        public string m_MeasUnit = string.Empty; ///< 測定結果の単位文字列

        /////<summary>
        ///// 測定結果返信文字列
        /////</summary>
        public string m_MeasQueryLabel = string.Empty; ///< 測定結果の返信文字列

        /////<summary>
        ///// ラベル分類の数
        /////</summary>
        public int m_DataTypeNum; 

        /////<summary>
        ///// CHに依存するかどうかの属性
        /////</summary>
        public UInt32 m_ChExistAttr; 

        /////<summary>
        ///// 高調波最高次数
        /////</summary>
        public int m_MaxOrd;

        // ラベル分類の分類を増やさないために追加する （PWのXMLにはMAIN, FUND, HARM, THD, RUN, DT の6種類の分類があり、その中に 72項目ずつ計432項目ある。）
        /////<summary>
        ///// DA対象タイプ数
        /////</summary>
        public int m_DaDataTypeNum;
        /////<summary>
        ///// バーチャルDA対象タイプ数
        /////</summary>
        public int m_VdaDataTypeNum;

        /////<summary>
        ///// 測定項目オプション
        /////</summary>
        protected OPTION m_Option = OPTION.NONE; ///< 測定項目オプション種別

        /////<summary>
        ///// 次数毎の属性
        /////</summary>
        [XmlElement("CH")]
        public volatile CH_DEPEND[] m_ChTypeOrd;  // CHにany/none依存する値で管理する。

        /// <summary>
        /// Used by XmlSerializer. It leaves m_ChTypeOrd null and m_ChNum at 4 until deserialization
        /// fills the fields.
        /// </summary>
        public CMeasItem()
        {
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="original"></param>
        public CMeasItem(CMeasItem original)
        {
            m_ChNum = original.m_ChNum;
            m_DispLabel = original.m_DispLabel;
            m_MeasUnit = original.m_MeasUnit;
            m_MeasQueryLabel = original.m_MeasQueryLabel;
            m_DataTypeNum = original.m_DataTypeNum;
            m_ChExistAttr = original.m_ChExistAttr;

            m_MaxOrd = original.m_MaxOrd;

            m_DaDataTypeNum = original.m_DaDataTypeNum;
            m_VdaDataTypeNum = original.m_VdaDataTypeNum;
            m_Option = original.Option;

            // 次数毎の属性の追加
            m_ChTypeOrd = new CH_DEPEND[m_ChNum];
            // Orders run from 0 to m_MaxOrd inclusive, hence the + 1. m_MaxOrd 0 gives ord_num 1
            // and so no order arrays, and order lookups then reach the main attribute.
            int ord_num = m_MaxOrd + 1;
            for (int i = 0; i < m_ChNum; i++)
            {
                m_ChTypeOrd[i] = new CH_DEPEND(m_DataTypeNum, ord_num);
            }

            // The fresh tree has to exist before this call, because RestorSetting copies values
            // into it. RestorSetting is virtual, so an override in a derived class runs here
            // before that class's own constructor body.
            RestorSetting(original);
        }
        public CMeasItem(
              int ch_num
            , string label
            , string meas_unit
            , string meas_q_label
            , UInt32 ch_exist_attr
            , int type_num      = 0
            , int ord           = 0
            , int da_output_num = 0
            , int vda_output_num = 0
            , OPTION option     = OPTION.NONE
        )
        {
            // No values are restored here: every attribute starts with flags 0, value 0 and a null
            // result string.
            m_ChNum = ch_num;
            m_DispLabel = label;
            m_MeasUnit = meas_unit;
            m_MeasQueryLabel = meas_q_label;
            m_DataTypeNum = type_num;
            m_MaxOrd = ord;
            m_DaDataTypeNum = da_output_num;
            m_VdaDataTypeNum = vda_output_num;
            m_Option = option;
            m_ChExistAttr = ch_exist_attr;

            // 次数毎の属性の追加
            m_ChTypeOrd = new CH_DEPEND[m_ChNum];
            int ord_num = m_MaxOrd + 1;
            for (int i = 0; i < m_ChNum; i++)
            {
                m_ChTypeOrd[i] = new CH_DEPEND(m_DataTypeNum, ord_num);
            }
        }

        public virtual void RestorSetting(CMeasItem original)
        {
            // Narrows the channel count to what the original actually holds and overwrites this
            // object's m_ChNum with it. Example: an original with m_ChNum 4 but only 2
            // deserialized CH elements gives 2. This object's array must have at least that many
            // entries.
            m_ChNum = Math.Min(original.m_ChNum, original.m_ChTypeOrd != null ? original.m_ChTypeOrd.GetLength(0) : Int32.MaxValue);
            for (int ch = 0; ch < m_ChNum; ch++)
            {
                if (m_ChTypeOrd[ch] != null &&
                    original.m_ChTypeOrd[ch] != null)
                {
                    // Types and orders are iterated with this object's counts, not the original's.
                    // A type the original lacks makes GetAttr return null, and the null checks
                    // below skip it.
                    for (int type = 0; type < m_DataTypeNum; type++)
                    {
                        // 合計の復元
                        MEAS_ITEM_ATTR work_type_attr = m_ChTypeOrd[ch].GetAttr(type);
                        MEAS_ITEM_ATTR org_type_attr = original.m_ChTypeOrd[ch].GetAttr(type);
                        // A type that the original is missing is skipped, as its orders are below.
                        if (org_type_attr != null)
                        {
                            work_type_attr.m_OutputFlag = org_type_attr.m_OutputFlag;
                            work_type_attr.m_MeasValue = org_type_attr.m_MeasValue;
                            // The flags, double and string are copied, but the Exp3Value is
                            // re-parsed from the string into this object's own instance, so the
                            // two items do not share it.
                            work_type_attr.m_MeasValueString = org_type_attr.m_MeasValueString;
                            // 再計算
                            work_type_attr.m_Exp3Value.SetValue(org_type_attr.m_MeasValueString);
                        }

                        // 次数ごとの復元
                        for (int ord = 0; ord <= m_MaxOrd; ord++)
                        {
                            // With m_MaxOrd 0 these lookups return the main attributes again, so
                            // the same values are simply copied a second time.
                            MEAS_ITEM_ATTR work_ord_attr = m_ChTypeOrd[ch].GetAttr(type, ord);
                            MEAS_ITEM_ATTR org_ord_attr = original.m_ChTypeOrd[ch].GetAttr(type, ord);
                            if (org_ord_attr != null)
                            {
                                work_ord_attr.m_OutputFlag = org_ord_attr.m_OutputFlag;
                                work_ord_attr.m_MeasValue = org_ord_attr.m_MeasValue;
                                work_ord_attr.m_MeasValueString = org_ord_attr.m_MeasValueString;

                                // 再計算
                                work_ord_attr.m_Exp3Value.SetValue(org_ord_attr.m_MeasValueString);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// チャネルごとに測定項目が選択できるかの判定
        /// </summary>
        /// <param name="ch"></param>
        /// <returns>選択できるかになるか（基本有効になるのでtrueが返却される）</returns>
        public virtual bool IsEnable(int ch, bool non_ch_attr = false)
        {
            // 基本有効にする
            return true;
        }
        /// <summary>
        /// チャネル毎の表示文字列を取得
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        internal virtual string GetDispLabel(int ch, bool simple = false)
        {
            // The base version ignores ch and simple and returns the same label for every channel.
            return m_DispLabel;
        }

        /// <summary>
        /// 測定対象ごと依存の属性文字列取得
        /// </summary>
        /// <returns></returns>
        public virtual string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            // The base item has the single type name "DATA". GetDataType and
            // MakeMeasQItemStringWithTypePurpose both go through this method, so an override
            // changes the strings they produce.
            return "DATA";
        }
        /// <summary>
        /// データタイブ文字列に対応するデータタイブ番号を取得
        /// </summary>
        /// <param name="data_type_string"></param>
        /// <returns></returns>
        public virtual int GetDataType(string data_type_string, bool localize = false)
        {
            // Returns 0 both for a match on type 0 and for no match at all, so callers cannot tell
            // these apart. The search stops at the first type whose string equals the argument
            // exactly.
            int ret = 0;
            // localize makes the comparison use menu text instead of command text.
            MEAS_ITEM_TYPE_PURPOSE purpose = localize ? MEAS_ITEM_TYPE_PURPOSE.NORMAL_MENU : MEAS_ITEM_TYPE_PURPOSE.COMMAND;
            for (int data_type = 0; data_type < m_DataTypeNum; data_type++)
            {
                if (GetDataTypeString(data_type, purpose) == data_type_string)
                {
                    ret = data_type;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        ///  出力対象設定
        /// </summary>
        /// <param name="state"></param>
        /// <param name="bit"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        private void set_output_flag(CheckState state, int bit, int ch, int data_type)
        {
            try
            {
                // 配列限界のチェック
                if (ch < m_ChTypeOrd.GetLength(0) && m_ChTypeOrd[ch] != null)
                {
                    // Example: bit 3 gives mask 0x8. Bit 31 gives 0x80000000, because the negative
                    // int from the shift is reinterpreted by the cast in the default unchecked
                    // context.
                    UInt32 flag_top = (UInt32)(0x01 << bit);

                    // When the requested channel is not selectable, the flag is moved to another
                    // channel. Classes whose runtime type name contains "6001" are the exception
                    // and keep the requested channel.
                    if (IsEnable(ch, false) == false && GetType().Name.Contains("6001") == false )
                    {
                        // CH依存の項目で選択不可能なCH設定時は、CHを差し替える。
                        // DL6505だけでも非選択時は差し替え
                        ch = 0;
                        // Only an m_ChExistAttr exactly equal to CH_ATTR_NONE skips the walk; any
                        // other value, including one that sets bit 31 along with channel bits,
                        // walks to the first enabled channel.
                        if (m_ChExistAttr != (UInt32)CH_ATTR.CH_ATTR_NONE)
                        {
                            // Walks forward from channel 0 to the first enabled channel. Items
                            // that have no channel stay on channel 0.
                            for (; ch < m_ChNum && IsEnable(ch, false) == false; ch++)
                            {

                            }
                        }
                    }

                    // データタイプ（有効数値か）別のチャネルに依存しない属性の取得
                    MEAS_ITEM_ATTR type_depend_attr = m_ChTypeOrd[ch].GetAttr(data_type);

                    if (type_depend_attr != null) // m_ChTypeOrd[ch] != null went inside already
                    {
                        // Any state other than Checked, including Indeterminate, clears the bit.
                        // All other bits are left as they were.
                        if (state == CheckState.Checked)
                        {
                            type_depend_attr.m_OutputFlag = type_depend_attr.m_OutputFlag | flag_top;
                        }
                        else
                        {
                            type_depend_attr.m_OutputFlag = type_depend_attr.m_OutputFlag & ~flag_top;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.set_out_put_flag: {0}", e.Message);
            }
        }

        /// <summary>
        ///  出力対象設定
        /// </summary>
        /// <param name="state"></param>
        /// <param name="bit"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        private void set_output_flag_ord(CheckState state, int bit, int ch, int data_type, int ord)
        {
            try
            {
                // 配列限界のチェック
                if (ch < m_ChTypeOrd.GetLength(0) && m_ChTypeOrd[ch] != null)
                {
                    UInt32 flag_top = (UInt32)(0x01 << bit);

                    // データタイプ（有効数値単位か）別のチャネルに依存しない属性の取得
                    MEAS_ITEM_ATTR type_depend_attr = m_ChTypeOrd[ch].GetAttr(data_type, ord);

                    if (type_depend_attr != null) // m_ChTypeOrd[ch] != null went inside already
                    {
                        if (state == CheckState.Checked)
                        {
                            type_depend_attr.m_OutputFlag = type_depend_attr.m_OutputFlag | flag_top;
                        }
                        else
                        {
                            type_depend_attr.m_OutputFlag = type_depend_attr.m_OutputFlag & ~flag_top;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.set_out_put_flag_ord: {0}", e.Message);
            }
        }

        /// <summary>
        /// 出力対象状態取得
        /// </summary>
        /// <param name="bit"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <returns></returns>
        public CheckState get_output_flag(int bit, int ch, int data_type)
        {
            CheckState ret_state = CheckState.Unchecked;

            try
            {
                if (ch < m_ChTypeOrd.GetLength(0) && m_ChTypeOrd[ch] != null)
                {
                    UInt32 flag_top = (UInt32)(0x01 << bit);

                    // A data type past the end makes GetAttr return null; reading its flag throws,
                    // the catch logs it, and the answer stays Unchecked.
                    if ((m_ChTypeOrd[ch].GetAttr(data_type).m_OutputFlag & flag_top) != 0)
                    {
                        ret_state = CheckState.Checked;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.get_output_flag: {0}", e.Message);
            }
            return ret_state;
        }

        /// <summary>
        /// 出力対象状態取得（高調波用）
        /// </summary>
        /// <param name="bit"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public CheckState get_output_flag_ord(int bit, int ch, int data_type, int ord)
        {
            CheckState ret_state = CheckState.Unchecked;

            try
            {
                if (ch < m_ChTypeOrd.GetLength(0) && m_ChTypeOrd[ch] != null)
                {
                    UInt32 flag_top = (UInt32)(0x01 << bit);

                    // For items without orders this reads the main attribute, so an order query
                    // and a plain query report the same bit.
                    if ((m_ChTypeOrd[ch].GetAttr(data_type, ord).m_OutputFlag & flag_top) != 0)
                    {
                        ret_state = CheckState.Checked;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.get_output_flag_ord: {0}", e.Message);
            }
            return ret_state;
        }


        /// <summary>
        /// 出力対象設定
        /// </summary>
        /// <param name="state"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        public void SetSaveSetting(CheckState state, int ch, int data_type)
        {
            // Bit 0 (SAVE_BIT_POS) is the save selection.
            set_output_flag(state, 0, ch, data_type);
        }

        /// <summary>
        /// 出力対象状態取得
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <returns></returns>
        public CheckState GetSaveSetting(int ch, int data_type)
        {
            return get_output_flag(0, ch, data_type);
        }
        /// <summary>
        /// 出力対象設定（高調波用）
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        public void SetSaveSettingOrd(CheckState state, int ch, int data_type, int ord)
        {
            set_output_flag_ord(state, 0, ch, data_type, ord);
        }
        /// <summary>
        /// 出力対象状態取得（高調波用）
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public CheckState GetSaveSetting(int ch, int data_type, int ord)
        {
            return get_output_flag_ord(0, ch, data_type, ord);
        }

        /// <summary>
        /// ディスプレイ対象設定
        /// </summary>
        /// <param name="state"></param>
        /// <param name="disp"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        public void SetDispSetting(CheckState state, int disp, int ch, int data_type)
        {
            // Display numbers are shifted by one so that bit 0 stays free for saving: display 0
            // uses bit 1 and display 3 uses bit 4.
            set_output_flag(state, disp + 1, ch, data_type);
        }
        /// <summary>
        /// ディスプレイ対象取得
        /// </summary>
        /// <param name="disp"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <returns></returns>
        public CheckState GetDispSetting(int disp, int ch, int data_type)
        {
            return get_output_flag(disp + 1, ch, data_type);
        }
        /// <summary>
        /// ディスプレイ対象設定（高調波用）
        /// </summary>
        /// <param name="disp"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        public void SetDispSettingOrd(CheckState state, int disp, int ch, int data_type, int ord)
        {
            set_output_flag_ord(state, disp + 1, ch, data_type, ord);
        }
        /// <summary>
        /// ディスプレイ対象取得（高調波用）
        /// </summary>
        /// <param name="disp"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public CheckState GetDispSettingOrd(int disp, int ch, int data_type, int ord)
        {
            return get_output_flag_ord(disp + 1, ch, data_type, ord);
        }

        protected const int SAVE_BIT_POS = 0;// チャネル登録設定
        // bit 1 - 4に割り当てられているのはディスプレイ番号

        protected const int CALC_FACTOR_BIT_POS = 31;// チャネル登録設定
        /// <summary>
        /// 計算式相手測定項目設定
        /// </summary>
        /// <param name="state"></param>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        public void SetCalcFactorSetting(CheckState state, int ch, int data_type)
        {
            // Bit 31 has the same position as CH_ATTR_NONE, but here it is set in each attribute's
            // m_OutputFlag, a different field from m_ChExistAttr.
            set_output_flag(state, CALC_FACTOR_BIT_POS, ch, data_type);
        }

        /// <summary>
        /// 計算式相手測定項目取得
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type"></param>
        /// <returns></returns>
        public CheckState GetCalcFactorSetting(int ch, int data_type)
        {
            return get_output_flag(CALC_FACTOR_BIT_POS, ch, data_type);
        }

        /// <summary>
        /// ディスプレイ出力設定を全てクリアする
        /// </summary>
        public void ClearDispSetting()
        {
            // The mask 0x80000001 keeps bit 0 and bit 31. Example: a flag of 0x8000000B becomes
            // 0x80000001, dropping display bits 1 and 3.
            UInt32 safe_bit = ((UInt32)(0x01u << SAVE_BIT_POS)) | ((UInt32)(0x01u << CALC_FACTOR_BIT_POS)); // BIT_POS 0と31はディスプレイ以外の判定が可能

            for (int ch = 0; ch < m_ChNum; ch++)
            {
                if (m_ChTypeOrd[ch] != null)
                {
                    for (int type = 0; type < m_DataTypeNum; type++)
                    {
                        m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag = m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag & safe_bit;
                        {
                            // With m_MaxOrd 0 the order loop reaches the main attribute again;
                            // masking a second time gives the same result.
                            for (int ord = 0; ord <= m_MaxOrd; ord++)
                            {
                                MEAS_ITEM_ATTR type_depend_attr = m_ChTypeOrd[ch].GetAttr(type, ord);
                                if (type_depend_attr != null)
                                {
                                    type_depend_attr.m_OutputFlag = type_depend_attr.m_OutputFlag & safe_bit;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 出力フラグ(ディスプレイ、EXCELSERVER保存)のクリア
        /// </summary>
        public void ClearOutputFlag()
        {
            // Clears every bit, including the save and calc-factor bits that ClearDispSetting
            // keeps. Result strings and values are left untouched.
            for (int ch = 0; ch < m_ChNum; ch++)
            {
                for (int type = 0; type < m_DataTypeNum; type++)
                {
                    m_ChTypeOrd[ch].GetAttr(type).m_OutputFlag = 0;
                    {
                        for (int ord = 0; ord <= m_MaxOrd; ord++)
                        {
                            MEAS_ITEM_ATTR type_depend_attr = m_ChTypeOrd[ch].GetAttr(type, ord);
                            if (type_depend_attr != null)
                            {
                                type_depend_attr.m_OutputFlag = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 測定値のクリア
        /// </summary>
        public void ClearMeasValue()
        {
            // Only strings and values are cleared here; output flags are kept.
            for (int ch = 0; ch < m_ChNum; ch++)
            {
                for (int type = 0; type < m_DataTypeNum; type++)
                {
                    MEAS_ITEM_ATTR type_depend_attr = m_ChTypeOrd[ch].GetAttr(type);
                    type_depend_attr.m_MeasValueString = string.Empty;
                    type_depend_attr.m_MeasValue = 0;
                    for (int ord = 0; ord <= m_MaxOrd; ord++)
                    {
                        MEAS_ITEM_ATTR ch_depend_attr = m_ChTypeOrd[ch].GetAttr(type, ord);
                        if (ch_depend_attr != null)
                        {
                            ch_depend_attr.m_MeasValueString = string.Empty;
                            ch_depend_attr.m_MeasValue = 0;
                            // Exp3Value is reset only through the order loop. With m_MaxOrd 0 that
                            // loop reaches the main attribute, so its Exp3Value is reset as well.
                            ch_depend_attr.m_Exp3Value.Reset();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 測定結果文字列
        /// </summary>
        /// <param name="ch_string"></param>
        /// <param name="type"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        public virtual string MakeMeasQItemString(string ch_string, int type, int op = 0)
        {
            // op is not passed on; the call always uses COMMAND and 0.
            return MakeMeasQItemStringWithTypePurpose(ch_string, type, MEAS_ITEM_TYPE_PURPOSE.COMMAND, 0);
        }

        /// <summary>
        /// 測定結果値取得文字列
        /// </summary>
        /// <param name="ch_string"></param>
        /// <param name="data_type"></param>
        /// <param name="op"></param>
        /// <returns></returns>
        public virtual string MakeMeasQItemStringWithTypePurpose(string ch_string, int type, MEAS_ITEM_TYPE_PURPOSE type_purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND, int op = 0)
        {
            string data_type_string = m_MeasQueryLabel + ch_string;
            // Type 0 adds no suffix. Example: m_MeasQueryLabel "Q" and ch_string "2" give "Q2" for
            // type 0; for type 1 they give "Q2_" followed by GetDataTypeString(1, ...), which in
            // this base class is "Q2_DATA".
            if (type > 0)
            {
                data_type_string = data_type_string + "_" + GetDataTypeString(type, type_purpose);
            }
            return data_type_string;
        }

        /// <summary>
        /// 測定値数値表示文字のセット
        /// </summary>
        /// <param name="meas_value_string"></param>
        /// <param name="ch"></param>
        /// <param name="type"></param>
        /// <param name="ord"></param>
        /// <remarks>
        /// 高調波がONの時はch,type,ord、高調波がOFFの場合はch,typeで呼び出される
        /// </remarks>
        public virtual void SetMeasValueString(string meas_value_string, int ch, int type, int ord = 0)
        {
            try
            {
                MEAS_ITEM_ATTR temp = null;
                //Harmonicsの各次数の測定値出力についての問題に対処
                //#724:Item>INTEG>WHの積算値がDA出力されない
                if (m_MaxOrd > 0)
                {
                    // When the item has orders, even ord 0 writes to the order 0 slot, which is
                    // separate from the main attribute. Only items with m_MaxOrd 0 write to the
                    // main attribute.
                    temp = m_ChTypeOrd[ch].GetAttr(type, ord);
                }
                else
                {
                    temp = m_ChTypeOrd[ch].GetAttr(type);
                }

                if (temp != null)
                {
                    // SetValue has to run before GetValue: the double is read back from the
                    // freshly parsed Exp3Value, not parsed from the string separately.
                    temp.m_MeasValueString = meas_value_string;
                    // Exp3Value型のパース
                    temp.m_Exp3Value.SetValue(meas_value_string);
                    // 浮動小数点型のパース
                    temp.m_MeasValue = temp.m_Exp3Value.GetValue();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.SetMeasValue: {0}", e.Message);
            }
        }
        /// <summary>
        /// 高調波次数内容をメイン内容にコピーする
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="type"></param>
        /// <param name="ord"></param>
        public virtual void CopyHarmOrdValue2MainValue(int ch, int type, int ord = 1 /*高調波0次を除く範囲で*/)
        {
            try
            {
                // Without an order array GetAttr(type, ord) returns the main attribute itself, so
                // the copy changes nothing. With an order array, the flags, value, string and
                // Exp3Value reference of order ord replace the main ones.
                MEAS_ITEM_ATTR main_value = m_ChTypeOrd[ch].GetAttr(type);
                MEAS_ITEM_ATTR harm_value = m_ChTypeOrd[ch].GetAttr(type, ord);
                if (main_value != null)
                {
                    main_value.Copy(harm_value);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.CopyHarmOrdValue2MainValue: {0}", e.Message);
            }
        }
        /// <summary>
        ///測定値の数値表記の文字列
        /// </summary>
        /// <param name="ch">CH</param>
        /// <param name="data_type_no">有効数値？</param>
        /// <param name="ord">高調波いちじゃあ</param>
        /// <param name="unit_string">単位文字列を含むか</param>
        /// <returns></returns>
        public virtual string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string ret = string.Empty;

            try
            {
                // A type index at or past m_DataTypeNum returns the empty string without any
                // lookup.
                if (data_type_no < m_DataTypeNum)
                {
                    MEAS_ITEM_ATTR temp = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                    // With unit_string true the stored string is returned only when it is valid; a
                    // null, empty or DATA_ERR_STRING result becomes the empty string.
                    if (unit_string)
                    {
                        ret = temp.m_MeasValueString;
                        if (IsValidMeasString(ch, data_type_no, ord) == false)
                        {
                            ret = string.Empty;
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(temp.m_MeasValueString) == false)
                        {
                            // ベクトル角数の末に出てくるがそのままの形で表示しておく
                            if (string.IsNullOrEmpty(m_MeasUnit) == false)
                            {
                                // Every occurrence of the unit text is removed: "12.5V" with unit
                                // "V" becomes "12.5". This branch does not consult
                                // IsValidMeasString.
                                ret = temp.m_MeasValueString.Replace(m_MeasUnit, "");
                            }
                            else
                            {
                                ret = temp.m_MeasValueString;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.GetMeasValue: {0}", e.Message);
            }

            return ret;
        }
        /// <summary>
        /// 指定の測定値の数値文字は有効かを国会してかえす
        /// </summary>
        /// <param name="ch">ch</param>
        /// <param name="data_type_no"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public bool IsValidMeasString(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            // Returns false when the lookup gives null, which happens for a type past the end of
            // the type array.
            MEAS_ITEM_ATTR attr = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
            if (attr == null)
            {
                return false;
            }
            return attr.IsValidMeasString();
        }
        /// <summary>
        /// 測定値の3桁ごとの指数文字
        /// V,A,W以外はUnitはいらないだろってことで、unit_stringのデフォルトed trueになっている。
        /// </summary>
        /// <param name="ch">チャネル</param>
        /// <param name="data_type_no">計算式タイプ、高調波タイプとかなんのタイプ</param>
        /// <param name="ord"></param>
        /// <param name="unit_string">Unitが必要かどうか</param>
        /// <returns></returns>
        public virtual string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string temp_str = string.Empty;
            try
            {
                MEAS_ITEM_ATTR temp = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                // An invalid string is returned as stored, so this method can return null, the
                // empty string or DATA_ERR_STRING.
                if (IsValidMeasString(ch, data_type_no, ord) == false)
                {
                    temp_str = temp.m_MeasValueString;
                }
                else
                {
                    // unit_stringがTureで帰ってきていればそのままm_MeasValueStringを返す。
                    if (unit_string)
                    {
                        temp_str = temp.m_MeasValueString;
                    }
                    else
                    {
                        // 測定値が_NaNだったら、"NaN"を設定する。このNaNはExcelで使えるみたいです。
                        if (Double.IsNaN(GetMeasValue(ch, data_type_no, ord)))
                        {
                            temp_str = "NaN";
                        }
                        else
                        {
                            temp_str = temp.m_Exp3Value.ToExp3String();
                        }

                        // 3桁ごと指数化したものにマイナスゼロがある場合、マイナスゼロを付加する。
                        if (CheckMinusZero(ch, data_type_no, ord) == true)
                        {
                            // CheckMinusZero reports a zero value whose stored string starts with
                            // "-", such as "-0.000"; in that case "-" is put in front of the Exp3
                            // string.
                            temp_str = "-" + temp_str;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.GetMeasValue: {0}", e.Message);
            }

            return temp_str;
        }

        /// <summary>
        /// 測定値の浮動小数点表現
        /// ※ Exp3Valueから取得する方法だと、日本語環境と日本語以外の環境で数値が入れ違うことがある。
        /// およそ189兆以上の大きな数値がセットされた場合だけこの問題が起こりますが、
        /// 狙っては再現できません。
        /// そこで、Double型の数値も出力できるようにしています。
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type_no"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public virtual double GetMeasValue(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            // NaN is returned when the channel, type or order lookup fails, so callers can detect
            // a missing value with Double.IsNaN.
            double temp_val = double.NaN;

            try
            {
                temp_val = m_ChTypeOrd[ch].GetAttr(data_type_no, ord).m_MeasValue;
            }
            catch (Exception ex)
            {
                Console.WriteLine("CMeasItem.GetMeasValue: {0}", ex.Message);
            }
            return temp_val;
        }

        /// <summary>
        /// 負ゼロチェックして返して変えす
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type_no"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public virtual bool CheckMinusZero(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            bool ret = false;

            try
            {
                MEAS_ITEM_ATTR temp = m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                double d_val = temp.m_MeasValue;
                string s_val = temp.m_MeasValueString;

                // The length test comes first, so s_val[0] is read only on a non-empty string.
                // Because -0.0 == 0 is true, the sign has to be taken from the string. A null
                // string throws here, and the method returns false.
                if ((0 < s_val.Length) && (d_val == 0) && (s_val[0] == '-'))
                {
                    ret = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.CheckMinusZero: {0}", e.Message);
            }

            return ret;
        }

        /// <summary>
        /// 測定値の3桁ごと指数表記の取得
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="data_type_no"></param>
        /// <param name="ord"></param>
        /// <returns></returns>
        public virtual Exp3Value GetExp3Value(int ch = 0, int data_type_no = 0, int ord = 0)
        {
            Exp3Value ret = null;

            try
            {
                // The ord argument is not used: the type's main attribute is read, and a type past
                // the end gives null.
                MEAS_ITEM_ATTR temp = m_ChTypeOrd[ch].GetAttr(data_type_no);
                if (temp != null)
                {
                    ret = temp.m_Exp3Value;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CMeasItem.GetExp3Value: {0}", e.Message);
            }
            return ret;
        }

        /// <summary>
        /// DA出力対象項目
        /// </summary>
        ///<returns></returns>
        public virtual bool DaOutput()
        {
            bool ret = true;
            // True only when the item declares at least one DA data type.
            if (m_DaDataTypeNum <= 0)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 出力対象かどうか外部から取得する
        /// </summary>
        /// <param name="disp_no"></param>
        /// <returns></returns>
        public virtual bool IsDispTarget(int disp_no)
        {
            // The base version reports every display number as a target.
            return true;
        }


        /// <summary>
        /// 計算式測定の測定項目のデータタブ種別
        /// </summary>
        public enum MEAS_ITEM_TYPE_PURPOSE
        {
            /// <summary>
            /// The chosen value picks which text GetDataTypeString produces; the base
            /// implementation ignores it.
            /// </summary>
            COMMAND,
            NORMAL_MENU,
            DISP_SELECT,
            DA_OUTPUT,
            SHORT,
            SHORT_ONE_BYTE_GM,
            FILESAVE,
        }
    }//public class CMeasItem
}//namespace EvnoVia

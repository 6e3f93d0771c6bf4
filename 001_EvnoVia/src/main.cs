/*
 * Defines the PW3335 measurement items and setting items. The item classes wrap the PW333x bases
 * with CH_ATTR_NONE and set m_ChNum to 1. The leaf classes turn DA output type indexes and current
 * range data types into query suffixes, menu text and command strings by indexing fixed tables.
 * The setting classes combine child setting items: a range-selection check box paired with a sync
 * detection level, and a DA item menu paired with a current-range list. The enabled state of that
 * list follows the chosen item and the ":INTEG:AUTO" setting.
 */
using System;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// PW3335用測定項目
    /// </summary>
    public class CMeasItemPw3335 : CMeasItemPw333x
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMeasItemPw3335() : base()
        {
            // m_ChNum is assigned after the base constructor has run, so 1 replaces any count the
            // base set; all three constructors of this class do the same.
            m_ChNum = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="original">指定した要素から余分なメンバを取り除いた要素</param>
        public CMeasItemPw3335(CMeasItem original) : base(original)
        {
            m_ChNum = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="label">表示ラベル</param>
        /// <param name="meas_unit">測定単位</param>
        /// <param name="meas_q_label">測定値問い合わせラベル</param>
        /// <param name="type_num">値の種類の数</param>
        /// <param name="ord">高調波次数</param>
        /// <param name="da_output_num">アナログ出力に使用可能な数</param>
        /// <param name="vda_output_num">電圧アナログ出力に使用可能な数</param>
        /// <param name="disp_attr">表示タイプ</param>
        /// <param name="option">オプション情報</param>
        public CMeasItemPw3335(string label, string meas_unit, string meas_q_label, int type_num = 1, int ord = 0, int da_output_num = 2, int vda_output_num = 1, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE, type_num, ord, da_output_num, vda_output_num, disp_attr, option)
        {
            m_ChNum = 1;
        }
    }

    /// <summary>
    /// PW3335用測定項目(瞬時・MAX・MIN値)
    /// </summary>
    public class CMeasItemPw3335InstMaxMin : CMeasItemPw333xInstMaxMin
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMeasItemPw3335InstMaxMin() : base()
        {
            // Same rule for the instant/MAX/MIN base: the count is forced to 1 after the base
            // constructor.
            m_ChNum = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="original">指定した要素から余分なメンバを取り除いた要素</param>
        public CMeasItemPw3335InstMaxMin(CMeasItem original) : base(original)
        {
            m_ChNum = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="label">表示ラベル</param>
        /// <param name="meas_unit">測定単位</param>
        /// <param name="meas_q_label">測定値問い合わせラベル</param>
        /// <param name="ord">高調波次数</param>
        /// <param name="da_output_num">アナログ出力に使用可能な数</param>
        /// <param name="vda_output_num">電圧アナログ出力に使用可能な数</param>
        /// <param name="disp_attr">表示タイプ</param>
        /// <param name="option">オプション情報</param>
        public CMeasItemPw3335InstMaxMin(string label, string meas_unit, string meas_q_label, int ord = 0, int da_output_num = 2, int vda_output_num = 1, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE, ord, da_output_num, vda_output_num, disp_attr, option)
        {
            m_ChNum = 1;
        }
    }

    #region Derived classes of CMeasItemPw333xInstMaxMin(PW3335用測定項目(瞬時・MAX・MIN値))
    // *****************************************
    // 3335の測定項目( CMeasItemPw333xInstMaxMinの派生クラス群 )
    // *****************************************

    /// <summary>PW3335用測定項目(相差)</summary>
    public class CMeasItem3335Deg : CMeasItemPw3335InstMaxMin
    {
        public CMeasItem3335Deg() : base() { }
        /// <summary>
        /// The explicit arguments are order 0, two DA outputs, one voltage-DA output, DISP_ALL and
        /// no option, which equal the base defaults.
        /// </summary>
        public CMeasItem3335Deg(string label, string meas_unit, string meas_q_label) : base(label, meas_unit, meas_q_label, 0, 2, 1, DISP_ATTR.DISP_ALL, OPTION.NONE) { }

        /// <summary>
        /// 測定値を文字列で返します
        /// </summary>
        /// <param name="ch">測定対象のチャンネルNo.を指定する(本メソッドでは使用しない)</param>
        /// <param name="data_type_no">使用しない</param>
        /// <param name="ord">使用しない</param>
        /// <param name="unit_string">取得した測定値に単位を付加する場合はtrue、付加しない場合はfalse</param>
        /// <returns>測定値の文字列</returns>
        public override string GetMeasValueString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string ret = base.GetMeasValueString(ch, data_type_no, ord, unit_string);

            // 単位の "deg" を"°"に置き換える
            if (unit_string)
            {
                // Only done when a unit is requested; String.Replace swaps every "deg", so
                // "12.3deg" becomes "12.3°".
                ret = ret.Replace("deg", "°");
            }

            return ret;
        }
    }

    /// <summary>PW3335用測定項目(周波数)</summary>
    public class CMeasItemPw3335Freq : CMeasItemPw3335InstMaxMin
    {
        public CMeasItemPw3335Freq() : base()
        {
            // The base parameterless constructor has already set this, so the assignment repeats
            // it.
            m_ChNum = 1;
        }
        /// <summary>
        /// The copy constructor relies on its base, whose copy constructor sets m_ChNum to 1.
        /// </summary>
        public CMeasItemPw3335Freq(CMeasItem original) : base(original) { }
        /// <summary>
        /// The DA output count defaults to DA_OUTPUT_TYPE_NUM, which is 7, one per full-scale
        /// entry; the voltage-DA count is fixed at 1 and the display attribute at DISP_AB.
        /// </summary>
        public CMeasItemPw3335Freq(string label, string meas_unit, string meas_q_label, int ord = 0, int da_output_num = (int)DA_OUTPUT_TYPE.DA_OUTPUT_TYPE_NUM, OPTION option = OPTION.NONE)
            : base(label, meas_unit, meas_q_label, ord, da_output_num, 1, DISP_ATTR.DISP_AB, option) { }

        /// <summary>アナログ出力対応タイプ</summary>
        public enum DA_OUTPUT_TYPE : uint
        {
            /// <summary>
            /// Values run from 0 to 6 in this order and index both string tables in
            /// GetDataTypeStringForDaOutput directly, so a new entry needs a string at the same
            /// position in each table.
            /// </summary>
            DA_05HzFS,	// 0.5Hz FS
            DA_5HzFS,       // 5 Hz FS
            DA_50HzFS,	// 50 Hz FS
            DA_500HzFS,	// 500 Hz FS
            DA_5kHzFS,	// 5K Hz FS
            DA_50kHzFS,	// 50K Hz FS
            DA_500kHzFS,	// 500K Hz FS

            // アナログ出力種類の数
            DA_OUTPUT_TYPE_NUM
        }

        /// <summary>
        /// 測定値をアナログ出力用のデータ種類の文字列で返す
        /// </summary>
        /// <param name="da_output_type">アナログ出力種類</param>
        /// <param name="localize">ローカライズする場合は true,なさない場合は false</param>
        /// <param name="is_vda">アナログ出力の場合では false 、 電圧出力の場合は true</param>
        /// <returns></returns>
        public override string GetDataTypeStringForDaOutput(int da_output_type, bool localize = false, bool is_vda = false)
        {
            string ret = string.Empty;

            // Voltage output gets no suffix, and neither does an item whose m_DaDataTypeNum is 0
            // or less.
            if (0 < m_DaDataTypeNum && !is_vda)
            {
                if (localize)
                {
                    string[] disp_str = { "0.5Hz", "5Hz", "50Hz", "500Hz", "5kHz", "50kHz", "500kHz" };
                    // Example: da_output_type 4 gives "5kHz"; an index outside 0 to 6 throws
                    // IndexOutOfRangeException.
                    ret = disp_str[da_output_type];
                }
                else
                {
                    string[] query_str = { "_05", "_5", "_50", "_500", "_5K", "_50K", "_500K" };
                    // Example: da_output_type 4 gives "_5K"; for index 0 the suffix is "_05".
                    ret = query_str[da_output_type];
                }
            }

            return ret;
        }
    };

    /// <summary>PW3335用測定項目(Tav電流)</summary>
    public class CMeasItemPw3335Tav : CMeasItem333xInteg
    {
        public enum DATA_TYPE : uint
        {
            /// <summary>
            /// TOTAL to I20AFIX are 0 to 8 and index the tables in GetDataTypeString; TYPE_NUM is
            /// 9.
            /// </summary>
            TOTAL = 0,
            I200mA,
            I500mA,
            I1A,
            I2A,
            I5A,
            I10A,
            I20A,
            I20AFIX,
            TYPE_NUM,

            /// <summary>
            /// I_RANGE lies outside the table range and is recognized only in the default (command)
            /// case of GetDataTypeString.
            /// </summary>
            I_RANGE = 100,          // 特殊なデータ
        }

        /// <summary>コンストラクタ</summary>
        public CMeasItemPw3335Tav() : base()
        {
            m_ChNum = 1;
        }
        /// <summary>
        /// data_type_num defaults to 9; only a count above 1 adds ENABLE_TYPE_MENU_FOR_DISP_ITEM to
        /// the options.
        /// </summary>
        public CMeasItemPw3335Tav(string label, string meas_unit, string meas_q_label, int data_type_num = (int)DATA_TYPE.TYPE_NUM, int da_output_num = 2, int vda_output_num = 1, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL)
            : base(
            label, meas_unit, meas_q_label,
            CH_ATTR_PW333x.CH_ATTR_NONE, data_type_num, da_output_num, vda_output_num, disp_attr, (data_type_num > 1 ? OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM : OPTION.NONE))
        {
            m_ChNum = 1;
        }

        /// <summary>コマンド種類を文字列で取得する</summary>
        public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            string ret = string.Empty;

            switch (purpose)
            {
                case MEAS_ITEM_TYPE_PURPOSE.NORMAL_MENU:
                    {
                        string[] disp_str = {
                            Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_200mA,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_500mA,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_1A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_2A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_5A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_10A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20AFIX
                        };
                        // This index has no range check, so data_type must be 0 to 8 or the lookup
                        // throws.
                        ret = disp_str[data_type];
                    }
                    break;
                case MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT:
                    // 表示項目設定メニューの場合のみ特別対応
                    if (data_type < (int)DATA_TYPE.I500mA)
                    {
                        // With the test above, 0 gives the TOTAL text and any other value below 2,
                        // negatives included, gives "IRANGE"; 2 and above leave the string empty.
                        ret = (data_type == (int)DATA_TYPE.TOTAL ? Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL : "IRANGE");
                    }
                    break;
                case MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT:
                    // No type text is produced for the DA output purpose.
                    break;
                default:
                    {
                        string[] query_str = {
                            Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_200mA_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_500mA_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_1A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_2A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_5A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_10A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20AFIX_FOR_COMMAND
                        };
                        // Range-checked: 0 to 8 pick the command string, I_RANGE (100) gives
                        // "IRANGE", and any other value returns an empty string.
                        if (0 <= data_type && data_type < (int)DATA_TYPE.TYPE_NUM)
                        {
                            ret = query_str[data_type];
                        }
                        else if (data_type == (int)DATA_TYPE.I_RANGE)
                        {
                            ret = "IRANGE";
                        }
                        break;
                    }
            }

            return ret;
        }
    };

    /// <summary>PW3335用測定項目(Tav電流(手動レンジ用))</summary>
    public class CMeasItem3335Integ : CMeasItemPw3335Tav
    {
        public enum DA_OUTPUT_TYPE : uint
        {
            /// <summary>
            /// The "= 0" resets restart the numbering, so DA_5mFS, DA_5FS, DA_5kFS and DA_5MFS all
            /// equal 0, DA_5000MFS is 3 and DA_OUTPUT_TYPE_NUM is 4. The 13-entry tables in
            /// GetDataTypeStringForDaOutput are indexed by a plain position from 0 to 12, not by
            /// these members.
            /// </summary>
            DA_5mFS = 0,
            DA_50mFS,
            DA_500mFS,
            DA_5FS = 0,
            DA_50FS,
            DA_500FS,

            DA_5kFS = 0,
            DA_50kFS,
            DA_500kFS,

            DA_5MFS = 0,
            DA_50MFS,
            DA_500MFS,
            DA_5000MFS,

            // アナログ出力種類の数
            DA_OUTPUT_TYPE_NUM
        }

        /// <summary>コンストラクタ</summary>
        public CMeasItem3335Integ() : base() { }
        /// <summary>
        /// 13 DA outputs and 13 voltage-DA outputs are passed, one for each entry of the tables in
        /// GetDataTypeStringForDaOutput.
        /// </summary>
        public CMeasItem3335Integ(string label, string meas_unit, string meas_q_label, DISP_ATTR disp_attr = DISP_ATTR.DISP_ALL, int data_type_num = (int)DATA_TYPE.TYPE_NUM)
            : base(label, meas_unit, meas_q_label, data_type_num, 13, 13, disp_attr) { }

        /// <summary>
        /// 測定値をアナログ出力用のデータ種類の文字列で返す
        /// </summary>
        /// <param name="da_output_type">アナログ出力種類</param>
        /// <param name="localize">ローカライズする場合は true,なさない場合は false</param>
        /// <param name="is_vda">アナログ出力の場合では false 、 電圧出力の場合は true</param>
        /// <returns></returns>
        public override string GetDataTypeStringForDaOutput(int da_output_type, bool localize = false, bool is_vda = false)
        {
            string ret = string.Empty;

            // Unlike in the frequency item, is_vda is not tested here, so voltage output gets the
            // same text as analog output.
            if (0 < m_DaDataTypeNum)
            {
                if (localize)
                {
                    string[] disp_str = { "5m", "50m", "500m", "5", "50", "500", "5k", "50k", "500k", "5M", "50M", "500M", "5000M" };
                    // The localized text includes the unit: index 0 gives "5m" followed by
                    // m_MeasUnit.
                    ret = disp_str[da_output_type] + m_MeasUnit;
                }
                else
                {
                    string[] query_str = { "_0005", "_005", "_05", "_5", "_50", "_500", "_5K", "_50K", "_500K", "_5M", "_50M", "_500M", "_5000M" };
                    // Example: index 0 gives "_0005", index 9 gives "_5M" and index 12 gives
                    // "_5000M"; an index above 12 throws.
                    ret = query_str[da_output_type];
                }
            }

            return ret;
        }
    };

    /// <summary>PW3335用測定項目(Tav電流(手動レンジ用)積算時間)</summary>
    public class CMeasItem3335IntegTime : CMeasItem333xIntegTime
    {
        public enum DATA_TYPE : uint
        {
            TOTAL = 0,
            I200mA,
            I500mA,
            I1A,
            I2A,
            I5A,
            I10A,
            I20A,
            I20AFIX,
            TYPE_NUM,

            I_RANGE = 100,          // 特殊なデータ
        }

        /// <summary>コンストラクタ</summary>
        public CMeasItem3335IntegTime() : base()
        {
            m_ChNum = 1;
        }
        /// <summary>
        /// The data type count is fixed at TYPE_NUM (9) with DISP_ALL, and the type menu option
        /// stays on unless the caller passes another value.
        /// </summary>
        public CMeasItem3335IntegTime(string label, string meas_unit, string meas_q_label, OPTION option = OPTION.ENABLE_TYPE_MENU_FOR_DISP_ITEM) : base(label, meas_unit, meas_q_label, (int)DATA_TYPE.TYPE_NUM, DISP_ATTR.DISP_ALL, option)
        {
            m_ChNum = 1;
        }

        /// <summary>コマンド種類を文字列で取得する</summary>
        public override string GetDataTypeString(int data_type, MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            // Same mapping as CMeasItemPw3335Tav.GetDataTypeString, over this class's own
            // DATA_TYPE, which has identical values: NORMAL_MENU unchecked, DISP_SELECT only below
            // 2, DA_OUTPUT empty, and the default case range-checked with I_RANGE giving "IRANGE".
            string ret = string.Empty;

            switch (purpose)
            {
                case MEAS_ITEM_TYPE_PURPOSE.NORMAL_MENU:
                    {
                        string[] disp_str = {
                            Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_200mA,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_500mA,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_1A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_2A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_5A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_10A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20A,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20AFIX
                        };
                        ret = disp_str[data_type];
                    }
                    break;
                case MEAS_ITEM_TYPE_PURPOSE.DISP_SELECT:
                    // 表示項目設定メニューの場合のみ特別対応
                    if (data_type < (int)DATA_TYPE.I500mA)
                    {
                        ret = (data_type == (int)DATA_TYPE.TOTAL ? Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL : "IRANGE");
                    }
                    break;
                case MEAS_ITEM_TYPE_PURPOSE.DA_OUTPUT:
                    break;
                default:
                    {
                        string[] query_str = {
                            Properties.Resources.STR_DATA_TYPE_IRANGE_TOTAL_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_200mA_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_500mA_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_1A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_2A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_5A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_10A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20A_FOR_COMMAND,
                            Properties.Resources.STR_DATA_TYPE_IRANGE_20AFIX_FOR_COMMAND
                        };
                        if (0 <= data_type && data_type < (int)DATA_TYPE.TYPE_NUM)
                        {
                            ret = query_str[data_type];
                        }
                        else if (data_type == (int)DATA_TYPE.I_RANGE)
                        {
                            ret = "IRANGE";
                        }
                        break;
                    }
            }

            return ret;
        }
    };


    /// <summary>PW3335用測定項目(高調波実効値)</summary>
    public class CMeasItem3335HarmRms : CMeasItem333xHarmRms
    {
        public CMeasItem3335HarmRms() : base()
        {
            // m_DaDataTypeNum is assigned after the base constructor, so 2 replaces whatever value
            // the base set; both constructors of this class do the same.
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
        public CMeasItem3335HarmRms(string label, string meas_unit, string meas_q_label)
            : base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE)
        {
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
    };

    /// <summary>PW3335用測定項目(高調波含有率)</summary>
    public class CMeasItem3335HarmCon : CMeasItem333xHarmCon
    {
        /// <summary>
        /// Same pattern as the harmonic RMS item: a single channel and two DA data types, set after
        /// the base constructor.
        /// </summary>
        public CMeasItem3335HarmCon() : base()
        {
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
        public CMeasItem3335HarmCon(string label, string meas_unit, string meas_q_label)
            : base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE)
        {
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
    };

    /// <summary>PW3335用測定項目(高調波位相角)</summary>
    public class CMeasItem3335HarmPha : CMeasItem333xHarmPha
    {
        /// <summary>
        /// Same pattern as the harmonic RMS item: a single channel and two DA data types, set after
        /// the base constructor.
        /// </summary>
        public CMeasItem3335HarmPha() : base()
        {
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
        public CMeasItem3335HarmPha(string label, string meas_unit, string meas_q_label)
            : base(label, meas_unit, meas_q_label, CH_ATTR_PW333x.CH_ATTR_NONE)
        {
            m_ChNum = 1;

            // 電流の場合のみ2
            m_DaDataTypeNum = 2;
        }
    };
    #endregion

    #region Derived classes of CSettingItem(PW3335用設定項目)
    /// <summary>PW3335用 同期検出レベル設定項目</summary>
    public class CSettingSyncDetectLevelForPw3335 : CSettingNumUD
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="disp_label">表示名</param>
        /// <param name="query">コマンド</param>
        /// <param name="query_long">コマンド(ロング形式)</param>
        /// <param name="initial_value"></param>
        /// <param name="sub_index_string">添え字</param>
        /// <param name="attr">属性</param>
        public CSettingSyncDetectLevelForPw3335(string disp_label, string query = null, string query_long = null, int initial_value = 0, string[][] sub_index_string = null, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE) :
            base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        { }

        /// <summary>
        /// 桁数・最大値・最小値の設定
        /// </summary>
        protected override void SetInfoCode()
        {
            // Binds m_KetaCode, m_MaxCode and m_MinCode to the SYNC_DETECT_LEVEL entries of
            // CCommTarget.DECIMAL_INFO_CODE, so this numeric item takes its digit count and limits
            // from those entries.
            m_KetaCode = CCommTarget.DECIMAL_INFO_CODE.SYNC_DETECT_LEVEL_KETA;
            m_MaxCode = CCommTarget.DECIMAL_INFO_CODE.SYNC_DETECT_LEVEL_MAX;
            m_MinCode = CCommTarget.DECIMAL_INFO_CODE.SYNC_DETECT_LEVEL_MIN;
        }
    }

    /// <summary>PW3335用 レンジ切替と同期検出設定項目</summary>
    public class CSettingRangeSelAndSyncDetectForPw3335 : CSettingComplexItem
    {
        /// <summary>
        /// Builds two children in this order: a range-selection check box with initial state true,
        /// and a sync detection level with initial value 1 and CH_DATA. For a range name R, the
        /// level's short and long commands are ":SOUR:FILT:LEV:R" and ":SOURCE:FILTER:LEVEL:R".
        /// </summary>
        public CSettingRangeSelAndSyncDetectForPw3335(string disp_label, string range_sel_string_short, string range_sel_string_long, string sync_detect_range, CSettingItem.ATTRIUTE range_sel_attr = CSettingItem.ATTRIUTE.NONE) :
            base(disp_label, new CSettingItem[]{
                new CSettingCheckBoxItem(disp_label, range_sel_string_short, range_sel_string_long, new bool[]{true}, null, range_sel_attr),
                new CSettingSyncDetectLevelForPw3335(
                    "Sync.Detect(" + sync_detect_range + ")",
                    ":SOUR:FILT:LEV:" + sync_detect_range,
                    ":SOURCE:FILTER:LEVEL:" + sync_detect_range,
                    1,
                    null,
                    CSettingItem.ATTRIUTE.CH_DATA),
                }, CSettingItem.ATTRIUTE.NONE)
        { }
    };

    /// <summary>PW3335用 アナログ出力に出力設定したデータ項目とIRANGEを設定する設定項目</summary>
    public class CSettingDaOutputItemAndIRangeForPw3335 : CSettingComplexItem
    {
        /// <summary>
        /// The child order matters: element 0 is the DA item selection (":AOUT:ITEM:" + da_name)
        /// and element 1 is its current range (":AOUT:IRAN:" + da_name), chosen from the current
        /// range list of the menu's target.
        /// </summary>
        public CSettingDaOutputItemAndIRangeForPw3335(string disp_label, string da_name, ContextMenuStripForDispItemSel da_item_menu, CSettingItem.ATTRIUTE attr = CSettingItem.ATTRIUTE.NONE) :
            base(disp_label, new CSettingItem[]{
                new CSettingContextMenuItem(disp_label, ":AOUT:ITEM:" + da_name, null, new ContextMenuStripAddInfo[]{ da_item_menu }, null, attr),
                new CSettingListItem(disp_label, ":AOUT:IRAN:" + da_name, null, da_item_menu.m_CommTarget.CurrentRangeList, null, null, attr),
                }, CSettingItem.ATTRIUTE.NONE)
        {
            // Runs after the base constructor has stored both children. The first control of the
            // item selector drives both handlers, so the range list is re-evaluated whenever that
            // control is enabled or disabled or its text changes.
            Control data_item_sel_control = ((CSettingContextMenuItem)(m_SettingItems[0])).m_Controls[0];
            data_item_sel_control.EnabledChanged += new EventHandler(data_item_sel_control_EnabledChanged);
            data_item_sel_control.TextChanged += new EventHandler(data_item_sel_control_TextChanged);
        }

        /// <summary>
        /// 項目選択ドロップダウンリストのEnabledが変更となった時に呼ばれるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void data_item_sel_control_EnabledChanged(object sender, EventArgs e)
        {
            // 項目選択ドロップダウンリストが有効=入力可能になった時
            if (((CSettingContextMenuItem)(m_SettingItems[0])).m_Controls[0].Enabled)
            {
                // I_RANGEが入力可能かどうかのTagはそのままで、I_RANGE自身を入力可にする
                SetIRangeEnable();
            }
            else
            {
                // 強制的に入力不可にする
                ((CSettingListItem)(m_SettingItems[1])).SetControlEnable(0, false);
            }
        }

        /// <summary>
        /// 項目選択ドロップダウンリストの選択項目が変更となった時に呼ばれるイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void data_item_sel_control_TextChanged(object sender, EventArgs e)
        {
            // Any change of the selector's text re-evaluates whether the range list may take
            // input.
            SetIRangeEnable();
        }

        /// <summary>
        /// 各測定対象の現在値を更新し，制御を可能または不可能にし，測定対象項目の選択肢を更新する
        /// </summary>
        /// <param name="control_enable_req">制御可否要求</param>
        /// <param name="ch_enables">チャネルの有無 [0]:chA, [1]:chB</param>
        /// <param name="pre_setting_enables">前の項目の制御可否 添え字は上と同様</param>
        /// <returns>本項目の制御可否</returns>
        public override bool[] UpdateControl(bool control_enable_req, bool[] ch_enables, bool[] pre_setting_enables = null)
        {
            // The base update runs first and SetIRangeEnable afterwards, so the enabled state of
            // the range child is decided last.
            bool[] ret_enable = base.UpdateControl(control_enable_req, ch_enables, pre_setting_enables);
            SetIRangeEnable();
            return ret_enable;
        }

        /// <summary>
        /// 積分僕かどうかの設定を反映させる
        /// </summary>
        private void SetIRangeEnable()
        {
            // The selection string of child 0 decides whether the chosen item is one that needs
            // the current range.
            string cur_item_string = ((CSettingContextMenuItem)(m_SettingItems[0])).
                GetSettingString(0, 0);
            bool is_irange_item = IsIrangeItem(cur_item_string);
            bool is_integ_on = false;

            // With no target, or when no combo box is found, integration counts as off. The range
            // list is enabled only when integration is on and the item needs the current range.
            if (m_CommTarget != null)
            {
                // The ":INTEG:AUTO" setting is looked up by its command through the target, and
                // its first control is read as a ComboBox.
                ComboBox integ_sel = (ComboBox)(m_CommTarget.SearchSettingItem(":INTEG:AUTO") as CSettingListItem).GetSettingControl(0, 0);
                if (integ_sel != null)
                {
                    // Any selected value other than "OFF", a null value included, counts as
                    // integration on.
                    is_integ_on = ((string)(integ_sel.SelectedValue) != "OFF");
                }
            }

            ((CSettingListItem)(m_SettingItems[1])).SetControlEnable(0, is_integ_on && is_irange_item);
        }

        /// <summary>
        /// 積分僕が必要な項目かどうかを判断して返す
        /// </summary>
        /// <param name="item_string"></param>
        /// <returns></returns>
        private bool IsIrangeItem(string item_string)
        {
            // Tests run in the order IH, WP, TAV, so a string containing IH is judged only by the
            // IH rule; item_string must not be null.
            bool ret = false;

            if (item_string.IndexOf("IH") >= 0)
            {
                // IH,IH_xx,IH!nm は積分不要(容量の小ささで識別する)
                if (item_string != "IH" &&
                    item_string.IndexOf("IH_") < 0 &&
                    item_string.IndexOf("IHmn") < 0)
                {
                    // Examples under the IH rule: "IH" and "IH_5" give false, while "IH2" gives
                    // true because it contains neither "IH_" nor "IHmn".
                    ret = true;
                }
            }
            else if (item_string.IndexOf("WP") >= 0)
            {
                // Any string containing WP that did not contain IH needs the current range.
                ret = true;
            }
            else if (item_string.IndexOf("TAV") >= 0)
            {
                // TAV,TAV_xx,TAV!nm は積分不要(容量の小ささで識別する)
                if (item_string != "ITAV" &&
                    item_string.IndexOf("ITAV_") < 0 &&
                    item_string.IndexOf("ITAVmn") < 0)
                {
                    // Under the TAV rule, "ITAV", "ITAV_5" and strings containing "ITAVmn" give
                    // false; "TAV" itself gives true, because only the ITAV forms are excluded.
                    ret = true;
                }
            }

            // Strings that match none of the three rules return false, so the range list stays
            // disabled for them.
            return ret;
        }
    };

    #endregion
}

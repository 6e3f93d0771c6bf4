/*
 * Holds the PW6001 measurement item built on CMeasItem. Each item carries a bit mask of
 * CH_ATTR_PW6001 flags that decides two things. It sets how many channels the constructor hands
 * the base: sums first, then motors, items and sensors, otherwise six. It also sets which channel
 * indexes IsEnable accepts, by mapping each index to one bit of that mask. Formatting goes through
 * the base class, except that exponent text containing NaN is swapped for a fixed over-range
 * string whose decimal mark follows the current locale.
 */
using System;

namespace EvnoVia
{
    /// <summary>
    /// PW6001専用の測定項目クラス。
    /// </summary>
    public class CMeasItemPw6001 : CMeasItem
    {
        // オーバーレンジ
        public string OVER_RANGE_STRING
        {
            // Built on each read: the fixed text uses '.', and when the separator from
            // NumStringUtility does not contain '.', every '.' is replaced by it, e.g. separator
            // "," gives "+99999,9E+99".
            get
            {
                string result = "+99999.9E+99";
                string separate = NumStringUtility.GetDecimalSeparator();
                if (separate.IndexOf(".") < 0)
                {
                    result = result.Replace(".", separate);
                }

                return result;
            }
        }

        // ch属性の一覧
        protected CH_ATTR_PW6001[] m_CHAttr = new CH_ATTR_PW6001[]
        {
            CH_ATTR_PW6001.CH_ATTR_CH1,
            CH_ATTR_PW6001.CH_ATTR_CH2,
            CH_ATTR_PW6001.CH_ATTR_CH3,
            CH_ATTR_PW6001.CH_ATTR_CH4,
            CH_ATTR_PW6001.CH_ATTR_CH5,
            CH_ATTR_PW6001.CH_ATTR_CH6,
            CH_ATTR_PW6001.CH_ATTR_ITEM1,
            CH_ATTR_PW6001.CH_ATTR_ITEM2,
            CH_ATTR_PW6001.CH_ATTR_ITEM3,
            CH_ATTR_PW6001.CH_ATTR_ITEM4,
            CH_ATTR_PW6001.CH_ATTR_CH12,
            CH_ATTR_PW6001.CH_ATTR_CH34,
            CH_ATTR_PW6001.CH_ATTR_CH45,
            CH_ATTR_PW6001.CH_ATTR_CH56,
            CH_ATTR_PW6001.CH_ATTR_CH123,
            CH_ATTR_PW6001.CH_ATTR_CH456,
            CH_ATTR_PW6001.CH_ATTR_CHA,
            CH_ATTR_PW6001.CH_ATTR_CHB,
            CH_ATTR_PW6001.CH_ATTR_CHC,
            CH_ATTR_PW6001.CH_ATTR_CHD,
            CH_ATTR_PW6001.CH_ATTR_MOTOR1,
            CH_ATTR_PW6001.CH_ATTR_MOTOR2
        };

        /// <summary>
        /// 測定項目（共通部）のch属性値 PW6001の場合（ch1からch6)
        /// </summary>

        public enum CH_ATTR_PW6001 : uint
        {
            //ch属性
            CH_ATTR_CH1 = 0x00000001,
            CH_ATTR_CH2 = 0x00000002,
            CH_ATTR_CH3 = 0x00000004,
            CH_ATTR_CH4 = 0x00000008,
            CH_ATTR_CH5 = 0x00000010,
            CH_ATTR_CH6 = 0x00000020,

            /// <summary>
            /// Item bits 10 to 13; IsEnable shifts ch_index by 10 for these, so index 2 tests bit
            /// 12 (ITEM3).
            /// </summary>
            CH_ATTR_ITEM1 = 0x00000400,    //項目1
            CH_ATTR_ITEM2 = 0x00000800,    //項目2
            CH_ATTR_ITEM3 = 0x00001000,    //項目3
            CH_ATTR_ITEM4 = 0x00002000,    //項目4

            //混在属性
            CH_ATTR_CH12 = 0x00010000,
            /// <summary>
            /// With CH12 above, the sum bits run from 16 (CH12) to 21 (CH456).
            /// </summary>
            CH_ATTR_CH34 = 0x00020000,
            CH_ATTR_CH45 = 0x00040000,
            CH_ATTR_CH56 = 0x00080000,
            CH_ATTR_CH123 = 0x00100000,
            CH_ATTR_CH456 = 0x00200000,

            CH_ATTR_CHA = 0x01000000,
            CH_ATTR_CHB = 0x02000000,
            CH_ATTR_CHC = 0x04000000,
            CH_ATTR_CHD = 0x08000000,

            /// <summary>
            /// Motor bits 28 and 29; IsEnable shifts by 28, so ch_index 0 tests MOTOR1 and 1 tests
            /// MOTOR2.
            /// </summary>
            CH_ATTR_MOTOR1 = 0x10000000,   //MOTOR1
            CH_ATTR_MOTOR2 = 0x20000000,   //MOTOR2

            /// <summary>
            /// The masks below are ORs of the single bits above, used as an item's whole attribute,
            /// e.g. CH_ATTR_CH1_2 is 0x3; the group masks CHSumCHALL, MOTOR12, ITEM1234 and CHABCD
            /// are what the constructor and IsEnable test against.
            /// </summary>
            CH_ATTR_CH1_2 = CH_ATTR_CH1 | CH_ATTR_CH2,
            CH_ATTR_CH4_5 = CH_ATTR_CH4 | CH_ATTR_CH5,
            CH_ATTR_CH3_4 = CH_ATTR_CH3 | CH_ATTR_CH4,
            CH_ATTR_CH5_6 = CH_ATTR_CH5 | CH_ATTR_CH6,
            CH_ATTR_CH1_2_3 = CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH3,
            CH_ATTR_CH4_5_6 = CH_ATTR_CH4 | CH_ATTR_CH5 | CH_ATTR_CH6,
            CH_ATTR_CH123456 = CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH3 | CH_ATTR_CH4 | CH_ATTR_CH5 | CH_ATTR_CH6,
            CH_ATTR_CH12_45 = CH_ATTR_CH12 | CH_ATTR_CH45,
            CH_ATTR_CH12_34_56 = CH_ATTR_CH12 | CH_ATTR_CH34 | CH_ATTR_CH56,
            CH_ATTR_CH123_45 = CH_ATTR_CH123 | CH_ATTR_CH45,
            CH_ATTR_CH123_456 = CH_ATTR_CH123 | CH_ATTR_CH456,
            CH_ATTR_CHSumCHALL = CH_ATTR_CH12 | CH_ATTR_CH34 | CH_ATTR_CH45 | CH_ATTR_CH56 | CH_ATTR_CH123 | CH_ATTR_CH456,
            CH_ATTR_CH1_2_3_4 = CH_ATTR_CH1 | CH_ATTR_CH2 | CH_ATTR_CH3 | CH_ATTR_CH4,
            CH_ATTR_ITEM1234 = CH_ATTR_ITEM1 | CH_ATTR_ITEM2 | CH_ATTR_ITEM3 | CH_ATTR_ITEM4,
            CH_ATTR_CHABCD = CH_ATTR_CHA | CH_ATTR_CHB | CH_ATTR_CHC | CH_ATTR_CHD,
            CH_ATTR_MOTOR12 = CH_ATTR_MOTOR1 | CH_ATTR_MOTOR2,
            /// <summary>
            /// Items measured on every channel and on every sum (12 channels).
            /// </summary>
            CH_ATTR_CH123456_SUM = CH_ATTR_CH123456 | CH_ATTR_CHSumCHALL,

            /// <summary>
            /// Channel-count groups, in the order the constructor counts channels: CH_TYPE6 the
            /// sums (12), CH_TYPE3 the motors (2), CH_TYPE1 the items (4), SENSOR chA to chD (4),
            /// INSTRUMENT an item with no channel (1).
            /// </summary>
            CH_TYPE6 = CH_ATTR_CHSumCHALL,
            CH_TYPE3 = CH_ATTR_MOTOR12,
            CH_TYPE1 = CH_ATTR_ITEM1234,
            SENSOR = CH_ATTR_CHABCD,
            INSTRUMENT = CH_ATTR_NONE,

            /// <summary>
            /// Bit 31 marks an item with no channel; IsEnable accepts it at ch_index 0 only when
            /// non_ch_attr is true, and the CMeasItemPw6001InstOnly constructor gives it one
            /// channel.
            /// </summary>
            CH_ATTR_NONE = 0x80000000  // not depend on ch number
        };

        // コンストラクタ
        public CMeasItemPw6001()
        {

        }
        /// <summary>
        /// Copies from an existing item through the base; no channel count is recomputed here.
        /// </summary>
        public CMeasItemPw6001(CMeasItem original)
            : base(original)
        {

        }
        /// <summary>
        /// The channel count is picked by the first group found in ch_exist_attr, in the order sums
        /// 12, motors 2, items 4, sensors 4, otherwise 6; e.g. CH_ATTR_CH123456_SUM gives 12,
        /// CH_ATTR_CH1_2 gives 6, and a mask of only CH_ATTR_NONE also gives 6.
        /// </summary>
        public CMeasItemPw6001(
            string label,
            string meas_unit,
            string meas_q_label,
            CH_ATTR_PW6001 ch_exist_attr,
            int type_num = 1,
            int ord = 0,
            int da_output_num = 1,
            int vda_output_num = 1,
            OPTION option = OPTION.NONE
        )
            : base(
                ((ch_exist_attr & CH_ATTR_PW6001.CH_ATTR_CHSumCHALL) != 0) ? 12 :                  // Sum以外
                ((ch_exist_attr & CH_ATTR_PW6001.CH_ATTR_MOTOR12) != 0) ? 2 :                   // MOTOR1&2
                ((ch_exist_attr & CH_ATTR_PW6001.CH_ATTR_ITEM1234) != 0) ? 4 :                // ITEM1～4
                ((ch_exist_attr & CH_ATTR_PW6001.CH_ATTR_CHABCD) != 0) ? 4 : 6,//chA～chD，それ以外
                label, meas_unit, meas_q_label, (uint)ch_exist_attr, type_num, ord, da_output_num, vda_output_num, option
            )
        {
        }

        // 測定項目のch属性から測定値採用判定
        // ch_attr：ch属性
        // non_ch_attr：no ch項目（電流積算等）を表示するか
        public override bool IsEnable(int ch_index, bool non_ch_attr = false)
        {
            // Starts false, so an index that matches no rule below is disabled.
            bool result = false;
            uint chExistAttr = (uint)m_ChExistAttr;     // オブジェクト測定値のch属性
            if (ch_index >= 6)
            {
                // Sum indexes count only for items carrying any sum bit; index 6 then tests bit 16
                // (CH12) and index 11 tests bit 21 (CH456).
                if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHSumCHALL)) != 0)       //Sumch
                {
                    if ((chExistAttr & (1 << (ch_index - 6 + 16))) != 0)    //CH_SUM1（8）～4
                        result = true;
                }
            }
            else
            {
                ulong chAttr = chExistAttr;
                int ch = 0x01;
                int index = ch_index;
                // Offset added to ch_index, chosen by the first group present in the order motors,
                // CHA, CHB, CHC, CHD, items; 0 keeps indexes 0 to 5 on the CH1 to CH6 bits, which
                // sum items also use.
                int sbiteCH_ATTR = 0;

                // インデックスはそのまま
                if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_MOTOR12)) != 0)  // モータ
                {
                    sbiteCH_ATTR = 28;
                }
                else if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHA)) != 0)  //CHA
                {
                    // A sensor item gets its own bit position as offset, so ch_index 0 matches it
                    // and higher indexes reach the following sensor bits, e.g. a CHB item at index
                    // 1 tests bit 26 (CHC).
                    sbiteCH_ATTR = 24;
                }
                else if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHB)) != 0)  // CHB
                {
                    sbiteCH_ATTR = 25;
                }
                else if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHC)) != 0)  // CHC
                {
                    sbiteCH_ATTR = 26;
                }
                else if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_CHD)) != 0)  // CHD
                {
                    sbiteCH_ATTR = 27;
                }
                else if ((chExistAttr & (uint)(CH_ATTR_PW6001.CH_ATTR_ITEM1234)) != 0)  // ITEM1～4
                {
                    sbiteCH_ATTR = 10;
                }
                else
                    sbiteCH_ATTR = 0;

                // Example: an ITEM1234 item at ch_index 3 tests 1 << 13 (ITEM4) and is enabled.
                if (((long)chAttr & (ch << (index + sbiteCH_ATTR))) != 0)
                {
                    result = true;
                }
                // no chの項目を有効としたいので、以下を追加。
                if (non_ch_attr)
                {
                    // A channel-less item is reported once, on index 0, and only when the caller
                    // asks; this can add a match but never clears one from the bit test.
                    if (ch_index == 0)
                    {
                        if ((chExistAttr & (uint)CH_ATTR_PW6001.CH_ATTR_NONE) != 0)
                        {
                            result = true;
                        }
                    }
                }

            }
            return result;
        }


        /// <summary>
        /// Returns an empty string for every data type and purpose.
        /// </summary>
        public override string GetDataTypeString(int data_type,
            MEAS_ITEM_TYPE_PURPOSE purpose = MEAS_ITEM_TYPE_PURPOSE.COMMAND)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string for any arguments; it is virtual so subclasses can supply text.
        /// </summary>
        public virtual string GetDataTypeStringForDaOutput(int da_output_type, bool localize = false, bool is_vda = false)
        {
            return string.Empty;
        }

        /// <summary>
        /// Routes the four-argument setter through the five-argument overload with keta 8, so a
        /// subclass overriding that overload sees every call.
        /// </summary>
        public override void SetMeasValueString(string meas_value_string, int ch, int type, int ord)
        {
            SetMeasValueString(meas_value_string, ch, type, ord, 8);
        }
        /// <summary>
        /// Calling base reaches CMeasItem's four-argument setter directly rather than the override
        /// above, so the two overloads do not call each other endlessly.
        /// </summary>
        public virtual void SetMeasValueString(string meas_value_string, int ch, int type, int ord, int keta = 7)
        {

            base.SetMeasValueString(meas_value_string, ch, type, ord);
        }

        // 測定値を指数を含む文字列にして返す
        // 指数なしで返す場合はGetMeasValueString()を使うこと
        public override string GetMeasValueExpString(int ch = 0, int data_type_no = 0, int ord = 0, bool unit_string = true)
        {
            string result = base.GetMeasValueExpString(ch, data_type_no, ord, unit_string);

            // Only the NaN case is rewritten; other base text passes through with its exponent and
            // unit. Any exception in this block, for example from the m_ChTypeOrd[ch] lookup, is
            // logged to the console and leaves the base text returned.
            try
            {
                if (result.IndexOf("NaN") >= 0)
                {
                    m_ChTypeOrd[ch].GetAttr(data_type_no, ord);
                    result = OVER_RANGE_STRING;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("CMeasItemPw6001.GetMeasValue: {0}", e.Message);
            }

            return result;
        }

        /// <summary>
        /// Restores settings purely through the base class.
        /// </summary>
        public override void RestorSetting(CMeasItem original)
        {
            base.RestorSetting(original);
        }
    }
}

/*
 * Holds a harmonic order range as fixed limits (lower_limit..upper_limit) and a current selection
 * (lower..upper) with an all/even/odd filter. SetValue parses a "lower,upper,selection" string and
 * then calls Normalize, which clamps the current bounds into the limits, puts them in order and
 * moves lower onto the filter's parity. GetSettingString writes the current values back in the
 * same layout. ItemNum normalizes again and counts the orders the range selects.
 */
using System;

namespace EvnoVia
{
#region 次数範囲構造体
    /// <summary>
    /// 次数範囲構造体
    /// </summary>
    [Serializable]
    public struct HARM_ORD_RANGE
    {
        /// <summary>
        /// NUM gets no special handling below: GetSettingString writes it as ALL, and Normalize and
        /// ItemNum treat it like ALL.
        /// </summary>
        public enum ORD_SEL { ALL, EVEN, ODD, NUM };
        /// <summary>
        /// As with any struct, default(HARM_ORD_RANGE) and fresh array elements have every field
        /// set to zero, not the constructor's defaults.
        /// </summary>
        public UInt32 upper_limit;   // 最大次数
        public UInt32 lower_limit;   // 最小次数
        public UInt32 upper;         // 上限
        public UInt32 lower;         // 下限
        public ORD_SEL sel;        // 選択

        #region 初期化処理
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="u"></param>
        /// <param name="l"></param>
        /// <param name="s"></param>
        public HARM_ORD_RANGE(UInt32 u = 50, UInt32 l = 0, ORD_SEL s = ORD_SEL.ALL)
        {
            // Example: new HARM_ORD_RANGE(40, 1) sets limits 1..40 and selects the whole span with
            // ALL.
            this.upper_limit = u;
            this.lower_limit = l;
            this.upper = u;
            this.lower = l;
            this.sel = s;
        }
        #endregion
        #region 次数範囲のリセット処理
        /// <summary>
        /// 次数範囲のリセット処理
        /// </summary>
        public void Reset()
        {
            // Only the current bounds and the filter change; the limits are kept.
            this.upper = this.upper_limit;
            this.lower = this.lower_limit;
            this.sel = ORD_SEL.ALL;
        }
        #endregion
        #region 次数範囲の設定値返却
        /// <summary>
        /// 次数範囲の設定値返却
        /// </summary>
        /// <returns></returns>
        public string GetSettingString()
        {
            // Example: lower 2, upper 40 and EVEN give "2,40,EVEN", the same layout SetValue
            // reads.
            string ret_str = this.lower.ToString() + "," + this.upper.ToString();
            string select_str;
            switch (this.sel)
            {
                case ORD_SEL.EVEN:
                    select_str = ",EVEN";
                    break;
                case ORD_SEL.ODD:
                    select_str = ",ODD";
                    break;
                case ORD_SEL.ALL:
                default:
                    select_str = ",ALL";
                    break;

            }
            ret_str = ret_str + select_str;
            return ret_str;
        }
        #endregion

        #region 次数範囲の偶数or奇数の設定値組み込み
        /// <summary>
        /// 次数範囲の値取得
        /// </summary>
        /// <param name="harm_ord_string"></param>
        /// <returns></returns>
        internal static ORD_SEL HarmOrdSel(string harm_ord_string)
        {
            ORD_SEL ret_sel = ORD_SEL.ALL;

            // This is a substring search, so text containing EVEN wins even if ODD also appears,
            // and text containing neither gives ALL.
            if (harm_ord_string.IndexOf("EVEN") >= 0)
            {
                ret_sel = ORD_SEL.EVEN;
            }
            else if (harm_ord_string.IndexOf("ODD") >= 0)
            {
                ret_sel = ORD_SEL.ODD;
            }
            return ret_sel;
        }
        #endregion
        #region 次数範囲の値設定
        /// <summary>
        /// 次数範囲の値設定
        /// </summary>
        /// <param name="setting_string"></param>
        internal bool SetValue (string setting_string)
        {
            // Always returns true; parsing problems do not change the result.
            bool ret = true;

            // 機能コードは”dBF REC 8,1,50”としてくる
            string[] split_str = setting_string.Split(',');
            // 次数の下限上限の設定
            byte val;
            // Bounds are parsed as byte, so non-numeric text or a value outside 0..255 keeps the
            // previous bound. The string must hold at least three comma-separated fields, because
            // split_str[1] and split_str[2] are read without a length check and there is no catch
            // here.
            if (Byte.TryParse(split_str[0], out val))
            {
                this.lower = val;
            }
            if ( Byte.TryParse(split_str[1], out val))
            {
                this.upper = val;
            }
            // 偶数か奇数の設定
            this.sel = HarmOrdSel(split_str[2]);
            // Example: "10,2,EVEN" with limits 0..50 sets lower 10 and upper 2, and Normalize
            // swaps them to 2..10.
            this.Normalize(true);

            return ret;
        }
        #endregion

        /// <summary>
        /// 次数範囲の現在の値取得
        /// </summary>
        /// <param name="execAdjust"></param>
        public void Normalize(bool execAdjust = true)
        {
            // Both values are clamped to the limits before the swap, so the swapped values stay
            // within the limits.
            if(this.upper_limit < this.upper)
            {
                this.upper = upper_limit;
            }
            if(this.upper_limit < this.lower)
            {
                this.lower = upper_limit;
            }
            if(this.upper < this.lower_limit)
            {
                this.upper = this.lower_limit;
            }
            if(this.lower < this.lower_limit)
            {
                this.lower = this.lower_limit;
            }
            // Example with limits 1..50: lower 60 and upper 0 become 50 and 1 after clamping, and
            // the swap then gives 1..50.
            if (this.upper < this.lower)
            {
                UInt32 temp_val = this.upper;
                this.upper = this.lower;
                this.lower = temp_val;
            }
            if (execAdjust == true)
            {
                bool fix_ord = false;
                if (this.sel == ORD_SEL.EVEN)
                {
                    if (this.lower % 2 != 0)
                    {
                        fix_ord = true;
                    }
                }
                else if (this.sel == ORD_SEL.ODD)
                {
                    if (this.lower % 2 == 0)
                    {
                        fix_ord = true;
                    }
                }
                // Only lower moves, by one, and only when upper is above it; upper keeps whatever
                // parity it has. Example: 3..10 with EVEN becomes 4..10, while 3..3 with EVEN
                // stays 3..3.
                if (fix_ord == true)
                {
                    if ((this.upper - this.lower) > 0)
                    {
                        this.lower++;
                    }
                }
            }
        }

        /// <summary>
        /// 次数範囲の数を返す
        /// </summary>
        public UInt32 ItemNum
        {
            get
            {
                // Normalize rewrites the stored fields. When this getter is used on a readonly
                // field, the change lands on a temporary copy of the struct instead.
                this.Normalize();
                UInt32 upper;
                UInt32 lower;
                UInt32 step;
                UInt32 num = 0;

                upper = this.upper;
                lower = this.lower;
                step = 1;

                // After Normalize upper is at least lower, so the unsigned subtraction cannot
                // wrap.
                if ((upper - lower) > 0)
                {
                    if (this.sel == ORD_SEL.EVEN)
                    {
                        if (lower % 2 != 0)
                        {
                            lower++;
                        }
                        if (upper % 2 != 0)
                        {
                            upper--;
                        }
                        step = 2;
                    }
                    else if (this.sel == ORD_SEL.ODD)
                    {
                        if (lower % 2 == 0)
                        {
                            lower++;
                        }
                        if (upper % 2 == 0)
                        {
                            // upper is moved onto the parity only in the local copy, so the stored
                            // upper keeps its value. Example: 2..3 with ODD is normalized to 3..3
                            // and takes the equal branch, giving 1.
                            upper--;
                        }
                        step = 2;
                    }
                    // Example: 1..50 with EVEN is normalized to 2..50, giving (50 - 2) / 2 + 1 =
                    // 25; 1..50 with ALL gives 49 / 1 + 1 = 50.
                    num = ((upper - lower) / step) + (UInt32)1;
                }
                else if ((upper - lower) == 0) // 上限＝下限
                {
                    // Equal bounds count as one order only when that order fits the filter; 3..3
                    // with EVEN gives 0.
                    if ((this.sel == ORD_SEL.EVEN) && (upper % 2 != 0)) // ダメな時
                    {
                        num = 0; // レンジケーブルの動きを見る限り、次数指定できない時はエラーになっている。
                    }
                    else if ((this.sel == ORD_SEL.ODD) && (upper % 2 == 0)) // ダメな時
                    {
                        num = 0; // レンジケーブルの動きを見る限り、次数指定できない時はエラーになっている。
                    }
                    else
                    {
                        num = 1;
                    }
                }
                return num;
            }
        }
    } // struct HARM_ORD_RANGE
    #endregion
} // namespace EvnoVia

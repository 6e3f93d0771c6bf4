/*
 * Represents one operand of a calculation and produces its current value as an Exp3Value.
 * m_TargetNo chooses the kind: a measured item addressed by group, item, channel and type numbers
 * on a CCommTarget, a constant taken from Constant, or a calculation factor. UpdateValue does the
 * work. For a measured factor it binds the target, marks the channel and type on the item, fetches
 * the item (optionally polling the device once) and copies the value under the target's
 * measurement lock. It then applies the unary operation in OpeType and, for non-constant factors,
 * scales by Constant; harmonic SUM and SQR_SUM walk the order range in HarmOrd instead of using
 * the single value.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EvnoVia
{
    /// <summary>
    /// Only m_CommTarget is excluded from XML, so a factor read back from XML has no target until a
    /// constructor or UpdateValue binds one; until then GetDispString returns its fixed message and
    /// GetUnitString returns empty.
    /// </summary>
    [Serializable]
    public class CalcFactor
    {
        [XmlIgnore]
        public CCommTarget m_CommTarget = null;
        /// <summary>
        /// Latest value after the unary operation and Constant scaling; it stays null until
        /// UpdateValue or SetExp3Value assigns it, and GetValue reports NaN while it is null.
        /// </summary>
        public Exp3Value m_Exp3Value;
        /// <summary>
        /// For measured factors this scales the result after the unary operation; for constant
        /// factors (target 1100) it is the value itself. The numbered constructors set 1.0, which
        /// UpdateValue treats as no scaling.
        /// </summary>
        public decimal Constant { get; set; }
        //↓追加　2016/12/20
        public enum UnaryOpeType { NONE, ABS, EXP, NEG, LOG, LOG10, SQR, SQRT, SQR_SUM, SUM, SIN, COS, TAN, ASIN, ACOS, ATAN, SINH, COSH, TANH, NUM };
        /// <summary>
        /// Display text indexed by the enum's integer value, so its order must stay in step with
        /// UnaryOpeType; NONE is shown as "OFF".
        /// </summary>
        private static string[] UnaryOpeStrings = new string[] { "OFF", "ABS", "EXP", "NEG", "LOG", "LOG10", "SQR", "SQRT", "SQR_SUM", "SUM", "SIN", "COS", "TAN", "ASIN", "ACOS", "ATAN", "SINH", "COSH", "TANH", "---" };
        public UnaryOpeType OpeType { get; set; }

        //↓追加　2017/01/31
        public HARM_ORD_RANGE HarmOrd { get; set; }

        /// <summary>
        /// Kind selector read by the Is...Factor properties: 0 to 999 is a measured item, 1000 a
        /// calculation factor, 1100 a constant; the default -1 matches none of them.
        /// </summary>
        public int m_TargetNo = -1;
        /// <summary>
        /// Group and item pick the CMeasItem on the target; channel and type pick the value inside
        /// it.
        /// </summary>
        public int m_GrpNo = -1;
        public int m_ItemNo = -1;
        public int m_ChNo = -1;
        public int m_TypeNo = -1;
        /// <summary>
        /// The copy constructor carries over m_InfoStringBase but not this field, so a copy starts
        /// with an empty m_InfoString.
        /// </summary>
        public string m_InfoString = string.Empty;
        public string m_InfoStringBase = string.Empty;

        public bool IsCalcFactor
        {
            get { return ((m_TargetNo == 1000) ? true : false); }
        }
        public bool IsConstFactor
        {
            get { return ((m_TargetNo == 1100) ? true : false); }
        }
        public bool IsMeasFactor
        {
            get
            {
                return ((m_TargetNo >= 0) && (m_TargetNo < 1000)) ?
                    true : false;
            }
        }

        //↓追加　2017/01/31　高調波関連
        public bool IsHarmMeasItem
        {
            get
            {
                bool ret = false;
                // With no bound target this stays false, so SUM and SQR_SUM fall back to the
                // single-value path.
                if (m_CommTarget != null)
                {
                    ret = m_CommTarget.IsHarmonicGourp(m_GrpNo);
                }
                return ret;
            }
        }

        /// <summary>
        /// Field initializers still give every index -1; Constant and OpeType keep their type
        /// defaults (zero and NONE) unless the XML reader fills them.
        /// </summary>
        public CalcFactor()
        {
            // これはXMLのシリアライズ用なので，使わない．
        }


        /// <summary>
        /// Builds a factor from raw indexes with no target bound, so GetMeasItem returns null until
        /// one is set.
        /// </summary>
        public CalcFactor(int target_no = -1, int grp_no = -1, int item_no = -1, int ch_no = -1, int type_no = -1)
        {
            m_TargetNo = target_no;
            m_CommTarget = null;
            m_GrpNo = grp_no;
            m_ItemNo = item_no;
            m_ChNo = ch_no;
            m_TypeNo = type_no;
            // ↓追加　2016/12/20
            Constant = 1.0m;
            OpeType = UnaryOpeType.NONE;
            HarmOrd.Reset();
        }

        /// <summary>
        /// Takes the indexes from a measurement list element and binds the given target
        /// immediately.
        /// </summary>
        public CalcFactor(CCommTarget comm_target, CDispSetting.MEAS_ITEM_LIST_ELEMENT factor_base)
        {
            m_TargetNo = factor_base.target_no;
            m_CommTarget = comm_target;
            m_GrpNo = factor_base.group;
            m_ItemNo = factor_base.item_no;
            m_ChNo = factor_base.ch;
            m_TypeNo = factor_base.type;
            // ↓追加　2016/12/20
            Constant = 1.0m;
            OpeType = UnaryOpeType.NONE;
            HarmOrd.Reset();
        }

        /// <summary>
        /// Copies selection, target, Constant, OpeType and HarmOrd but not m_Exp3Value, so the copy
        /// has no value until it is updated; a null original leaves every field at its initializer.
        /// </summary>
        public CalcFactor(CalcFactor original)
        {
            if (original != null)
            {
                m_TargetNo = original.m_TargetNo;
                m_CommTarget = original.m_CommTarget;
                m_GrpNo = original.m_GrpNo;
                m_ItemNo = original.m_ItemNo;
                m_ChNo = original.m_ChNo;
                m_TypeNo = original.m_TypeNo;
                m_InfoStringBase = original.m_InfoStringBase;
                // ↓追加　2016/12/20
                this.Constant = original.Constant;
                this.OpeType = original.OpeType;
                // ↓追加　2017/01/31　高調波関連
                this.HarmOrd = original.HarmOrd;
            }
        }

        /// <summary>
        /// Returns the target's item for the stored group and item numbers, or null when no target
        /// is bound or any step throws.
        /// </summary>
        public CMeasItem GetMeasItem(bool allow_comm = false)
        {
            CMeasItem meas_item = null;
            try
            {
                // 派生値(エネルギー積算値)しかない場合などがあって
                // m_CommTargetが初期化されていない場合があるので，
                // パフォーマンスが悪そうだが，このままにして，
                // 派生値はアイテムの周期だけの通信を実施するようにしました．
                if (m_CommTarget != null)
                {
                    if (allow_comm)
                    {
                        // The connection is opened for one sync and update pass; the finally block
                        // closes it even when the update throws.
                        m_CommTarget.Open();
                        try
                        {
                            m_CommTarget.SetItemListForDataUpdate();
                            m_CommTarget.SyncStart(1);
                            m_CommTarget.UpdateMeasValue(1);
                            m_CommTarget.SyncFin();
                        }
                        finally
                        {
                            m_CommTarget.Close();
                        }
                    }

                    // The lookup runs whether or not a poll happened, so without allow_comm it
                    // returns whatever data the target already holds.
                    meas_item = m_CommTarget.GetMeasItem(m_GrpNo, m_ItemNo);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller receives null.
                Console.WriteLine("CalcFactor.GetMeasItem():" + ex.Message + "\n" + ex.TargetSite);
            }
            return meas_item;
        }


        /// <summary>
        /// Refreshes m_Exp3Value for the given target number; a measured factor needs target,
        /// because SetCommFactorSetting dereferences m_CommTarget.
        /// </summary>
        public void UpdateValue(int target_no, CCommTarget target = null, bool allow_comm = false)
        {
            // この関数は表示周期ごとにコールされて，NEの再計算，接続機種の判別を
            // 実施しているはずなので，この段で，Exp3Valueのセットまで実施してしまう．
            
            // ↓追加　2016/07/14
            // YHSTを判別するために変数を用意した．
            m_TargetNo = target_no;
            // Clearing first means constant and calculation factors end with no target, so for
            // them GetUnitString is empty and IsHarmMeasItem false.
            m_CommTarget = null;  

            try
            {
                CMeasItem meas_item = null;
                // For a calculation factor (1000) or an unknown number neither branch runs, and
                // the stored m_Exp3Value is the input to the steps below.
                if (IsMeasFactor)
                {
                    m_CommTarget = target;
                    // ↑追加　8/13　ここで代入しないとGetMeasItemがnullを帰してくることがありました．

                    SetCommFactorSetting(CheckState.Checked);
                    // The item is fetched after it has been marked, and before SetExp3Value reads
                    // the channel and type value from it.
                    meas_item = GetMeasItem(allow_comm);
                    // SetExp3Value starts from 0.0, so a missing item yields zero rather than the
                    // previous value.
                    SetExp3Value(meas_item);
                }
                else if (IsConstFactor)
                {
                    // 定数ファクタなのでexp3valueにconstantを入れる．
                    m_Exp3Value = new Exp3Value((double)this.Constant, string.Empty, 3);
                }


                // The unary operation runs before Constant scaling, which matters for nonlinear
                // ones: SQR with Constant 2 on 3 gives 9*2 = 18, not 36.
                Exp3Value exp3Val = this.m_Exp3Value;
                exp3Val = GetFunctionProcessedValue(exp3Val,  meas_item);
                // Constant factors skip this because Constant is already their value; scaling
                // again would give 25 for a constant of 5.
                if (Constant != 1.0m && IsConstFactor == false)
                {
                    exp3Val *= new Exp3Value((double)Constant, string.Empty, 3);
                }
                this.m_Exp3Value = exp3Val;
            }
            catch (Exception ex)
            {
                // On failure m_Exp3Value keeps whatever was last assigned before the exception.
                Console.WriteLine("CalcFactor.UpdateValue():" + ex.Message + "\n" + ex.TargetSite);
            }
        }

        // 測定値が測定器からは更新されているはずなので，ここで
        // m_Exp3Valueを更新する．
        private void SetExp3Value(CMeasItem meas_item)
        {
            try
            {
                // Zero is the fallback so that a missing target or item still leaves a non-null
                // value.
                m_Exp3Value = new Exp3Value(0.0, string.Empty, 3);
                if (m_CommTarget != null)
                {
                    // Reading under the target's measurement lock keeps this read from
                    // interleaving with other code holding the same lock.
                    lock (m_CommTarget.GetMeasDataSyncObject())
                    {
                        if (meas_item != null)
                        {
                            m_Exp3Value = meas_item.GetExp3Value(m_ChNo, m_TypeNo, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CalcFactor.SetExp3Value():" + ex.Message + "\n" + ex.TargetSite);
            }
        }

        //↓追加　2017/01/31　高調波関連
        private double SquareSumProcess(CMeasItem harm_item)
        {
            double ret = 0.0;
            try
            {
                if (harm_item != null)
                {
                    HARM_ORD_RANGE range = this.HarmOrd;
                    // The step is chosen from sel before Normalize runs: 1 when all orders are
                    // selected, otherwise 2, so lower 1 and upper 7 with step 2 visit orders 1, 3,
                    // 5, 7.
                    uint inc = (range.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1u : 2u;
                    range.Normalize(true);
                    uint ord = range.lower;
                    while (ord <= range.upper)
                    {
                        double val = harm_item.GetMeasValue(m_ChNo, m_TypeNo, (int)ord);
                        // A NaN order counts as zero, so one missing order does not turn the whole
                        // sum into NaN.
                        if (Double.IsNaN(val))
                        {
                            val = 0.0;
                        }
                        // Squares are summed with no square root: orders with values 3 and 4 give
                        // 25.
                        ret += val * val;
                        ord += inc;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CalcFactor.SquareSumProcess():" + ex.Message + "\n" + ex.TargetSite);
            }
            return ret;
        }

        //↓追加　2017/01/31　高調波関連
        private double SumProcess(CMeasItem harm_item)
        {
            double ret = 0.0;
            try
            {
                if (harm_item != null)
                {
                    // Same order walk as SquareSumProcess, including the step chosen before
                    // Normalize.
                    HARM_ORD_RANGE range = this.HarmOrd;
                    uint inc = (range.sel == HARM_ORD_RANGE.ORD_SEL.ALL) ? 1u : 2u;
                    range.Normalize(true);
                    uint ord = range.lower;
                    while (ord <= range.upper)
                    {
                        double val = harm_item.GetMeasValue(m_ChNo, m_TypeNo, (int)ord);
                        if (Double.IsNaN(val))
                        {
                            val = 0.0;
                        }
                        // Raw values are added, so orders 1 and 3 holding 2.0 and 0.5 give 2.5.
                        ret += val;
                        ord += inc;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CalcFactor.SumProcess():" + ex.Message + "\n" + ex.TargetSite);
            }
            return ret;
        }

        /// <summary>
        /// Degrees to radians, e.g. 180 gives π.
        /// </summary>
        private double Degree2Radian(double deg_value)
        {
            return Math.PI * deg_value / 180;
        }

        // 単項演算処理
        private Exp3Value GetFunctionProcessedValue(Exp3Value base_value, CMeasItem meas_item)
        {
            // Results are written into val, a new Exp3Value built from base_value; the unit comes
            // from base_value, or is empty when it is null.
            Exp3Value val = new Exp3Value(base_value);
            double numeric_val = val.GetValue(false);
            string unit = (base_value != null) ? base_value.m_UnitString : string.Empty;
            try
            {
                // NONE, and any type without a case, leaves numeric_val as read.
                switch (OpeType)
                {
                    case UnaryOpeType.ABS:
                        numeric_val = Math.Abs(numeric_val);
                        break;
                    case UnaryOpeType.EXP:
                        numeric_val = Math.Exp(numeric_val);
                        break;
                    case UnaryOpeType.LOG:
                        numeric_val = Math.Log(numeric_val);
                        break;
                    case UnaryOpeType.LOG10:
                        numeric_val = Math.Log10(numeric_val);
                        break;
                    case UnaryOpeType.NEG:
                        // NEG yields the negative magnitude, so both 5 and -5 give -5.
                        numeric_val = Math.Abs(numeric_val) * (-1.0);
                        break;
                    case UnaryOpeType.SQR:
                        numeric_val = Math.Pow(numeric_val, 2);
                        break;
                    case UnaryOpeType.SQR_SUM:
                        //↓変更　2017/01/31
                        if (IsHarmMeasItem)
                        {
                            // The harmonic sum of squares replaces the single value entirely.
                            numeric_val = SquareSumProcess(meas_item);
                        }
                        else
                        {
                            // For a non-harmonic item SQR_SUM behaves exactly like SQR.
                            numeric_val = Math.Pow(numeric_val, 2);
                        }
                        break;
                    case UnaryOpeType.SQRT:
                        numeric_val = Math.Sqrt(numeric_val);
                        break;
                    case UnaryOpeType.SUM:
                        //↓変更　2017/01/31
                        if (IsHarmMeasItem)
                        {
                            // For a non-harmonic item SUM leaves the value unchanged.
                            numeric_val = SumProcess(meas_item);
                        }
                        break;
                    case UnaryOpeType.SIN:
                        // Input is taken as degrees, so 30 gives 0.5.
                        numeric_val = Math.Sin(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.COS:
                        numeric_val = Math.Cos(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.TAN:
                        numeric_val = Math.Tan(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.ASIN:
                        // ASIN, ACOS and ATAN also convert their input with Degree2Radian, and the
                        // result comes back in radians.
                        numeric_val = Math.Asin(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.ACOS:
                        numeric_val = Math.Acos(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.ATAN:
                        numeric_val = Math.Atan(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.SINH:
                        numeric_val = Math.Sinh(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.COSH:
                        numeric_val = Math.Cosh(Degree2Radian(numeric_val));
                        break;
                    case UnaryOpeType.TANH:
                        numeric_val = Math.Tanh(Degree2Radian(numeric_val));
                        break;
                }
                // Math functions return NaN or infinity instead of throwing (LOG of 0 is negative
                // infinity, SQRT of -1 is NaN), and such values are stored as they are.
                val.SetValue(numeric_val, unit, 3);
            }
            catch (Exception ex)
            {
                // On an exception val keeps the value it was built from base_value.
                Console.WriteLine("CalcFactor.GetFunctionProcessedValue():" + ex.Message + "\n" + ex.TargetSite);
            }
            return val;
        }
        public string GetDispString(bool add_target_info = false, bool localize = false)
        {
            string ret_string = string.Empty;
            // localize selects the SHORT_ONE_BYTE_GM wording instead of SHORT for the data type
            // part of the label.
            CMeasItem.MEAS_ITEM_TYPE_PURPOSE mode = (localize) ?
                CMeasItem.MEAS_ITEM_TYPE_PURPOSE.SHORT_ONE_BYTE_GM :
                CMeasItem.MEAS_ITEM_TYPE_PURPOSE.SHORT;
            try
            {
                if (m_CommTarget != null)
                {
                    CMeasItem meas_item = m_CommTarget.GetMeasItem(m_GrpNo, m_ItemNo);
                    string ch_lbl_string = string.Empty;
                    // The channel label is added only for items with more than one channel whose
                    // m_ChExistAttr is not exactly 0x80000000; a null item throws here and the
                    // method returns empty.
                    if ((meas_item.m_ChNum > 1) && (meas_item.m_ChExistAttr != 0x80000000))
                    {
                        ch_lbl_string = m_CommTarget.GetMeasItemChLabel(meas_item, m_ChNo, false);
                    }

                    string type_string = string.Empty;
                    // The type suffix appears only when the item has more than one data type.
                    if (meas_item.m_DataTypeNum > 1)
                    {
                        type_string = meas_item.GetDataTypeString(m_TypeNo, mode);
                    }
                    // The parts are joined without separators: display label, then channel label,
                    // then type.
                    ret_string = meas_item.GetDispLabel(m_ChNo, true) + ch_lbl_string + type_string;
                }
                else
                {
                    ret_string = "CommTarget isn't resisted!!";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("CalcFactor.GetString():" + ex.Message + "\n" + ex.TargetSite);
            }
            return ret_string;
        }
        public string GetUnitString()
        {
            string ret_string = string.Empty;
            // Empty when no target is bound or no value exists yet.
            if ((m_CommTarget != null) && (m_Exp3Value != null))
            {
                lock (m_CommTarget.GetMeasDataSyncObject())
                {
                    // Spaces are stripped, so "k W" becomes "kW"; operation classes compare these
                    // strings to build their units.
                    ret_string = m_Exp3Value.m_UnitString.Replace(" ", "");
                }
            }
            return ret_string;
        }
        public void SetCommFactorSetting(CheckState comm_state)
        {
            // A bound target is required here; UpdateValue calls this only in the measured branch,
            // after binding.
            CMeasItem meas_item = m_CommTarget.GetMeasItem(m_GrpNo, m_ItemNo);
            if (meas_item != null)
            {
		meas_item.SetCalcFactorSetting(comm_state, m_ChNo, m_TypeNo);
            }
        }

        // 最後に使う関数群とそのサポート
        public string GetValueStringEng()
        {
            // Empty while no value has been computed.
            string ret_string = string.Empty;
            if (m_Exp3Value != null)
            {
                ret_string = m_Exp3Value.GetValueStringEng(-1, false);
            }
            return ret_string;
        }

        public double GetValue()
        {
            // NaN tells "no value yet" apart from a real zero.
            double ret_val = Double.NaN;
            if (m_Exp3Value != null)
            {
                ret_val = m_Exp3Value.GetValue(false);
            }
            return ret_val;
        }

        //↓追加　2016/12/20
        public static string GetUnaryOpeString(UnaryOpeType ope_type)
        {
            string ret = String.Empty;
            // This guards the array index; NUM and anything past it return empty.
            if (ope_type < UnaryOpeType.NUM)
            {
                ret = UnaryOpeStrings[(int)ope_type];
            }
            return ret;
        }

    }	// public class CalcFactor

}	// namespace EvnoVia

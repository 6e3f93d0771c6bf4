/*
 * Divides factor 1 by factor 2 ("x/y"), needs both factors set, and builds the unit as
 * unit1/unit2, leaving it empty when the two units cancel.
 */
namespace EvnoVia
{
    public class CalcurationDiv : CalcOperationBase
    {
        public CalcurationDiv()
        {
            Initialize();
        }

        public CalcurationDiv(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_FactNum = 2;
            m_OperationString = "x/y";
        }

        // この演算を実施するために記号used_op_typeがsetting_pageで必要．
        // degの場合の特別処理はない様子．
        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            // If the check fails, the result is factor1's value unchanged, or null without
            // factor1. A missing numerator value becomes 1.0, so with divisor 4 the result is
            // 0.25.
            Exp3Value ret_value = (factor1 != null) ? factor1.m_Exp3Value : null;
            if (CheckExecCondition() == true)
            {
                ret_value = factor1.m_Exp3Value;
                if (ret_value == null)
                {
                    ret_value = new Exp3Value(1.0, string.Empty, 3);
                }
                // A missing divisor value leaves the numerator as the result.
                if (factor2.m_Exp3Value != null)
                {
                    ret_value /= factor2.m_Exp3Value;
                }
            }
            UpdateResult(ret_value);
            return ret_value;
        }

        /// <summary>
        /// "V" and "A" give "V/A"; "V" and "V" give an empty unit, since they cancel.
        /// </summary>
        public override void ResetUnitString()
        {
            if (m_Factor1 != null)
            {
                this.UnitString = m_Factor1.GetUnitString();
                if (m_Factor2 != null)
                {
                    string unit2 = m_Factor2.GetUnitString();
                    if (this.UnitString == unit2)
                    {
                        this.UnitString = string.Empty;
                    }
                    else
                    {
                        this.UnitString += "/" + unit2;
                    }
                }
            }
        }
    }
}

/*
 * Computes the square of factor 1 divided by factor 2 ("(x*x)/y") once both stored factors exist.
 * For example 3 and 2 give 9/2 = 4.5. A missing factor 1 value starts from 1.0, and a missing
 * factor 2 value leaves the square undivided. The unit repeats factor 1's unit rather than using
 * an exponent, then divides by factor 2's unit.
 */
using System;

namespace EvnoVia
{
    public class Calcuration_A2divB : CalcOperationBase
    {
        public Calcuration_A2divB()
        {
            Initialize();
        }
        public Calcuration_A2divB(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_FactNum = 2;
            m_OperationString = "(x*x)/y";
        }

        // この演算を実施するために記号used_op_typeがsetting_pageで必要．
        // degの場合の特別処理はない様子．
        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            Exp3Value ret_value = (factor1 != null) ? factor1.m_Exp3Value : null;
            if (CheckExecCondition() == true)
            {
                ret_value = factor1.m_Exp3Value;
                if (ret_value == null)
                {
                    ret_value = new Exp3Value(1.0, string.Empty, 3);
                }
                // The square is taken before the division, so a divisor of 0.5 with x = 3 gives
                // 18.
                ret_value *= factor1.m_Exp3Value;
                if (factor2.m_Exp3Value != null)
                {
                    ret_value /= factor2.m_Exp3Value;
                }
            }
            UpdateResult(ret_value);
            return ret_value;
        }

        public override void ResetUnitString()
        {
            // 同パラ/(パラ*パラ)の場合は除算となるので一番最初のIf必須だと思います。
            if (m_Factor1 != null)
            {
                this.UnitString = m_Factor1.GetUnitString();
                // The unit is doubled by repetition, so "V" becomes "VV" (no "^2" as in Multi); an
                // empty unit stays empty.
                if (!String.IsNullOrEmpty(this.UnitString))
                { this.UnitString += m_Factor1.GetUnitString(); }

                if (m_Factor2 != null)
                {
                    string unit2 = m_Factor2.GetUnitString();
                    // Compares against factor 1's single unit, so for example V and V gives
                    // V, as V²/V is V.
                    if (m_Factor1.GetUnitString() == unit2)
                    {
                        this.UnitString = unit2;
                    }
                    else
                    {
                        // "V" over "A" gives "VV/A"; an empty factor 1 unit over "A" gives "/A".
                        this.UnitString += "/" + unit2;
                    }
                }
            }
        }
    }
}

/*
 * Multiplies factor 1 by factor 2 ("x*y") once both stored factors exist, and builds the unit from
 * both factors' units.
 */
namespace EvnoVia
{
    public class CalcurationMulti : CalcOperationBase
    {
        public CalcurationMulti()
        {
            Initialize();
        }

        public CalcurationMulti(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_OperationString = "x*y";
            m_FactNum = 2;
        }

        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            Exp3Value ret_val = null;
            if (CheckExecCondition() == true)
            {
                // The result starts as a new Exp3Value built from factor1's value, where Div and
                // Minus start from factor1's own object; a missing factor2 value leaves it as
                // built.
                ret_val = new Exp3Value(factor1.m_Exp3Value);
                if (factor2.m_Exp3Value != null)
                {
                    ret_val *= factor2.m_Exp3Value;
                }
            }
            UpdateResult(ret_val);
            return ret_val;
        }

        /// <summary>
        /// "V" and "A" give "V*A"; "V" and "V" give "V^2".
        /// </summary>
        public override void ResetUnitString()
        {
            if (m_Factor1 != null)
            {
                // 乗除は，ファクター間の参照変数の有無を確認する必要はない．
                this.UnitString = m_Factor1.GetUnitString();
                if (m_Factor2 != null)
                {
                    string unit2 = m_Factor2.GetUnitString();
                    if (this.UnitString == unit2)
                    {
                        this.UnitString += "^2";
                    }
                    else
                    {
                        this.UnitString += "*" + unit2;
                    }
                }
            }
        }
    }
}

/*
 * Divides factor 1 by the square of factor 2 ("x/(y*y)") once both stored factors exist. For
 * example 8 and 2 give 8/4 = 2. A missing factor 1 value becomes 1.0, giving 1/(y*y), and a
 * missing factor 2 value leaves factor 1's value as the result. The unit repeats factor 2's unit
 * in the denominator.
 */
namespace EvnoVia
{
    public class Calcuration_AdivB2 : CalcOperationBase
    {
        public Calcuration_AdivB2()
        {
            Initialize();
        }
        public Calcuration_AdivB2(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_FactNum = 2;
            m_OperationString = "x/(y*y)";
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
                if (factor2.m_Exp3Value != null)
                {
                    // The divisor is squared before dividing, so y = 3 divides by 9.
                    ret_value /= factor2.m_Exp3Value * factor2.m_Exp3Value;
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
                string unit1 = m_Factor1.GetUnitString();
                this.UnitString = unit1;
                if (m_Factor2 != null)
                {
                    string unit2 = m_Factor2.GetUnitString();
                    // Equal units give a form like "1/V", and otherwise a form like "V/AA".
                    if (unit1 == unit2)
                    {
                        // When both units are empty the unit stays empty rather than "1/".
                        UnitString = string.IsNullOrEmpty(unit2) ? string.Empty : "1/" + unit2;
                    }
                    else
                    {
                        // An empty factor 1 unit with "A" gives "/AA".
                        UnitString += "/" + unit2 + unit2;
                    }
                }
            }
        }
    }
}

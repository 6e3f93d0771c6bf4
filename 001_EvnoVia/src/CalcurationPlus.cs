/*
 * Adds factor 2 to factor 1 ("x+y") without calling CheckExecCondition, so null factors or values
 * count as missing: with no factor 1 value the sum starts from 0, and with no factor 2 value
 * factor 1's value is the result.
 */
namespace EvnoVia
{
    public class CalcurationPlus : CalcOperationBase
    {
        public CalcurationPlus()
        {
            Initialize();
        }

        public CalcurationPlus(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_OperationString = "x+y";
            m_FactNum = 2;
        }

        // この演算を実施するために記号used_op_typeがsetting_pageで必要．
        // degの場合の特別処理はない様子．
        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            // 2016/11/10　加算のvalue未設定のときの不具合があったので、修正
            Exp3Value ret_val = null;

            if (factor1 == null || factor1.m_Exp3Value == null)
            {
                ret_val = new Exp3Value(0.0, string.Empty, 3);
            }
            else
            {
                // When factor2 adds nothing, the result is factor1's own Exp3Value object, so the
                // format fields set by UpdateResult land on factor1's value too.
                ret_val = factor1.m_Exp3Value;
            }

            if (factor2 != null && factor2.m_Exp3Value != null)
            {
                ret_val += factor2.m_Exp3Value;
            }

            UpdateResult(ret_val);

            return ret_val;
        }

        /// <summary>
        /// A unit is set only when the units match or factor 2 is absent; differing units leave
        /// UnitString unchanged.
        /// </summary>
        public override void ResetUnitString()
        {
            if (m_Factor1 != null)
            {
                string unit1 = m_Factor1.GetUnitString();
                if (m_Factor2 != null)
                {
                    string unit2 = m_Factor2.GetUnitString();
                    if (unit1 == unit2)
                    {
                        this.UnitString = unit1;
                    }
                }
                else
                {
                    this.UnitString = unit1;
                }
            }
        }
    }
}

/*
 * Subtracts factor 2 from factor 1 ("x-y") once both stored factors exist; otherwise the result is
 * null. A missing factor 1 value counts as 0, so 0 - 3 gives -3, and a missing factor 2 value
 * leaves factor 1's value as the result.
 */
using System;

namespace EvnoVia
{
    public class CalcurationMinus : CalcOperationBase
    {
        public CalcurationMinus()
        {
            Initialize();
        }

        public CalcurationMinus(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_OperationString = "x-y";
            m_FactNum = 2;
        }

        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            Exp3Value ret_val = null;
            if (CheckExecCondition() == true)
            {
                ret_val = factor1.m_Exp3Value;
                if (ret_val == null)
                {
                    // 前回結果値が無い場合は、Zero を表示するように変更
                    Console.WriteLine("CalcurationMinus: ExecOperation(): create new Exp3Value");
                    ret_val = new Exp3Value(0.0, string.Empty, 3);
                }
                if (factor2.m_Exp3Value != null)
                {
                    ret_val -= factor2.m_Exp3Value;
                }
            }
            UpdateResult(ret_val);
            return ret_val;
        }

        /// <summary>
        /// A unit is set only when the two match or there is no factor 2; differing units leave
        /// UnitString as it was.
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

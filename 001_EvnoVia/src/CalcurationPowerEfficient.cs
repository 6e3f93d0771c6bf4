/*
 * Computes an efficiency as factor 1 divided by factor 2, times 100, with the unit fixed to "%".
 * For example 45 and 50 give 90. The operation string comes from the resources, and both stored
 * factors must exist for the division to happen.
 */
using EvnoVia.Properties;

namespace EvnoVia
{
    public class CalcurationPowerEfficient : CalcOperationBase
    {
        public CalcurationPowerEfficient()
        {
            Initialize();
        }

        public CalcurationPowerEfficient(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_FactNum = 2;
            m_OperationString = Resources.STR_EFF;
        }

        // この演算を実施するために記号used_op_typeがsetting_pageで必要．
        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            // If the check fails, this keeps factor1's value, or null without factor1.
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
                    ret_value /= factor2.m_Exp3Value;
                    // effの単位は%
                    if (ret_value != null)
                    {
                        // Scaling happens only after a real division; without a divisor value the
                        // numerator is returned unscaled but still labelled "%".
                        ret_value.SetValue(ret_value.GetValue(false) * 100.0, ret_value.m_UnitString, 3);
                    }
                }
            }
            UpdateResult(ret_value);
            if (ret_value != null)
            {
                // UpdateResult stored ret_value, so this sets the unit on that same object.
                m_Result.m_Exp3Value.m_UnitString = "%";
            }
            return ret_value;
        }

        public override void ResetUnitString()
        {
            this.UnitString = "%";
            // 単位を%で統一
        }
        /// <summary>
        /// With this set, the UnitString getter returns "%" for as long as the manual unit stays
        /// non-empty.
        /// </summary>
        public override void ResetUnitStringManual()
        {
            // 自動アップデートのされない変数に"%"をセット
            m_UnitStringManual = "%";
        }
    }
}

/*
 * Placeholder operation "off": Enable always reports false, m_FactNum stays 0, and ExecOperation
 * copies factor 1 into m_Result, returning null because that copy carries no value.
 */
namespace EvnoVia
{
    public class CalcurationOff : CalcOperationBase
    {
        public CalcurationOff()
        {
            Initialize();
        }

        public CalcurationOff(CalcFactor fact1, CalcFactor fact2)
            : base(fact1, fact2)
        {
            Initialize();
        }

        private void Initialize()
        {
            m_OperationString = "off";
            this.UnitString = string.Empty;
        }

        public override bool Enable
        {
            get { return false; }
        }

        public override Exp3Value ExecOperation(CalcFactor factor1, CalcFactor factor2 = null)
        {
            // そのほかの演算子クラス（派生クラス）と同処理．
            // XMLからのロード用．
            m_Result = new CalcFactor(factor1);
            return m_Result.m_Exp3Value;
        }
    }
}

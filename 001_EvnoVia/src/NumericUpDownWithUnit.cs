/*
 * A NumericUpDown whose Text setter writes its Value followed by a fixed unit string.
 */
using System.Windows.Forms;

namespace EvnoVia
{
    public class NumericUpDownWithUnit : NumericUpDown
    {
        public NumericUpDownWithUnit(string unit_string)
        {
            m_UnitString = unit_string;
        }

        public override string Text
        {
            get { return base.Text; }
            // The assigned text is ignored: Value 5 with unit "A" gives "5A".
            set { base.Text = Value.ToString() + m_UnitString; }
        }

        private string m_UnitString = string.Empty;
    }
}

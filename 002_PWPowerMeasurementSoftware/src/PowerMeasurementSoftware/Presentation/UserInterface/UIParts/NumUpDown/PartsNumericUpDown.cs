/*
 * Left-pads the text of a numeric up-down box with zeros to a set width.
 */
using System.Windows.Forms;

namespace PowerMeasurementSoftware.Presentation.UserInterface.UIParts.NumUpDown
{
    class PartsNumericUpDown : System.Windows.Forms.NumericUpDown
    {
        internal int PadLeftColumnCnt
        {
            get { return this.m_PadLeftColumnCnt; }
            set { this.m_PadLeftColumnCnt = value; }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // With width 3, "7" becomes "007" and "1234" is kept; a negative width makes
                // PadLeft throw.
                base.Text = value.ToString().PadLeft(
                    this.m_PadLeftColumnCnt, '0'
                    );
            }
        }

        private int m_PadLeftColumnCnt = 1;
    }
}

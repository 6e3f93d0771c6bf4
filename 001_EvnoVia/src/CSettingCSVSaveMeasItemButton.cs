using System.Drawing;
using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Row with one Setting button that opens the CSV save-item dialog of its target. The query
    /// holds the ';'-separated item commands of the instrument, written but never read back.
    /// </summary>
    public class CSettingCSVSaveMeasItemButton : CSettingItem
    {
        /// <summary>
        /// Number of values each of the ';'-separated commands takes, ';'-separated in the same
        /// order (e.g. "8;10;3").
        /// </summary>
        internal string m_ArgNums;

        public CSettingCSVSaveMeasItemButton(string disp_label, string query = null,
                                             string query_long = null,
                                             string arg_nums = null,
                                             string initial_value = null,
                                             string[][] sub_index_string = null,
                                             ATTRIUTE attr = ATTRIUTE.NONE)
            : base(disp_label, query, query_long, initial_value, sub_index_string, attr)
        {
            m_ArgNums = arg_nums;
            CreateControlArray(1);
            Button csvsavemeasitem_button = new Button();
            csvsavemeasitem_button.Text = EvnoVia.Properties.Resources.STR_SETTING;
            csvsavemeasitem_button.Anchor = AnchorStyles.Left;
            csvsavemeasitem_button.Dock = DockStyle.Fill;
            csvsavemeasitem_button.TextAlign = ContentAlignment.MiddleCenter;
            csvsavemeasitem_button.Click += button_Click;
            m_Controls[0] = csvsavemeasitem_button;
        }

        private void button_Click(object sender, System.EventArgs e)
        {
            Button control = (Button)sender;
            // The button stays disabled while the dialog is being opened.
            bool pre_enable = control.Enabled;
            control.Enabled = false;
            try
            {
                if (m_CommTarget != null && pre_enable)
                {
                    // The target is closed before the dialog is shown.
                    m_CommTarget.Close();
                    m_CommTarget.CSVSaveMeasItemSettingDisplay();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("CSettingCSVSaveMeasItemButton csvsavemeasitem_button_Click():" + ex.Message);
            }
            finally
            {
                control.Enabled = pre_enable;
            }
        }

        public override string GetQueryString(int sub_index_x = 0, int sub_index_y = 0, bool is_long_format = false)
        {
            // Empty query: this row is written but never read back from the instrument.
            return string.Empty;
        }
    }
}

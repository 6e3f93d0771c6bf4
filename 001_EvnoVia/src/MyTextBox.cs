using System.Windows.Forms;

namespace EvnoVia
{
    /// <summary>
    /// Text box of the folder/UDF text setting items.
    /// </summary>
    public class MyTextBox : TextBox
    {
    }
}

/*
 * Adapts a DotNetBar text box item to the search text-box interface, exposing its control text as
 * TextValue and switching input-method editing on at construction.
 */
using DevComponents.DotNetBar;
using System.Windows.Forms;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    class DevTextBox : TextBoxItem ,ISearchTextBox 
    {
        public DevTextBox()
        {
            this.TextBox.ImeMode = ImeMode.On;
        }

        public string TextValue
        {
            get { return this.ControlText; }
            set { this.ControlText = value; }
        }
    }
}

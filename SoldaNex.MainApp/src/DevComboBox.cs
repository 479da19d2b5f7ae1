/*
 * Wraps a DotNetBar combo box item so search code can fill it with id/text pairs and read back the
 * selection; each entry is itself a ComboBoxItem, with the id kept as its Name and the label as
 * its Text.
 */
using DevComponents.DotNetBar;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    class DevComboBox : ComboBoxItem ,ISearchListControl 
    {
        public void ClearItems()
        {
            Items.Clear();
        }

        public void AddItem(string id, string item)
        {
            this.Items.Add(new ComboBoxItem(id, item));
        }

        public string SelectedItemText
        {
            get
            {
                if (this.SelectedItem != null)
                {
                    return ((ComboBoxItem)this.SelectedItem).Text;
                }
                return "";
            }
        }

        int ISearchListControl.SelectedIndex
        {
            get
            {
                return base.SelectedIndex;               
            }
            set
            {
                base.SelectedIndex = value;               
            }
        }

        /// <summary>
        /// Returns the Name that AddItem set from the id, so callers get the id rather than the
        /// label, or an empty string when nothing is selected.
        /// </summary>
        public string GetSelectedId()
        {
            if (this.SelectedItem != null)
            {
                ComboBoxItem combox=(ComboBoxItem)this.SelectedItem;
                return combox.Name; 
            }
            return "";
        }
    }
}

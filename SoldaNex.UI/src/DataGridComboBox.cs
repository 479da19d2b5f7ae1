/*
 * A ComboBox for use inside a data grid that discards key-up messages and can report an item's
 * value or display text without changing the visible selection. Each lookup wraps
 * BeginUpdate/EndUpdate, remembers SelectedIndex, moves the selection to the wanted item, reads it
 * and then restores the saved index. For DataRowView items the display text comes from the
 * DisplayMember column, with DBNull giving an empty string; other items use ToString. Exceptions
 * inside a lookup are swallowed, so callers get whatever text was gathered before the failure.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace SoldaNex.UI
{
    public class DataGridComboBox : ComboBox
    {
        private const int WM_KEYUP = 0x101;

        /// <summary>
        /// Key-up messages return before base.WndProc, so the combo never processes them; every
        /// other message is handled normally.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_KEYUP)
            {
                return;
            }
            base.WndProc(ref message);
         }

        public string GetValueText(int index)
        {
            // The range check runs before any selection change, so an invalid index throws instead
            // of being swallowed by the catch below.
            if (index < 0 || index >= this.Items.Count)
            {
                throw new IndexOutOfRangeException("Invalid index.");
            }
            string name = string.Empty;
            int save = -1;
            try
            {
                this.BeginUpdate();
                save = this.SelectedIndex;
                this.SelectedIndex = index;
                // If ToString throws (for example SelectedValue is null), the catch skips the
                // restore line, leaving the selection on index and returning an empty string.
                name = this.SelectedValue.ToString();
                //Reset selection index
                this.SelectedIndex = save;
            }
            catch
            { 
            }
            finally
            {
                this.EndUpdate();
            }
            return name;
        }

        public string GetDisplayText(int index)
        {
            if (index < 0 || index >= this.Items.Count)
            {
                throw new IndexOutOfRangeException("Invalid index.");
            }
            string name = string.Empty;
            int save = -1;
            try
            {
                this.BeginUpdate();
                save = this.SelectedIndex;
                this.SelectedIndex = index;
                // BeginUpdate suppresses repainting while the selection is moved temporarily, so
                // the user does not see it flicker.
                if (this.SelectedItem is DataRowView)
                {
                    name = ((DataRowView)this.SelectedItem).Row.IsNull(this.DisplayMember) ? "" : ((DataRowView)this.SelectedItem).Row[this.DisplayMember].ToString();
                }
                else
                {
                    name = this.SelectedItem.ToString();
                }
                //Reset selection index
                this.SelectedIndex = save;
            }
            catch
            {
            }
            finally
            {
                this.EndUpdate();
            }
            return name;
        }

        public string GetDisplayText(object value)
        {
            string name = string.Empty;
            int save = -1;
            try
            {
                this.BeginUpdate();
                save = this.SelectedIndex;
                // Selection is made by value here; if no item is selected afterwards, SelectedItem
                // is null, ToString throws and the swallowed exception leaves the result empty.
                this.SelectedValue = value;
                if (this.SelectedItem is DataRowView)
                {
                    name = ((DataRowView)this.SelectedItem).Row.IsNull(this.DisplayMember) ? "" : ((DataRowView)this.SelectedItem).Row[this.DisplayMember].ToString();
                }
                else
                {
                    name = this.SelectedItem.ToString();
                }
                //Reset selection index
                this.SelectedIndex = save;
            }
            catch
            {
            }
            finally
            {
                this.EndUpdate();
            }
            return name;
        }

        public string[] GetDisplayText()
        {
            // The array has one slot per item; if an item fails, the loop stops and that slot and
            // every later slot stay null.
            string[] name = new string[this.Items.Count]; ;
            int save = -1;
            try
            {
                this.BeginUpdate();
                save = this.SelectedIndex;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    this.SelectedIndex = i;
                    if (this.SelectedItem is DataRowView)
                    {
                        name[i] = ((DataRowView)this.SelectedItem).Row.IsNull(this.DisplayMember) ? "" : ((DataRowView)this.SelectedItem).Row[this.DisplayMember].ToString();
                    }
                    else
                    {
                        name[i] = this.SelectedItem.ToString();
                    }
                }
                //Reset selection index
                this.SelectedIndex = save;
            }
            catch
            {
            }
            finally
            {
                this.EndUpdate();
                
            }
            return name;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldaNex.UI
{
    /// <summary>
    /// Column whose cells show the display text of their value in comboBox's list (DataSource,
    /// DisplayMember and ValueMember are set by the owner). Editing places comboBox over the cell;
    /// the value picked is written back on commit.
    /// </summary>
    public class DataGridComboBoxColumn : DataGridTextBoxColumn
    {
        public DataGridComboBox comboBox;
        private bool edit;

        public DataGridComboBoxColumn()
        {
            comboBox = new DataGridComboBox();
            // a list of its own, bound as soon as the owner sets DataSource
            comboBox.BindingContext = new BindingContext();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Visible = false;
            comboBox.SelectionChangeCommitted += new EventHandler(ComboStartEditing);
            edit = false;
        }

        /// <summary>
        /// The combo box joins the grid's controls, to be shown over a cell.
        /// </summary>
        protected override void SetDataGridInColumn(DataGrid value)
        {
            if (value != null)
            {
                value.Controls.Add(this.comboBox);
            }
            base.SetDataGridInColumn(value);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            if (readOnly || !cellIsVisible)
            {
                return;
            }
            comboBox.Bounds = bounds;
            comboBox.SelectedValue = GetColumnValueAtRow(source, rowNum);
            comboBox.Visible = true;
            comboBox.BringToFront();
            comboBox.Focus();
        }

        private void ComboStartEditing(object sender, EventArgs e)
        {
            edit = true;
            ColumnStartedEditing(comboBox);
        }

        protected override bool Commit(CurrencyManager source, int rowNum)
        {
            if (edit)
            {
                edit = false;
                SetColumnValueAtRow(source, rowNum, comboBox.SelectedValue == null ? DBNull.Value : comboBox.SelectedValue);
            }
            comboBox.Visible = false;
            return true;
        }

        protected override void Abort(int rowNum)
        {
            edit = false;
            comboBox.Visible = false;
            Invalidate();
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            g.DrawString(comboBox.GetDisplayText(GetColumnValueAtRow(source, rowNum)), this.DataGridTableStyle.DataGrid.Font, foreBrush, bounds);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace SoldaNex.UI
{
    /// <summary>
    /// Column that draws each cell as a button showing the cell text. The owner passes the grid's
    /// mouse events to HandleMouseDown and HandleMouseUp; releasing the mouse on the cell it was
    /// pressed on raises CellButtonClicked.
    /// </summary>
    public class DataGridButtonColumn : DataGridTextBoxColumn
    {
        public event DataGridCellButtonClickEventHandler CellButtonClicked;

        /// <summary>
        /// The position of this column in the grid, as HitTest reports it.
        /// </summary>
        private int _columnNum;
        private int _pressedRow = -1;

        public DataGridButtonColumn(int buttonIndex)
        {
            _columnNum = buttonIndex;
            this.ReadOnly = true;
        }

        public void HandleMouseDown(object sender, MouseEventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            DataGrid.HitTestInfo hti = grid.HitTest(e.X, e.Y);
            _pressedRow = (hti.Type == DataGrid.HitTestType.Cell && hti.Column == _columnNum) ? hti.Row : -1;
            grid.Invalidate();
        }

        public void HandleMouseUp(object sender, MouseEventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            DataGrid.HitTestInfo hti = grid.HitTest(e.X, e.Y);
            int row = _pressedRow;
            _pressedRow = -1;
            grid.Invalidate();
            if (row != -1 && hti.Type == DataGrid.HitTestType.Cell && hti.Column == _columnNum && hti.Row == row
                && CellButtonClicked != null)
            {
                CellButtonClicked(this, new DataGridCellButtonClickEventArgs(row, _columnNum));
            }
        }

        /// <summary>
        /// Button cells are clicked, not edited.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            ControlPaint.DrawButton(g, bounds, rowNum == _pressedRow ? ButtonState.Pushed : ButtonState.Normal);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(GetColumnValueAtRow(source, rowNum).ToString(), this.DataGridTableStyle.DataGrid.Font, Brushes.Black, bounds, sf);
        }
    }
}

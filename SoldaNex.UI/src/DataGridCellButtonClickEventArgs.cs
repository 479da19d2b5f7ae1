/*
 * Carries the row and column index of a grid cell whose button was clicked; both are fixed in the
 * constructor and exposed read-only.
 */
using System;

namespace SoldaNex.UI
{
    public class DataGridCellButtonClickEventArgs : System.EventArgs
    {
        #region Variables
        private int _row;
        private int _col; 
        #endregion

        #region Constructors
        public DataGridCellButtonClickEventArgs(int row, int col)
        {
            _row = row;
            _col = col;
        } 
        #endregion

        #region Properties

        public int RowIndex { get { return _row; } }
        public int ColIndex { get { return _col; } } 
        #endregion
    }
}

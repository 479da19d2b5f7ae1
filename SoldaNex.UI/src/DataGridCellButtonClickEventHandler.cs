/*
 * Declares a delegate type for handlers of data grid cell button clicks.
 */
using SoldaNex.Data;

namespace SoldaNex.UI
{
	public delegate void DataGridCellButtonClickEventHandler(object sender, DataGridCellButtonClickEventArgs e);
}

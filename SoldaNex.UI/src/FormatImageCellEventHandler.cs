/*
 * Declares a delegate type for handlers that format data grid image cells.
 */
using SoldaNex.Data;

namespace SoldaNex.UI
{
	public delegate void FormatImageCellEventHandler(object sender, DataGridImageCellEventArgs e);
}

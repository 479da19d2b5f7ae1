/*
 * Contract for a list of id and text pairs, with selection, visibility and focus control.
 */
namespace SoldaNex.UI
{
	public interface ISearchListControl
	{
		void AddItem(string id, string item);
		void ClearItems();
		bool Visible{set;get;}
		void Focus();
		int SelectedIndex { set; get;}
		string SelectedItemText {get;}
		string GetSelectedId();
	}
}

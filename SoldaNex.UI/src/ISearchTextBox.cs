/*
 * Contract for a text box that exposes its text value, visibility and focus.
 */
namespace SoldaNex.UI
{
	public interface ISearchTextBox
	{
		string TextValue{get;set;}
		bool Visible {get;set;}
		void Focus();
	}
}

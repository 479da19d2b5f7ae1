/*
 * Callback contract that is handed one field string to process.
 */
namespace SoldaNex.UI
{
	public interface ISearchCallBack
	{
		void ProcessField(string field);
	}
}

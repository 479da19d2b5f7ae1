/*
 * Contract for row-by-row navigation: boundary checks, position, count, the current DataRow, and
 * merging in a DataSet.
 */
using System.Data;

namespace SoldaNex.UI
{
	public interface IDataNav
	{
		bool DataNav_BOF();
		bool DataNav_EOF();
		void DataNav_Prev();
		void DataNav_Next();
		int DataNav_Index();
		int DataNav_Count();
		DataRow DataNav_CurrentRow();
		void DataNav_Merge(DataSet ds);
	}
}

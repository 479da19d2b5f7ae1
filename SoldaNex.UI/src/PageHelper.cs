namespace SoldaNex.UI
{
	/// <summary>
	/// PageHelper 提供帮助函数
	/// </summary>
	public class PageHelper
	{
		/// <summary>
		/// Kept in step with _pageNumbers by index; 0 means show all records.
		/// </summary>
		private static readonly string[] _pageSizeNames=new string[]{"查看所有","每页5条", "每页15条","每页30条","每页50条", "每页100条"};
		private static readonly int[] _pageNumbers=new int[]{0,5,15,30,50,100};

		public PageHelper()
		{}

		/// <summary>
		/// 获得每页数量的下拉列表
		/// </summary>
		/// <returns></returns>
		public static string[] GetPageSizeNames()
		{
			return _pageSizeNames;
		}
		
		/// <summary>
		/// 通过GetPageSizeNames获得的下拉列表内容的索引，返回每页的数量。
		/// </summary>
		/// <param name="nameIndex"></param>
		/// <returns></returns>
		public static int GetPageSizeByNameIndex(int nameIndex)
		{
			// nameIndex must be a valid index into both arrays, from 0 to 5.
			return _pageNumbers[nameIndex];
		}
	}
}

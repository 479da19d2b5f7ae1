using System;
using System.Collections;


namespace SoldaNex.Spider
{
	#region CatchUrlItem 类
	/// <summary>
	/// 抓取的Url项。
	/// </summary>
	public class CatchUrlItem
	{
		private string _title;
		private string _url;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="title"></param>
		/// <param name="url"></param>
		public CatchUrlItem(string title,string url)
		{
			_title=title;
			_url=url;
		}
		/// <summary>
		/// Url标题
		/// </summary>
		public string Title
		{
			get
			{
				return _title;
			}
		}
		/// <summary>
		/// Url的值
		/// </summary>
		public string Url
		{
			get
			{
				return _url;
			}
		}

		/// <summary>
		/// 重载ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The title is what list controls show when they display the item.
			return _title;
		}
	}
	#endregion
	#region CatchUrlItemCollection 类
	/// <summary>
	/// CatchUrlItemCollection 集合类是一种强类型集合，它包含 CatchUrlItem 对象。
	/// </summary>
	public class CatchUrlItemCollection : System.Collections.CollectionBase
	{

		/// <summary>
		/// 表示指定索引处的 CatchUrlItem。
		/// </summary>
		/// <value>在 CatchUrlItemCollection 中要定位的从零开始的索引。这是参数，也就是内部数组的索引。</value>
		/// <returns></returns>
		/// <remarks>如果 index 等于或大于 CatchUrlItemCollection.Count，或者如果 index 小于零，就会发生异常。</remarks>
		public CatchUrlItem this[int index]
		{

			get
			{
				// The cast throws if something other than a CatchUrlItem was stored through the
				// untyped IList.
				return ((CatchUrlItem) List[index]);
			}
			set
			{
				List[index] = value;
			}

		}

		/// <summary>
		/// 将某个 CatchUrlItem 对象添加到 CatchUrlItemCollection 的结尾处。
		/// </summary>
		/// <param name="value">要添加到 CatchUrlItemCollection 的末尾处的 CatchUrlItem 对象。</param>
		/// <returns>CatchUrlItemCollection 中新元素开始处的从零开始的索引。</returns>
		/// <remarks>如果 CatchUrlItemCollection 容量已满，自动调整大小。</remarks>
		public int Add(CatchUrlItem value)
		{
			return (List.Add(value));
		}

		/// <summary>
		/// 返回 CatchUrlItemCollection 中第一个匹配项的从零开始的索引。
		/// </summary>
		/// <param name="value">要在 CatchUrlItemCollection 中定位的 CatchUrlItem 对象。</param>
		/// <returns>如果在 CatchUrlItemCollection 中找到 value，则为 value 的从零开始的索引；否则为 -1。</returns>
		public int IndexOf(CatchUrlItem value)
		{
			return (List.IndexOf(value));
		}


		/// <summary>
		/// 将某个 CatchUrlItem 对象插入 CatchUrlItemCollection 中的指定索引处。
		/// </summary>
		/// <param name="index">从零开始的位置，在此处插入 value。</param>
		/// <param name="value">要插入 CatchUrlItemCollection 的 CatchUrlItem 对象。</param>
		/// <returns>没有返回值。</returns>
		/// <remarks>如果 index 等于 CatchUrlItemCollection.Count，就将 value 添加到 CatchUrlItemCollection 的结尾处。如果 index 大于 CatchUrlItemCollection.Count 或小于 0，就会发生异常。</remarks>
		public void Insert(int index, CatchUrlItem value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 从 CatchUrlItemCollection 中移除特定对象的第一个匹配项。
		/// </summary>
		/// <param name="value">要移除的 CatchUrlItem 对象。</param>
		/// <returns>没有返回值。</returns>
		/// <remarks>如果在 CatchUrlItemCollection 中没有找到 value 参数，就会发生异常。</remarks>
		public void Remove(CatchUrlItem value)
		{
			// With CollectionBase, removing a value that is not present throws ArgumentException.
			List.Remove(value);
		}

		/// <summary>
		/// 确定某个元素是否在 CatchUrlItemCollection 中。
		/// </summary>
		/// <param name="value">要在 CatchUrlItemCollection 中定位的 CatchUrlItem 对象。</param>
		/// <returns>如果在 CatchUrlItemCollection 中找到 value，则为 true；否则为 false。</returns>
		public bool Contains(CatchUrlItem value)
		{
			// 如果值位于 List 中，则为 true，否则为 false
			return (List.Contains(value));
		}


	}
	#endregion
}

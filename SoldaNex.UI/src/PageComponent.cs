/*
 * Keeps paging state: page size, total record count, the current one-based page and the derived
 * page count. Setting `RecordCount` or `PageSize` recomputes the page count and raises
 * `PageIndexChanged`, followed by `FormInvalidated`. The `Move` methods step the page index and
 * raise the same events only when the index actually changes. The constructor does not compute the
 * page count, so `Init` must run before `PageCount`, `MoveNext` or `MoveLast` give meaningful
 * results.
 */
using System;

namespace SoldaNex.UI
{
	/// <summary>
	/// PageComponent 处理分页显示系列数据的逻辑。
	/// 主要供Gird控件使用
	/// </summary>
	public class PageComponent
	{
		private int _pageSize;		//每页的记录数量
		private int _recordCount;	//记录的总数
		private int _pageIndex;		//当前所处的页码
		private int _pageCount;		//页码的数量

		/// <summary>
		/// When false, `PageIndexChanged` and the `FormInvalidated` that follows it are suppressed.
		/// `CalcPage` still raises its own `FormInvalidated`.
		/// </summary>
		private bool _enableFirePageChanging=true;

		public event EventHandler PageIndexChanged;
		public event EventHandler FormInvalidated;

		public PageComponent(int recordCount,int pageSize)
		{
			this._recordCount=recordCount;
			this._pageSize=pageSize;	
			this._pageIndex=1;
		}
		public bool EnableFirePageChanging
		{
			get
			{
				return _enableFirePageChanging;
			}
			set
			{
				_enableFirePageChanging=value;
			}
		}
		public int	RecordCount
		{
			get
			{
				return _recordCount;
			}
			set
			{
				_recordCount = value;
				CalcPage();
				this.OnPageIndexChanged();
			}
		}
		public int PageSize
		{
			get
			{
				return this._pageSize;
			}
			set
			{
				this._pageSize=value;
				this._pageIndex=1;
				CalcPage();
				this.OnPageIndexChanged();
			}
		}
		public int PageCount
		{
			get
			{
				return _pageCount;
			}
		}
		public int PageIndex
		{
			get
			{
				return _pageIndex;
			}
		}
		public void Init()
		{
			this.CalcPage();
		}
		public void Reset()
		{
			this._pageIndex=1;
		}
		private void CalcPage()
		{
			if(_pageSize>0)
			{
				// This is ceiling division: 31 records at 15 per page gives 2 plus a remainder of
				// 1, so 3 pages. A page size of 0 or less means everything is on one page.
				_pageCount=_recordCount/_pageSize;
				if(_recordCount%_pageSize>0)_pageCount++;
			}
			else
			{
				_pageCount=1;
			}

			//如果删除了所有本页的数据，则自动跳转到上一页
			if (_recordCount>0 && _pageIndex>1)
			{
				// With 30 records at 15 per page on page 3, the now empty page falls back to the
				// last page, 2.
				if (_pageIndex>_pageCount)
				{
					_pageIndex=_pageCount;
				}
			}
			OnFormInvalidated();
		}
		public void MoveFirst()
		{
			if(this._pageIndex!=1)
			{
				_pageIndex=1;
				this.OnPageIndexChanged();
			}
		}
		public void MovePrev()
		{
			if(_pageIndex>1)
			{
				_pageIndex--;
				this.OnPageIndexChanged();
			}
		}
		public void MoveNext()
		{
			if(_pageIndex<_pageCount)
			{
				_pageIndex++;
				this.OnPageIndexChanged();
			}
		}
		public void MoveLast()
		{
			if(_pageIndex!=_pageCount)
			{
				_pageIndex=_pageCount;
				this.OnPageIndexChanged();
			}
		}
		/// <summary>
		/// Blocks re-entry: if a `PageIndexChanged` handler sets `RecordCount` or `PageSize`, no
		/// nested event is raised.
		/// </summary>
		private bool _pageChanging=false; 
		private void OnPageIndexChanged()
		{
			if (!_pageChanging && _enableFirePageChanging)
			{
				_pageChanging=true;

				if (PageIndexChanged!=null)
				{
					PageIndexChanged(this, new EventArgs());
				}
				OnFormInvalidated();

				_pageChanging=false;
			}
		}		
		private void OnFormInvalidated()
		{
			if (FormInvalidated!=null)
			{
				FormInvalidated(this, new EventArgs());
			}
		}
	}
}

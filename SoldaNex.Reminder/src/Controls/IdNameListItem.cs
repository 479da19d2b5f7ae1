namespace SoldaNex.Reminder.Controls
{
	/// <summary>
	/// IdNameListItem 添加到影像列表控件中项
	/// </summary>
	public class IdNameListItem
	{
		private int _id;
		private string _guid;
		private string _name;
		/// <summary>
		/// None of the values are checked, so a null name shows as empty text.
		/// </summary>
		public IdNameListItem(int id, string guid, string name)
		{
			_id=id;
			_guid=guid;
			_name=name;
		}

		/// <summary>
		/// 标题ID
		/// </summary>
		public int ID
		{
			get{return _id;}
			set{_id=value;}
		}

		/// <summary>
		/// 标题GUID
		/// </summary>
		public string GUID
		{
			get{return _guid;}
			set{_guid=value;}
		}
		/// <summary>
		/// 标题名称
		/// </summary>
		public string Name
		{
			get{return _name;}
			set{_name=value;}
		}

		/// <summary>
		/// Returning Name makes a list control show the title name as the item's text.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

	}
}

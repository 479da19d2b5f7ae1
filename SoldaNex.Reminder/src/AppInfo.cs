namespace SoldaNex.Reminder
{
	/// <summary>
	/// 程序信息
	/// </summary>
	public class AppInfo
	{
		/// <summary>
		/// 消息框的标题
		/// </summary>
		public static string Caption
		{
			get
			{
				return SysConfig.AppName;
			}
		}
	}
}

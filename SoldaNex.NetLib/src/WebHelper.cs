using System;
using SoldaNex.NativeLib;

namespace SoldaNex.NetLib
{
	/// <summary>
	/// 网页帮助类
	/// </summary>
	public class WebHelper
	{
		/// <summary>
		/// 用默认浏览器打开网址
		/// </summary>
		public static void GoUrlDefault(string url)
		{
			PlatformHelper.OpenFile(url);
		}
	}
}

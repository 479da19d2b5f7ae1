/*
 * Converts arbitrary objects to bool, decimal, int, double, string, Guid or DateTime by parsing
 * their ToString text, and falls back to the caller's default when the value is null or parsing
 * throws. ParseInt and ParseDecimal are extension methods, so value.ParseInt(0) also works. Each
 * converter is independent and keeps no state, and failures are swallowed rather than reported. It
 * also converts between DateTime and whole seconds since 1970-01-01, and copies an ArrayList into
 * a string array.
 */
using System;
using System.Collections;

namespace SoldaNex.TypeLib
{
	/// <summary>
	/// 类型转换助手类，提供转换和计算功能（ParseInt、ParseDecimal、DateTimeToSeconds 也可写成 value.ParseInt(0)）
	/// </summary>
	public static class ConvertHelper
	{

        /// <summary>
        /// The smallest SQL Server datetime (1753-01-01).
        /// </summary>
        public static readonly DateTime MinSqlDateTime = new DateTime(1753, 1, 1);

		/// <summary>
		/// 转为bool
		/// </summary>
		/// <param name="value">要转换类型的值</param>
		/// <param name="defaultValue">转换失败返回的默认值</param>
		/// <returns>转换后的值</returns>
		public static bool ParseBool(object value, bool defaultValue)
		{
			// The result starts as the default, so null input and any exception caught below both
			// return it unchanged.
			bool result = defaultValue;
			if (value != null)
			{
				try
				{
					// The text "1" or "-1" means true, and anything else goes to bool.Parse; "0"
					// is not matched here and fails bool.Parse, so ParseBool(0, true) returns
					// true.
					if(value.ToString()=="1" || value.ToString()=="-1")
					{
						result = true; 
					}
					else
					{
						result = bool.Parse(value.ToString());
					}
				}
				catch{}
			}
			return result;
		}

		/// <summary>
		/// 转为decimal
		/// </summary>
		/// <param name="value">要转换类型的值</param>
		/// <param name="defaultValue">转换失败返回的默认值</param>
		/// <returns>转换后的值</returns>
		public static decimal ParseDecimal(this object value, decimal defaultValue)
		{
			decimal result = defaultValue;
			if (value != null)
			{
				try
				{
                    // The parse uses the current culture, so "12.5" gives 12.5m where the decimal
                    // separator is a dot; text such as "abc" throws and the default is kept.
                    result = decimal.Parse(value.ToString());
				}
				catch{}
			}
			return result;
		}

		/// <summary>
		/// 转为int
		/// </summary>
		/// <param name="value">要转换类型的值</param>
		/// <param name="defaultValue">转换失败返回的默认值</param>
		/// <returns>转换后的值</returns>
		public static int ParseInt(this object value, int defaultValue)
		{
			int result = defaultValue;
			if (value != null)
			{
				try
				{
					// Text with a fraction like "3.0", or beyond the int range like "3000000000",
					// throws and yields the default.
					result = int.Parse(value.ToString());
				}
				catch{}
			}
			return result;
		}

		/// <summary>
		/// 转为double
		/// </summary>
		/// <param name="value">要转换类型的值</param>
		/// <param name="defaultValue">转换失败返回的默认值</param>
		/// <returns>转换后的值</returns>
		public static double ParseDouble(object value, double defaultValue)
		{
			double result = defaultValue;
			if (value != null)
			{
				try
				{
					result = double.Parse(value.ToString());
				}
				catch{}
			}
			return result;
		}

		/// <summary>
		/// 转为string
		/// </summary>
		/// <param name="value">要转换类型的值</param>
		/// <param name="defaultValue">转换失败返回的默认值</param>
		/// <returns>转换后的值</returns>
		public static string ParseString(object value, string defaultValue)
		{
			string result = defaultValue;
			if (value != null)
			{
				try
				{
					// ToString is the whole conversion, so the default matters only for null
					// input.
					result = value.ToString();
				}
				catch{}
			}
			return result;
		}

        /// <summary>
        /// 转为Guid
        /// </summary>
        /// <param name="value">要转换类型的值</param>
        /// <param name="defaultValue">转换失败返回的默认值</param>
        /// <returns>转换后的值</returns>
        public static Guid ParseGuid(object value, Guid defaultValue)
        {
            Guid result = defaultValue;
            if (value != null)
            {
                try
                {
                    // The Guid constructor parses the string form; malformed text throws and the
                    // default is returned.
                    result = new Guid(value.ToString());
                }
                catch{}
            }
            return result;
        }

        /// <summary>
        /// 转为DateTime
        /// </summary>
        /// <param name="value">要转换类型的值</param>
        /// <param name="defaultValue">转换失败返回的默认值</param>
        /// <returns>转换后的值</returns>
        public static DateTime ParseDateTime(object value, DateTime defaultValue)
        {
            DateTime result = defaultValue;
            if (value != null)
            {
                try
                {
                    // DateTime.Parse reads the text using the current culture's date formats.
                    result = DateTime.Parse(value.ToString());
                }
                catch{}
            }
            return result;
        }

        /// <summary>
        /// 从1970-01-01 00:00:00起经过指定的秒数
        /// </summary>
        /// <param name="seconds">秒数</param>
        /// <returns>时间</returns>
        public static DateTime SecondsToDateTime(int seconds)
        {
            DateTime baseTime = new DateTime(1970,1,1,0,0,0,0);
            // Whole seconds are added to midnight of 1970-01-01 with no time-zone adjustment:
            // 86400 gives 1970-01-02 00:00:00, and negative values give times before 1970.
            return baseTime + new TimeSpan(0,0,seconds);
        }

        /// <summary>
        /// 从1970-01-01 00:00:00起经过的秒数
        /// </summary>
        /// <param name="dt">时间</param>
        /// <returns>经过的秒数</returns>
        public static int DateTimeToSeconds(this DateTime dt)
        {
            DateTime baseTime = new DateTime(1970,1,1,0,0,0,0);
            // The cast drops any fraction of a second, so 00:00:01.9 on 1970-01-01 gives 1.
            return (int)(dt-baseTime).TotalSeconds;
        }

        public static string[] ArrayList2StringArray(ArrayList list)
        {
            // The array matches the list's count, and each element must be a string or null for
            // the copy to succeed.
            string[] strArr = new string[list.Count];
            list.CopyTo( strArr);
            return strArr;
        }
	}
}

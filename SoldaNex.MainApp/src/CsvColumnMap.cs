/*
 * Describes how one CSV column maps to a table field and converts its text in both directions. The
 * constructor splits a "table.field" key into its parts. A format containing {0} lets export wrap
 * a value in fixed text and lets import strip that text again.
 */
namespace SoldaNex.MainApp
{
	/// <summary>
	/// CSV规则（CSVRule）中一列的映射。列头写作“域标识:列标识”，域对应一个表
	/// （goods、products、goods_type、goods_lv_price），列对应该表的字段；
	/// 键字段写作“表.字段”（如 member_lv.name），列标识取自该字段的值。
	/// </summary>
	public class CsvColumnMap
	{
		private string _columnDomain;
		private string _columnSign;
		private string _tableName;
		/// <summary>
		/// This starts as empty text, so KeyFieldTable is never null when the key has no dot.
		/// </summary>
		private string _keyFieldTable = "";
		private string _keyField;
		private string _valueField;
		private string _emptyValue;
		private string _format;
		private string _specialProcess;

		/// <summary>
		/// mapKeyField 为规则中的映射键字段，导入导出都不读它
		/// </summary>
		public CsvColumnMap(string domainSign, string columnSign, string tableName, string keyField,
			string mapKeyField, string valueField, string emptyValue, string format, string specialProcess)
		{
			_columnDomain = domainSign;
			_columnSign = columnSign;
			_tableName = tableName;
			_keyField = keyField;
			// The key is split at its last dot: "member_lv.name" gives table "member_lv" and field
			// "name". With pos > 0, a leading dot such as ".name" leaves the whole string as the
			// field.
			int pos = keyField.LastIndexOf('.');
			if (pos > 0)
			{
				_keyFieldTable = keyField.Substring(0, pos);
				_keyField = keyField.Substring(pos + 1);
			}
			_valueField = valueField;
			_emptyValue = emptyValue;
			_format = format;
			_specialProcess = specialProcess;
		}

		#region 属性

		/// <summary>
		/// 域标识（列头冒号前的部分）
		/// </summary>
		public string ColumnDomain
		{
			get { return _columnDomain; }
		}

		/// <summary>
		/// 列标识（列头冒号后的部分：字段名、属性名、会员等级名或“参数组->参数项”）
		/// </summary>
		public string ColumnSign
		{
			get { return _columnSign; }
		}

		/// <summary>
		/// 域对应的表名
		/// </summary>
		public string TableName
		{
			get { return _tableName; }
		}

		/// <summary>
		/// 键字段所在的表，没有时为空
		/// </summary>
		public string KeyFieldTable
		{
			get { return _keyFieldTable; }
		}

		public string KeyField
		{
			get { return _keyField; }
		}

		public string ValueField
		{
			get { return _valueField; }
		}

		/// <summary>
		/// 空值在CSV中的写法
		/// </summary>
		public string EmptyValue
		{
			get { return _emptyValue; }
		}

		/// <summary>
		/// 特别处理：props（商品属性）、params（商品参数）
		/// </summary>
		public string SpecialProcess
		{
			get { return _specialProcess; }
		}

		/// <summary>
		/// 规则给出格式时（以 {0} 代表值，如“{0}kg”），值按格式读写
		/// </summary>
		public bool UseFormat
		{
			// Callers must check this before calling ParseFormatValue, because with no {0} the
			// index is -1 and Substring throws.
			get { return _format.IndexOf("{0}") >= 0; }
		}

		#endregion

		/// <summary>
		/// 导出：把值放进格式
		/// </summary>
		public string BuildFormatValue(string value)
		{
			// Every {0} in the format is replaced, not just the first.
			return _format.Replace("{0}", value);
		}

		/// <summary>
		/// 导入：去掉格式在值前后加的文字，不合格式的值原样返回
		/// </summary>
		public string ParseFormatValue(string value)
		{
			int pos = _format.IndexOf("{0}");
			string prefix = _format.Substring(0, pos);
			// 3 is the length of "{0}".
			string suffix = _format.Substring(pos + 3);
			// The length check stops the prefix and suffix from overlapping and producing a
			// negative length. With "{0}kg", "5kg" becomes "5", while "5 g" does not match and is
			// returned unchanged.
			if (value.Length >= prefix.Length + suffix.Length && value.StartsWith(prefix) && value.EndsWith(suffix))
			{
				return value.Substring(prefix.Length, value.Length - prefix.Length - suffix.Length);
			}
			return value;
		}
	}
}

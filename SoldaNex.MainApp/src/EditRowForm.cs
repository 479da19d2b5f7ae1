/*
 * Builds a dialog that stacks one labelled input per column of a single DataRow and, on OK, writes
 * each input back into that row converted to the column's type. Subclasses call AddField only
 * after the base constructor has stored the row, because AddField reads the current values from
 * it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SoldaNex.TypeLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 编辑一行数据的对话框：每列一个输入框，确定时把输入写回该行（不保存到数据库，由调用者保存）。
	/// </summary>
	public class EditRowForm : DialogForm
	{
		private DataRow _row;
		private Hashtable _fields = new Hashtable();
		/// <summary>
		/// Y position of the next field; each field adds its height plus 8, so a 21-pixel field
		/// moves it from 12 to 41.
		/// </summary>
		private int _top = 12;

		protected EditRowForm(DataRow row, string title) : base(title)
		{
			_row = row;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
		}

		/// <summary>
		/// 加一列的输入框：TextBoxX 或 CheckBoxX，显示该列现在的值
		/// </summary>
		protected void AddField(string column, string caption, Control ctl)
		{
			LabelX label = new LabelX();
			label.Text = caption;
			label.Location = new Point(12, _top);
			label.Size = new Size(90, 21);
			ctl.Name = column;
			ctl.Location = new Point(108, _top);
			ctl.Size = new Size(260, ctl is TextBoxX && ((TextBoxX)ctl).Multiline ? 80 : 21);
			// DBNull shows as an unchecked box or as empty text.
			if (ctl is CheckBoxX)
			{
				((CheckBoxX)ctl).Checked = !_row.IsNull(column) && (bool)_row[column];
			}
			else
			{
				ctl.Text = _row.IsNull(column) ? "" : _row[column].ToString();
			}
			this.Controls.Add(label);
			this.Controls.Add(ctl);
			_fields[column] = ctl;
			_top += ctl.Height + 8;
			SetBodySize(380, _top);
		}

		/// <summary>
		/// Checkboxes store bool; int and decimal columns are parsed with 0 as the fallback; other
		/// columns take the trimmed text.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			foreach (DictionaryEntry de in _fields)
			{
				string column = (string)de.Key;
				Type type = _row.Table.Columns[column].DataType;
				if (de.Value is CheckBoxX)
					_row[column] = ((CheckBoxX)de.Value).Checked;
				else if (type == typeof(int))
					_row[column] = ConvertHelper.ParseInt(((Control)de.Value).Text, 0);
				else if (type == typeof(decimal))
					_row[column] = ConvertHelper.ParseDecimal(((Control)de.Value).Text, 0);
				else
					_row[column] = ((Control)de.Value).Text.Trim();
			}
		}
	}
}

/*
 * Shows a prompt label over a single text box, whose raw text the caller reads through InputText
 * after the dialog closes; no parsing or validation happens here.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 输入一个值的对话框（远程图片地址、批量设置货品的价格、库存等）
	/// </summary>
	public class ImportTextForm : DialogForm
	{
		private LabelX lblPrompt;
		private TextBoxX txtInput;

		public ImportTextForm(string prompt) : base("输入")
		{
			this.lblPrompt = new LabelX();
			this.txtInput = new TextBoxX();
			this.lblPrompt.Location = new Point(12, 12);
			this.lblPrompt.Size = new Size(360, 21);
			this.lblPrompt.Text = prompt;
			this.txtInput.Location = new Point(12, 38);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new Size(360, 21);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtInput);
			SetBodySize(384, 64);
		}

		/// <summary>
		/// Returns the text exactly as typed, which may be empty.
		/// </summary>
		public string InputText
		{
			get { return txtInput.Text; }
		}
	}
}

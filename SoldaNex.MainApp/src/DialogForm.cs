/*
 * Base for small modal dialogs with a fixed border and OK and Cancel buttons. A subclass adds its
 * controls and then calls SetBodySize, which lays out the buttons and sizes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 小对话框：内容在上，确定、取消按钮在下方靠右
	/// </summary>
	public class DialogForm : Office2007Form
	{
		protected ButtonX btnOK;
		protected ButtonX btnCancel;

		protected DialogForm(string title)
		{
			this.btnOK = new ButtonX();
			this.btnCancel = new ButtonX();
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Text = "确定";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Text = "取消";
			// Enter presses OK and Escape presses Cancel. Each button's DialogResult closes the
			// modal form unless a subclass resets it.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = title;
		}

		/// <summary>
		/// 内容区的大小，按钮放在它的下方
		/// </summary>
		protected void SetBodySize(int width, int height)
		{
			// The buttons are right-aligned 8 pixels below the body; a width of 310 puts OK at x
			// 142 and Cancel at x 223. The extra 44 pixels of height hold the button row.
			this.btnOK.Location = new Point(width - 168, height + 8);
			this.btnCancel.Location = new Point(width - 87, height + 8);
			this.ClientSize = new Size(width, height + 44);
		}
	}
}

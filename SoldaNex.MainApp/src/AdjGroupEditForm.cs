/*
 * Dialog for adding an accessory group: it collects a group name and whether the group's
 * accessories are specific goods, and OK closes it only when the name is not blank. After a
 * DialogResult of OK, the caller reads GroupName and GroupType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 新增配件组：组名，以及配件是否为指定的商品（类型"goods"）
	/// </summary>
	public class AdjGroupEditForm : DialogForm
	{
		private LabelX lblName;
		private TextBoxX txtGroupName;
		private CheckBoxX chkGoods;

		public AdjGroupEditForm() : base("添加配件组")
		{
			this.lblName = new LabelX();
			this.txtGroupName = new TextBoxX();
			this.chkGoods = new CheckBoxX();
			this.lblName.Location = new Point(12, 12);
			this.lblName.Size = new Size(80, 21);
			this.lblName.Text = "配件组名称：";
			this.txtGroupName.Location = new Point(96, 12);
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.Size = new Size(200, 21);
			this.chkGoods.Checked = true;
			this.chkGoods.Location = new Point(96, 40);
			this.chkGoods.Name = "chkGoods";
			this.chkGoods.Size = new Size(200, 21);
			this.chkGoods.Text = "配件为指定的商品";
			// The base dialog sets OK to close the form on click. Setting None keeps the form open
			// so btnOK_Click can check the name first.
			this.btnOK.DialogResult = DialogResult.None;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtGroupName);
			this.Controls.Add(this.chkGoods);
			// A 310 by 66 body places both buttons at y 74 and makes the client area 310 by 110.
			SetBodySize(310, 66);
		}

		public string GroupName
		{
			get { return txtGroupName.Text.Trim(); }
		}

		public string GroupType
		{
			// An unchecked box gives an empty string, never null.
			get { return chkGoods.Checked ? "goods" : ""; }
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// GroupName is trimmed, so a name made only of spaces counts as empty.
			if (GroupName == "")
			{
				MessageBoxEx.Show("请输入配件组名称！");
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}

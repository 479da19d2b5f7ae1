/*
 * Shows a dialog that pages through an array of MessageItem objects one at a time, with the shop
 * name, receive time and content of the current item. The constructor stores the items and builds
 * the designer controls. It then adds the four buttons in InitControls and only after that calls
 * LoadData, which reads _curIndex and refreshes the labels, title and button states. Previous and
 * Next move _curIndex and reload, and View hands the current item to the main form's
 * OnlineProcessMessage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// NotifyMessageForm 的摘要说明。
	/// 通知消息窗口
	/// </summary>
	public class NotifyMessageForm : System.Windows.Forms.Form
	{
		#region 控件定义
		private System.Windows.Forms.Label lblShopName;
		private SoldaNex.Reminder.Controls.CustomPanel panel1;
		private System.Windows.Forms.Label lblRecTime;
		private System.Windows.Forms.TextBox txtMsg;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnPrev;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region 变量定义
		/// <summary>
		/// 集合
		/// </summary>
		private MessageItem[] _items;

		/// <summary>
		/// 主窗口对象
		/// </summary>
		private MainForm _frmMain;

		/// <summary>
		/// 当前消息索引
		/// </summary>
		private int _curIndex = 0;

		/// <summary>
		/// 标题
		/// </summary>
		private string _title = "网店通知消息";
		#endregion

		#region 构造
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="items">消息集合</param>
		/// <param name="frmMain">主窗口对象</param>
		public NotifyMessageForm(MessageItem[] items, MainForm frmMain)
		{
			_items = items;
			_frmMain = frmMain;
			InitializeComponent();
			// InitControls must run before LoadData, because LoadData ends in SetButtons, which
			// touches btnPrev and btnNext, and those exist only after InitControls creates them.
			InitControls();
			LoadData();
			// Clears the selection so the message text does not open highlighted.
			this.txtMsg.SelectionStart = 0;
			this.txtMsg.SelectionLength = 0;
			// With exactly one message the paging buttons are hidden, and View moves to Next's
			// position so it sits beside Close without a gap.
			if (_items.Length == 1)
			{
				this.btnView.Left = this.btnNext.Left;
				this.btnPrev.Visible = this.btnNext.Visible = false;
			}
		}
		#endregion

		#region 清理
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region 自定义方法
		/// <summary>
		/// 加载数据
		/// </summary>
		private void LoadData()
		{
			// With an empty array nothing is indexed and the labels keep their designer text, but
			// SetButtons still disables both paging buttons, since 0 > 0 and 0 < -1 are both
			// false.
			if (_items.Length > 0)
			{
				MessageItem i = _items[this._curIndex];
				this.lblShopName.Text = i.ShopName;
				this.lblRecTime.Text = i.ReceiveTime.ToString();
				this.txtMsg.Text = i.Content;
				if (_items.Length > 1)
				{
					// The counter is one-based and appears only when there are several items:
					// _curIndex 1 of 3 items gives _title followed by " 2/3".
					this.Text = _title + " " + (this._curIndex + 1) + "/" + _items.Length;
				}
			}

			this.SetButtons();
		}

		/// <summary>
		/// 设置按钮状态
		/// </summary>
		private void SetButtons()
		{
			// These two flags are the only thing that keeps _curIndex within 0..Length-1, because
			// the Previous and Next handlers change it unchecked.
			this.btnPrev.Enabled = _curIndex > 0;
			this.btnNext.Enabled = _curIndex < (this._items.Length - 1);
		}
		#endregion

		#region 控件初始化和事件处理

		/// <summary>
		/// 初始化控件
		/// </summary>
		private void InitControls()
		{
			this.btnView = new System.Windows.Forms.Button();
			this.btnPrev = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			// 
			// btnView
			// 
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnView.Location = new System.Drawing.Point(102, 270);
			this.btnView.Name = "btnView";
			this.btnView.TabIndex = 1;
			this.btnView.Text = "查看";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// btnPrev
			// 
			this.btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrev.Location = new System.Drawing.Point(192, 270);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.TabIndex = 2;
			this.btnPrev.Text = "上一条";
			this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(282, 270);
			this.btnNext.Name = "btnNext";
			this.btnNext.TabIndex = 3;
			this.btnNext.Text = "下一条";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(372, 270);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// this
			// 
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.btnView);
		}

		/// <summary>
		/// 初始化控件
		/// </summary>
		private void InitializeComponent() 
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NotifyMessageForm));
			this.lblShopName = new System.Windows.Forms.Label();
			this.lblRecTime = new System.Windows.Forms.Label();
			this.panel1 = new SoldaNex.Reminder.Controls.CustomPanel();
			this.txtMsg = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblShopName
			// 
			this.lblShopName.Location = new System.Drawing.Point(17, 16);
			this.lblShopName.Name = "lblShopName";
			this.lblShopName.Size = new System.Drawing.Size(216, 16);
			this.lblShopName.TabIndex = 5;
			this.lblShopName.Text = "网店名称";
			// 
			// lblRecTime
			// 
			this.lblRecTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRecTime.Location = new System.Drawing.Point(225, 16);
			this.lblRecTime.Name = "lblRecTime";
			this.lblRecTime.Size = new System.Drawing.Size(216, 16);
			this.lblRecTime.TabIndex = 6;
			this.lblRecTime.Text = "接收时间";
			this.lblRecTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BorderColor = System.Drawing.Color.SkyBlue;
			this.panel1.Controls.Add(this.txtMsg);
			this.panel1.Location = new System.Drawing.Point(15, 37);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 224);
			this.panel1.TabIndex = 0;
			// 
			// txtMsg
			// 
			this.txtMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtMsg.BackColor = System.Drawing.Color.Honeydew;
			this.txtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMsg.Location = new System.Drawing.Point(1, 1);
			this.txtMsg.Multiline = true;
			this.txtMsg.Name = "txtMsg";
			this.txtMsg.Size = new System.Drawing.Size(430, 222);
			this.txtMsg.TabIndex = 0;
			this.txtMsg.Text = "";
			// 
			// NotifyMessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(464, 302);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblRecTime);
			this.Controls.Add(this.lblShopName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NotifyMessageForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "网店通知消息";
			this.Load += new System.EventHandler(this.NotifyMessageForm_Load);
			this.Activated += new System.EventHandler(this.NotifyMessageForm_Activated);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// 查看消息详情
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			// Guards the empty array, where indexing _items would throw.
			if (_items.Length > 0)
			{
				MessageItem msgItem = this._items[this._curIndex];
				this._frmMain.OnlineProcessMessage(msgItem);
			}
		}

		/// <summary>
		/// 上一条消息
		/// </summary>
		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			// This is reachable only while btnPrev is enabled, that is, when _curIndex > 0, and
			// LoadData then recomputes both buttons.
			this._curIndex--;
			this.LoadData();
		}

		/// <summary>
		/// 下一条消息
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// This is reachable only while btnNext is enabled, so the index stays at or below
			// Length-1.
			this._curIndex++;
			this.LoadData();
		}

		/// <summary>
		/// 关闭窗口
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void NotifyMessageForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// 该窗口被激活时，查看按钮获得焦点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NotifyMessageForm_Activated(object sender, System.EventArgs e)
		{
			// Runs on every activation, so focus returns to View each time, not only on first
			// showing.
			this.btnView.Focus();
		}
		#endregion
	}
}

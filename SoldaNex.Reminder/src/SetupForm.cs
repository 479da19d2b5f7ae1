/*
 * Edits the reminder settings of each shop and starts or stops that shop's monitoring. Load reads
 * the config dataset and the shop list into a drop-down; choosing a shop makes its config row
 * current, creating one when missing, and copies the row into the controls. Save checks the
 * controls, copies them back into that row and writes the whole dataset. The start link saves,
 * hands the shop to the shared Monitor and starts it, and a 200 ms timer then polls until the
 * monitor reaches the new state. The selected shop ID and its row are the state that selection,
 * saving and switching share.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using SoldaNex.TypeLib;
using SoldaNex.NativeLib;
using SoldaNex.DB;
using SoldaNex.Reminder.Controls;
using SoldaNex.WebService;
using SoldaNex.Data;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// Window Setting
	/// </summary>
	public class SetupForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs only while a start or stop is pending. Each tick compares the link text with the
		/// monitor's state.
		/// </summary>
		private System.Windows.Forms.Timer tmrSwitch;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.LinkLabel lbtError;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dateOrder;
		private System.Windows.Forms.DateTimePicker timeOrder;
		private System.Windows.Forms.DateTimePicker timeBuyAsk;
		private System.Windows.Forms.DateTimePicker dateBuyAsk;
		private System.Windows.Forms.DateTimePicker timeShopBBS;
		private System.Windows.Forms.DateTimePicker dateShopBBS;
		private System.Windows.Forms.DateTimePicker timeGoodsComments;
		private System.Windows.Forms.DateTimePicker dateGoodsComments;
		private System.Windows.Forms.DateTimePicker timeSiteMsg;
		private System.Windows.Forms.DateTimePicker dateSiteMsg;
		private System.Windows.Forms.LinkLabel lbtSwitch;
		private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblShopName;
		private System.Windows.Forms.ComboBox cmbShop;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Button btnPlaySound;
		private System.Windows.Forms.ComboBox cmbSound;
		private System.Windows.Forms.Button btnBrowerSound;
		private System.Windows.Forms.TextBox txtSound;
        private System.Windows.Forms.Label lblSound;
        private System.Windows.Forms.Label lblMG;
        private System.Windows.Forms.DomainUpDown updCheckInterval;
        private System.Windows.Forms.ComboBox cmbCheckUnit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkNewOrder;
		private System.Windows.Forms.CheckBox chkBuyAsk;
		private System.Windows.Forms.CheckBox chkGoodsDiscuss;
		private System.Windows.Forms.CheckBox chkShopBBS;
		private System.Windows.Forms.CheckBox chkSiteMsg;
		private System.Windows.Forms.CheckBox chkAutoRun;

		/// <summary>
		/// Owns the timer, image list and tooltip, which are created with it, so disposing it in
		/// Dispose releases them too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkOrderAct;
		private System.Windows.Forms.OpenFileDialog ofg;

        /// <summary>
        /// Holds the config rows of every shop and is read once in SetupForm_Load. Save writes the
        /// whole dataset, not just the current row.
        /// </summary>
        private ReminderDataSet _configDB = null;
        /// <summary>
        /// Config row of the selected shop, set on each shop selection. SetupForm_Load selects the
        /// first shop when any exist, and Save returns before touching this row when there are
        /// none.
        /// </summary>
        private ReminderDataSet.ConfigRow _cr = null;

        /// <summary>
        /// Supplied by the caller. The form only queries and drives it, and its running state
        /// decides what the link and status label show.
        /// </summary>
        private Monitor _monitor = null;

        /// <summary>
        /// ID of the shop chosen in cmbShop. It keys every monitor call and row lookup in this
        /// form.
        /// </summary>
        private int _curShopId = 0;
        private Label label6;
		private DateTimePicker dateOrderAct;
		private DateTimePicker timeOrderAct;
		/// <summary>
		/// Shops of type ShopSys. They fill cmbShop, block Save when the table is empty, and supply
		/// the credentials and URL used to build the web service on start.
		/// </summary>
		private SoldaNex.DB.AssisDB _shopDB;

        #region Init & Dispose

        /// <summary>
        /// Controls are built here, but no data is read until the Load event.
        /// </summary>
        public SetupForm(Monitor monitor)
		{
            _monitor = monitor;
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion

        #region Private Methods
        // 设置时间
        private void SetTimeControl(DomainUpDown updTime, ComboBox cmbUnit, int seconds)
        {
            // The interval list holds 60 down to 1 (filled in SetupForm_Load), so the index for
            // value v is 60 - v. The largest whole unit wins: 300 seconds shows as 5 minutes, and
            // 5400 seconds shows as 1 hour.
            int min = seconds / 60;
            int hou = seconds / 3600;
            // Hours are capped at 60 below. For example, 7200 seconds gives hou = 2 and index 58.
            if (hou > 0)
            {
                // Unit indexes 0, 1 and 2 mean seconds, minutes and hours. Save and
                // updCheckInterval_Leave read them back as powers of 60, so the item order must
                // not change.
                cmbUnit.SelectedIndex = 2;
                try
                {
                    // Capped because 60 is the largest entry in the list.
                    if (hou > 60) hou = 60;
                    updTime.SelectedIndex = 60 - hou;
                }
                catch{}
            }
            else if (min > 0)
            {
                // Any remainder is dropped: 90 seconds shows as 1 minute, and applying the form
                // then stores 60.
                cmbUnit.SelectedIndex = 1;
                try
                {
                    // Here min is 1 to 59, because 3600 seconds or more takes the hour branch, so
                    // the index stays in range.
                    updTime.SelectedIndex = 60 - min;
                }
                catch(Exception ex) 
                {
                    string s = ex.Message;
                }
            }
            else
            {
                cmbUnit.SelectedIndex = 0;
                try
                {
                    // Zero or negative seconds give an index past the end. The setter throws, the
                    // exception is swallowed, and the previous selection stays.
                    updTime.SelectedIndex = 60 - seconds;
                }
                catch{}
            }
        }

        // 设置声音
        private void SetSoundControl()
        {
            // Index 2 (custom) is the only choice that needs a file path, and index 0 (none) has
            // nothing to play.
            txtSound.Visible = (cmbSound.SelectedIndex == 2);   // 自定义
            btnBrowerSound.Visible = (cmbSound.SelectedIndex == 2);
            btnPlaySound.Enabled = (cmbSound.SelectedIndex != 0);   // 无
        }

        // 保存
        private bool Save()
        {
            // Every check runs before any field is written, so a rejected save leaves _cr
            // unchanged.
            if (_shopDB.Shop.Count == 0)
            {
                MessageBox.Show("请先在助理中连接网店！");
                return false;
            }

            if (ConvertHelper.ParseInt(updCheckInterval.Text, 0) == 0)	// 检查间隔
            {
                MessageBox.Show("请设置检查时间间隔！");
                updCheckInterval.Focus();
                // Tab indexes follow the order the pages were added to tabControl1, not their
                // names. Index 3 is tabPage2, which holds the interval, and index 2 is tabPage3,
                // which holds the sound.
                tabControl1.SelectedIndex = 3;
                return false;
            }

            if (cmbSound.SelectedIndex == 2 && txtSound.Text.Trim() == "")  // 检查声音
            {
                MessageBox.Show("请设置通知声音！");
                txtSound.Focus();
                tabControl1.SelectedIndex = 2;
                return false;
            }

			_cr.RecNewOrder = chkNewOrder.Checked;
			_cr.RecOrderAct = chkOrderAct.Checked;
			_cr.RecBuyAsk = chkBuyAsk.Checked;
			_cr.RecShopBBS = chkShopBBS.Checked;
			_cr.RecGoodsDiscuss = chkGoodsDiscuss.Checked;
			_cr.RecSiteMsg = chkSiteMsg.Checked;

            // 保存检查间隔
            double unitMultiple = cmbCheckUnit.SelectedIndex;
            // Value times 60^unit index. For example, 5 with "分钟" (index 1) gives 5 * 60 = 300
            // seconds.
            int checkSeconds = (int)(ConvertHelper.ParseInt(updCheckInterval.Text, 0) * Math.Pow(60, unitMultiple));
            // A product that is not positive leaves the stored interval as it was.
            if (checkSeconds > 0) _cr.CheckIntervalSeconds = checkSeconds;

            // 声音
            if (cmbSound.SelectedIndex == 0)    // 无
            {
                // "", "default" or a file path stand for sound indexes 0, 1 and 2.
                // cmbShop_SelectedIndexChanged maps them back, so the marker text must match on
                // both sides.
                _cr.NotifySound = "";
            }
            else if (cmbSound.SelectedIndex == 1)   // 默认
            {
                _cr.NotifySound = "default";
            }
            else    // 自定义
            {
                _cr.NotifySound = txtSound.Text;
            }
			
			// 监控自动启动
			_cr.Disabled = !chkAutoRun.Checked;

			// 时间点
			_cr.LastNewOrderTime = new DateTime(dateOrder.Value.Year, dateOrder.Value.Month, dateOrder.Value.Day,
				timeOrder.Value.Hour, timeOrder.Value.Minute, timeOrder.Value.Second);
			// Like the new-order time above, each checkpoint takes the day from its date picker
			// and the time of day from its time picker.
			_cr.LastOrderActTime = new DateTime(dateOrderAct.Value.Year, dateOrderAct.Value.Month, dateOrderAct.Value.Day,
				timeOrderAct.Value.Hour, timeOrderAct.Value.Minute, timeOrderAct.Value.Second);
			_cr.LastBuyAskTime = new DateTime(dateBuyAsk.Value.Year, dateBuyAsk.Value.Month, dateBuyAsk.Value.Day,
				timeBuyAsk.Value.Hour, timeBuyAsk.Value.Minute, timeBuyAsk.Value.Second);
			_cr.LastShopBBSTime = new DateTime(dateShopBBS.Value.Year, dateShopBBS.Value.Month, dateShopBBS.Value.Day,
				timeShopBBS.Value.Hour, timeShopBBS.Value.Minute, timeShopBBS.Value.Second);
			_cr.LastGoodsDiscussTime = new DateTime(dateGoodsComments.Value.Year, dateGoodsComments.Value.Month, dateGoodsComments.Value.Day,
				timeGoodsComments.Value.Hour, timeGoodsComments.Value.Minute, timeGoodsComments.Value.Second);
			_cr.LastSiteMsgTime = new DateTime(dateSiteMsg.Value.Year, dateSiteMsg.Value.Month, dateSiteMsg.Value.Day,
				timeSiteMsg.Value.Hour, timeSiteMsg.Value.Minute, timeSiteMsg.Value.Second);

			// The changes are accepted only after they have been written, so the rows show the
			// saved state. If UpdateConfig throws, the pending changes are kept. A config row
			// newly added for a shop is persisted here.
			DataManager.RDM.DataProvider.UpdateConfig(this._configDB);
			this._configDB.AcceptChanges();

            return true;
        }

        // 显示备忘录运行时的错误信息
        private void ShowRunInfo()
        {
			// Hidden first so an icon left over from another shop or run is cleared. An error is
			// shown only while the shop is being monitored.
			lbtError.Visible = false;
		    if (_monitor.IsMonitoring(_curShopId))
		    {
                // The message becomes the icon's tooltip, and clicking the icon opens the log
                // file.
                string err = _monitor.GetLastError(_curShopId);
                if (err != "")
                {
                    lbtError.ImageIndex = 1;
                    toolTip1.SetToolTip(lbtError, err);
                    lbtError.Visible = true;
                }
		    }
        }

        #endregion

        #region Component Designer generated code
		/// <summary>
		/// Component Designer generated code
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetupForm));
            this.lblShopName = new System.Windows.Forms.Label();
            this.cmbShop = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkOrderAct = new System.Windows.Forms.CheckBox();
            this.chkSiteMsg = new System.Windows.Forms.CheckBox();
            this.chkShopBBS = new System.Windows.Forms.CheckBox();
            this.chkGoodsDiscuss = new System.Windows.Forms.CheckBox();
            this.chkBuyAsk = new System.Windows.Forms.CheckBox();
            this.chkNewOrder = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.chkAutoRun = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnPlaySound = new System.Windows.Forms.Button();
            this.cmbSound = new System.Windows.Forms.ComboBox();
            this.btnBrowerSound = new System.Windows.Forms.Button();
            this.txtSound = new System.Windows.Forms.TextBox();
            this.lblSound = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblMG = new System.Windows.Forms.Label();
            this.updCheckInterval = new System.Windows.Forms.DomainUpDown();
            this.cmbCheckUnit = new System.Windows.Forms.ComboBox();

            this.tabPage5 = new System.Windows.Forms.TabPage();

            this.timeOrderAct = new System.Windows.Forms.DateTimePicker();
            this.dateOrderAct = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();

            this.timeSiteMsg = new System.Windows.Forms.DateTimePicker();
            this.dateSiteMsg = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.timeGoodsComments = new System.Windows.Forms.DateTimePicker();
            this.dateGoodsComments = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.timeShopBBS = new System.Windows.Forms.DateTimePicker();
            this.dateShopBBS = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.timeBuyAsk = new System.Windows.Forms.DateTimePicker();
            this.dateBuyAsk = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.timeOrder = new System.Windows.Forms.DateTimePicker();
            this.dateOrder = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofg = new System.Windows.Forms.OpenFileDialog();
            this.lbtSwitch = new System.Windows.Forms.LinkLabel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tmrSwitch = new System.Windows.Forms.Timer(this.components);
            this.lbtError = new System.Windows.Forms.LinkLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblShopName
            // 
            this.lblShopName.Location = new System.Drawing.Point(16, 17);
            this.lblShopName.Name = "lblShopName";
            this.lblShopName.Size = new System.Drawing.Size(48, 23);
            this.lblShopName.TabIndex = 0;
            this.lblShopName.Text = "网店：";
            // 
            // cmbShop
            // 
            this.cmbShop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShop.Location = new System.Drawing.Point(64, 13);
            this.cmbShop.Name = "cmbShop";
            this.cmbShop.Size = new System.Drawing.Size(160, 20);
            this.cmbShop.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(15, 45);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(385, 235);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.chkOrderAct);
            this.tabPage1.Controls.Add(this.chkSiteMsg);
            this.tabPage1.Controls.Add(this.chkShopBBS);
            this.tabPage1.Controls.Add(this.chkGoodsDiscuss);
            this.tabPage1.Controls.Add(this.chkBuyAsk);
            this.tabPage1.Controls.Add(this.chkNewOrder);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(377, 210);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "监控项目";
            // 
            // chkOrderAct
            // 
            this.chkOrderAct.Location = new System.Drawing.Point(160, 32);
            this.chkOrderAct.Name = "chkOrderAct";
            this.chkOrderAct.TabIndex = 5;
            this.chkOrderAct.Text = "订单已支付";
            // 
            // chkSiteMsg
            // 
            this.chkSiteMsg.Location = new System.Drawing.Point(160, 112);
            this.chkSiteMsg.Name = "chkSiteMsg";
            this.chkSiteMsg.Size = new System.Drawing.Size(80, 24);
            this.chkSiteMsg.TabIndex = 4;
            this.chkSiteMsg.Text = "站内短信";
            // 
            // chkShopBBS
            // 
            this.chkShopBBS.Location = new System.Drawing.Point(160, 72);
            this.chkShopBBS.Name = "chkShopBBS";
            this.chkShopBBS.Size = new System.Drawing.Size(80, 24);
            this.chkShopBBS.TabIndex = 3;
            this.chkShopBBS.Text = "商店留言";
            // 
            // chkGoodsDiscuss
            // 
            this.chkGoodsDiscuss.Location = new System.Drawing.Point(32, 112);
            this.chkGoodsDiscuss.Name = "chkGoodsDiscuss";
            this.chkGoodsDiscuss.Size = new System.Drawing.Size(80, 24);
            this.chkGoodsDiscuss.TabIndex = 2;
            this.chkGoodsDiscuss.Text = "商品评论";
            // 
            // chkBuyAsk
            // 
            this.chkBuyAsk.Location = new System.Drawing.Point(32, 72);
            this.chkBuyAsk.Name = "chkBuyAsk";
            this.chkBuyAsk.Size = new System.Drawing.Size(80, 24);
            this.chkBuyAsk.TabIndex = 1;
            this.chkBuyAsk.Text = "购买咨询";
            // 
            // chkNewOrder
            // 
            this.chkNewOrder.Location = new System.Drawing.Point(32, 32);
            this.chkNewOrder.Name = "chkNewOrder";
            this.chkNewOrder.Size = new System.Drawing.Size(80, 24);
            this.chkNewOrder.TabIndex = 0;
            this.chkNewOrder.Text = "新订单";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.chkAutoRun);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(377, 210);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "启动设置";
            // 
            // chkAutoRun
            // 
            this.chkAutoRun.Location = new System.Drawing.Point(32, 40);
            this.chkAutoRun.Name = "chkAutoRun";
            this.chkAutoRun.Size = new System.Drawing.Size(120, 24);
            this.chkAutoRun.TabIndex = 0;
            this.chkAutoRun.Text = "启动时自动监控";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnPlaySound);
            this.tabPage3.Controls.Add(this.cmbSound);
            this.tabPage3.Controls.Add(this.btnBrowerSound);
            this.tabPage3.Controls.Add(this.txtSound);
            this.tabPage3.Controls.Add(this.lblSound);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(377, 210);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "声音设置";
            // 
            // btnPlaySound
            // 
            this.btnPlaySound.Location = new System.Drawing.Point(269, 46);
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.TabIndex = 12;
            this.btnPlaySound.Text = "播放";
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);
            // 
            // cmbSound
            // 
            this.cmbSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSound.Items.AddRange(new object[] {
            "无",
            "默认",
            "自定义"});
            this.cmbSound.Location = new System.Drawing.Point(100, 46);
            this.cmbSound.Name = "cmbSound";
            this.cmbSound.Size = new System.Drawing.Size(160, 20);
            this.cmbSound.TabIndex = 11;
            this.cmbSound.SelectedIndexChanged += new System.EventHandler(this.cmbSound_SelectedIndexChanged);
            // 
            // btnBrowerSound
            // 
            this.btnBrowerSound.Location = new System.Drawing.Point(269, 92);
            this.btnBrowerSound.Name = "btnBrowerSound";
            this.btnBrowerSound.TabIndex = 14;
            this.btnBrowerSound.Text = "浏览...";
            this.btnBrowerSound.Click += new System.EventHandler(this.btnBrowerSound_Click);
            // 
            // txtSound
            // 
            this.txtSound.Location = new System.Drawing.Point(32, 92);
            this.txtSound.Name = "txtSound";
            this.txtSound.Size = new System.Drawing.Size(224, 21);
            this.txtSound.TabIndex = 13;
            this.txtSound.Text = "";
            // 
            // lblSound
            // 
            this.lblSound.Location = new System.Drawing.Point(20, 49);
            this.lblSound.Name = "lblSound";
            this.lblSound.Size = new System.Drawing.Size(72, 16);
            this.lblSound.TabIndex = 10;
            this.lblSound.Text = "通知声音：";
            this.lblSound.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblMG);
            this.tabPage2.Controls.Add(this.updCheckInterval);
            this.tabPage2.Controls.Add(this.cmbCheckUnit);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(377, 210);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "时间设置";
            // 
            // lblMG
            // 
            this.lblMG.Location = new System.Drawing.Point(31, 52);
            this.lblMG.Name = "lblMG";
            this.lblMG.Size = new System.Drawing.Size(72, 16);
            this.lblMG.TabIndex = 31;
            this.lblMG.Text = "检查间隔：";
            this.lblMG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // updCheckInterval
            // 
            this.updCheckInterval.Location = new System.Drawing.Point(113, 48);
            this.updCheckInterval.Name = "updCheckInterval";
            this.updCheckInterval.Size = new System.Drawing.Size(80, 21);
            this.updCheckInterval.TabIndex = 29;
            this.updCheckInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.updCheckInterval_KeyPress);
            this.updCheckInterval.Leave += new System.EventHandler(this.updCheckInterval_Leave);
            // 
            // cmbCheckUnit
            // 
            this.cmbCheckUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCheckUnit.Items.AddRange(new object[] {
            "秒",
            "分钟",
            "小时"});
            this.cmbCheckUnit.Location = new System.Drawing.Point(203, 48);
            this.cmbCheckUnit.Name = "cmbCheckUnit";
            this.cmbCheckUnit.Size = new System.Drawing.Size(72, 20);
            this.cmbCheckUnit.TabIndex = 30;

            // 
            // tabpage5
            // 
            this.tabPage5.Controls.Add(this.timeOrderAct);
            this.tabPage5.Controls.Add(this.dateOrderAct);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.timeSiteMsg);
            this.tabPage5.Controls.Add(this.dateSiteMsg);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.timeGoodsComments);
            this.tabPage5.Controls.Add(this.dateGoodsComments);
            this.tabPage5.Controls.Add(this.label4);
            this.tabPage5.Controls.Add(this.timeShopBBS);
            this.tabPage5.Controls.Add(this.dateShopBBS);
            this.tabPage5.Controls.Add(this.label3);
            this.tabPage5.Controls.Add(this.timeBuyAsk);
            this.tabPage5.Controls.Add(this.dateBuyAsk);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.timeOrder);
            this.tabPage5.Controls.Add(this.dateOrder);
            this.tabPage5.Controls.Add(this.label1);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(377, 210);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "检查时间点";
            // 
            // timeOrderAct
            // 
            this.timeOrderAct.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeOrderAct.Location = new System.Drawing.Point(233, 50);
            this.timeOrderAct.Name = "timeOrderAct";
            this.timeOrderAct.ShowUpDown = true;
            this.timeOrderAct.Size = new System.Drawing.Size(80, 21);
            this.timeOrderAct.TabIndex = 17;
            // 
            // dateOrderAct
            // 
            this.dateOrderAct.Location = new System.Drawing.Point(110, 50);
            this.dateOrderAct.Name = "dateOrderAct";
            this.dateOrderAct.Size = new System.Drawing.Size(112, 21);
            this.dateOrderAct.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(31, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 16);
            this.label6.TabIndex = 15;
            this.label6.Text = "订单支付：";

            // 
            // timeSiteMsg
            // 
            this.timeSiteMsg.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeSiteMsg.Location = new System.Drawing.Point(233, 174);
            this.timeSiteMsg.Name = "timeSiteMsg";
            this.timeSiteMsg.ShowUpDown = true;
            this.timeSiteMsg.Size = new System.Drawing.Size(80, 21);
            this.timeSiteMsg.TabIndex = 14;
            // 
            // dateSiteMsg
            // 
            this.dateSiteMsg.Location = new System.Drawing.Point(110, 174);
            this.dateSiteMsg.Name = "dateSiteMsg";
            this.dateSiteMsg.Size = new System.Drawing.Size(112, 21);
            this.dateSiteMsg.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(31, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "站内短信：";
            // 
            // timeGoodsComments
            // 
            this.timeGoodsComments.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeGoodsComments.Location = new System.Drawing.Point(233, 143);
            this.timeGoodsComments.Name = "timeGoodsComments";
            this.timeGoodsComments.ShowUpDown = true;
            this.timeGoodsComments.Size = new System.Drawing.Size(80, 21);
            this.timeGoodsComments.TabIndex = 11;
            // 
            // dateGoodsComments
            // 
            this.dateGoodsComments.Location = new System.Drawing.Point(110, 143);
            this.dateGoodsComments.Name = "dateGoodsComments";
            this.dateGoodsComments.Size = new System.Drawing.Size(112, 21);
            this.dateGoodsComments.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(31, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "商品评论：";
            // 
            // timeShopBBS
            // 
            this.timeShopBBS.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeShopBBS.Location = new System.Drawing.Point(233, 112);
            this.timeShopBBS.Name = "timeShopBBS";
            this.timeShopBBS.ShowUpDown = true;
            this.timeShopBBS.Size = new System.Drawing.Size(80, 21);
            this.timeShopBBS.TabIndex = 8;
            // 
            // dateShopBBS
            // 
            this.dateShopBBS.Location = new System.Drawing.Point(110, 112);
            this.dateShopBBS.Name = "dateShopBBS";
            this.dateShopBBS.Size = new System.Drawing.Size(112, 21);
            this.dateShopBBS.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(31, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "商店留言：";
            // 
            // timeBuyAsk
            // 
            this.timeBuyAsk.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeBuyAsk.Location = new System.Drawing.Point(233, 81);
            this.timeBuyAsk.Name = "timeBuyAsk";
            this.timeBuyAsk.ShowUpDown = true;
            this.timeBuyAsk.Size = new System.Drawing.Size(80, 21);
            this.timeBuyAsk.TabIndex = 5;
            // 
            // dateBuyAsk
            // 
            this.dateBuyAsk.Location = new System.Drawing.Point(110, 81);
            this.dateBuyAsk.Name = "dateBuyAsk";
            this.dateBuyAsk.Size = new System.Drawing.Size(112, 21);
            this.dateBuyAsk.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(31, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "购买咨询：";
            // 
            // timeOrder
            // 
            this.timeOrder.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeOrder.Location = new System.Drawing.Point(233, 19);
            this.timeOrder.Name = "timeOrder";
            this.timeOrder.ShowUpDown = true;
            this.timeOrder.Size = new System.Drawing.Size(80, 21);
            this.timeOrder.TabIndex = 2;
            // 
            // dateOrder
            // 
            this.dateOrder.Location = new System.Drawing.Point(110, 19);
            this.dateOrder.Name = "dateOrder";
            this.dateOrder.Size = new System.Drawing.Size(112, 21);
            this.dateOrder.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(31, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "新订单：";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(232, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "应用设置";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(324, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ofg
            // 
            this.ofg.Filter = "声音文件(*.wav)|*.wav";
            // 
            // lbtSwitch
            // 
            this.lbtSwitch.Location = new System.Drawing.Point(359, 16);
            this.lbtSwitch.Name = "lbtSwitch";
            this.lbtSwitch.Size = new System.Drawing.Size(32, 17);
            this.lbtSwitch.TabIndex = 5;
            this.lbtSwitch.TabStop = true;
            this.lbtSwitch.Text = "启动";
            this.lbtSwitch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbtSwitch_LinkClicked);
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Gainsboro;
            this.lblStatus.Location = new System.Drawing.Point(282, 15);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(64, 17);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "已停止";
            // 
            // tmrSwitch
            // 
            this.tmrSwitch.Interval = 200;
            this.tmrSwitch.Tick += new System.EventHandler(this.tmrSwitch_Tick);
            // 
            // lbtError
            // 
            this.lbtError.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbtError.ImageIndex = 1;
            this.lbtError.ImageList = this.imageList1;
            this.lbtError.Location = new System.Drawing.Point(262, -2);
            this.lbtError.Name = "lbtError";
            this.lbtError.Size = new System.Drawing.Size(32, 32);
            this.lbtError.TabIndex = 7;
            this.lbtError.Click += new System.EventHandler(this.lbtError_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SetupForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(418, 320);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lbtError);
            this.Controls.Add(this.lbtSwitch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmbShop);
            this.Controls.Add(this.lblShopName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShopEx信使";
            this.Load += new System.EventHandler(this.SetupForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private void SetupForm_Load(object sender, System.EventArgs e)
        {
            // These must be added before any shop is selected, because SetTimeControl indexes into
            // this list.
            for (int i = 60; i > 0; i--) updCheckInterval.Items.Add(i);

            // Holds the rows of all shops. Each shop's row is found later by ShopId.
            _configDB = DataManager.RDM.DataProvider.GetConfig();
            _shopDB = DataManager.ADM.DataProvider.GetShopsByType(ShopTypes.ShopSys);

			foreach (AssisDB.ShopRow shopRow in _shopDB.Shop)
			{
                // The item's ID is the shop ID, which cmbShop_SelectedIndexChanged reads back as
                // the current shop.
                cmbShop.Items.Add(new IdNameListItem(shopRow.ShopID, shopRow.ShopID.ToString(), shopRow.ShopName));
			}
            // The handler is attached only after _configDB and _shopDB are loaded, because it
            // reads both. Selecting index 0 then fires it to fill the form for the first shop.
            cmbShop.SelectedIndexChanged += new EventHandler(cmbShop_SelectedIndexChanged);
            if (cmbShop.Items.Count > 0) cmbShop.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Settings can be applied only while this shop is stopped.
            if (_monitor.IsMonitoring(_curShopId))
            {
                MessageBox.Show("请先停止监控！");
                return;
            }

            // Save reports its own validation failures, so only success is announced here.
            if (Save()) MessageBox.Show("应用设置成功！");
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmbShop_SelectedIndexChanged(object sender, EventArgs e)
        {
			IdNameListItem item = (IdNameListItem)cmbShop.SelectedItem;
			// Every shop lookup, monitor query and later Save uses this ID.
			this._curShopId = item.ID;

			// 设置监控状态
			if (_monitor.IsMonitoring(this._curShopId))
			{
				lblStatus.Text = "监控中...";
				lbtSwitch.Text = "停止";
			}
			else
			{
				lblStatus.Text = "已停止";
				lbtSwitch.Text = "启动";
			}

			// 显示最后一次错误
			ShowRunInfo();

			// 设置
			ReminderDataSet.ConfigRow[] crs = (ReminderDataSet.ConfigRow[])_configDB.Config.Select("ShopId=" + this._curShopId.ToString());
			if (crs != null && crs.Length > 0)
			{
                // When several rows share the ID, only the first one is edited and saved.
                _cr = crs[0];
			}
            else
            {
                // A shop with no stored config gets a default row. The row is added to the table
                // so that Save writes it.
                _cr = _configDB.Config.NewConfigRow();
                ReminderConfigHelper.InitConfigRow(_cr, item.ID);
                _configDB.Config.AddConfigRow(_cr);
            }
				
			chkNewOrder.Checked = _cr.RecNewOrder;
			chkOrderAct.Checked = _cr.RecOrderAct;
			chkBuyAsk.Checked = _cr.RecBuyAsk;
			chkShopBBS.Checked = _cr.RecShopBBS;
			chkGoodsDiscuss.Checked = _cr.RecGoodsDiscuss;
			chkSiteMsg.Checked = _cr.RecSiteMsg;

            SetTimeControl(updCheckInterval, cmbCheckUnit, _cr.CheckIntervalSeconds);   // 检查时间间隔

            // 通知声音
            if (_cr.IsNotifySoundNull() || _cr.NotifySound == "")
            {
                // Changing the index raises cmbSound_SelectedIndexChanged, which shows or hides
                // the path box and the browse button.
                cmbSound.SelectedIndex = 0;
            }
            else if (_cr.NotifySound == "default")
            {
                cmbSound.SelectedIndex = 1;
            }
            else
            {
                cmbSound.SelectedIndex = 2;
                // txtSound is filled only here. For the other choices it keeps the previous shop's
                // text, which Save ignores unless custom is chosen.
                txtSound.Text = _cr.NotifySound;
            }

			// 监控自动启动
			chkAutoRun.Checked = !_cr.Disabled;

			// 下面设置时间点
			DateTime timeNow = new DateTime(DateTime.Now.Year,
				DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
			// A missing checkpoint shows midnight today. The date and time pickers get the same
			// value, and each uses only its own part.
			dateOrder.Value = _cr.IsLastNewOrderTimeNull() ? timeNow : _cr.LastNewOrderTime;
			timeOrder.Value = _cr.IsLastNewOrderTimeNull() ? timeNow : _cr.LastNewOrderTime;

			dateOrderAct.Value = _cr.IsLastOrderActTimeNull() ? timeNow : _cr.LastOrderActTime;
			timeOrderAct.Value = _cr.IsLastOrderActTimeNull() ? timeNow : _cr.LastOrderActTime;

			dateBuyAsk.Value = _cr.IsLastBuyAskTimeNull() ? timeNow : _cr.LastBuyAskTime;
            timeBuyAsk.Value = _cr.IsLastBuyAskTimeNull() ? timeNow : _cr.LastBuyAskTime;

			dateShopBBS.Value = _cr.IsLastShopBBSTimeNull() ? timeNow : _cr.LastShopBBSTime;
            timeShopBBS.Value = _cr.IsLastShopBBSTimeNull() ? timeNow : _cr.LastShopBBSTime;

			dateGoodsComments.Value = _cr.IsLastGoodsDiscussTimeNull() ? timeNow : _cr.LastGoodsDiscussTime;
            timeGoodsComments.Value = _cr.IsLastGoodsDiscussTimeNull() ? timeNow : _cr.LastGoodsDiscussTime;

			dateSiteMsg.Value = _cr.IsLastSiteMsgTimeNull() ? timeNow : _cr.LastSiteMsgTime;
            timeSiteMsg.Value = _cr.IsLastSiteMsgTimeNull() ? timeNow : _cr.LastSiteMsgTime;
        }

        private void btnPlaySound_Click(object sender, System.EventArgs e)
        {
            if (cmbSound.SelectedIndex == 1)
            {
                // Plays the built-in sound, not anything stored in the row.
                SoundHelper.Play(SysConfig.DefaultNotifySound);
            }
            else if (cmbSound.SelectedIndex == 2)
            {
                // Plays the path as typed, so a file can be tried before it is saved.
                SoundHelper.Play(txtSound.Text);
            }
        }

        private void btnBrowerSound_Click(object sender, System.EventArgs e)
        {
            // Only .wav files are offered. Cancelling leaves the box as it was.
            if (ofg.ShowDialog() == DialogResult.OK) txtSound.Text = ofg.FileName;
        }

        // 时间控件只接受数字
        private void updCheckInterval_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int key = e.KeyChar;
            // 8 is Backspace and 48–57 are the digits 0–9. Every other key is swallowed.
            if (key == 8 || (key >= 48 && key <= 57)) return;
            e.Handled = true;
        }

        private void cmbSound_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSoundControl();
        }

        private void updCheckInterval_Leave(object sender, EventArgs e)
        {
            int time = ConvertHelper.ParseInt(updCheckInterval.Text, 0);
            double unitMultiple = cmbCheckUnit.SelectedIndex;
            // The entered value is multiplied by 60 to the power of the unit index, as in Save.
            // For example, 90 with minutes gives 5400 seconds, which SetTimeControl then shows as
            // 1 hour, dropping the 30 minutes.
            time = (int)(time * Math.Pow(60, unitMultiple));
            // An empty or zero entry falls back to 300 seconds (5 minutes). The value is then
            // re-normalised: 120 minutes becomes 2 hours.
            if (time <= 0) time = 300;
            SetTimeControl(updCheckInterval, cmbCheckUnit, time);
        }

		private void lbtSwitch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            // The link text doubles as the state: "启动" means stopped and "停止" means running.
            // tmrSwitch_Tick flips it.
            if (lbtSwitch.Text == "启动")
			{
				// 保存设置
				if (!Save()) return;

                // The shop list and the switch stay disabled until tmrSwitch_Tick sees the monitor
                // reach the new state.
                cmbShop.Enabled = false;
                lbtSwitch.Enabled = false;
                lblStatus.Text = "启动中...";

				// The web service is built from the shop row's credentials, API URL and proxy
				// settings only when the monitor does not already hold this shop. Save has already
				// run, so the monitor receives the current _cr.
				if (!_monitor.ContainsShop(_curShopId))
				{
					AssisDB.ShopRow[] srs = (AssisDB.ShopRow[])_shopDB.Shop.Select("ShopID=" + this._curShopId.ToString());
					// When the shop row is missing, the shop is never added, so the ContainsShop
					// check after StartOne falls back to the stopped state.
					if (srs != null && srs.Length > 0)
					{
						AssisDB.ShopRow sr = srs[0];
                        ServiceToken st = new ServiceToken(sr.CertClientId, sr.CertSalt, sr.UserName,
                            sr.Password, sr.LoginAs);
                        WebService.beldevan.shopexapiwsdlWse service = WSFactory.GetService(sr.ApiURL, st, ProxyHelper.GetProxyConfigFromDb(sr), false);

                        _monitor.AddShop(_curShopId, _cr, service);
					}
				}
					
				// StartOne is called whether or not the shop was added. ContainsShop afterwards
				// decides whether to wait on the timer.
				_monitor.StartOne(_curShopId);
				// Without a shop row nothing starts, so the controls are given back at once.
				tmrSwitch.Enabled = _monitor.ContainsShop(_curShopId);
				cmbShop.Enabled = lbtSwitch.Enabled = !tmrSwitch.Enabled;
				if (!tmrSwitch.Enabled) lblStatus.Text = "已停止";
			}
            else if (lbtSwitch.Text == "停止")
			{
                // Both controls are disabled so no other shop can be chosen while the stop is
                // pending. tmrSwitch_Tick re-enables them.
                cmbShop.Enabled = false;
                lbtSwitch.Enabled = false;
                lblStatus.Text = "停止中...";
                // StopOne is called while the shop is still registered with the monitor, and
                // RemoveShop follows.
                _monitor.StopOne(_curShopId);
                // Removing the shop means the next start builds the service again from the current
                // shop row.
                _monitor.RemoveShop(_curShopId);
                // Unlike a start, a stop always waits for the timer.
                tmrSwitch.Enabled = true;
			}
		}

        private void tmrSwitch_Tick(object sender, EventArgs e)
        {
            // Polls every 200 ms until the monitor reports the state that the pending action asked
            // for. Only then are the labels flipped and the controls re-enabled.
            if ((lbtSwitch.Text == "启动" && _monitor.IsMonitoring(_curShopId))
                || (lbtSwitch.Text == "停止" && !_monitor.IsMonitoring(_curShopId)))
            {
                tmrSwitch.Enabled = false;
                // The status is chosen from the old link text, so this line must run before the
                // next one flips it.
                lblStatus.Text = lbtSwitch.Text == "启动" ? "监控中..." : "已停止";
				lbtSwitch.Text = lbtSwitch.Text == "启动" ? "停止" : "启动";
                cmbShop.Enabled = true;
                lbtSwitch.Enabled = true;

				// 显示最后一次错误
				ShowRunInfo();
            }
        }

		private void lbtError_Click(object sender, EventArgs e)
		{
			// Reached by clicking the error icon that ShowRunInfo shows.
			string logFile = App.GetLogFile();
			// Nothing happens when no log file has been written yet.
			if (File.Exists(logFile)) PlatformHelper.OpenFile(logFile);
		}
    }
}

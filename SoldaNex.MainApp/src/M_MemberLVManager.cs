/*
 * Shows one shop's member tiers in a grid sorted by discount, lets the user tick, add, edit and
 * delete tiers, and writes changes through the shop's data provider. The constructor gets the data
 * manager for the shop, styles the grid and binds it through ShowList. The table's RowChanged
 * handler appends the guid of each edited row to changedRows. Save copies those rows into a fresh
 * dataset with adjusted sync_state and sends it, while delete writes at once and reloads. On entry
 * the control asks its event server whether the tier data was updated elsewhere and offers to
 * reload.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

using SoldaNex.TypeLib;
using SoldaNex.DB;
using SoldaNex.UI;
using DevComponents.DotNetBar;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// Panel that lists member tiers from the shop's data manager, tracks edited rows by guid and
	/// writes them back on save.
	/// </summary>
	public class M_MemberLVManager : System.Windows.Forms.UserControl, IEventClient
	{
		private DevComponents.DotNetBar.ItemContainer itemContainer4;
		private DevComponents.DotNetBar.ButtonItem btnSelAll;
		private DevComponents.DotNetBar.ButtonItem btnUnSelAll;
		private DevComponents.DotNetBar.LabelItem lblSelInfo;
		private DevComponents.DotNetBar.ButtonItem btnEdit;
		private DevComponents.DotNetBar.ItemContainer ctnActions;
		private DevComponents.DotNetBar.ButtonItem btnAdd;
        private DevComponents.DotNetBar.ButtonItem btnDelete;
		private DevComponents.DotNetBar.ButtonItem btnSave;
		private DevComponents.DotNetBar.ButtonItem btnExport;
		private DevComponents.DotNetBar.ItemContainer itemContainer5;
		private DevComponents.DotNetBar.ItemPanel pnlMain;
        private System.Windows.Forms.Panel pnlMainBody;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private DevComponents.DotNetBar.ItemPanel pnlMainBottom;
		private DevComponents.DotNetBar.ItemPanel itemPanel2;
		private DevComponents.DotNetBar.ItemPanel itemPanel1;
		private DevComponents.DotNetBar.ItemPanel pnlMainTop;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private System.Windows.Forms.DataGrid dtg1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
        private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn2;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
		private System.ComponentModel.Container components = null;


	    /// <summary>
	    /// Data manager for _shopId; its DataProvider both loads the table and writes updates.
	    /// </summary>
	    private ShopDataManager SDM;
	    private int _shopId;
	    /// <summary>
	    /// Replaced on each ShowList call; the grid is bound to its member_lv DefaultView, so view
	    /// positions used by edit and delete refer to this dataset.
	    /// </summary>
	    private ShopDataSet _dsMemberLV = null;
	    /// <summary>
	    /// Stays null until RegisterEventServer is called; FindEvent and ClearEvent do nothing
	    /// useful until then.
	    /// </summary>
	    private IEventServer _evtServer=null;
		/// <summary>
		/// Guids of edited rows, appended by member_lv_RowChanged and possibly repeated; emptied by
		/// ShowList and after a save that reaches its end.
		/// </summary>
		private ArrayList changedRows = new ArrayList();

        /// <summary>
        /// shopId selects the data manager and is also passed to the edit dialogs and to every
        /// event-server query.
        /// </summary>
        public M_MemberLVManager( int shopId )
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            _shopId = shopId;
            SDM = DataManager.SDM(shopId);

            // Order matters: the grid style must exist before binding, and the selection label
            // reads the bound view.
            InitGrid();
            ShowList();
            ShowSelectedInfo();
            this.btnExport.Visible = false;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Relies on the table style added in InitializeComponent being at index 0; the MouseDown
        /// hook is attached here rather than in the designer code.
        /// </summary>
        private void InitGrid()
        {
            dtg1.MouseDown += new MouseEventHandler(dtg1_MouseDown);

            // The table style's own colours would otherwise override the grid's, so they are
            // copied from the grid.
            dtg1.TableStyles[0].AlternatingBackColor = dtg1.AlternatingBackColor;
            dtg1.TableStyles[0].BackColor = dtg1.BackColor;
            dtg1.TableStyles[0].ForeColor = dtg1.ForeColor;
            dtg1.TableStyles[0].GridLineColor = dtg1.GridLineColor;
            dtg1.TableStyles[0].HeaderBackColor = dtg1.HeaderBackColor;
            dtg1.TableStyles[0].HeaderFont = dtg1.HeaderFont;
            dtg1.TableStyles[0].HeaderForeColor = dtg1.HeaderForeColor;
            dtg1.TableStyles[0].LinkColor = dtg1.LinkColor;
            dtg1.TableStyles[0].LinkHoverColor = dtg1.LinkHoverColor;
            dtg1.TableStyles[0].SelectionBackColor = dtg1.SelectionBackColor;
            dtg1.TableStyles[0].SelectionForeColor = dtg1.SelectionForeColor;
        }

        private void ShowList()
        {
            // Only rows in the three listed sync states are requested; Deleted is not among them.
            _dsMemberLV = SDM.DataProvider.GetTable("member_lv", "", SyncStates.Added, SyncStates.Modified, SyncStates.Normal );
            // Highest discount first; grid row numbers, Position and the delete loop all follow
            // this order rather than table order.
            _dsMemberLV.member_lv.DefaultView.Sort = "dis_count desc";

			_dsMemberLV.member_lv.RowChanged += new System.Data.DataRowChangeEventHandler(this.member_lv_RowChanged);
			// The grid cannot add or remove rows on its own, so those paths go only through the
			// Add and Delete buttons.
			_dsMemberLV.member_lv.DefaultView.AllowNew = false ;
			_dsMemberLV.member_lv.DefaultView.AllowDelete  = false ;

            // Clearing the source first makes the grid rebind even if a view is already attached.
            dtg1.DataSource = null ;
            dtg1.DataSource = _dsMemberLV.member_lv.DefaultView;
			// A fresh table has no pending edits, so the changed list starts empty.
			changedRows.Clear();
        }

        /// <summary>
        /// Does nothing when the grid has no DataView bound. With 3 ticked rows out of 10 the label
        /// reads 选中3条/共10条.
        /// </summary>
        private void ShowSelectedInfo()
        {
            if (dtg1.DataSource is DataView)
            {
                DataTable tbl = ((DataView)dtg1.DataSource).Table ;
                // Counts across the whole table, so the total matches the count of member_lv rows.
                int selCount = tbl.Select("selected=1").Length;
                this.lblSelInfo.Text = "选中" + selCount.ToString() + "条/共" + _dsMemberLV.member_lv.Count.ToString() + "条";
                // Repaints the bottom panel so the new label text shows at once.
                pnlMainBottom.Refresh();
            }
        }

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_MemberLVManager));
			this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
			this.btnSelAll = new DevComponents.DotNetBar.ButtonItem();
			this.btnUnSelAll = new DevComponents.DotNetBar.ButtonItem();
			this.lblSelInfo = new DevComponents.DotNetBar.LabelItem();
			this.btnEdit = new DevComponents.DotNetBar.ButtonItem();
			this.ctnActions = new DevComponents.DotNetBar.ItemContainer();
			this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
			this.btnDelete = new DevComponents.DotNetBar.ButtonItem();
			this.btnSave = new DevComponents.DotNetBar.ButtonItem();
			this.btnExport = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
			this.pnlMain = new DevComponents.DotNetBar.ItemPanel();
			this.pnlMainBody = new System.Windows.Forms.Panel();
			this.dtg1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridBoolColumn2 = new System.Windows.Forms.DataGridBoolColumn();
			this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.pnlMainBottom = new DevComponents.DotNetBar.ItemPanel();
			this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
			this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
			this.pnlMainTop = new DevComponents.DotNetBar.ItemPanel();
			this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			this.pnlMain.SuspendLayout();
			this.pnlMainBody.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dtg1)).BeginInit();
			this.pnlMainBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// itemContainer4
			// 
			this.itemContainer4.MinimumSize = new System.Drawing.Size(0, 0);
			this.itemContainer4.Name = "itemContainer4";
			this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnSelAll,
            this.btnUnSelAll,
            this.lblSelInfo});
			this.itemContainer4.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnSelAll
			// 
			this.btnSelAll.ImagePaddingHorizontal = 8;
			this.btnSelAll.Name = "btnSelAll";
			this.btnSelAll.Text = "全选";
			this.btnSelAll.Click += new System.EventHandler(this.btnSelAll_Click);
			// 
			// btnUnSelAll
			// 
			this.btnUnSelAll.ImagePaddingHorizontal = 8;
			this.btnUnSelAll.Name = "btnUnSelAll";
			this.btnUnSelAll.Text = "反选";
			this.btnUnSelAll.Click += new System.EventHandler(this.btnUnSelAll_Click);
			// 
			// lblSelInfo
			// 
			this.lblSelInfo.Name = "lblSelInfo";
			this.lblSelInfo.Text = "  选中0条/共10条";
			// 
			// btnEdit
			// 
			this.btnEdit.ImagePaddingHorizontal = 8;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Text = "编辑";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// ctnActions
			// 
			this.ctnActions.MinimumSize = new System.Drawing.Size(0, 0);
			this.ctnActions.Name = "ctnActions";
			this.ctnActions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnSave,
            this.btnExport});
			// 
			// btnAdd
			// 
			this.btnAdd.ImagePaddingHorizontal = 8;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Text = "新增";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.ImagePaddingHorizontal = 8;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Text = "删除";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSave
			// 
			this.btnSave.ImagePaddingHorizontal = 8;
			this.btnSave.Name = "btnSave";
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnExport
			// 
			this.btnExport.ImagePaddingHorizontal = 8;
			this.btnExport.Name = "btnExport";
			this.btnExport.Text = "导出";
			// 
			// itemContainer5
			// 
			this.itemContainer5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.itemContainer5.MinimumSize = new System.Drawing.Size(0, 0);
			this.itemContainer5.Name = "itemContainer5";
			// 
			// pnlMain
			// 
			this.pnlMain.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.pnlMain.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMain.BackgroundStyle.BorderBottomWidth = 1;
			this.pnlMain.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.pnlMain.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMain.BackgroundStyle.BorderLeftWidth = 1;
			this.pnlMain.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMain.BackgroundStyle.BorderRightWidth = 1;
			this.pnlMain.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMain.BackgroundStyle.BorderTopWidth = 1;
			this.pnlMain.BackgroundStyle.PaddingBottom = 1;
			this.pnlMain.BackgroundStyle.PaddingLeft = 1;
			this.pnlMain.BackgroundStyle.PaddingRight = 1;
			this.pnlMain.BackgroundStyle.PaddingTop = 1;
			this.pnlMain.Controls.Add(this.pnlMainBody);
			this.pnlMain.Controls.Add(this.pnlMainTop);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMain.Location = new Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new Size(712, 416);
			this.pnlMain.TabIndex = 5;
			this.pnlMain.Text = "itemPanel1";
			// 
			// pnlMainBody
			// 
			this.pnlMainBody.Controls.Add(this.dtg1);
			this.pnlMainBody.Controls.Add(this.pnlMainBottom);
			this.pnlMainBody.Dock = DockStyle.Fill;
			this.pnlMainBody.Location = new Point(0, 30);
			this.pnlMainBody.Name = "pnlMainBody";
			this.pnlMainBody.Size = new Size(708, 382);
			this.pnlMainBody.TabIndex = 1;
			// 
			// dtg1
			// 
			this.dtg1.AllowNavigation = false;
			this.dtg1.BackgroundColor = Color.White;
			this.dtg1.BorderStyle = BorderStyle.None;
			this.dtg1.CaptionBackColor = Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(241)));
			this.dtg1.CaptionVisible = false;
			this.dtg1.DataMember = "";
			this.dtg1.Dock = DockStyle.Fill;
			this.dtg1.HeaderBackColor = Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(241)));
			this.dtg1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtg1.ImeMode = ImeMode.On;
			this.dtg1.Location = new Point(0, 0);
			this.dtg1.Name = "dtg1";
			this.dtg1.SelectionBackColor = Color.FromArgb(((System.Byte)(227)), ((System.Byte)(240)), ((System.Byte)(255)));
			this.dtg1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.dtg1.Size = new Size(708, 354);
			this.dtg1.TabIndex = 4;
			this.dtg1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dtg1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridBoolColumn1,
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridBoolColumn2,
            this.dataGridTextBoxColumn4});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "member_lv";
			// 
			// dataGridBoolColumn1
			// 
			this.dataGridBoolColumn1.Alignment = HorizontalAlignment.Center;
			this.dataGridBoolColumn1.AllowNull = false;
			this.dataGridBoolColumn1.FalseValue = ((object)(false));
			this.dataGridBoolColumn1.HeaderText = "选择";
			this.dataGridBoolColumn1.MappingName = "selected";
			this.dataGridBoolColumn1.NullValue = ((object)(resources.GetObject("dataGridBoolColumn1.NullValue")));
			this.dataGridBoolColumn1.TrueValue = ((object)(true));
			this.dataGridBoolColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "等级名称";
			this.dataGridTextBoxColumn1.MappingName = "name";
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "优惠折扣率";
			this.dataGridTextBoxColumn2.MappingName = "dis_count";
			this.dataGridTextBoxColumn2.Width = 150;
			// 
			// dataGridBoolColumn2
			// 
			this.dataGridBoolColumn2.AllowNull = false;
			this.dataGridBoolColumn2.FalseValue = ((object)(false));
			this.dataGridBoolColumn2.HeaderText = "默认等级";
			this.dataGridBoolColumn2.MappingName = "default_lv";
			this.dataGridBoolColumn2.NullValue = ((object)(resources.GetObject("dataGridBoolColumn2.NullValue")));
			this.dataGridBoolColumn2.TrueValue = ((object)(true));
			this.dataGridBoolColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Alignment = HorizontalAlignment.Center;
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "所需积分";
			this.dataGridTextBoxColumn4.MappingName = "point";
			this.dataGridTextBoxColumn4.Width = 320;
			// 
			// pnlMainBottom
			// 
			this.pnlMainBottom.BackColor = Color.White;
			this.pnlMainBottom.BackgroundStyle.BackColor = Color.White;
			this.pnlMainBottom.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainBottom.BackgroundStyle.BorderBottomWidth = 1;
			this.pnlMainBottom.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.pnlMainBottom.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainBottom.BackgroundStyle.BorderLeftWidth = 1;
			this.pnlMainBottom.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainBottom.BackgroundStyle.BorderRightWidth = 1;
			this.pnlMainBottom.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainBottom.BackgroundStyle.BorderTopWidth = 1;
			this.pnlMainBottom.BackgroundStyle.PaddingBottom = 1;
			this.pnlMainBottom.BackgroundStyle.PaddingLeft = 1;
			this.pnlMainBottom.BackgroundStyle.PaddingRight = 1;
			this.pnlMainBottom.BackgroundStyle.PaddingTop = 1;
			this.pnlMainBottom.Controls.Add(this.itemPanel2);
			this.pnlMainBottom.Controls.Add(this.itemPanel1);
			this.pnlMainBottom.Dock = DockStyle.Bottom;
			this.pnlMainBottom.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.pnlMainBottom.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMainBottom.Location = new Point(0, 354);
			this.pnlMainBottom.Name = "pnlMainBottom";
			this.pnlMainBottom.Size = new Size(708, 28);
			this.pnlMainBottom.TabIndex = 0;
			this.pnlMainBottom.Text = "itemPanel1";
			// 
			// itemPanel2
			// 
			this.itemPanel2.BackColor = Color.White;
			this.itemPanel2.BackgroundStyle.BackColor = Color.White;
			this.itemPanel2.BackgroundStyle.BorderBottomWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
			this.itemPanel2.BackgroundStyle.BorderLeftWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderRightWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderTopWidth = 1;
			this.itemPanel2.Dock = DockStyle.Fill;
			this.itemPanel2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5});
			this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel2.Location = new Point(216, 0);
			this.itemPanel2.Name = "itemPanel2";
			this.itemPanel2.Size = new Size(488, 24);
			this.itemPanel2.TabIndex = 2;
			this.itemPanel2.Text = "itemPanel2";
			// 
			// itemPanel1
			// 
			this.itemPanel1.BackColor = Color.White;
			this.itemPanel1.BackgroundStyle.BackColor = Color.White;
			this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.MenuBorder;
			this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
			this.itemPanel1.Dock = DockStyle.Left;
			this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer4});
			this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel1.Location = new Point(0, 0);
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Size = new Size(216, 24);
			this.itemPanel1.TabIndex = 1;
			this.itemPanel1.Text = "itemPanel1";
			// 
			// pnlMainTop
			// 
			this.pnlMainTop.BackgroundStyle.BackColor = Color.White;
			this.pnlMainTop.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainTop.BackgroundStyle.BorderBottomWidth = 1;
			this.pnlMainTop.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.pnlMainTop.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainTop.BackgroundStyle.BorderLeftWidth = 1;
			this.pnlMainTop.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainTop.BackgroundStyle.BorderRightWidth = 1;
			this.pnlMainTop.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainTop.BackgroundStyle.BorderTopWidth = 1;
			this.pnlMainTop.BackgroundStyle.PaddingBottom = 1;
			this.pnlMainTop.BackgroundStyle.PaddingLeft = 1;
			this.pnlMainTop.BackgroundStyle.PaddingRight = 1;
			this.pnlMainTop.BackgroundStyle.PaddingTop = 1;
			this.pnlMainTop.Dock = DockStyle.Top;
			this.pnlMainTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ctnActions});
			this.pnlMainTop.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMainTop.Location = new Point(0, 0);
			this.pnlMainTop.Name = "pnlMainTop";
			this.pnlMainTop.Size = new Size(708, 30);
			this.pnlMainTop.TabIndex = 0;
			this.pnlMainTop.Text = "itemPanel1";
			// 
			// itemContainer3
			// 
			this.itemContainer3.MinimumSize = new System.Drawing.Size(0, 0);
			this.itemContainer3.Name = "itemContainer3";
			// 
			// buttonItem1
			// 
			this.buttonItem1.ImagePaddingHorizontal = 8;
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.Text = "buttonItem1";
			// 
			// buttonItem2
			// 
			this.buttonItem2.ImagePaddingHorizontal = 8;
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem2.Text = "buttonItem2";
			// 
			// itemContainer1
			// 
			this.itemContainer1.MinimumSize = new System.Drawing.Size(0, 0);
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2});
			// 
			// M_MemberLVManager
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlMain);
			this.Name = "M_MemberLVManager";
			this.Size = new System.Drawing.Size(712, 416);
			this.Enter += new System.EventHandler(this.M_MemberLVManager_Enter);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainBody.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dtg1)).EndInit();
			this.pnlMainBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Handles only left clicks on data cells; the row check against dView.Count skips clicks
        /// below the last row.
        /// </summary>
        private void dtg1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            System.Windows.Forms.DataGrid.HitTestInfo hitTest = this.dtg1.HitTest(e.X, e.Y);
            // The cast holds because ShowList always binds a DataView.
            DataView dView = (DataView)this.dtg1.DataSource;
            if (hitTest.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
            {
                if (e.Button == MouseButtons.Left && hitTest.Row >= 0 && hitTest.Row < dView.Count)
                {
                    // The column is looked up through the table style, so the clicked column index
                    // maps to a member_lv column name such as selected or default_lv.
                    string strColName = this.dtg1.TableStyles[0].GridColumnStyles[hitTest.Column].MappingName;
                    if (dView.Table.Columns[strColName].DataType.Equals( typeof(bool)))
                    {
                        // A left click on a bool cell flips its value directly, so a checkbox
                        // changes with one click.
                        dView[hitTest.Row].Row[strColName] = dView[hitTest.Row].Row.IsNull(strColName) || !(bool)(dView[hitTest.Row].Row[strColName]);
                    }
                }
            }
        }

		/// <summary>
		/// Non-member rows are not recorded, but the selection label is still refreshed.
		/// </summary>
		private void member_lv_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			if( e.Row is ShopDataSet.member_lvRow)
			{
				ShopDataSet.member_lvRow memberLVRow = (ShopDataSet.member_lvRow)e.Row;
				// Every change to a row still attached to the table, including ticking the
				// "selected" box, records its guid for the next save.
				if( memberLVRow.RowState != DataRowState.Detached && memberLVRow.RowState != DataRowState.Deleted)
				{
					this.changedRows.Add(memberLVRow.member_lv_guid);
				}
			}

            this.ShowSelectedInfo();
		}

        /// <summary>
        /// Each assignment raises RowChanged, so after Select All every row's guid is in
        /// changedRows and the next save sends every row.
        /// </summary>
        private void btnSelAll_Click(object sender, System.EventArgs e)
        {
           
            if (dtg1.DataSource is DataView)
            {
                DataTable tbl = ((DataView)dtg1.DataSource).Table ;
                foreach (DataRow row in tbl.Rows)
                {
                    if(row.Table.Columns.IndexOf("selected") != -1 )
                    {
                        row["selected"] = true;
                    }
                }
                ShowSelectedInfo();
            }
        }

        /// <summary>
        /// Inverts each flag rather than clearing it, and a null flag becomes true. Rows holding
        /// true, false and null end as false, true and true.
        /// </summary>
        private void btnUnSelAll_Click(object sender, System.EventArgs e)
        {
            if (dtg1.DataSource is DataView)
            {
                DataTable tbl = ((DataView)dtg1.DataSource).Table ;
                foreach (DataRow row in tbl.Rows)
                {
                    if(row.Table.Columns.IndexOf("selected") != -1 )
                    {
                        row["selected"] = row.IsNull("selected") || !(bool)row["selected"];
                    }
                }
                ShowSelectedInfo();
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // The new row is built in a separate dataset so a cancelled dialog leaves the live
            // table untouched; ImportRow copies it in only on OK.
            ShopDataSet dsNew = new ShopDataSet();
            ShopDataSet.member_lvRow newRow = dsNew.member_lv.Newmember_lvRow();
            // A fresh guid identifies the row in changedRows and for the provider.
            newRow.member_lv_guid = Guid.NewGuid().ToString();
            // Marking it Added keeps Save from turning it into Modified and lets Delete remove it
            // outright if it was never stored.
            newRow.sync_state = (int)SyncStates.Added;
            newRow["disabled"] = false;
            dsNew.member_lv.Addmember_lvRow(newRow);

            EditMemberLVForm frmEdit = new EditMemberLVForm(_shopId,dsNew,EditMode.Add);

            if (DialogResult.OK == frmEdit.ShowDialog())
            {
				// newRow still belongs to dsNew; ImportRow copies its current values, including
				// any the dialog set, into the live table. Nothing is written to the provider
				// here.
				_dsMemberLV.member_lv.ImportRow( newRow );
                ShowSelectedInfo();
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            // Position indexes the sorted view, so the row is read through the view, not the
            // table.
            int nIndex = this.BindingContext[this.dtg1.DataSource].Position;

            // Position is -1 when the view has no current row.
            if (-1 < nIndex)
            {
                ShopDataSet dsEdit = new ShopDataSet();
                DataView dView = (DataView)dtg1.DataSource;
                // The dialog edits a copy; Merge folds it back only when the user confirms.
                dsEdit.member_lv.ImportRow(dView[nIndex].Row);

                EditMemberLVForm frmEdit = new EditMemberLVForm(_shopId, dsEdit, EditMode.Edit);

                if (DialogResult.OK == frmEdit.ShowDialog())
                {
                    // Only applied on OK; a cancelled dialog leaves dsEdit to be discarded.
                    _dsMemberLV.Merge(dsEdit);
                    ShowSelectedInfo();
                }
            }
            else
            {
                MessageBoxEx.Show("请选择要编辑的会员等级！");
            }
        }

        /// <summary>
        /// Collects positions in the sorted view of every row whose "selected" flag is set; a null
        /// flag counts as not selected.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // Holds view positions as ints, collected in ascending order.
            ArrayList delIdxList = new ArrayList();
			DataView dView = (DataView)dtg1.DataSource;
            for (int i = 0; i < dView.Count; i++)
            {
                // A null flag counts as not ticked, matching the dialog count in the confirmation
                // message.
                if (!dView[i].Row.IsNull("selected") && (bool)dView[i].Row["selected"])
                {
                    delIdxList.Add(i);
                }
            }

            if (delIdxList.Count > 0)
            {
                if (DialogResult.No == MessageBoxEx.Show("确定要删除选中的" + delIdxList.Count.ToString() + "个会员等级吗？","",MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return;
                }
                // Works from the highest position down because Delete() drops a row from the view
                // at once, which would shift every later position and hit the wrong rows.
                delIdxList.Reverse();
                foreach (int idx in delIdxList)
                {
					// This is the same DefaultView the grid is bound to, so idx points at the row
					// collected above.
					ShopDataSet.member_lvRow tempRow = (ShopDataSet.member_lvRow)_dsMemberLV.member_lv.DefaultView[idx].Row;
					// Rows already stored are only marked Deleted so the provider can carry the
					// removal through; rows still in the Added state are removed outright.
					if( tempRow.sync_state != (int)SyncStates.Added)
					{
                        // Changing only a field keeps the row in the view, so later positions stay
                        // valid for stored rows as well.
                        tempRow.sync_state = (int)SyncStates.Deleted;
					}
					else
					{
						// Rows never stored have nothing to remove on the provider side, so they
						// are simply deleted from the table.
						tempRow.Delete();
					}
                }
                // Deletion is written immediately and the list reloaded, so it does not wait for
                // Save.
                SDM.DataProvider.UpdateMemberLV(_dsMemberLV);

                // ShowList replaces the dataset and clears changedRows, so edits on other rows
                // that were not yet saved stop being tracked.
                ShowList();
                ShowSelectedInfo();
            }
            else
            {
                MessageBoxEx.Show("请选择要删除的会员等级！");
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Detached during save so that setting sync_state below does not record the same
                // rows again; the finally block always reattaches it.
                _dsMemberLV.member_lv.RowChanged -= new DataRowChangeEventHandler(this.member_lv_RowChanged);
                ShopDataSet chgedDS = new ShopDataSet();
                // Rows whose guids are not in changedRows are skipped and left out of the update.
                foreach (ShopDataSet.member_lvRow row in _dsMemberLV.member_lv )
                {
                    // changedRows may hold a guid many times; walking the table imports each
                    // changed row only once.
                    if( this.changedRows.Contains( row.member_lv_guid ))
                    {
                        // For a row holding Normal the state becomes Modified; Added stays Added;
                        // a null state becomes Added.
                        if( row.RowState != DataRowState.Deleted &&
                            row.RowState != DataRowState.Detached)
                        {
                            // A row with no sync_state is treated as new; any other row that is
                            // not Added becomes Modified, so an Added row keeps its state until it
                            // is stored.
                            if( row.Issync_stateNull())
                                row.sync_state = (int)SyncStates.Added;
                            if( row.sync_state != (int)SyncStates.Added )
                                row.sync_state = (int)SyncStates.Modified;
                        }
						// Copies the row with its adjusted sync_state into chgedDS, leaving the
						// live row where it is.
						chgedDS.member_lv.ImportRow( row );
                    }
                }
                // When no tracked row is found nothing is sent, yet the success message is still
                // shown.
                if( chgedDS.member_lv.Count > 0 )
                {
                    SDM.DataProvider.UpdateMemberLV( chgedDS );
                }
                // Marks all live rows unchanged in memory; the sync_state values set above remain
                // in the table.
                _dsMemberLV.AcceptChanges();
                changedRows.Clear();
                MessageBoxEx.Show("保存成功！");
            }
            catch (Exception ex)
            {
                // On failure changedRows is kept, so the same rows are sent again on the next
                // save.
                App.LogException(ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                _dsMemberLV.member_lv.RowChanged += new DataRowChangeEventHandler(this.member_lv_RowChanged);
            }
        }

        #region 自定义事件
        /// <summary>
        /// Runs each time the control gains focus.
        /// </summary>
        private void M_MemberLVManager_Enter(object sender, System.EventArgs e)
        {
            if( FindEvent( "ShopMemberLVDataUpdated" ))
            {
                // The event is cleared before asking, so declining does not prompt again on the
                // next entry.
                this.ClearEvent( "ShopMemberLVDataUpdated" );
                if( DialogResult.Yes == MessageBoxEx.Show( "会员等级数据已被更新，确定要刷新数据吗？" , "",MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    ShowList();
                }
            }
        }
        #endregion

        #region IEventClient 成员

        /// <summary>
        /// Stores the server used by FindEvent and ClearEvent; a later call replaces it.
        /// </summary>
        public void RegisterEventServer(SoldaNex.UI.IEventServer server)
        {
            _evtServer= server;
        }

        public bool FindEvent(string evt)
        {
            // Returns false while no event server is registered.
            return _evtServer != null && _evtServer.FindEvent( this, evt ,_shopId );
        }

        /// <summary>
        /// Does nothing while no event server is registered.
        /// </summary>
        public void ClearEvent(string evt)
        {
            if( _evtServer != null )
                _evtServer.ClearEvent( this, evt ,_shopId );
        }

        #endregion

    }
}

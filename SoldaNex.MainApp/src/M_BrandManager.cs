/*
 * Shows one shop's brand rows in a DataGrid and lets the user check, add, edit, delete and save
 * them. ShowList loads the working set, binds the grid to the brand table's DefaultView and hooks
 * RowChanged, whose handler records changed guids in changedRows and refreshes the selection
 * label. Add and edit work on a separate ShopDataSet passed to EditBrandForm, and results reach
 * the working set only on OK. Delete marks or removes the checked rows, writes the whole working
 * set at once and reloads. Save writes only rows whose guid was recorded. On Enter, the control
 * asks its event server whether brand data was updated and offers a reload.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using SoldaNex.DB;
using SoldaNex.Biz;
using SoldaNex.TypeLib;
using SoldaNex.Log;
using SoldaNex.UI;
using DevComponents.DotNetBar;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// A UserControl bound to one shop, also an IEventClient so an event server can flag brand
	/// updates for that shop id.
	/// </summary>
	public class M_BrandManager : System.Windows.Forms.UserControl, IEventClient
	{
		#region 变量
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
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
		/// <summary>
		/// Data manager for the shop, set in the constructor; every read and write goes through its
		/// DataProvider.
		/// </summary>
		private SoldaNex.DB.ShopDataManager SDM;

		/// <summary>
		/// Passed to EditBrandForm and used as the key in every event server call.
		/// </summary>
		private int _shopId;
        //当前店铺的品牌数据
        private ShopDataSet _dsBrand;

		/// <summary>
		/// Stays null until RegisterEventServer is called, and then FindEvent and ClearEvent do
		/// nothing.
		/// </summary>
		private IEventServer _evtServer;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Guids of brand rows changed since the last load, used by save to pick which rows to
        /// write. Duplicates are allowed.
        /// </summary>
        private ArrayList changedRows = new ArrayList();
		#endregion

		#region 构造函数
        /// <summary>
        /// The order matters: InitGrid needs the designer's table style, and ShowSelectedInfo only
        /// updates once ShowList has set the grid's DataSource to a DataView.
        /// </summary>
        public M_BrandManager(int shopId)
		{
			InitializeComponent();
			_shopId = shopId;
			SDM = DataManager.SDM(shopId);
			InitGrid();
			//从数据库取得数据并显示
			ShowList();
            ShowSelectedInfo();
            btnExport.Visible = false;
		}
		#endregion

		#region 清除资源

		/// <summary>
		/// Only the designer container is disposed here; the base call handles the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region 初始化控件

        /// <summary>
        /// 初始化Grid
        /// </summary>
        private void InitGrid()
        {
            // The handler toggles bool cells on a left click, so the checkbox column changes on a
            // single click.
            this.dtg1.MouseDown += new MouseEventHandler(dtg1_MouseDown);

            // Once a table style is in use, its own colors replace the grid's. The grid's designer
            // colors are copied here so both look the same.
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

        /// <summary>
        /// 显示列表
        /// </summary>
        private void ShowList()
        {
            // Loads the working set for this shop. Rows with any other sync_state, such as -1 from
            // delete, are not loaded.
            _dsBrand = SDM.DataProvider.GetTable("brand", "", new SyncStates[] { SyncStates.NEW, SyncStates.MODIFIED, SyncStates.CURRENT }); //工作数据集
            // Each reload creates a new table, so the handler must be attached again here.
            _dsBrand.brand.RowChanged += new DataRowChangeEventHandler(brand_RowChanged);
            //设置是否可以通过视图操作数据
            _dsBrand.brand.DefaultView.AllowNew = false;
            _dsBrand.brand.DefaultView.AllowDelete = false;

            dtg1.DataSource = null;
            dtg1.DataSource = this._dsBrand.brand.DefaultView;

            // After a reload the old table is gone, so no row counts as changed until the user
            // edits again.
            changedRows.Clear();
        }

        private void ShowSelectedInfo()
        {
            // Before ShowList runs, DataSource isn't a DataView and the label keeps its designer
            // text.
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                // Counts over the whole table, not the view. Rows whose selected is null are not
                // counted. Example: 3 checked of 10 rows gives "选中3条/共10条".
                int selCount = dt.Select("selected=1").Length;
                // The total uses _dsBrand.brand.Count, which is the same table as dt while the
                // grid shows the working set's view.
                lblSelInfo.Text = "选中" + selCount.ToString() + "条/共" + _dsBrand.brand.Count + "条";

                // Repaints the bottom panel so the new label text appears at once.
                pnlMainBottom.Refresh();
            }

        }

        #endregion

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_BrandManager));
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
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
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
			this.pnlMain.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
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
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(712, 416);
			this.pnlMain.TabIndex = 5;
			this.pnlMain.Text = "itemPanel1";
			// 
			// dtg1
			// 
			this.dtg1.AllowNavigation = false;
			this.dtg1.BackgroundColor = System.Drawing.Color.White;
			this.dtg1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dtg1.CaptionBackColor = System.Drawing.Color.FromArgb(208, 221, 241);
			this.dtg1.CaptionVisible = false;
			this.dtg1.DataMember = "";
			this.dtg1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtg1.HeaderBackColor = System.Drawing.Color.FromArgb(208, 221, 241);
			this.dtg1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dtg1.ImeMode = System.Windows.Forms.ImeMode.On;
			this.dtg1.Location = new System.Drawing.Point(0, 0);
			this.dtg1.Name = "dtg1";
			this.dtg1.SelectionBackColor = System.Drawing.Color.FromArgb(227, 240, 255);
			this.dtg1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.dtg1.Size = new System.Drawing.Size(708, 354);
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
				this.dataGridTextBoxColumn3,
				this.dataGridTextBoxColumn4});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "brand";
			// 
			// pnlMainBody
			// 
			this.pnlMainBody.Controls.Add(this.dtg1);
			this.pnlMainBody.Controls.Add(this.pnlMainBottom);
			this.pnlMainBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMainBody.Location = new System.Drawing.Point(0, 30);
			this.pnlMainBody.Name = "pnlMainBody";
			this.pnlMainBody.Size = new System.Drawing.Size(708, 382);
			this.pnlMainBody.TabIndex = 1;
			// 
			// dataGridBoolColumn1
			// 
			this.dataGridBoolColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridBoolColumn1.AllowNull = false;
			this.dataGridBoolColumn1.FalseValue = false;
			this.dataGridBoolColumn1.HeaderText = "选择";
			this.dataGridBoolColumn1.MappingName = "selected";
			this.dataGridBoolColumn1.NullValue = resources.GetObject("dataGridBoolColumn1.NullValue");
			this.dataGridBoolColumn1.TrueValue = true;
			this.dataGridBoolColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "品牌名称";
			this.dataGridTextBoxColumn1.MappingName = "brand_name";
			this.dataGridTextBoxColumn1.Width = 150;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "品牌网址";
			this.dataGridTextBoxColumn2.MappingName = "brand_url";
			this.dataGridTextBoxColumn2.Width = 150;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "别名";
			this.dataGridTextBoxColumn3.MappingName = "brand_keywords";
			this.dataGridTextBoxColumn3.Width = 150;
			// 
			// dataGridTextBoxColumn4
			// 
			this.dataGridTextBoxColumn4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.dataGridTextBoxColumn4.Format = "";
			this.dataGridTextBoxColumn4.FormatInfo = null;
			this.dataGridTextBoxColumn4.HeaderText = "品牌描述";
			this.dataGridTextBoxColumn4.MappingName = "brand_desc";
			this.dataGridTextBoxColumn4.Width = 320;
			// 
			// pnlMainBottom
			// 
			this.pnlMainBottom.BackColor = System.Drawing.Color.White;
			this.pnlMainBottom.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.pnlMainBottom.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainBottom.BackgroundStyle.BorderBottomWidth = 1;
			this.pnlMainBottom.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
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
			this.pnlMainBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlMainBottom.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.pnlMainBottom.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMainBottom.Location = new System.Drawing.Point(0, 354);
			this.pnlMainBottom.Name = "pnlMainBottom";
			this.pnlMainBottom.Size = new System.Drawing.Size(708, 28);
			this.pnlMainBottom.TabIndex = 0;
			this.pnlMainBottom.Text = "itemPanel1";
			// 
			// itemPanel2
			// 
			this.itemPanel2.BackColor = System.Drawing.Color.White;
			this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.itemPanel2.BackgroundStyle.BorderBottomWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(53));
			this.itemPanel2.BackgroundStyle.BorderLeftWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderRightWidth = 1;
			this.itemPanel2.BackgroundStyle.BorderTopWidth = 1;
			this.itemPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.itemPanel2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
			this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.itemContainer5});
			this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel2.Location = new System.Drawing.Point(216, 0);
			this.itemPanel2.Name = "itemPanel2";
			this.itemPanel2.Size = new System.Drawing.Size(488, 24);
			this.itemPanel2.TabIndex = 2;
			this.itemPanel2.Text = "itemPanel2";
			// 
			// itemPanel1
			// 
			this.itemPanel1.BackColor = System.Drawing.Color.White;
			this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(53));
			this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
			this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.itemContainer4});
			this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel1.Location = new System.Drawing.Point(0, 0);
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Size = new System.Drawing.Size(216, 24);
			this.itemPanel1.TabIndex = 1;
			this.itemPanel1.Text = "itemPanel1";
			// 
			// pnlMainTop
			// 
			this.pnlMainTop.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.pnlMainTop.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.pnlMainTop.BackgroundStyle.BorderBottomWidth = 1;
			this.pnlMainTop.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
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
			this.pnlMainTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlMainTop.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				this.ctnActions});
			this.pnlMainTop.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.pnlMainTop.Location = new System.Drawing.Point(0, 0);
			this.pnlMainTop.Name = "pnlMainTop";
			this.pnlMainTop.Size = new System.Drawing.Size(708, 30);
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
			// M_BrandManager
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlMain);
			this.Name = "M_BrandManager";
			this.Size = new System.Drawing.Size(712, 416);
			this.Enter += new System.EventHandler(this.M_BrandManager_Enter);
			this.pnlMain.ResumeLayout(false);
			this.pnlMainBody.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dtg1)).EndInit();
			this.pnlMainBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region 事件
        #region 界面

        /// <summary>
        /// Grid点击复选框后，联动改变值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtg1_MouseDown(object sender, MouseEventArgs e)
        {
            // Maps the mouse position to a grid cell or another part of the grid, such as a
            // header.
            DataGrid.HitTestInfo hit = dtg1.HitTest(e.X, e.Y);
            // Assumes ShowList has already bound a DataView.
            DataView dv = (DataView)dtg1.DataSource;
            //修改选择状态
            if (hit.Type == DataGrid.HitTestType.Cell
                && e.Button == System.Windows.Forms.MouseButtons.Left
                && hit.Row >= 0 && hit.Row < dv.Count)
            {
                // Column index is mapped through the first table style, so the designer's column
                // order must match.
                string mapname = dtg1.TableStyles[0].GridColumnStyles[hit.Column].MappingName;
                // A single left click flips any bool column, not only "selected". The row bounds
                // check skips clicks outside the data rows.
                if (dv.Table.Columns[mapname].DataType.Equals(typeof(bool)))
                    dv[hit.Row].Row[mapname] = dv[hit.Row].Row.IsNull(mapname) || !((bool)dv[hit.Row].Row[mapname]);
            }
        }
        #endregion 界面
            
        #region 品牌操作

        /// <summary>
        /// 品牌数据发生改变后，记录改变的行并更新选中信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void brand_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only typed brand rows carry a guid to record.
            if (e.Row is ShopDataSet.brandRow)
            {
                ShopDataSet.brandRow brandRow = (ShopDataSet.brandRow)e.Row;
                // A row left Detached, such as an unsaved row removed by Delete(), is not
                // recorded.
                if (brandRow.RowState != DataRowState.Detached)
                {
                    // A guid is added once per change event, so a row edited three times appears
                    // three times.
                    changedRows.Add(brandRow.brand_guid);
                }
            }
            // Toggling a checkbox also raises RowChanged. A row that was only selected is
            // therefore recorded as changed too.
            ShowSelectedInfo();
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            // Skips the loop while nothing is bound.
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                foreach (DataRow dr in dt.Rows)
                {
                    // Guards rows from a table without a selected column.
                    if (dr.Table.Columns.IndexOf("selected") != -1)
                        dr["selected"] = true;
                }
                // Every row is now checked, so the label reads all rows as selected.
                ShowSelectedInfo();
            }

        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnSelAll_Click(object sender, EventArgs e)
        {
            // Skips the loop while nothing is bound.
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row flips on its own: true becomes false, false becomes true, and null
                    // becomes true.
                    if (dr.Table.Columns.IndexOf("selected") != -1)
                        dr["selected"] = dr.IsNull("selected") || !(bool)dr["selected"];
                }
                // Updates the counts after the flip.
                ShowSelectedInfo();
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A separate dataset keeps a cancelled dialog from leaving a row in the working set.
            ShopDataSet dsEdit = new ShopDataSet(); //新数据集
            ShopDataSet.brandRow brandRow = dsEdit.brand.NewbrandRow(); //新行：只有列结构，没有具体行
            // The guid is what changedRows records and what save looks up.
            brandRow.brand_guid = System.Guid.NewGuid().ToString(); //新guid,需要手动添加
            // New rows start as NEW. Delete then removes them instead of marking them, and save
            // leaves them NEW.
            brandRow.sync_state = (int)SoldaNex.DB.SyncStates.NEW;
            // New brands start enabled.
            brandRow.disabled = false;
            // The row must belong to a table before the form can edit it through dsEdit.
            dsEdit.brand.AddbrandRow(brandRow);
            //弹出编辑窗口
            EditBrandForm editWindow = new EditBrandForm(_shopId, dsEdit, EditMode.NEW);

            // Cancel discards dsEdit together with the new row.
            if (DialogResult.OK == editWindow.ShowDialog())
            {
                // Nothing reaches the working set unless the dialog returns OK.
                _dsBrand.brand.ImportRow(brandRow); //导入数据

                // The table gained a row, so the total in the label changes.
                ShowSelectedInfo();
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Position is the grid's current row and is -1 when the view is empty.
            int index = this.BindingContext[dtg1.DataSource].Position;
            // Runs only when the grid has a current row.
            if (index > -1)
            {
                // Holds a copy of the current row for the dialog to edit.
                ShopDataSet dsEdit = new ShopDataSet();

                // Position is a view index, so the row is read through the same view.
                DataView dv = (DataView)dtg1.DataSource;
                dsEdit.brand.ImportRow(dv[index].Row); //导入数据,因为editwindow中可能会用Clear清除数据，进而会导致_dsbrand的数据被清除。
                // UPDATE mode is paired with the copied row.
                EditBrandForm editWindow = new EditBrandForm(_shopId, dsEdit, EditMode.UPDATE);

                if (DialogResult.OK == editWindow.ShowDialog())
                {
                    this._dsBrand.Merge(dsEdit);  //因为edit中_brandId属性与dv[index].Row的行不同，无法直接赋值。
                    // Refreshes the label after the merged values land in the working set.
                    ShowSelectedInfo();
                }
            }
            else
            {
                // Shown when the grid has no current row to edit.
                MessageBoxEx.Show("请选择要编辑的品牌！");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Holds view indices of checked rows in ascending order, e.g. rows 1 and 4 checked
            // give [1, 4], then [4, 1] after Reverse.
            ArrayList indexs = new ArrayList();
            // Indices are read from the grid's view, which is the table's DefaultView.
            DataView dv = (DataView)dtg1.DataSource;
            for (int i = 0; i < dv.Count; i++)
            {
                // A null selected value counts as unchecked.
                if (!dv[i].Row.IsNull("selected") && ((bool)dv[i].Row["selected"]))
                {
                    // Only the index is kept; the row is fetched again later through DefaultView.
                    indexs.Add(i);
                }
            }
            // With nothing checked the user is told to choose rows and nothing is written.
            if (indexs.Count > 0)
            {
                // The prompt shows how many rows will go; answering No leaves every row as it was.
                if (DialogResult.Yes == MessageBoxEx.Show("确定要删除选中的" + indexs.Count + "个品牌吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Rows are handled from the highest view index down. Delete() drops a row from
                    // the default view and shifts every later index, so working downward keeps the
                    // lower indices collected above valid.
                    indexs.Reverse(); //反序
                    foreach (int index in indexs)
                    {
                        // This is the same view the indices came from, because ShowList binds the
                        // grid to DefaultView. A column sort in the grid therefore applies to
                        // both.
                        ShopDataSet.brandRow brandRow = (ShopDataSet.brandRow)_dsBrand.brand.DefaultView[index].Row;

                        // Rows still in NEW state exist only locally and are removed outright.
                        // Other rows stay in the table with sync_state -1 so the deletion itself
                        // gets written by UpdateBrand.
                        if (brandRow.sync_state != (int)SoldaNex.DB.SyncStates.NEW)
                            brandRow.sync_state = (int)SyncStates.Deleted; //标记为deleted；
                        else
                            brandRow.Delete();
                    }
                    // The whole working set is passed, including rows just marked -1, unlike save,
                    // which passes only recorded rows.
                    SDM.DataProvider.UpdateBrand(_dsBrand); //把改变写入工作数据集中

                    // The reload asks only for NEW, MODIFIED and CURRENT rows, so rows marked -1
                    // drop out of the list. It also empties changedRows.
                    ShowList();
                    // Counts come from the reloaded table.
                    ShowSelectedInfo();
                }
            }
            else
            {
                // Shown when no row is checked.
                MessageBoxEx.Show("请选择要删除的品牌！");
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting sync_state below raises RowChanged. Unhooking first stops the loop from
                // adding guids to changedRows and refreshing the label for every row. The finally
                // block hooks the handler up again even when saving throws.
                _dsBrand.brand.RowChanged -= new DataRowChangeEventHandler(brand_RowChanged);

                // Receives copies of the recorded rows only, so unchanged rows aren't written.
                ShopDataSet changedDataSet = new ShopDataSet();
                // Walks the table in storage order, not the grid's sort order.
                foreach (ShopDataSet.brandRow row in _dsBrand.brand)
                {
                    // Contains is a linear search of changedRows for each row.
                    if (changedRows.Contains(row.brand_guid))
                    {
                        // Rows in Deleted or Detached state are copied without touching
                        // sync_state.
                        if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                        {
                            // A row with no sync_state counts as new. Rows already NEW stay NEW;
                            // any other state becomes MODIFIED.
                            if (row.Issync_stateNull()) row.sync_state = (int)SyncStates.NEW;
                            if (row.sync_state != (int)SyncStates.NEW) row.sync_state = (int)SyncStates.MODIFIED;
                        }
                        // Only rows whose guid was recorded are copied. changedRows may hold a
                        // guid several times, but only membership is tested.
                        changedDataSet.brand.ImportRow(row);
                    }
                }

                // Nothing is written when no rows changed, but the success message still shows.
                if (changedDataSet.brand.Count > 0)
                {
                    // Writes only the copied rows.
                    SDM.DataProvider.UpdateBrand(changedDataSet);
                }
                // Clears the working set's pending DataRow states after the write; sync_state
                // values are kept as set above.
                _dsBrand.AcceptChanges();
                // Later edits start a fresh record.
                changedRows.Clear();

                // Also shown when no rows changed and nothing was written.
                MessageBoxEx.Show("保存成功！");
            }
            catch (Exception exp)
            {
                // changedRows is not cleared on failure, so a later save tries the same rows
                // again, though sync_state values set before the error remain.
                App.LogException(exp);
                MessageBoxEx.Show(exp.Message);
            }
            finally
            {
                // Runs even when the handler was never removed, adding it to the table whether or
                // not it is already attached.
                _dsBrand.brand.RowChanged += new DataRowChangeEventHandler(brand_RowChanged);
            }
        }
 
        #endregion
		#region 数据相关

        /// <summary>
        /// 事件检查，收到品牌数据更新事件时提示是否刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_BrandManager_Enter(object sender, EventArgs e)
        {
            // The event is looked up for this control and its shop id.
            if (FindEvent("ShopBrandDataUpdated"))
            {
                // The event is cleared before asking. Answering No keeps the current data and
                // won't ask again until the next update. Answering Yes discards unsaved edits.
                ClearEvent("ShopBrandDataUpdated");

                // Yes reloads from the store and empties changedRows.
                if (DialogResult.Yes == MessageBoxEx.Show("品牌数据已被更新，确定要刷新数据吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Reloads the list but leaves the selection label as it was.
                    ShowList();
                }
            }
        }

        #endregion
		#endregion

		#region IEventClient 成员
        /// <summary>
        /// Must be called before FindEvent or ClearEvent can do anything.
        /// </summary>
        public void RegisterEventServer(IEventServer server)
        {
            _evtServer = server;
        }

        /// <summary>
        /// Returns true only when a server is set and reports the event for this shop.
        /// </summary>
        public bool FindEvent(string evt)
        {
            // Without a registered server, events are never found.
            return (_evtServer != null && _evtServer.FindEvent(this, evt, _shopId));
        }

        /// <summary>
        /// Does nothing when no server is registered.
        /// </summary>
        public void ClearEvent(string evt)
        {
            if (_evtServer != null)
            {
                _evtServer.ClearEvent(this, evt, _shopId);
            }
        }
        #endregion
    }


}

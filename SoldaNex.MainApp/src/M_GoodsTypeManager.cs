/*
 * Shows one shop's goods types in a grid and lets the user tick rows, add or edit a type through a
 * dialog, delete ticked types, import types from a file and save the rows that changed. ShowList
 * loads a fresh dataset into _dsType and binds its DefaultView to dtg1. The other handlers cast
 * dtg1.DataSource to a DataView, so ShowList has to run before any of them. Edits mark rows in
 * changedRows through the RowChanged handler, and btnSave_Click sends only those rows to the data
 * provider. As an event client, the control checks on Enter whether goods-type data was updated
 * elsewhere and offers to reload.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using SoldaNex.Biz;
using SoldaNex.UI;
using SoldaNex.DB;

namespace SoldaNex.MainApp
{
	public class M_GoodsTypeManager : System.Windows.Forms.UserControl, IEventClient
	{
		private DevComponents.DotNetBar.ButtonItem btnAdd;
		private DevComponents.DotNetBar.ItemContainer ctnActions;
		private DevComponents.DotNetBar.ButtonItem btnEdit;
		private DevComponents.DotNetBar.ButtonItem btnDelete;
		private DevComponents.DotNetBar.ButtonItem btnSave;
		private DevComponents.DotNetBar.ButtonItem btnExport;
		private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ItemPanel pnlMain;
		private System.Windows.Forms.Panel pnlMainBody;
		private System.Windows.Forms.DataGrid dtg1;
        private DevComponents.DotNetBar.ItemPanel pnlMainBottom;
        private DevComponents.DotNetBar.ItemPanel itemPanel2;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private DevComponents.DotNetBar.ItemPanel pnlMainTop;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
		private DevComponents.DotNetBar.ItemContainer itemContainer4;
		private DevComponents.DotNetBar.ButtonItem btnSelAll;
		private DevComponents.DotNetBar.ButtonItem btnUnSelAll;
		private DevComponents.DotNetBar.LabelItem lblSelInfo;
		private DevComponents.DotNetBar.ButtonItem buttonItem2;
		private DevComponents.DotNetBar.ButtonItem buttonItem1;
		private DevComponents.DotNetBar.ItemContainer itemContainer3;
		private DevComponents.DotNetBar.ItemContainer itemContainer1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DevComponents.DotNetBar.ButtonItem btnImport;
        private OpenFileDialog ofg;


        /// <summary>
        /// Data provider used by ShowList, btnDelete_Click and btnSave_Click to read and write this
        /// shop's goods types.
        /// </summary>
        private SoldaNex.DB.ShopDataManager SDM;
        /// <summary>
        /// Shop key passed to the edit dialog, the event server and the business layer.
        /// </summary>
        int _shopId;
        /// <summary>
        /// Replaced on every ShowList call. Grid row indices refer to this dataset's goods_type
        /// DefaultView.
        /// </summary>
        SoldaNex.DB.ShopDataSet _dsType;
        /// <summary>
        /// type_guid values of rows changed since the last load or successful save. It may hold
        /// duplicates.
        /// </summary>
        ArrayList changedRows = new ArrayList();

        /// <summary>
        /// Stays null until RegisterEventServer is called.
        /// </summary>
        IEventServer _evtServer;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The order matters here. InitializeComponent creates dtg1 and its table style, which
        /// InitGrid reads. ShowList must bind the grid before ShowSelectedInfo, which does nothing
        /// while DataSource is not a DataView.
        /// </summary>
        public M_GoodsTypeManager(int shopId)
        {
            this.InitializeComponent();
            _shopId = shopId;

            // All data access for this control goes through the manager of this one shop.
            SDM = DataManager.SDM(shopId);

            this.InitGrid();
            this.ShowList();
            this.ShowSelectedInfo();

            btnExport.Visible = false;
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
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

        /// <summary>
        /// TableStyles[0] is dataGridTableStyle1, the only style added. Its MappingName
        /// "goods_type" matches the bound table, so its five columns are the ones shown.
        /// </summary>
        private void InitGrid()
        {
            // Lets a single left click toggle a boolean cell.
            dtg1.MouseDown += new MouseEventHandler(dtg1_MouseDown);

            // Copies the grid's designer colours onto the table style. The table style's own
            // colours would otherwise be used.
            dtg1.TableStyles[0].AlternatingBackColor = this.dtg1.AlternatingBackColor;
            dtg1.TableStyles[0].BackColor = this.dtg1.BackColor;
            dtg1.TableStyles[0].ForeColor = this.dtg1.ForeColor;
            dtg1.TableStyles[0].GridLineColor = this.dtg1.GridLineColor;
            dtg1.TableStyles[0].HeaderBackColor = this.dtg1.HeaderBackColor;
            dtg1.TableStyles[0].HeaderFont = this.dtg1.HeaderFont;
            dtg1.TableStyles[0].HeaderForeColor = this.dtg1.HeaderForeColor;
            dtg1.TableStyles[0].LinkColor = this.dtg1.LinkColor;
            dtg1.TableStyles[0].LinkHoverColor = this.dtg1.LinkHoverColor;
            dtg1.TableStyles[0].SelectionBackColor = this.dtg1.SelectionBackColor;
            dtg1.TableStyles[0].SelectionForeColor = this.dtg1.SelectionForeColor;
        }

        private void ShowList()
        {
            _dsType = SDM.DataProvider.GetTable("goods_type", "", SyncStates.New, SyncStates.Changed, default(SyncStates));
            // Each call loads a new dataset and hooks the handler on that new table.
            _dsType.goods_type.RowChanged += new DataRowChangeEventHandler(goods_type_RowChanged);

            // The grid can neither append nor remove rows itself. Rows come in only through btnAdd
            // and are marked only through btnDelete.
            _dsType.goods_type.DefaultView.AllowNew = false;
            _dsType.goods_type.DefaultView.AllowDelete = false;
            
            // Clearing first makes the grid drop its old binding before the new view is attached.
            dtg1.DataSource = null;
            // Binding DefaultView directly keeps grid row numbers equal to DefaultView indices,
            // which btnDelete_Click relies on.
            dtg1.DataSource = _dsType.goods_type.DefaultView;

            // Changes are tracked against the data just loaded, so earlier entries no longer
            // apply.
            changedRows.Clear();
        }

        private void ShowSelectedInfo()
        {
            // Before the first bind this is a no-op, so the label keeps its designer text.
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                // Counts only rows whose selected value is true. Null and false are not counted.
                int selRowCount = dt.Select("selected=1").Length;
                // For example, 3 ticked rows out of 10 shows "选中3条/共10条".
                lblSelInfo.Text = "选中" + selRowCount.ToString() + "条/共" + _dsType.goods_type.Count.ToString() + "条";
                // Repaints the bottom panel so the new label text shows at once.
                this.pnlMainBottom.Refresh();
            }
        }


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_GoodsTypeManager));
            this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
            this.ctnActions = new DevComponents.DotNetBar.ItemContainer();
            this.btnEdit = new DevComponents.DotNetBar.ButtonItem();
            this.btnDelete = new DevComponents.DotNetBar.ButtonItem();
            this.btnSave = new DevComponents.DotNetBar.ButtonItem();
            this.btnImport = new DevComponents.DotNetBar.ButtonItem();
            this.btnExport = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.pnlMain = new DevComponents.DotNetBar.ItemPanel();
            this.pnlMainBody = new System.Windows.Forms.Panel();
            this.dtg1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridBoolColumn2 = new System.Windows.Forms.DataGridBoolColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.pnlMainBottom = new DevComponents.DotNetBar.ItemPanel();
            this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.btnSelAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnUnSelAll = new DevComponents.DotNetBar.ButtonItem();
            this.lblSelInfo = new DevComponents.DotNetBar.LabelItem();
            this.pnlMainTop = new DevComponents.DotNetBar.ItemPanel();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.ofg = new System.Windows.Forms.OpenFileDialog();
            this.pnlMain.SuspendLayout();
            this.pnlMainBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtg1)).BeginInit();
            this.pnlMainBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.ImagePaddingHorizontal = 8;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "新增";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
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
            this.btnImport,
            this.btnExport});
            // 
            // btnEdit
            // 
            this.btnEdit.ImagePaddingHorizontal = 8;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Text = "编辑";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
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
            // btnImport
            // 
            this.btnImport.ImagePaddingHorizontal = 8;
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "导入";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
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
            // 
            // 
            // 
            this.pnlMain.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.pnlMain.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMain.BackgroundStyle.BorderBottomWidth = 1;
            this.pnlMain.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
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
            this.pnlMain.TabIndex = 6;
            this.pnlMain.Text = "itemPanel1";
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
            // dtg1
            // 
            this.dtg1.AllowNavigation = false;
            this.dtg1.BackgroundColor = System.Drawing.Color.White;
            this.dtg1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dtg1.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(241)))));
            this.dtg1.CaptionVisible = false;
            this.dtg1.DataMember = "";
            this.dtg1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtg1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(221)))), ((int)(((byte)(241)))));
            this.dtg1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dtg1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.dtg1.Location = new System.Drawing.Point(0, 0);
            this.dtg1.Name = "dtg1";
            this.dtg1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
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
            this.dataGridTextBoxColumn5,
            this.dataGridTextBoxColumn1,
            this.dataGridBoolColumn2,
            this.dataGridTextBoxColumn6});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "goods_type";
            // 
            // dataGridBoolColumn1
            // 
            this.dataGridBoolColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridBoolColumn1.AllowNull = false;
            this.dataGridBoolColumn1.FalseValue = false;
            this.dataGridBoolColumn1.HeaderText = "选择";
            this.dataGridBoolColumn1.MappingName = "selected";
            this.dataGridBoolColumn1.NullValue = ((object)(resources.GetObject("dataGridBoolColumn1.NullValue")));
            this.dataGridBoolColumn1.TrueValue = true;
            this.dataGridBoolColumn1.Width = 75;
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            this.dataGridTextBoxColumn5.HeaderText = "类型名称";
            this.dataGridTextBoxColumn5.MappingName = "name";
            this.dataGridTextBoxColumn5.Width = 150;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "类型别名";
            this.dataGridTextBoxColumn1.MappingName = "alias";
            this.dataGridTextBoxColumn1.Width = 250;
            // 
            // dataGridBoolColumn2
            // 
            this.dataGridBoolColumn2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridBoolColumn2.AllowNull = false;
            this.dataGridBoolColumn2.FalseValue = false;
            this.dataGridBoolColumn2.HeaderText = "实体商品";
            this.dataGridBoolColumn2.MappingName = "is_physical";
            this.dataGridBoolColumn2.NullValue = ((object)(resources.GetObject("dataGridBoolColumn2.NullValue")));
            this.dataGridBoolColumn2.TrueValue = true;
            this.dataGridBoolColumn2.Width = 75;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "商品插件";
            this.dataGridTextBoxColumn6.MappingName = "schema_id";
            this.dataGridTextBoxColumn6.Width = 150;
            // 
            // pnlMainBottom
            // 
            this.pnlMainBottom.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.pnlMainBottom.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.pnlMainBottom.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainBottom.BackgroundStyle.BorderBottomWidth = 1;
            this.pnlMainBottom.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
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
            // 
            // 
            // 
            this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel2.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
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
            // 
            // 
            // 
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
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
            // pnlMainTop
            // 
            // 
            // 
            // 
            this.pnlMainTop.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.pnlMainTop.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlMainTop.BackgroundStyle.BorderBottomWidth = 1;
            this.pnlMainTop.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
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
            // buttonItem2
            // 
            this.buttonItem2.ImagePaddingHorizontal = 8;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "buttonItem2";
            // 
            // buttonItem1
            // 
            this.buttonItem1.ImagePaddingHorizontal = 8;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "buttonItem1";
            // 
            // itemContainer3
            // 
            this.itemContainer3.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer3.Name = "itemContainer3";
            // 
            // itemContainer1
            // 
            this.itemContainer1.MinimumSize = new System.Drawing.Size(0, 0);
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2});
            // 
            // ofg
            // 
            this.ofg.Filter = "商品类型定义文件(*.typ)|*.typ";
            // 
            // M_GoodsTypeManager
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Name = "M_GoodsTypeManager";
            this.Size = new System.Drawing.Size(712, 416);
            this.Enter += new System.EventHandler(this.M_GoodsTypeManager_Enter);
            this.pnlMain.ResumeLayout(false);
            this.pnlMainBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtg1)).EndInit();
            this.pnlMainBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Maps the click point to a cell and flips the value when that cell's column is boolean.
        /// </summary>
        private void dtg1_MouseDown(object sender, MouseEventArgs e)
        {
            DataGrid.HitTestInfo ht = dtg1.HitTest(e.X, e.Y);
            DataView dv = (DataView)dtg1.DataSource;
            // Only a left click on a real data cell acts. Row indices at or past dv.Count are
            // rejected.
            if (ht.Type == DataGrid.HitTestType.Cell && e.Button == MouseButtons.Left && ht.Row >= 0 && ht.Row < dv.Count)
            {
                // ht.Column indexes the table style's column list in designer order: selected,
                // name, alias, is_physical, schema_id. MappingName turns that into the table
                // column name. A null value becomes true, true becomes false and false becomes
                // true.
                string colName = dtg1.TableStyles[0].GridColumnStyles[ht.Column].MappingName;
                // One click flips any bool column, is_physical as well as selected.
                if (dv.Table.Columns[colName].DataType.Equals(typeof(bool)))
                    dv[ht.Row].Row[colName] = dv[ht.Row].Row.IsNull(colName) || !(bool)dv[ht.Row].Row[colName];
            }
        }

        /// <summary>
        /// Fires for every committed change to a goods_type row, including the selected flag and
        /// the changes made by the select-all and invert buttons.
        /// </summary>
        private void goods_type_RowChanged(object sender, DataRowChangeEventArgs e)
		{
            if (e.Row is ShopDataSet.goods_typeRow)
            {
                ShopDataSet.goods_typeRow row = (ShopDataSet.goods_typeRow)e.Row;

                // A row that is no longer in its table is not tracked.
                if (row.RowState != DataRowState.Detached)
                {
                    // Any change to a row is recorded, including ticking its checkbox, and the
                    // same guid can be added many times. btnSave_Click only checks membership.
                    changedRows.Add(row.type_guid);
                }
            }

            // Runs after every row change, so the ticked count stays current while the user
            // clicks.
            ShowSelectedInfo();
		}

        /// <summary>
        /// Each assignment raises RowChanged. Every row's guid therefore enters changedRows and is
        /// sent on the next save.
        /// </summary>
        private void btnSelAll_Click(object sender, EventArgs e)
        {
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.Table.Columns.IndexOf("selected") != -1)
                        dr["selected"] = true;
                }
                this.ShowSelectedInfo();
            }
        }

        /// <summary>
        /// Inverts each row's tick, so with 3 of 10 ticked the label goes to 7 of 10. A null tick
        /// counts as false and becomes true.
        /// </summary>
        private void btnUnSelAll_Click(object sender, EventArgs e)
        {
            if (dtg1.DataSource is DataView)
            {
                DataTable dt = ((DataView)dtg1.DataSource).Table;
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.Table.Columns.IndexOf("selected") != -1)
                        dr["selected"] = dr.IsNull("selected") || !(bool)dr["selected"];
                }
                this.ShowSelectedInfo();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The new row is built in a separate dataset, so cancelling the dialog leaves _dsType
            // untouched. New rows start as New with schema "custom".
            ShopDataSet ds = new ShopDataSet();
            ShopDataSet.goods_typeRow dr = ds.goods_type.Newgoods_typeRow();
            dr.type_guid = Guid.NewGuid().ToString();
            dr.sync_state = (int)SyncStates.New;
            dr.schema_id = "custom";
            dr.disabled = false;

            // The row has to be in ds.goods_type so the dialog can find and edit it there.
            ds.goods_type.Addgoods_typeRow(dr);

            EditGoodsTypeForm activeForm = new EditGoodsTypeForm(_shopId, ds, TypeLib.EditMode.Add);
            if (activeForm.ShowDialog() == DialogResult.OK)
            {
                // Copies the row the dialog filled in into the displayed table. Nothing reaches
                // the data provider until a later save.
                _dsType.goods_type.ImportRow(dr);
                this.ShowSelectedInfo();
            }
        }

        /// <summary>
        /// Edits the row that has the grid's current-row focus.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Uses the grid's current row, not the checkboxes.
            int rowIndex = this.BindingContext[dtg1.DataSource].Position;

            // Position is -1 when the bound view has no current row, for example when it is empty.
            if (rowIndex > -1)
            {
                ShopDataSet ds = new ShopDataSet();
                DataView dv = (DataView)dtg1.DataSource;
                // Edits a copy. Only when the dialog returns OK is the copy merged back into
                // _dsType.
                ds.goods_type.ImportRow(dv[rowIndex].Row);

                EditGoodsTypeForm activeForm = new EditGoodsTypeForm(_shopId, ds, TypeLib.EditMode.Edit);
                if (activeForm.ShowDialog() == DialogResult.OK)
                {
                    // Folds the dialog's edited copy back into _dsType. Nothing is written to the
                    // data provider here.
                    _dsType.Merge(ds);
                    this.ShowSelectedInfo();
                }
            }
            else
            {
                MessageBoxEx.Show("请选择要编辑的商品类型！");
            }
        }

        /// <summary>
        /// Collects the view indices of ticked rows and marks those rows. It then writes the whole
        /// table at once and reloads it. For example, with rows 1 and 4 of 6 ticked, aryDel becomes
        /// [1, 4], is reversed to [4, 1] and is handled in that order.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            ArrayList aryDel = new ArrayList();
            DataView dv = (DataView)dtg1.DataSource;
            for (int rowIndex = 0; rowIndex < dv.Count; rowIndex++)
            {
                // A row whose tick is null counts as not ticked.
                if (!dv[rowIndex].Row.IsNull("selected") && (bool)dv[rowIndex].Row["selected"])
                {
                    aryDel.Add(rowIndex);
                }
            }

            // With no ticked rows the user is only told to select some. No data changes.
            if (aryDel.Count > 0)
            {
                if (DialogResult.Yes == MessageBoxEx.Show("确定要删除选中的" + aryDel.Count.ToString() + "个商品类型吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Work from the highest index down. Deleting a row that is still New removes
                    // it from the view, which would shift the index of every later row still to be
                    // handled.
                    aryDel.Reverse();
                    foreach (int ind in aryDel)
                    {
                        // This view is the one bound to dtg1 in ShowList, so the indices collected
                        // from dv point to the same rows.
                        ShopDataSet.goods_typeRow row = (ShopDataSet.goods_typeRow)_dsType.goods_type.DefaultView[ind].Row;

                        // Only rows still in the New state are removed from the table. Any other
                        // row stays and gets sync_state -1 before being passed to UpdateGoodsType.
                        if (row.sync_state != (int)SyncStates.New)
                        {
                            row.sync_state = (int)SyncStates.Deleted;
                        }
                        else
                        {
                            row.Delete();
                        }
                    }

                    // Sends all of _dsType, not only the ticked rows, so other unsaved changes in
                    // the table go out too.
                    SDM.DataProvider.UpdateGoodsType(_dsType);
                    // Reloads from the provider. This replaces _dsType and clears changedRows.
                    this.ShowList();
                    this.ShowSelectedInfo();
                }
            }
            else
            {
                MessageBoxEx.Show("请选择要删除的商品类型！");
            }
        }

        /// <summary>
        /// Builds a separate dataset holding only the rows whose guid is in changedRows and hands
        /// that to the provider.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Detached for the whole save so that writing sync_state below does not fire
                // goods_type_RowChanged for every row. The finally block re-attaches it even when
                // the update throws.
                _dsType.goods_type.RowChanged -= new DataRowChangeEventHandler(goods_type_RowChanged);

                ShopDataSet ds = new ShopDataSet();
                // Enumerates every row of the table, including rows in the Deleted state.
                foreach (ShopDataSet.goods_typeRow newrow in _dsType.goods_type)
                {
                    if (changedRows.Contains(newrow.type_guid))
                    {
                        // Deleted rows are copied unchanged, because reading sync_state on a
                        // deleted row throws.
                        if (newrow.RowState != DataRowState.Deleted && newrow.RowState != DataRowState.Detached)
                        {
                            // A null sync_state counts as New. Any other state, including -1, is
                            // then overwritten with Changed.
                            if (newrow.Issync_stateNull())
                                newrow.sync_state = (int)SyncStates.New;

                            if (newrow.sync_state != (int)SyncStates.New)
                                newrow.sync_state = (int)SyncStates.Changed;
                        }

                        ds.goods_type.ImportRow(newrow);
                    }
                }

                // When no tracked rows exist, the provider is not called, but the accept and clear
                // steps below still run.
                if (ds.goods_type.Count > 0)
                {
                    SDM.DataProvider.UpdateGoodsType(ds);
                }
                // Commits all pending row states in _dsType so they count as the new baseline.
                _dsType.AcceptChanges();
                // Runs only after the update returns. When it throws, changedRows is kept and a
                // retry sends the same rows.
                changedRows.Clear();

                MessageBoxEx.Show("保存成功！");
            }
            catch (Exception ex)
            {
                // Any failure is logged, and its message is shown instead of the success notice.
                App.LogException(ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                // Reattaches the handler that the try block detached, so tracking resumes whether
                // or not the save succeeded.
                _dsType.goods_type.RowChanged += new DataRowChangeEventHandler(goods_type_RowChanged);
            }
        }

        /// <summary>
        /// Runs each time the control gains focus. It reloads only if the event server reports the
        /// named event and the user agrees.
        /// </summary>
        private void M_GoodsTypeManager_Enter(object sender, EventArgs e)
        {
            if (FindEvent("ShopGoodsTypeDataUpdated"))
            {
                // Cleared before asking, so answering No does not bring the prompt back until the
                // event is raised again.
                this.ClearEvent("ShopGoodsTypeDataUpdated");
                if (DialogResult.Yes == MessageBoxEx.Show("商品类型数据已被更新，确定要刷新数据吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    this.ShowList();
                }
            }
        }

        #region IEventClient Members

        /// <summary>
        /// Stores the server used by FindEvent and ClearEvent. Passing null turns both into no-ops.
        /// </summary>
        public void RegisterEventServer(IEventServer server)
        {
            _evtServer = server;
        }

        public bool FindEvent(string evt)
        {
            // Without a registered server, no event is ever reported.
            if (_evtServer == null)
                return false;
            // Passes this control and its shop so the server can answer for this client and shop.
            return _evtServer.FindEvent(this, evt, _shopId);
        }

        public void ClearEvent(string evt)
        {
            // Clearing without a server does nothing.
            if (_evtServer != null)
            {
                _evtServer.ClearEvent(this, evt, _shopId);
            }
        }

        #endregion

        /// <summary>
        /// Lets the user pick a .typ file, which the goods business layer turns into goods_type
        /// rows.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK == ofg.ShowDialog())
            {
                // Imported rows go straight to UpdateGoodsType and bypass changedRows. An empty
                // parse result leaves everything as it was.
                ShopDataSet ds = BizManager.GetGoodsBiz(_shopId).ParseGoodsTypeFromXml(ofg.FileName);
                if (ds.goods_type.Count > 0)
                {
                    // Writes the imported rows through the provider immediately instead of waiting
                    // for btnSave_Click.
                    DataManager.SDM(_shopId).DataProvider.UpdateGoodsType(ds);
                    MessageBoxEx.Show("导入类型成功！");
                    // Reloading replaces _dsType and clears changedRows, so the grid shows the
                    // imported types.
                    this.ShowList();
                }
            }
        }
    }
}

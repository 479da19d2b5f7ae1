using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using SoldaNex.Biz;
using SoldaNex.DB;
using SoldaNex.TypeLib;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// 商品编辑：一个商品的基本信息、规格货品、详细介绍、图片、属性参数、SEO、配件、相关商品和预览。
    /// goodsDB的第一个商品行就是要编辑的商品；dataNav不为空时可以上一个、下一个。
    /// </summary>
    public partial class GoodsForm : Office2007Form
    {
        #region 字段

        private System.ComponentModel.IContainer components = null;
        private ShopDataManager SDM;
        private IGoodsBiz _goodsBiz;
        private int _shopId;
        private string _shopDomain = "";
        private EditMode _editMode = EditMode.Edit;
        private IDataNav _dataNav = null;
        private bool _inited = false;

        private ShopDataSet _goodsDB;
        private ShopDataSet.goodsRow _gr;
        private ShopDataSet _dsKeywords;
        private ShopDataSet _dsGimages;
        private ShopDataSet _productsDB;
        private ShopDataSet _dsGoodsLVPrice;
        private ShopDataSet _mvDB;
        private ShopDataSet _dsSpecIndex;
        private ShopDataSet _dsGoodsMemo;
        private ShopDataSet _dsTagRel;
        private ShopDataSet _dsTags;
        private ShopDataSet _relGoods;

        private ImageLocalizeForm _frmImageLocalize = null;
        private int _curSelImgIndex = 0;
        private string _preSelGroup = "";

        // 规格：规格ID→已选规格值；货品：货品键→规格值描述；货品键→SpecSetting
        private KeyArrayList _spec_desc = new KeyArrayList();
        private KeyArrayList _pdtdescList = new KeyArrayList();
        private KeyArrayList _pdtdescSettings = new KeyArrayList();
        private ArrayList _lost_spec_index = new ArrayList();
        // 会员等级guid→会员价
        private KeyArrayList _memberPrices = new KeyArrayList();
        // 配件组名→配件组
        private KeyArrayList _adjGroups = new KeyArrayList();
        private KeyArrayList _adjGoodsLabels = new KeyArrayList();
        private KeyArrayList _adjGoodsButtons = new KeyArrayList();
        // 标签guid→标签复选框
        private KeyArrayList _tagControls = new KeyArrayList();
        // 属性ID→属性定义、输入控件；参数大组→小组→参数值，"大组_小组"→输入框
        private KeyArrayList _propDefine = null;
        private KeyArrayList _propControls = new KeyArrayList();
        private KeyArrayList _paramsDefine = null;
        private KeyArrayList _paramsControls = new KeyArrayList();
        // 相关商品 {guid, 名称, left/both}；guid→"提升销售"单选框
        private ArrayList _relGoodsList = new ArrayList();
        private KeyArrayList _relGoodsControls = new KeyArrayList();
        private ArrayList pcbControls = new ArrayList();

        #endregion

        #region 控件

        private RibbonBar ribbonBar1;
        private ButtonItem btnSave;
        private ButtonItem btnSaveAndNext;
        private ButtonItem btnPrev;
        private ButtonItem btnNext;
        private ButtonItem btnCancel;
        private LabelItem lblNav;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tcpBase;
        private TabControlPanel tcpSpec;
        private TabControlPanel tcpDesc;
        private TabControlPanel tcpImg;
        private TabControlPanel tcpProps;
        private TabControlPanel tcpSeo;
        private TabControlPanel tcpAdj;
        private TabControlPanel tcpRel;
        private TabControlPanel tcpPreview;
        private TabItem tbiBase;
        private TabItem tbiSpec;
        private TabItem tbiDesc;
        private TabItem tbiImg;
        private TabItem tbiProps;
        private TabItem tbiSeo;
        private TabItem tbiAdj;
        private TabItem tbiRel;
        private TabItem tabPreview;

        private TextBoxX txtName;
        private TextBoxX txtBn;
        private TextBoxX txtUnit;
        private ComboBoxEx cmbCat;
        private ComboBoxEx cmbGoodsType;
        private ComboBoxEx cmbBrands;
        private TextBoxX txtWeight;
        private TextBoxX txtPrice;
        private LabelX lblEditMemberPrice;
        private TextBoxX txtCost;
        private TextBoxX txtMarketPrice;
        private TextBoxX txtStore;
        private TextBoxX txtScore;
        private Panel pnlPub;
        private CheckBoxX rbtPubY;
        private CheckBoxX rbtPubN;
        private TextBoxX txtKeywords;
        private TextBoxX txtTags;
        private FlowLayoutPanel pnlTags;
        private TextBoxX txtBrief;

        private PanelEx pnlSpec;
        private ButtonX btnOpenSpec;
        private ButtonX btnCloseSpec;
        private ButtonX btnAddSpecColumn;
        private ButtonX btnAddSpecProduct;

        private EditorControl editorControl1;
        private ContextMenu ctmIntro;
        private MenuItem cmiImageLocalize;

        private PanelEx pnlImg;
        private ButtonX btnAddImg;
        private ButtonX btnAddRemoteImg;
        private ContextMenu ctmImg;
        private MenuItem cmiSetDefaultImg;
        private MenuItem cmiDelImg;
        private MenuItem miOpenImgFolder;
        private OpenFileDialog ofgImg;
        private SuperTooltip tooltip1;

        private Panel pnlProps;
        private Panel pnlParams;

        private TextBoxX txtPageTitle;
        private TextBoxX txtMetaKeys;
        private TextBoxX txtMetaDesc;

        private PanelEx pnlAdjunct;
        private ButtonX btnAddAdjGroup;
        private Panel pnlAdjInfo;
        private ComboBoxEx cmbAdjGroupName;
        private LabelX lblDelAdjGroup;
        private TextBoxX txtMinAdjBuyQtn;
        private TextBoxX txtMaxAdjBuyQtn;
        private CheckBoxX rbtAdjProTypeDiscount;
        private CheckBoxX rbtAdjProTypeCash;
        private TextBoxX txtAdjProQtn;
        private LabelX lblAddAdjGoods;

        private PanelEx pnlRelGoods;
        private ButtonX btnSelRelGoods;

        private AxSHDocVw.AxWebBrowser wbPreview;

        #endregion

        public GoodsForm(int shopId, ShopDataSet goodsDB, EditMode editMode, IDataNav dataNav)
        {
            InitializeComponent();

            _shopId = shopId;
            _goodsDB = goodsDB;
            _gr = _goodsDB.goods[0];
            _editMode = editMode;
            _dataNav = dataNav;
            SDM = DataManager.SDM(shopId);
            _goodsBiz = BizManager.GetGoodsBiz(shopId);
            AssisDB.ShopRow shop = DataManager.ADM.DataProvider.GetShopByID(shopId).Shop[0];
            _shopDomain = DataManager.ADM.GetShopDomainByApiUrl(Convert.ToString(shop["ApiURL"]));

            InitCatList();
            InitGoodsTypeList();
            InitTags();
            InitData();
            ShowNavInfo();
            _inited = true;
        }

        #region 下拉列表、标签、属性、参数

        /// <summary>
        /// 商品分类：按层次缩进，父分类在前
        /// </summary>
        private void InitCatList()
        {
            cmbCat.Items.Clear();
            ShopDataSet ds = SDM.DataProvider.GetTable("goods_cat", "", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);
            FillCatList(ds, "", 0);
        }

        private void FillCatList(ShopDataSet ds, string parent_guid, int level)
        {
            string filter = parent_guid == "" ? "parent_guid is null or parent_guid=''" : "parent_guid='" + parent_guid.Replace("'", "''") + "'";
            foreach (ShopDataSet.goods_catRow r in ds.goods_cat.Select(filter, "p_order"))
            {
                cmbCat.Items.Add(new IdNameListItem(r.Iscat_idNull() ? 0 : r.cat_id, r.cat_guid, FormHelper.GetLevelPrefix(level) + (r.Iscat_nameNull() ? "" : r.cat_name)));
                FillCatList(ds, r.cat_guid, level + 1);
            }
        }

        private void InitGoodsTypeList()
        {
            cmbGoodsType.Items.Clear();
            foreach (ShopDataSet.goods_typeRow r in SDM.DataProvider.GetTable("goods_type", "", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged).goods_type)
            {
                cmbGoodsType.Items.Add(new IdNameListItem(r.Istype_idNull() ? 0 : r.type_id, r.type_guid, r.IsnameNull() ? "" : r.name));
            }
        }

        /// <summary>
        /// 品牌：商品类型关联的品牌，类型没有关联品牌时为全部品牌
        /// </summary>
        private void InitBrandList(string type_guid)
        {
            cmbBrands.Items.Clear();
            ShopDataSet ds = SDM.DataProvider.GetTable("brand", "brand_guid in (select brand_guid from type_brand where type_guid='" + type_guid.Replace("'", "''") + "')", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);
            if (ds.brand.Count == 0)
            {
                ds = SDM.DataProvider.GetTable("brand", "", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);
            }
            foreach (ShopDataSet.brandRow r in ds.brand)
            {
                cmbBrands.Items.Add(new IdNameListItem(r.Isbrand_idNull() ? 0 : r.brand_id, r.brand_guid, r.IsNull("brand_name") ? "" : r.brand_name));
            }
        }

        /// <summary>
        /// 每个商品标签一个复选框，勾选时写入标签输入框
        /// </summary>
        private void InitTags()
        {
            _dsTags = SDM.DataProvider.GetTable("tags", "tag_type='goods'", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);
            foreach (ShopDataSet.tagsRow r in _dsTags.tags)
            {
                CheckBoxX chk = new CheckBoxX();
                chk.AutoSize = true;
                chk.BackColor = Color.Transparent;
                chk.Name = "chkTag" + r.tag_guid;
                chk.Text = r.tag_name;
                chk.CheckedChanged += new EventHandler(chkTag_CheckedChanged);
                pnlTags.Controls.Add(chk);
                _tagControls.Add(r.tag_guid, chk);
            }
        }

        /// <summary>
        /// 商品类型的扩展属性：下拉属性存选中序号，输入属性存文字（p_1..p_28）
        /// </summary>
        private void InitProps()
        {
            pnlProps.Controls.Clear();
            _propControls.Clear();
            _propDefine = null;
            IdNameListItem item = FormHelper.GetSelectedItem(cmbGoodsType);
            if (item == null)
            {
                return;
            }
            ShopDataSet ds = SDM.DataProvider.GetTable("goods_type", "type_guid='" + item.GUID.Replace("'", "''") + "'", null);
            if (ds.goods_type.Count == 0 || ds.goods_type[0].IsNull("props") || ds.goods_type[0].props == "")
            {
                return;
            }
            try
            {
                _propDefine = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(ds.goods_type[0].props), Encoding.UTF8) as KeyArrayList;
            }
            catch (Exception ex) { App.LogException(ex); }
            if (_propDefine == null)
            {
                return;
            }

            int top = 12;
            foreach (object propId in _propDefine.GetKeys())
            {
                KeyArrayList prop = (KeyArrayList)_propDefine[propId];
                string column = "p_" + propId.ToString();
                object value = _gr.Table.Columns.Contains(column) ? _gr[column] : DBNull.Value;

                LabelX lbl = new LabelX();
                lbl.Location = new Point(12, top);
                lbl.Size = new Size(90, 21);
                lbl.Text = prop["name"] + "：";
                pnlProps.Controls.Add(lbl);

                Control ctl;
                if (prop["type"] != null && prop["type"].ToString() == "input")
                {
                    TextBoxX txt = new TextBoxX();
                    txt.Text = value == DBNull.Value ? "" : value.ToString();
                    ctl = txt;
                }
                else
                {
                    ComboBoxEx cmb = new ComboBoxEx();
                    cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                    if (prop["options"] is KeyArrayList)
                    {
                        foreach (object option in ((KeyArrayList)prop["options"]).GetValues())
                        {
                            cmb.Items.Add(option.ToString());
                        }
                    }
                    int index = ConvertHelper.ParseInt(value, -1);
                    if (index < cmb.Items.Count)
                    {
                        cmb.SelectedIndex = index;
                    }
                    ctl = cmb;
                }
                ctl.Name = column;
                ctl.Location = new Point(108, top);
                ctl.Size = new Size(200, 21);
                pnlProps.Controls.Add(ctl);
                _propControls.Add(propId, ctl);
                top += 28;
            }
        }

        /// <summary>
        /// 商品参数：商品保存过的参数，没有时为商品类型定义的参数组
        /// </summary>
        private void InitParams()
        {
            pnlParams.Controls.Clear();
            _paramsControls.Clear();
            _paramsDefine = null;
            string text = _gr.IsNull("params") ? "" : _gr["params"].ToString();
            if (text == "" && !_gr.Istype_guidNull())
            {
                ShopDataSet ds = SDM.DataProvider.GetTable("goods_type", "type_guid='" + _gr.type_guid.Replace("'", "''") + "'", null);
                if (ds.goods_type.Count > 0 && !ds.goods_type[0].IsNull("params"))
                {
                    text = ds.goods_type[0]["params"].ToString();
                }
            }
            if (text == "")
            {
                return;
            }
            try
            {
                _paramsDefine = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(text), Encoding.UTF8) as KeyArrayList;
            }
            catch (Exception ex) { App.LogException(ex); }
            if (_paramsDefine == null)
            {
                return;
            }

            int top = 12;
            foreach (object bigGrpName in _paramsDefine.GetKeys())
            {
                LabelX lblGroup = new LabelX();
                lblGroup.Location = new Point(12, top);
                lblGroup.Size = new Size(300, 21);
                lblGroup.Font = new Font(this.Font, FontStyle.Bold);
                lblGroup.Text = bigGrpName.ToString();
                pnlParams.Controls.Add(lblGroup);
                top += 28;

                KeyArrayList smkal = _paramsDefine[bigGrpName] as KeyArrayList;
                if (smkal == null)
                {
                    continue;
                }
                foreach (object smGrpName in smkal.GetKeys())
                {
                    LabelX lbl = new LabelX();
                    lbl.Location = new Point(24, top);
                    lbl.Size = new Size(90, 21);
                    lbl.Text = smGrpName + "：";
                    pnlParams.Controls.Add(lbl);

                    TextBoxX txt = new TextBoxX();
                    txt.Location = new Point(120, top);
                    txt.Size = new Size(200, 21);
                    txt.Text = smkal[smGrpName] == null ? "" : smkal[smGrpName].ToString();
                    pnlParams.Controls.Add(txt);
                    _paramsControls.Add(bigGrpName + "_" + smGrpName, txt);
                    top += 28;
                }
            }
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GoodsForm));
            this.components = new System.ComponentModel.Container();
            this.ribbonBar1 = new RibbonBar();
            this.btnSave = new ButtonItem();
            this.btnSaveAndNext = new ButtonItem();
            this.btnPrev = new ButtonItem();
            this.btnNext = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.lblNav = new LabelItem();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tcpBase = new TabControlPanel();
            this.tcpSpec = new TabControlPanel();
            this.tcpDesc = new TabControlPanel();
            this.tcpImg = new TabControlPanel();
            this.tcpProps = new TabControlPanel();
            this.tcpSeo = new TabControlPanel();
            this.tcpAdj = new TabControlPanel();
            this.tcpRel = new TabControlPanel();
            this.tcpPreview = new TabControlPanel();
            this.tbiBase = new TabItem(this.components);
            this.tbiSpec = new TabItem(this.components);
            this.tbiDesc = new TabItem(this.components);
            this.tbiImg = new TabItem(this.components);
            this.tbiProps = new TabItem(this.components);
            this.tbiSeo = new TabItem(this.components);
            this.tbiAdj = new TabItem(this.components);
            this.tbiRel = new TabItem(this.components);
            this.tabPreview = new TabItem(this.components);
            this.txtName = new TextBoxX();
            this.txtBn = new TextBoxX();
            this.txtUnit = new TextBoxX();
            this.cmbCat = new ComboBoxEx();
            this.cmbGoodsType = new ComboBoxEx();
            this.cmbBrands = new ComboBoxEx();
            this.txtWeight = new TextBoxX();
            this.txtPrice = new TextBoxX();
            this.lblEditMemberPrice = new LabelX();
            this.txtCost = new TextBoxX();
            this.txtMarketPrice = new TextBoxX();
            this.txtStore = new TextBoxX();
            this.txtScore = new TextBoxX();
            this.pnlPub = new Panel();
            this.rbtPubY = new CheckBoxX();
            this.rbtPubN = new CheckBoxX();
            this.txtKeywords = new TextBoxX();
            this.txtTags = new TextBoxX();
            this.pnlTags = new FlowLayoutPanel();
            this.txtBrief = new TextBoxX();
            this.pnlSpec = new PanelEx();
            this.btnOpenSpec = new ButtonX();
            this.btnCloseSpec = new ButtonX();
            this.btnAddSpecColumn = new ButtonX();
            this.btnAddSpecProduct = new ButtonX();
            this.editorControl1 = new EditorControl();
            this.ctmIntro = new ContextMenu();
            this.cmiImageLocalize = new MenuItem();
            this.pnlImg = new PanelEx();
            this.btnAddImg = new ButtonX();
            this.btnAddRemoteImg = new ButtonX();
            this.ctmImg = new ContextMenu();
            this.cmiSetDefaultImg = new MenuItem();
            this.cmiDelImg = new MenuItem();
            this.miOpenImgFolder = new MenuItem();
            this.ofgImg = new OpenFileDialog();
            this.tooltip1 = new SuperTooltip();
            this.pnlProps = new Panel();
            this.pnlParams = new Panel();
            this.txtPageTitle = new TextBoxX();
            this.txtMetaKeys = new TextBoxX();
            this.txtMetaDesc = new TextBoxX();
            this.pnlAdjunct = new PanelEx();
            this.btnAddAdjGroup = new ButtonX();
            this.pnlAdjInfo = new Panel();
            this.cmbAdjGroupName = new ComboBoxEx();
            this.lblDelAdjGroup = new LabelX();
            this.txtMinAdjBuyQtn = new TextBoxX();
            this.txtMaxAdjBuyQtn = new TextBoxX();
            this.rbtAdjProTypeDiscount = new CheckBoxX();
            this.rbtAdjProTypeCash = new CheckBoxX();
            this.txtAdjProQtn = new TextBoxX();
            this.lblAddAdjGoods = new LabelX();
            this.pnlRelGoods = new PanelEx();
            this.btnSelRelGoods = new ButtonX();
            this.wbPreview = new AxSHDocVw.AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wbPreview)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonBar1.Items.AddRange(new BaseItem[] {
            this.btnSave,
            this.btnSaveAndNext,
            this.btnPrev,
            this.btnNext,
            this.btnCancel,
            this.lblNav});
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Size = new System.Drawing.Size(760, 32);
            this.ribbonBar1.Style = eDotNetBarStyle.Office2003;
            this.ribbonBar1.TitleVisible = false;
            // 
            // btnSave
            // 
            this.btnSave.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAndNext
            // 
            this.btnSaveAndNext.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnSaveAndNext.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAndNext.Image")));
            this.btnSaveAndNext.Name = "btnSaveAndNext";
            this.btnSaveAndNext.Text = "保存并下一个";
            this.btnSaveAndNext.Click += new System.EventHandler(this.btnSaveAndNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Text = "上一个";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Name = "btnNext";
            this.btnNext.Text = "下一个";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblNav
            // 
            this.lblNav.Name = "lblNav";
            this.lblNav.Text = " 0/0 ";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tcpBase);
            this.tabControl1.Controls.Add(this.tcpSpec);
            this.tabControl1.Controls.Add(this.tcpDesc);
            this.tabControl1.Controls.Add(this.tcpImg);
            this.tabControl1.Controls.Add(this.tcpProps);
            this.tabControl1.Controls.Add(this.tcpSeo);
            this.tabControl1.Controls.Add(this.tcpAdj);
            this.tabControl1.Controls.Add(this.tcpRel);
            this.tabControl1.Controls.Add(this.tcpPreview);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Style = eTabStripStyle.Office2007Document;
            this.tabControl1.Tabs.Add(this.tbiBase);
            this.tabControl1.Tabs.Add(this.tbiSpec);
            this.tabControl1.Tabs.Add(this.tbiDesc);
            this.tabControl1.Tabs.Add(this.tbiImg);
            this.tabControl1.Tabs.Add(this.tbiProps);
            this.tabControl1.Tabs.Add(this.tbiSeo);
            this.tabControl1.Tabs.Add(this.tbiAdj);
            this.tabControl1.Tabs.Add(this.tbiRel);
            this.tabControl1.Tabs.Add(this.tabPreview);
            this.tabControl1.SelectedTabChanged += new TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // 选项卡
            // 
            this.tbiBase.AttachedControl = this.tcpBase;
            this.tbiBase.Name = "tbiBase";
            this.tbiBase.Text = "基本信息";
            this.tcpBase.TabItem = this.tbiBase;
            this.tbiSpec.AttachedControl = this.tcpSpec;
            this.tbiSpec.Name = "tbiSpec";
            this.tbiSpec.Text = "规格";
            this.tcpSpec.TabItem = this.tbiSpec;
            this.tbiDesc.AttachedControl = this.tcpDesc;
            this.tbiDesc.Name = "tbiDesc";
            this.tbiDesc.Text = "详细介绍";
            this.tbiDesc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbiDesc_MouseDown);
            this.tcpDesc.TabItem = this.tbiDesc;
            this.tbiImg.AttachedControl = this.tcpImg;
            this.tbiImg.Name = "tbiImg";
            this.tbiImg.Text = "商品图片";
            this.tcpImg.TabItem = this.tbiImg;
            this.tbiProps.AttachedControl = this.tcpProps;
            this.tbiProps.Name = "tbiProps";
            this.tbiProps.Text = "属性参数";
            this.tcpProps.TabItem = this.tbiProps;
            this.tbiSeo.AttachedControl = this.tcpSeo;
            this.tbiSeo.Name = "tbiSeo";
            this.tbiSeo.Text = "SEO";
            this.tcpSeo.TabItem = this.tbiSeo;
            this.tbiAdj.AttachedControl = this.tcpAdj;
            this.tbiAdj.Name = "tbiAdj";
            this.tbiAdj.Text = "配件";
            this.tcpAdj.TabItem = this.tbiAdj;
            this.tbiRel.AttachedControl = this.tcpRel;
            this.tbiRel.Name = "tbiRel";
            this.tbiRel.Text = "相关商品";
            this.tcpRel.TabItem = this.tbiRel;
            this.tabPreview.AttachedControl = this.tcpPreview;
            this.tabPreview.Name = "tabPreview";
            this.tabPreview.Text = "预览";
            this.tcpPreview.TabItem = this.tabPreview;
            // 
            // tcpBase
            // 
            this.tcpBase.AutoScroll = true;
            AddField(this.tcpBase, "商品名称：", 20, 16, this.txtName, 620);
            AddField(this.tcpBase, "商品编号：", 20, 46, this.txtBn, 220);
            AddField(this.tcpBase, "计量单位：", 380, 46, this.txtUnit, 220);
            AddField(this.tcpBase, "商品分类：", 20, 76, this.cmbCat, 220);
            AddField(this.tcpBase, "商品类型：", 380, 76, this.cmbGoodsType, 220);
            AddField(this.tcpBase, "品牌：", 20, 106, this.cmbBrands, 220);
            AddField(this.tcpBase, "重量：", 380, 106, this.txtWeight, 220);
            AddField(this.tcpBase, "销售价：", 20, 136, this.txtPrice, 160);
            AddField(this.tcpBase, "成本价：", 380, 136, this.txtCost, 220);
            AddField(this.tcpBase, "市场价：", 20, 166, this.txtMarketPrice, 220);
            AddField(this.tcpBase, "库存：", 380, 166, this.txtStore, 220);
            AddField(this.tcpBase, "积分：", 20, 196, this.txtScore, 220);
            AddField(this.tcpBase, "上架销售：", 380, 196, this.pnlPub, 220);
            AddField(this.tcpBase, "关键词：", 20, 226, this.txtKeywords, 620);
            AddField(this.tcpBase, "标签：", 20, 256, this.txtTags, 620);
            AddField(this.tcpBase, "", 20, 284, this.pnlTags, 620);
            AddField(this.tcpBase, "简介：", 20, 340, this.txtBrief, 620);
            this.txtName.Name = "txtName";
            this.txtBn.Name = "txtBn";
            this.txtUnit.Name = "txtUnit";
            this.cmbCat.Name = "cmbCat";
            this.cmbGoodsType.Name = "cmbGoodsType";
            this.cmbBrands.Name = "cmbBrands";
            this.txtWeight.Name = "txtWeight";
            this.txtPrice.Name = "txtPrice";
            this.txtCost.Name = "txtCost";
            this.txtMarketPrice.Name = "txtMarketPrice";
            this.txtStore.Name = "txtStore";
            this.txtScore.Name = "txtScore";
            this.pnlPub.Name = "pnlPub";
            this.txtKeywords.Name = "txtKeywords";
            this.txtTags.Name = "txtTags";
            this.pnlTags.Name = "pnlTags";
            this.txtBrief.Name = "txtBrief";
            this.cmbCat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCat.SelectedIndexChanged += new System.EventHandler(this.cmbCat_SelectedIndexChanged);
            this.cmbGoodsType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGoodsType.SelectedIndexChanged += new System.EventHandler(this.cmbGoodsType_SelectedIndexChanged);
            this.cmbBrands.DropDownStyle = ComboBoxStyle.DropDownList;
            this.txtPrice.TextChanged += new System.EventHandler(this.txtPrice_TextChanged);
            this.pnlTags.Size = new System.Drawing.Size(620, 50);
            this.pnlTags.AutoScroll = true;
            this.txtBrief.Multiline = true;
            this.txtBrief.Size = new System.Drawing.Size(620, 80);
            // 
            // lblEditMemberPrice
            // 
            this.lblEditMemberPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEditMemberPrice.ForeColor = System.Drawing.Color.Blue;
            this.lblEditMemberPrice.Location = new System.Drawing.Point(270, 136);
            this.lblEditMemberPrice.Name = "lblEditMemberPrice";
            this.lblEditMemberPrice.Size = new System.Drawing.Size(60, 21);
            this.lblEditMemberPrice.Text = "会员价";
            this.lblEditMemberPrice.Click += new System.EventHandler(this.lblEditMemberPrice_Click);
            this.tcpBase.Controls.Add(this.lblEditMemberPrice);
            // 
            // pnlPub
            // 
            this.pnlPub.Controls.Add(this.rbtPubY);
            this.pnlPub.Controls.Add(this.rbtPubN);
            this.rbtPubY.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtPubY.Location = new System.Drawing.Point(0, 0);
            this.rbtPubY.Name = "rbtPubY";
            this.rbtPubY.Size = new System.Drawing.Size(60, 21);
            this.rbtPubY.Text = "是";
            this.rbtPubN.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtPubN.Location = new System.Drawing.Point(70, 0);
            this.rbtPubN.Name = "rbtPubN";
            this.rbtPubN.Size = new System.Drawing.Size(60, 21);
            this.rbtPubN.Text = "否";
            // 
            // tcpSpec
            // 
            this.tcpSpec.Controls.Add(this.pnlSpec);
            this.pnlSpec.AutoScroll = true;
            this.pnlSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpec.Name = "pnlSpec";
            this.btnOpenSpec.Location = new System.Drawing.Point(29, 14);
            this.btnOpenSpec.Name = "btnOpenSpec";
            this.btnOpenSpec.Size = new System.Drawing.Size(90, 23);
            this.btnOpenSpec.Text = "开启规格";
            this.btnOpenSpec.Click += new System.EventHandler(this.btnOpenSpec_Click);
            this.btnCloseSpec.Location = new System.Drawing.Point(29, 14);
            this.btnCloseSpec.Name = "btnCloseSpec";
            this.btnCloseSpec.Size = new System.Drawing.Size(90, 23);
            this.btnCloseSpec.Text = "关闭规格";
            this.btnCloseSpec.Click += new System.EventHandler(this.btnCloseSpec_Click);
            this.btnAddSpecColumn.Location = new System.Drawing.Point(129, 14);
            this.btnAddSpecColumn.Name = "btnAddSpecColumn";
            this.btnAddSpecColumn.Size = new System.Drawing.Size(90, 23);
            this.btnAddSpecColumn.Text = "选择规格";
            this.btnAddSpecColumn.Click += new System.EventHandler(this.btnAddSpecColumn_Click);
            this.btnAddSpecProduct.Location = new System.Drawing.Point(229, 14);
            this.btnAddSpecProduct.Name = "btnAddSpecProduct";
            this.btnAddSpecProduct.Size = new System.Drawing.Size(90, 23);
            this.btnAddSpecProduct.Text = "添加货品";
            this.btnAddSpecProduct.Click += new System.EventHandler(this.btnAddSpecProduct_Click);
            // 
            // tcpDesc
            // 
            this.tcpDesc.Controls.Add(this.editorControl1);
            this.editorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorControl1.Name = "editorControl1";
            this.editorControl1.ImageLocalizeClick += new System.EventHandler(this.editorControl1_ImageLocalizeClick);
            this.ctmIntro.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmiImageLocalize});
            this.cmiImageLocalize.Index = 0;
            this.cmiImageLocalize.Text = "图片本地化";
            this.cmiImageLocalize.Click += new System.EventHandler(this.cmiImageLocalize_Click);
            // 
            // tcpImg
            // 
            this.tcpImg.Controls.Add(this.pnlImg);
            this.pnlImg.AutoScroll = true;
            this.pnlImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImg.Name = "pnlImg";
            this.btnAddImg.Location = new System.Drawing.Point(24, 14);
            this.btnAddImg.Name = "btnAddImg";
            this.btnAddImg.Size = new System.Drawing.Size(100, 23);
            this.btnAddImg.Text = "添加本地图片";
            this.btnAddImg.Click += new System.EventHandler(this.btnAddImg_Click);
            this.btnAddRemoteImg.Location = new System.Drawing.Point(134, 14);
            this.btnAddRemoteImg.Name = "btnAddRemoteImg";
            this.btnAddRemoteImg.Size = new System.Drawing.Size(100, 23);
            this.btnAddRemoteImg.Text = "添加远程图片";
            this.btnAddRemoteImg.Click += new System.EventHandler(this.btnAddRemoteImg_Click);
            this.ctmImg.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmiSetDefaultImg,
            this.cmiDelImg,
            this.miOpenImgFolder});
            this.cmiSetDefaultImg.Index = 0;
            this.cmiSetDefaultImg.Text = "设为默认图片";
            this.cmiSetDefaultImg.Click += new System.EventHandler(this.cmiSetDefaultImg_Click);
            this.cmiDelImg.Index = 1;
            this.cmiDelImg.Text = "删除图片";
            this.cmiDelImg.Click += new System.EventHandler(this.cmiDelImg_Click);
            this.miOpenImgFolder.Index = 2;
            this.miOpenImgFolder.Text = "打开图片所在文件夹";
            this.miOpenImgFolder.Click += new System.EventHandler(this.miOpenImgFolder_Click);
            this.ofgImg.Filter = "图片文件(*.gif,*.jpg,*.jpeg,*.png,*.bmp)|*.gif;*.jpg;*.jpeg;*.png;*.bmp";
            this.ofgImg.Multiselect = true;
            // 
            // tcpProps
            // 
            this.tcpProps.Controls.Add(this.pnlParams);
            this.tcpProps.Controls.Add(this.pnlProps);
            this.pnlProps.AutoScroll = true;
            this.pnlProps.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlProps.Name = "pnlProps";
            this.pnlProps.Width = 330;
            this.pnlParams.AutoScroll = true;
            this.pnlParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParams.Name = "pnlParams";
            // 
            // tcpSeo
            // 
            AddField(this.tcpSeo, "页面标题：", 20, 16, this.txtPageTitle, 560);
            AddField(this.tcpSeo, "META关键词：", 20, 46, this.txtMetaKeys, 560);
            AddField(this.tcpSeo, "META描述：", 20, 76, this.txtMetaDesc, 560);
            this.txtPageTitle.Name = "txtPageTitle";
            this.txtMetaKeys.Name = "txtMetaKeys";
            this.txtMetaDesc.Name = "txtMetaDesc";
            this.txtMetaDesc.Multiline = true;
            this.txtMetaDesc.Size = new System.Drawing.Size(560, 80);
            // 
            // tcpAdj
            // 
            this.tcpAdj.Controls.Add(this.pnlAdjunct);
            this.pnlAdjunct.AutoScroll = true;
            this.pnlAdjunct.Controls.Add(this.btnAddAdjGroup);
            this.pnlAdjunct.Controls.Add(this.pnlAdjInfo);
            this.pnlAdjunct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdjunct.Name = "pnlAdjunct";
            this.btnAddAdjGroup.Location = new System.Drawing.Point(32, 14);
            this.btnAddAdjGroup.Name = "btnAddAdjGroup";
            this.btnAddAdjGroup.Size = new System.Drawing.Size(100, 23);
            this.btnAddAdjGroup.Text = "添加配件组";
            this.btnAddAdjGroup.Click += new System.EventHandler(this.btnAddAdjGroup_Click);
            this.pnlAdjInfo.Location = new System.Drawing.Point(12, 44);
            this.pnlAdjInfo.Name = "pnlAdjInfo";
            this.pnlAdjInfo.Size = new System.Drawing.Size(600, 124);
            this.pnlAdjInfo.Visible = false;
            AddField(this.pnlAdjInfo, "配件组：", 20, 4, this.cmbAdjGroupName, 180);
            AddField(this.pnlAdjInfo, "最少购买：", 20, 32, this.txtMinAdjBuyQtn, 80);
            AddField(this.pnlAdjInfo, "最多购买：", 220, 32, this.txtMaxAdjBuyQtn, 80);
            AddField(this.pnlAdjInfo, "优惠方式：", 20, 60, this.rbtAdjProTypeDiscount, 60);
            AddField(this.pnlAdjInfo, "", 180, 60, this.rbtAdjProTypeCash, 80);
            AddField(this.pnlAdjInfo, "", 270, 60, this.txtAdjProQtn, 80);
            this.cmbAdjGroupName.Name = "cmbAdjGroupName";
            this.txtMinAdjBuyQtn.Name = "txtMinAdjBuyQtn";
            this.txtMaxAdjBuyQtn.Name = "txtMaxAdjBuyQtn";
            this.rbtAdjProTypeDiscount.Name = "rbtAdjProTypeDiscount";
            this.rbtAdjProTypeCash.Name = "rbtAdjProTypeCash";
            this.txtAdjProQtn.Name = "txtAdjProQtn";
            this.cmbAdjGroupName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rbtAdjProTypeDiscount.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtAdjProTypeDiscount.Text = "折扣";
            this.rbtAdjProTypeCash.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtAdjProTypeCash.Text = "优惠价";
            this.lblDelAdjGroup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDelAdjGroup.ForeColor = System.Drawing.Color.Blue;
            this.lblDelAdjGroup.Location = new System.Drawing.Point(290, 4);
            this.lblDelAdjGroup.Name = "lblDelAdjGroup";
            this.lblDelAdjGroup.Size = new System.Drawing.Size(80, 21);
            this.lblDelAdjGroup.Text = "删除配件组";
            this.lblDelAdjGroup.Click += new System.EventHandler(this.lblDelAdjGroup_Click);
            this.pnlAdjInfo.Controls.Add(this.lblDelAdjGroup);
            this.lblAddAdjGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAddAdjGoods.ForeColor = System.Drawing.Color.Blue;
            this.lblAddAdjGoods.Location = new System.Drawing.Point(108, 92);
            this.lblAddAdjGoods.Name = "lblAddAdjGoods";
            this.lblAddAdjGoods.Size = new System.Drawing.Size(100, 21);
            this.lblAddAdjGoods.Text = "添加配件商品";
            this.lblAddAdjGoods.Click += new System.EventHandler(this.lblAddAdjGoods_Click);
            this.pnlAdjInfo.Controls.Add(this.lblAddAdjGoods);
            // 
            // tcpRel
            // 
            this.tcpRel.Controls.Add(this.pnlRelGoods);
            this.pnlRelGoods.AutoScroll = true;
            this.pnlRelGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRelGoods.Name = "pnlRelGoods";
            this.btnSelRelGoods.Location = new System.Drawing.Point(32, 14);
            this.btnSelRelGoods.Name = "btnSelRelGoods";
            this.btnSelRelGoods.Size = new System.Drawing.Size(100, 23);
            this.btnSelRelGoods.Text = "选择相关商品";
            this.btnSelRelGoods.Click += new System.EventHandler(this.btnSelRelGoods_Click);
            // 
            // tcpPreview
            // 
            this.tcpPreview.Controls.Add(this.wbPreview);
            this.wbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPreview.Name = "wbPreview";
            this.wbPreview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wbPreview.OcxState")));
            // 
            // GoodsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(760, 540);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ribbonBar1);
            this.MinimizeBox = false;
            this.Name = "GoodsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品编辑";
            this.Load += new System.EventHandler(this.GoodsForm_Load);
            this.Closed += new System.EventHandler(this.GoodsForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wbPreview)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 一行输入：左边说明文字，右边输入控件
        /// </summary>
        private static void AddField(Control parent, string caption, int left, int top, Control ctl, int width)
        {
            if (caption != "")
            {
                LabelX lbl = new LabelX();
                lbl.BackColor = Color.Transparent;
                lbl.Location = new Point(left, top);
                lbl.Size = new Size(80, 21);
                lbl.Text = caption;
                parent.Controls.Add(lbl);
            }
            ctl.Location = new Point(left + 80, top);
            ctl.Size = new Size(width, ctl is FlowLayoutPanel ? 50 : 21);
            parent.Controls.Add(ctl);
        }

        #endregion
    }
}

/*
 * Lists the shops from the assistant database on the left and hosts one module control per tab on
 * the right. The shop-independent tabs are added once in the constructor, and each OpenShop call
 * replaces only the shop-specific tabs, which always come after them. AddModule wires every module
 * to this form, and each IEventClient module gets a pending-event list in _events. NotifyEvent
 * queues an "event|arg" key for every client except the sender, and each client later checks and
 * removes the key with FindEvent and ClearEvent. The goods menu commands first pass NoShop and
 * then work on the current shop's table-editor module.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using SoldaNex.Biz;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.Plugin;
using SoldaNex.TypeLib;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// 助理主窗口：左边是助理数据库中的店铺，右边是各模块的选项卡。打开一个店铺后显示该店铺的模块，
    /// 与店铺无关的模块一直都在。主窗口也是模块的事件中心（IUIObserver、IEventServer），
    /// 并在打开店铺时初始化插件。
    /// </summary>
    public class MainForm : System.Windows.Forms.Form, IUIObserver, IEventServer
    {
        private System.Windows.Forms.ListBox lstShops;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TabControl tabModules;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem miShop;
        private System.Windows.Forms.MenuItem miOpenShop;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem miExit;
        private System.Windows.Forms.MenuItem miGoods;
        private System.Windows.Forms.MenuItem miColumnConfig;
        private System.Windows.Forms.MenuItem miUploadGoods;
        private System.Windows.Forms.MenuItem miNewGoods;
        private System.Windows.Forms.MenuItem miEditGoods;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem miNewSpec;
        private System.Windows.Forms.MenuItem miExportGoods;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 当前打开的店铺，0为没有
        /// </summary>
        private int _shopId = 0;

        /// <summary>
        /// 当前店铺的模块选项卡，排在与店铺无关的选项卡之后
        /// </summary>
        private ArrayList _shopPages = new ArrayList();

        /// <summary>
        /// 每个IEventClient模块尚未取走的事件（事件名|参数）
        /// </summary>
        private Hashtable _events = new Hashtable();

        /// <summary>
        /// The table-editor module of the current shop, replaced on each OpenShop and null until a
        /// shop is opened. The goods menu commands and GetEditorGoods work through it.
        /// </summary>
        private M_ExcelEditor _goodsEditor;

        /// <summary>
        /// Plugin instances created once by InitPlugins. Every OpenShop call passes the shop to
        /// each of them.
        /// </summary>
        private ArrayList _plugins = new ArrayList();
        /// <summary>
        /// The single site object handed to every plugin for every shop.
        /// </summary>
        private PluginSite _pluginSite = new PluginSite();

        public MainForm()
        {
            // Must run first, because it creates lstShops and tabModules, which the next steps
            // fill.
            InitializeComponent();

            Text = SysConfig.AppName;

            InitShops();
            // These tabs go straight into tabModules and not into _shopPages, so OpenShop never
            // removes them.
            tabModules.TabPages.Add(AddModule("商品数据转换", new M_General_Download()));
            tabModules.TabPages.Add(AddModule("上传到淘宝", new M_TB_Upload()));
            tabModules.TabPages.Add(AddModule("上传到拍拍", new M_PP_Upload()));
            tabModules.TabPages.Add(AddModule("上传到易趣", new M_Ebaycn_Upload()));
            tabModules.TabPages.Add(AddModule("上传到有啊", new M_YOUA_Upload()));
            // Plugins are only instantiated here. They receive a shop only when OpenShop runs.
            InitPlugins();
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region 店铺和模块

        private void InitShops()
        {
            // Clearing first means a repeated call rebuilds the list instead of appending
            // duplicates.
            lstShops.Items.Clear();
            foreach (AssisDB.ShopRow row in DataManager.ADM.DataProvider.GetAllShopConfig().Shop)
            {
                // The item's ID is the ShopID that miOpenShop_Click passes to OpenShop.
                // Convert.ToString turns a DBNull name into an empty string.
                lstShops.Items.Add(new IdNameListItem(row.ShopID, "", Convert.ToString(row["ShopName"])));
            }
        }

        /// <summary>
        /// 打开店铺：换上该店铺的模块（数据目录在DataManager.SDM第一次取店铺时建立）并初始化插件
        /// </summary>
        public void OpenShop(int shopId)
        {
            // Removes the previous shop's tabs and drops the pending-event list of each tab's
            // module, which is Controls[0], the same object AddModule used as the key. Removing a
            // module that has no list does nothing.
            foreach (TabPage page in _shopPages)
            {
                tabModules.TabPages.Remove(page);
                _events.Remove(page.Controls[0]);
                page.Dispose();
            }
            // Without this, the next OpenShop would try to remove and dispose pages that are
            // already gone.
            _shopPages.Clear();
            _shopId = shopId;

            AddShopModule("品牌管理", new M_BrandManager(shopId));
            AddShopModule("商品类型", new M_GoodsTypeManager(shopId));
            AddShopModule("会员等级", new M_MemberLVManager(shopId));
            // Kept in a field because the goods menu commands act on this instance.
            _goodsEditor = new M_ExcelEditor(shopId);
            AddShopModule("表格编辑", _goodsEditor);
            AddShopModule("商品导入", new M_ImportGoods(shopId));
            // Selects the first shop tab, brand management, so the new shop's modules come into
            // view.
            tabModules.SelectedTab = (TabPage)_shopPages[0];

            // Runs on every open, including when the same shop is opened again.
            foreach (IPluginInit plugin in _plugins)
            {
                plugin.InitShop(_pluginSite, shopId);
            }

            // Reads the shop row again by ID. Its client ID, and the domain derived from its API
            // URL, are reported as a running statistic.
            AssisDB.ShopRow shop = DataManager.ADM.DataProvider.GetShopByID(shopId).Shop[0];
            App.SubmitStat(Convert.ToString(shop["CertClientId"]), DataManager.ADM.GetShopDomainByApiUrl(Convert.ToString(shop["ApiURL"])), StatActionType.running, 0);
        }

        /// <summary>
        /// 表格编辑中的商品，勾选的商品selected为true；没有打开店铺时为null
        /// </summary>
        private ShopDataSet GetEditorGoods()
        {
            // Null only before the first shop is opened.
            return _goodsEditor == null ? null : _goodsEditor.GoodsData;
        }

        private void AddShopModule(string text, Control module)
        {
            // The page is also tracked in _shopPages so that the next OpenShop can remove it.
            TabPage page = AddModule(text, module);
            tabModules.TabPages.Add(page);
            _shopPages.Add(page);
        }

        /// <summary>
        /// 模块放进一个选项卡，并在事件中心登记
        /// </summary>
        private TabPage AddModule(string text, Control module)
        {
            if (module is IUINotifier)
            {
                ((IUINotifier)module).RegisterUIObserver(this);
            }
            if (module is IEventClient)
            {
                ((IEventClient)module).RegisterEventServer(this);
                // Each client module is keyed by its instance. Only modules with an entry here
                // receive anything from NotifyEvent.
                _events[module] = new ArrayList();
            }
            module.Dock = DockStyle.Fill;
            TabPage page = new TabPage(text);
            page.Controls.Add(module);
            return page;
        }

        /// <summary>
        /// 插件目录中每个实现IPluginInit的类
        /// </summary>
        private void InitPlugins()
        {
            // If the directory is missing, there are no plugins and nothing is reported.
            if (Directory.Exists(SysConfig.AssisPluginDir))
            {
                foreach (string file in Directory.GetFiles(SysConfig.AssisPluginDir, "*.dll"))
                {
                    // Every concrete IPluginInit type in each DLL is created through its public
                    // parameterless constructor.
                    foreach (Type type in Assembly.LoadFrom(file).GetTypes())
                    {
                        // IsAssignableFrom is also true for IPluginInit itself, and the IsAbstract
                        // check excludes it along with abstract classes.
                        if (typeof(IPluginInit).IsAssignableFrom(type) && !type.IsAbstract)
                        {
                            _plugins.Add(Activator.CreateInstance(type));
                        }
                    }
                }
            }
        }

        #endregion

        #region IUIObserver, IEventServer 成员

        /// <summary>
        /// 事件留给发出者以外的每个模块，模块进入时取走
        /// </summary>
        public void NotifyEvent(object sender, string evt, object arg)
        {
            string key = EventKey(evt, arg);
            // Iterates over every registered event-client module, one pending list each.
            foreach (DictionaryEntry de in _events)
            {
                ArrayList evts = (ArrayList)de.Value;
                // The sender does not get its own event, and the Contains check keeps a key once.
                // For example, two NotifyEvent(a, "X", 5) calls before b looks leave "X|5" in b's
                // list only once.
                if (de.Key != sender && !evts.Contains(key))
                {
                    evts.Add(key);
                }
            }
        }

        public bool FindEvent(object sender, string evt, object arg)
        {
            // The sender here is the asking module. An unregistered module gets no list and
            // therefore false.
            ArrayList evts = (ArrayList)_events[sender];
            return evts != null && evts.Contains(EventKey(evt, arg));
        }

        public void ClearEvent(object sender, string evt, object arg)
        {
            ArrayList evts = (ArrayList)_events[sender];
            if (evts != null)
            {
                // Removes the single stored copy, since NotifyEvent never stores a key twice.
                evts.Remove(EventKey(evt, arg));
            }
        }

        /// <summary>
        /// 参数按值比较（店铺ID）
        /// </summary>
        private static string EventKey(string evt, object arg)
        {
            // The argument is compared by its string form, so 5 and "5" give the same key "evt|5".
            // A null argument gives "evt|".
            return evt + "|" + Convert.ToString(arg);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstShops = new System.Windows.Forms.ListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tabModules = new System.Windows.Forms.TabControl();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.miShop = new System.Windows.Forms.MenuItem();
            this.miOpenShop = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.miExit = new System.Windows.Forms.MenuItem();
            this.miGoods = new System.Windows.Forms.MenuItem();
            this.miColumnConfig = new System.Windows.Forms.MenuItem();
            this.miUploadGoods = new System.Windows.Forms.MenuItem();
            this.miNewGoods = new System.Windows.Forms.MenuItem();
            this.miEditGoods = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.miNewSpec = new System.Windows.Forms.MenuItem();
            this.miExportGoods = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // lstShops
            // 
            this.lstShops.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstShops.IntegralHeight = false;
            this.lstShops.ItemHeight = 14;
            this.lstShops.Location = new System.Drawing.Point(0, 0);
            this.lstShops.Name = "lstShops";
            this.lstShops.Size = new System.Drawing.Size(160, 566);
            this.lstShops.TabIndex = 0;
            this.lstShops.DoubleClick += new System.EventHandler(this.miOpenShop_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(160, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 566);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // tabModules
            // 
            this.tabModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabModules.Location = new System.Drawing.Point(163, 0);
            this.tabModules.Name = "tabModules";
            this.tabModules.Size = new System.Drawing.Size(729, 566);
            this.tabModules.TabIndex = 2;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.miShop,
                this.miGoods});
            // 
            // miShop
            // 
            this.miShop.Index = 0;
            this.miShop.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.miOpenShop,
                this.menuItem1,
                this.miExit});
            this.miShop.Text = "店铺(&S)";
            // 
            // miOpenShop
            // 
            this.miOpenShop.Index = 0;
            this.miOpenShop.Text = "打开店铺(&O)";
            this.miOpenShop.Click += new System.EventHandler(this.miOpenShop_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // miExit
            // 
            this.miExit.Index = 2;
            this.miExit.Text = "退出(&X)";
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            // 
            // miGoods
            // 
            this.miGoods.Index = 1;
            this.miGoods.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.miColumnConfig,
                this.miUploadGoods,
                this.menuItem2,
                this.miNewGoods,
                this.miEditGoods,
                this.miNewSpec,
                this.miExportGoods});
            this.miGoods.Text = "商品(&G)";
            // 
            // miColumnConfig
            // 
            this.miColumnConfig.Index = 0;
            this.miColumnConfig.Text = "列设置(&L)";
            this.miColumnConfig.Click += new System.EventHandler(this.miColumnConfig_Click);
            // 
            // miUploadGoods
            // 
            this.miUploadGoods.Index = 1;
            this.miUploadGoods.Text = "上传商品(&U)";
            this.miUploadGoods.Click += new System.EventHandler(this.miUploadGoods_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.Text = "-";
            // 
            // miNewGoods
            // 
            this.miNewGoods.Index = 3;
            this.miNewGoods.Text = "新增商品(&N)";
            this.miNewGoods.Click += new System.EventHandler(this.miNewGoods_Click);
            // 
            // miEditGoods
            // 
            this.miEditGoods.Index = 4;
            this.miEditGoods.Text = "编辑商品(&E)";
            this.miEditGoods.Click += new System.EventHandler(this.miEditGoods_Click);
            // 
            // miNewSpec
            // 
            this.miNewSpec.Index = 5;
            this.miNewSpec.Text = "新增规格(&P)";
            this.miNewSpec.Click += new System.EventHandler(this.miNewSpec_Click);
            // 
            // miExportGoods
            // 
            this.miExportGoods.Index = 6;
            this.miExportGoods.Text = "导出选中商品(&X)";
            this.miExportGoods.Click += new System.EventHandler(this.miExportGoods_Click);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(892, 566);
            this.Controls.Add(this.tabModules);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.lstShops);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.ResumeLayout(false);

        }
        #endregion

        #region 菜单

        /// <summary>
        /// Also handles a double-click on the shop list, as wired in InitializeComponent.
        /// </summary>
        private void miOpenShop_Click(object sender, EventArgs e)
        {
            IdNameListItem item = lstShops.SelectedItem as IdNameListItem;
            if (item == null)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("请选择要打开的店铺！");
                return;
            }
            OpenShop(item.ID);
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 商品列表的列设置，保存到dataConfig.xml
        /// </summary>
        private void miColumnConfig_Click(object sender, EventArgs e)
        {
            // Loads both the current settings and the defaults, but only the current file is
            // written back, and only when the dialog returns OK.
            dataConfig config = new dataConfig();
            config.ReadXml(SysConfig.DataConfigFile);
            dataConfig defaultConfig = new dataConfig();
            defaultConfig.ReadXml(SysConfig.DefaultDataConfigFile);
            ColumnConfigForm frm = new ColumnConfigForm(config, defaultConfig, "goods", true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.ConfigData.WriteXml(SysConfig.DataConfigFile);
            }
        }

        /// <summary>
        /// 把表格编辑中勾选的商品上传到网店
        /// </summary>
        private void miUploadGoods_Click(object sender, EventArgs e)
        {
            // Once a shop is open, OpenShop has set _goodsEditor, so the call below has an editor
            // to use.
            if (NoShop())
            {
                return;
            }
            _goodsEditor.UploadSelectedGoods();
        }

        private void miNewGoods_Click(object sender, EventArgs e)
        {
            if (NoShop())
            {
                return;
            }
            // The business layer builds a new goods dataset, and the form opens it in Add mode
            // with no navigator.
            ShopDataSet ds = BizManager.GetGoodsBiz(_shopId).CreateNewGoods("");
            new GoodsForm(_shopId, ds, EditMode.Add, null).ShowDialog(this);
        }

        /// <summary>
        /// 选出的商品逐个编辑，可以上一个、下一个
        /// </summary>
        private void miEditGoods_Click(object sender, EventArgs e)
        {
            if (NoShop())
            {
                return;
            }
            SelectGoodsForm dlg = new SelectGoodsForm(_shopId, GoodsListType.GoodsList);
            // Cancelling the dialog or selecting nothing opens no form.
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.SelectedGoods.Count > 0)
            {
                // The navigator walks the selected goods. The form starts on a fresh dataset
                // holding an imported copy of the current row.
                GoodsDataNav nav = new GoodsDataNav(dlg.SelectedGoods);
                ShopDataSet ds = new ShopDataSet();
                ds.goods.ImportRow(nav.DataNav_CurrentRow());
                new GoodsForm(_shopId, ds, EditMode.Edit, nav).ShowDialog(this);
            }
        }

        private void miNewSpec_Click(object sender, EventArgs e)
        {
            if (NoShop())
            {
                return;
            }
            ShopDataSet ds = new ShopDataSet();
            // The new specification row gets a fresh GUID and the Added sync state before the
            // dialog opens.
            ShopDataSet.specificationRow row = (ShopDataSet.specificationRow)ds.specification.NewRow();
            row.spec_guid = Guid.NewGuid().ToString();
            row.sync_state = (int)SyncStates.Added;
            ds.specification.Rows.Add(row);
            new EditSpecForm(_shopId, ds, EditMode.Add).ShowDialog(this);
        }

        /// <summary>
        /// 表格编辑中勾选的商品导出为CSV文件或复制到其它网店；第一个勾选商品的分类决定导出的类型、属性和参数列
        /// </summary>
        private void miExportGoods_Click(object sender, EventArgs e)
        {
            if (NoShop())
            {
                return;
            }
            // Not null here, because NoShop has confirmed that a shop is open.
            ShopDataSet goods = GetEditorGoods();
            ShopDataSet.goodsRow[] selected = (ShopDataSet.goodsRow[])goods.goods.Select("selected=true");
            // If nothing is ticked, or the first ticked row has no category, the export gets "".
            // Otherwise it gets that row's cat_guid.
            string catGuid = selected.Length > 0 && !selected[0].Iscat_guidNull() ? selected[0].cat_guid : "";
            new SelectExportForm(_shopId, goods, catGuid, false).ShowDialog(this);
        }

        /// <summary>
        /// 没有打开店铺时提示
        /// </summary>
        private bool NoShop()
        {
            // Zero is the initial _shopId and means no shop has been opened yet.
            if (_shopId == 0)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show("请先打开店铺！");
                return true;
            }
            return false;
        }

        #endregion
    }
}

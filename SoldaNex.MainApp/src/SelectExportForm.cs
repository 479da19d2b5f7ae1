/*
 * Lets the user send goods rows of one shop's dataset to a CSV file in one of six layouts, to an
 * XML file name, or into another configured shop's database under a chosen category. The
 * constructor looks up the goods type of the source category, unserializes its property and
 * parameter definitions, and loads member levels. These shared fields later decide which columns
 * the CSV exports get and how their cells are filled. btnOk_Click picks an export method from the
 * radio buttons, wraps it in a WaitingForm, hides this dialog and shows the waiting form modally.
 * Each export method reports progress through SetTaskProgress and sets _export_ok as its last
 * step, which WaitForm_Closed reads to either close with DialogResult.OK or show the dialog again.
 */
using System;
using System.Data;
using System.Drawing;

using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Threading;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing.Design;

using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.UI;
using SoldaNex.NetLib;
using SoldaNex.TypeLib;
using SoldaNex.FileLib;
using SoldaNex.TextLib;

using SoldaNex.Biz;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// A DotNetBar Office2007Form used as a modal dialog. It must be built with the source shop id,
    /// that shop's goods dataset, the category guid the goods belong to, and whether every goods
    /// row counts as chosen.
    /// </summary>
    public class SelectExportForm : Office2007Form
    {
        /// <summary>
        /// Radio-style check box that starts hidden (Visible is false in InitializeComponent) and
        /// sits at the same location as rbtShop.
        /// </summary>
        private CheckBoxX rbtXML;
        /// <summary>
        /// Checked by default, so the SwitchExportMethod call at the end of the constructor enables
        /// only the format list.
        /// </summary>
        private CheckBoxX rbtCSV;
        private ButtonX btnCancel;
        private ButtonX btnOk;
        /// <summary>
        /// Radio-style choice for copying the goods into another shop; it enables cmbShops and
        /// cmbCats.
        /// </summary>
        private CheckBoxX rbtShop;
        /// <summary>
        /// Each item's Name is a shop id as text and its Text is the shop name; the source shop is
        /// never listed.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbShops;
        /// <summary>
        /// The first item has an empty Name and acts as a placeholder; btnOk_Click refuses a shop
        /// export while it is selected.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCats;
        /// <summary>
        /// One save dialog shared by the CSV and XML branches; its filter and default file name are
        /// set again on every click.
        /// </summary>
        private SaveFileDialog sfg;
        /// <summary>
        /// Each item's Name is the format key that btnOk_Click switches on and that starts the
        /// default CSV file name.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbFormat;

        /// <summary>
        /// Id of the shop the goods come from; used for its data manager and for its upload and web
        /// server directories.
        /// </summary>
        private int _shopId = 0;

        /// <summary>
        /// Data manager for the source shop, assigned in the constructor before any table lookup
        /// runs.
        /// </summary>
        private ShopDataManager SDM = null;
        //ds
        private ShopDataSet _dsGoods = null;
        /// <summary>
        /// When true, every goods row is exported whatever its selected column holds; when false,
        /// only rows with selected set are exported.
        /// </summary>
        private bool _allRecordSelected = false;

        /// <summary>
        /// Number of goods rows that would be exported, computed by InitGoods; it only appears in
        /// the default XML file name.
        /// </summary>
        private int _exportCount = 0;

        //导出分类 
        private string _cat_guid = "";
        /// <summary>
        /// Type guid of the source category; it stays empty when the category row is missing or its
        /// type_guid is null.
        /// </summary>
        private string _cat_type_guid = "";
        /// <summary>
        /// Name of that goods type; the 4.8 layout uses it as a header suffix and as the goods_type
        /// cell value.
        /// </summary>
        private string _cat_type_name = "";

        /// <summary>
        /// Member levels in the Added, Current or Modified sync states. The 4.8 layout creates one
        /// column per level name and finds level prices by that name.
        /// </summary>
        private ShopDataSet _dsMember = null;

        //属性及参数
        private KeyArrayList _propDefine = null;
        /// <summary>
        /// Parameter definitions as a two-level map from group to item. It is null when the type is
        /// not found, unserializing throws, or the result is not a KeyArrayList.
        /// </summary>
        private KeyArrayList _paramsDefine = null;

        //导出
        private string _export_csv_filename = "";

        /// <summary>
        /// Target shop id for a shop export; 0 means no shop is chosen, and btnOk_Click rejects it.
        /// </summary>
        private int _importShopId = 0;
        /// <summary>
        /// Target category guid, read from cmbCats when OK is pressed; ExportToShop assigns it to
        /// every copied goods row.
        /// </summary>
        private string _import_cat_guid = "";

        /// <summary>
        /// Null outside an export run, so SetTaskProgress silently ignores progress reported
        /// without a waiting form.
        /// </summary>
        private WaitingForm _waitForm;
        /// <summary>
        /// Cleared at the start of btnOk_Click and set true only as the final step of an export
        /// method. If a method stops early, WaitForm_Closed sees false and shows the dialog again
        /// instead of closing it.
        /// </summary>
        private bool _export_ok = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. Controls must exist before the Init methods fill them, SDM must be
        /// set before the category lookup, and SwitchExportMethod runs last so the enabled states
        /// match the default radio choice.
        /// </summary>
        public SelectExportForm(int shopId, ShopDataSet dsGoods, string cat_guid, bool allRecordSelected)
        {
            this._shopId = shopId;
            this._dsGoods = dsGoods;
            this._cat_guid = cat_guid;
            _allRecordSelected = allRecordSelected;

            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Every later read of source data in this dialog goes through this manager, except
            // where DataManager.SDM(_shopId) is called again inline.
            this.SDM = DataManager.SDM(shopId);

            // The category row is found by guid placed straight into the filter text. If no row
            // matches, the type fields stay empty and both definition maps stay null.
            ShopDataSet ds = SDM.DataProvider.GetTable(
                "goods_cat",
                "cat_guid='" + cat_guid + "'");

            if (ds.goods_cat.Count > 0)
            {
                // A null type_guid becomes an empty string, which is then used as the goods_type
                // filter value.
                _cat_type_guid = ds.goods_cat[0].Istype_guidNull() ? "" : ds.goods_cat[0].type_guid;

                ShopDataSet dst = SDM.DataProvider.GetTable(
                    "goods_type",
                    "type_guid='" + _cat_type_guid + "'");
                if (dst.goods_type.Count > 0)
                {
                    _cat_type_name = dst.goods_type[0].IsnameNull() ? "" : dst.goods_type[0].name;
                    //
                    try
                    {
                        // The props column holds serialized text; its UTF-8 bytes are unserialized
                        // and cast with as, so a result of another type gives null. A failure is
                        // logged and leaves _propDefine null, so the 4.8 export then adds no
                        // property columns.
                        _propDefine = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(dst.goods_type[0].props), Encoding.UTF8) as KeyArrayList;

                    }
                    catch (Exception ex)
                    {
                        App.LogException(ex);
                    }
                    try
                    {
                        // This uses its own try block, so bad props text does not stop the
                        // parameters from loading, and the reverse is also true.
                        _paramsDefine = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(dst.goods_type[0]._params), Encoding.UTF8) as KeyArrayList;

                    }
                    catch (Exception ex)
                    {
                        App.LogException(ex);

                    }
                }
            }

            // An empty filter loads every member level whose sync state is one of the three
            // listed.
            this._dsMember = SDM.DataProvider.GetTable("member_lv", "", new SyncStates[] { SyncStates.Added, SyncStates.Current, SyncStates.Modified });

            // InitShops must run after InitializeComponent, because selecting its first item fires
            // cmbShops_SelectedIndexChanged, which fills cmbCats.
            InitExportFormat();
            InitGoods();
            InitShops();
            SwitchExportMethod();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the component container is released only on an explicit
            // Dispose, then the base form cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbShops = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.rbtXML = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtCSV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtShop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.cmbCats = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.sfg = new System.Windows.Forms.SaveFileDialog();
            this.cmbFormat = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // cmbShops
            // 
            this.cmbShops.DisplayMember = "Text";
            this.cmbShops.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbShops.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShops.ItemHeight = 15;
            this.cmbShops.Location = new System.Drawing.Point(64, 128);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Size = new System.Drawing.Size(128, 21);
            this.cmbShops.TabIndex = 105;
            // 
            // rbtXML
            // 
            this.rbtXML.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtXML.Location = new System.Drawing.Point(40, 96);
            this.rbtXML.Name = "rbtXML";
            this.rbtXML.Size = new System.Drawing.Size(120, 23);
            this.rbtXML.TabIndex = 103;
            this.rbtXML.Text = "导出到XML文件";
            this.rbtXML.Visible = false;
            this.rbtXML.CheckedChanged += new System.EventHandler(this.rbtXML_CheckedChanged);
            // 
            // rbtCSV
            // 
            this.rbtCSV.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtCSV.Checked = true;
            this.rbtCSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtCSV.CheckValue = "Y";
            this.rbtCSV.Location = new System.Drawing.Point(40, 24);
            this.rbtCSV.Name = "rbtCSV";
            this.rbtCSV.Size = new System.Drawing.Size(120, 23);
            this.rbtCSV.TabIndex = 102;
            this.rbtCSV.Text = "导出到CSV文件";
            this.rbtCSV.CheckedChanged += new System.EventHandler(this.rbtCSV_CheckedChanged);
            // 
            // rbtShop
            // 
            this.rbtShop.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtShop.Location = new System.Drawing.Point(40, 96);
            this.rbtShop.Name = "rbtShop";
            this.rbtShop.Size = new System.Drawing.Size(120, 23);
            this.rbtShop.TabIndex = 106;
            this.rbtShop.Text = "导出到其它网店";
            this.rbtShop.CheckedChanged += new System.EventHandler(this.rbtShop_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.btnCancel.Location = new System.Drawing.Point(233, 77);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 108;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Blue;
            this.btnOk.Location = new System.Drawing.Point(233, 29);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 107;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cmbCats
            // 
            this.cmbCats.DisplayMember = "Text";
            this.cmbCats.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCats.ItemHeight = 15;
            this.cmbCats.Location = new System.Drawing.Point(64, 160);
            this.cmbCats.Name = "cmbCats";
            this.cmbCats.Size = new System.Drawing.Size(128, 21);
            this.cmbCats.TabIndex = 109;
            // 
            // cmbFormat
            // 
            this.cmbFormat.DisplayMember = "Text";
            this.cmbFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.ItemHeight = 15;
            this.cmbFormat.Location = new System.Drawing.Point(64, 56);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(128, 21);
            this.cmbFormat.TabIndex = 110;
            // 
            // SelectExportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(354, 200);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.cmbCats);
            this.Controls.Add(this.rbtShop);
            this.Controls.Add(this.cmbShops);
            this.Controls.Add(this.rbtXML);
            this.Controls.Add(this.rbtCSV);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectExportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择导出目标";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fills the format list with six items whose Name is the key used by btnOk_Click and whose
        /// Text is shown to the user.
        /// </summary>
        private void InitExportFormat()
        {
            cmbFormat.Items.Clear();

            ComboBoxItem item;

            item = new ComboBoxItem("EX_48", "BeldeVan 4.8");
            cmbFormat.Items.Add(item);

            item = new ComboBoxItem("EX_472", "BeldeVan 4.7.2");
            cmbFormat.Items.Add(item);

            item = new ComboBoxItem("Taobao", "淘宝助理CSV");
            cmbFormat.Items.Add(item);
            item = new ComboBoxItem("Paipai", "拍拍助理CSV");
            cmbFormat.Items.Add(item);
            item = new ComboBoxItem("Ebaycn", "易趣助理CSV");
            cmbFormat.Items.Add(item);
            item = new ComboBoxItem("Youa", "有啊助理CSV");
            cmbFormat.Items.Add(item);
            // Selecting index 0 makes the "EX_48" layout the default and guarantees SelectedItem
            // is non-null for the cast in btnOk_Click.
            cmbFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// Counts the goods rows to export under the same rule the export methods use. For example,
        /// with 10 rows of which 3 are selected, the count is 3, or 10 when _allRecordSelected is
        /// true.
        /// </summary>
        private void InitGoods()
        {
            this._exportCount = 0;
            //

            foreach (ShopDataSet.goodsRow row in _dsGoods.goods)
            {
                if (this._allRecordSelected || row.selected)
                {
                    this._exportCount += 1;
                }
            }
        }

        /// <summary>
        /// Lists every configured shop except the source shop as a possible import target.
        /// </summary>
        private void InitShops()
        {
            AssisDB ds = DataManager.ADM.DataProvider.GetAllShopConfig();

            foreach (AssisDB.ShopRow row in ds.Shop)
            {
                if (row.ShopID != _shopId)
                {
                    ComboBoxItem item = new ComboBoxItem(
                        row.ShopID.ToString(),
                        row.ShopName);

                    this.cmbShops.Items.Add(item);
                }
            }

            // The handler is attached before SelectedIndex is set, so selecting the first shop
            // runs it, sets _importShopId and loads that shop's categories. With no other shop, it
            // never runs, _importShopId stays 0 and cmbCats stays empty.
            cmbShops.SelectedIndexChanged += new EventHandler(cmbShops_SelectedIndexChanged);

            if (cmbShops.Items.Count > 0)
            {
                cmbShops.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Rebuilds the category list for the current _importShopId: the placeholder first, then
        /// the category tree, with the placeholder selected so the user has to pick a category.
        /// </summary>
        private void InitCat()
        {
            cmbCats.Items.Clear();

            ComboBoxItem item = new ComboBoxItem(
                    "",
                    "选择导入分类");
            cmbCats.Items.Add(item);

            // An empty filter loads every goods_cat row of the target shop; FillCatList then picks
            // roots and children from this one table.
            ShopDataSet ds = DataManager.SDM(_importShopId).DataProvider.GetTable("goods_cat", "");

            FillCatList(ds, cmbCats, "", 1);

            cmbCats.SelectedIndex = 0;
        }

        /// <summary>
        /// Walks the category tree depth-first, adding each category right before its children and
        /// giving it a prefix for its depth. For example, root A with child B and root C gives A at
        /// level 1, B at level 2, then C at level 1. Item names are cat guids.
        /// </summary>
        public void FillCatList(ShopDataSet dsCat, DevComponents.DotNetBar.Controls.ComboBoxEx cmb, string catguid, int level)
        {
            // Children are matched by parent_guid. At the top level, catguid is empty, so roots
            // are rows whose parent_guid is null or empty.
            string filterExp = "parent_guid='" + catguid.ToString() + "'";
            if (catguid == "")
            {
                filterExp = "parent_guid is null or parent_guid='" + catguid.ToString() + "'";
            }

            foreach (DataRow r in dsCat.goods_cat.Select(filterExp))
            {
                ShopDataSet.goods_catRow er = (ShopDataSet.goods_catRow)r;

                DevComponents.DotNetBar.ComboBoxItem item = new DevComponents.DotNetBar.ComboBoxItem(
                       er.cat_guid,
                       FormHelper.GetLevelPrefix(level) + (er.Iscat_nameNull() ? "" : er.cat_name));
                cmb.Items.Add(item);

                // Recursion passes the child's own guid as the parent and one deeper level, so the
                // whole subtree follows its parent in the list.
                FillCatList(dsCat, cmb, er.cat_guid, level + 1);
            }

        }

        /// <summary>
        /// Builds one TBData item per product of each exported goods row, then writes the items
        /// with CSVHelper.Youa2CSV using the rule file from SysConfig.YouaCsvRuleFile and GB2312
        /// encoding. The first local image of a goods row is copied into an images folder beside
        /// the CSV under a numeric name.
        /// </summary>
        private void ExportYouaCSV()
        {
            #region Youa

            Random rGenerator = new Random();
            // A random value below 100000 is added to the time-based number, so files from exports
            // in the same second get different names.
            int tz = rGenerator.Next(100000);

            DateTime dt = DateTime.Now;

            // 让先后生成的各文件的文件名足以区分它们
            int imgIndex = tz + ConvertHelper.ParseInt(dt.ToString("Hmmss"),0);
            // The time of day formatted as "Hmmss" is parsed with 0 as its fallback. At 9:05:07 it
            // gives 90507; with a random value of 1234, imgIndex is 91741, so the first copied
            // image is named 91742 plus its extension, the next 91743, and so on.
            int imgCount = 1;

            // The images folder sits next to the chosen CSV file and is created if it is missing.
            string imageDir = Path.Combine(Path.GetDirectoryName(_export_csv_filename), "images");
            FileHelper.EnsurePath(imageDir);

            // 取出在线商城上传目录
            string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

            // In-memory item table that the CSV writer serializes; it is filled in full before any
            // output is written.
            TBData ddmb = new TBData();

            // 内存导出到Youa模板数据集
            foreach (ShopDataSet.goodsRow rowgoods in _dsGoods.goods.Rows)
            {
                // 如果没有选中，跳过
                if (!this._allRecordSelected && !rowgoods.selected)
                {
                    // Unselected goods rows are skipped unless every record counts as selected.
                    continue;
                }

                //找到第一个本地图片
                ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(rowgoods.goods_guid);
                // Stays empty when the goods has no local image. File.Exists of an empty path is
                // false, so its items then get an empty image.
                string imgSource = "";

                if (dsImgs.gimages.Count > 0)
                {
                    foreach (ShopDataSet.gimagesRow imgRow in dsImgs.gimages)
                    {
                        // Only images whose is_remote is explicitly false count as local; rows
                        // with a null flag are skipped like remote ones.
                        if (!imgRow.Isis_remoteNull() && !imgRow.is_remote)
                        {
                            // local image as pictures in csv
                            imgSource = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                            break;
                        }
                    }
                }

                // If the file is missing, the uncopied upload path stays in imgSource and goes
                // into the CSV as it is.
                if (File.Exists(imgSource))
                {
                    string target = Path.Combine(
                        imageDir,
                        (imgIndex + imgCount++).ToString() + Path.GetExtension(imgSource));

                    // Overwrites any file already at the target name.
                    File.Copy(imgSource, target, true);

                    // Later items of this goods point at the absolute path of the copy inside the
                    // images folder.
                    imgSource = target;
                }

                // Fetches this goods row's products in the Added, Modified or Current sync states.
                // A goods with no products adds no item at all.
                ShopDataSet dsChd = DataManager.SDM(_shopId).DataProvider.GetTable(
                    "products",
                    "goods_guid='" + rowgoods.goods_guid + "'",
                    new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                foreach (ShopDataSet.productsRow rowchd in dsChd.products)
                {
                    // Every product gets its own item, and all of them share the goods' name,
                    // description and image.
                    TBData.ItemsRow row = ddmb.Items.NewItemsRow();

                    row.ItemBigImg = imgSource;

                    row.ItemName = rowgoods.IsnameNull() ? "" : rowgoods.name;
                    if (!rowchd.Ispdt_descNull())
                    {
                        // The product description is appended with no separator, so "Shirt" plus
                        // "Red L" gives "ShirtRed L".
                        row.ItemName += rowchd.pdt_desc;
                    }
                    row.ItemPrice = rowchd.IspriceNull() ? 0m : rowchd.price;
                    row.ItemDesc = rowgoods.IsintroNull() ? "" : rowgoods.intro;
                    // A null store becomes a quantity of 0.
                    row.ItemQuantity = (decimal)(rowchd.IsstoreNull() ? 0 : rowchd.store);
                    ddmb.Items.AddItemsRow(row);
                }
            }

            // Building the items counts as the first 20 percent; CSVStep maps the writer's
            // progress onto the remaining 80.
            SetTaskProgress(20);

            CSVConfig csv_conf = new CSVConfig();
            csv_conf.ReadXml(SysConfig.YouaCsvRuleFile);


            // FileMode.Create replaces any existing file at the chosen path.
            using (FileStream fs = new FileStream(_export_csv_filename, FileMode.Create))
            {
                CSVHelper.Youa2CSV(
                    fs,
                    csv_conf,
                    ddmb,
                    Encoding.GetEncoding("GB2312"),
                    new CSVTranStepHandler(CSVStep)
                    );

                // Set inside the using block, right after the writer returns without throwing.
                _export_ok = true;
            }
            #endregion
        }


        /// <summary>
        /// Same item building as ExportYouaCSV, but no image is copied: each item carries the
        /// absolute upload path of the first local image and an image count of 0 or 1. Output goes
        /// through CSVHelper.Ebcn2CSV with the rule file from SysConfig.EbaycnCsvRuleFile and
        /// GB2312 encoding.
        /// </summary>
        private void ExportEbaycnCSV()
        {
            #region Ebaycn

            // 取出在线商城上传目录
            string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

            TBData ddmb = new TBData();

            // 内存导出到Ebaycn模板数据集
            foreach (ShopDataSet.goodsRow rowgoods in _dsGoods.goods.Rows)
            {
                // 如果没有选中，跳过
                if (!this._allRecordSelected && !rowgoods.selected)
                {
                    continue;
                }

                //找到第一个本地图片
                ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(rowgoods.goods_guid);
                string imgSource = "";

                if (dsImgs.gimages.Count > 0)
                {
                    foreach (ShopDataSet.gimagesRow imgRow in dsImgs.gimages)
                    {
                        if (!imgRow.Isis_remoteNull() && !imgRow.is_remote)
                        {
                            // local image as pictures in csv
                            imgSource = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                            break;
                        }
                    }
                }

                ShopDataSet dsChd = this.SDM.DataProvider.GetTable(
                    "products",
                    "goods_guid='" + rowgoods.goods_guid + "'",
                    new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                foreach (ShopDataSet.productsRow rowchd in dsChd.products)
                {
                    TBData.ItemsRow row = ddmb.Items.NewItemsRow();

                    // The count stays 0 and ItemBigImg is left unset when the goods has no local
                    // image.
                    row.ItemBigImgCount = 0;

                    if (imgSource != "")
                    {
                        row.ItemBigImgCount = 1;
                        row.ItemBigImg = imgSource;
                    }

                    row.ItemName = rowgoods.IsnameNull() ? "" : rowgoods.name;
                    if (!rowchd.Ispdt_descNull())
                    {
                        row.ItemName += rowchd.pdt_desc;
                    }

                    row.ItemPrice = rowchd.IspriceNull() ? 0m : rowchd.price;
                    row.ItemDesc = rowgoods.IsintroNull() ? "" : rowgoods.intro;
                    row.ItemQuantity = (decimal)(rowchd.IsstoreNull() ? 0 : rowchd.store);
                    ddmb.Items.AddItemsRow(row);
                }
            }

            SetTaskProgress(20);

            CSVConfig csv_conf = new CSVConfig();
            csv_conf.ReadXml(SysConfig.EbaycnCsvRuleFile);


            using (FileStream fs = new FileStream(_export_csv_filename, FileMode.Create))
            {
                CSVHelper.Ebcn2CSV(
                    fs,
                    csv_conf,
                    ddmb,
                    Encoding.GetEncoding("GB2312"),
                    new CSVTranStepHandler(CSVStep)
                    );

                _export_ok = true;
            }
            #endregion
        }

        /// <summary>
        /// Same item building as ExportYouaCSV without copying images: ItemBigImg holds the
        /// absolute upload path of the first local image, or an empty string. Output goes through
        /// CSVHelper.Paipai2CSV with GB2312 encoding.
        /// </summary>
        private void ExportPaipaiCSV()
        {
            #region Paipai
            // 取出在线商城上传目录
            string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

            TBData ddmb = new TBData();

            // 内存导出到Paipai模板数据集
            foreach (ShopDataSet.goodsRow rowgoods in _dsGoods.goods.Rows)
            {
                // 如果没有选中，跳过
                if (!this._allRecordSelected && !rowgoods.selected)
                {
                    continue;
                }

                //找到第一个本地图片
                ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(rowgoods.goods_guid);
                string imgSource = "";

                if (dsImgs.gimages.Count > 0)
                {
                    foreach (ShopDataSet.gimagesRow imgRow in dsImgs.gimages)
                    {
                        if (!imgRow.Isis_remoteNull() && !imgRow.is_remote)
                        {
                            // local image as pictures in csv
                            imgSource = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                            break;
                        }
                    }
                }

                ShopDataSet dsChd = this.SDM.DataProvider.GetTable(
                    "products",
                    "goods_guid='" + rowgoods.goods_guid + "'",
                    new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                foreach (ShopDataSet.productsRow rowchd in dsChd.products)
                {
                    TBData.ItemsRow row = ddmb.Items.NewItemsRow();

                    row.ItemBigImg = imgSource;

                    row.ItemName = rowgoods.IsnameNull() ? "" : rowgoods.name;
                    if (!rowchd.Ispdt_descNull())
                    {
                        row.ItemName += rowchd.pdt_desc;
                    }
                    row.ItemPrice = rowchd.IspriceNull() ? 0m : rowchd.price;
                    row.ItemDesc = rowgoods.IsintroNull() ? "" : rowgoods.intro;
                    row.ItemQuantity = (decimal)(rowchd.IsstoreNull() ? 0 : rowchd.store);
                    ddmb.Items.AddItemsRow(row);
                }
            }

            SetTaskProgress(20);

            CSVConfig csv_conf = new CSVConfig();
            csv_conf.ReadXml(SysConfig.PaipaiCsvRuleFile);


            using (FileStream fs = new FileStream(_export_csv_filename, FileMode.Create))
            {
                CSVHelper.Paipai2CSV(
                    fs,
                    csv_conf,
                    ddmb,
                    Encoding.GetEncoding("GB2312"),
                    new CSVTranStepHandler(CSVStep)
                    );

                _export_ok = true;
            }
            #endregion
        }

        /// <summary>
        /// Like ExportYouaCSV, but the first local image is copied into the images folder under its
        /// original file name. The CSV then refers to it by a relative "images/" path, and the
        /// output is written with Encoding.Unicode instead of GB2312.
        /// </summary>
        private void ExportTaobaoCSV()
        {
            #region Taobao

            // 取出在线商城上传目录
            string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

            //不定义淘宝文件路径,保护与CSV文件保存在同一指定路径
            string imageDir = Path.Combine(Path.GetDirectoryName(_export_csv_filename), "images");
            //
            FileHelper.EnsurePath(imageDir);

            TBData ddmb = new TBData();

            // 内存导出到模板数据集
            foreach (ShopDataSet.goodsRow rowgoods in _dsGoods.goods.Rows)
            {
                // 如果没有选中，跳过
                if (!this._allRecordSelected && !rowgoods.selected)
                {
                    continue;
                }

                //找到第一个本地图片
                ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(rowgoods.goods_guid);

                string imgSource = "";
                if (dsImgs.gimages.Count > 0)
                {
                    foreach (ShopDataSet.gimagesRow imgRow in dsImgs.gimages)
                    {
                        if (!imgRow.Isis_remoteNull() && !imgRow.is_remote)
                        {
                            // local image as pictures in csv
                            imgSource = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                            break;
                        }


                    }
                }

                if (File.Exists(imgSource))
                {
                    // The copy keeps its original file name, so images from different goods that
                    // share a file name land on the same target, and the later copy replaces the
                    // earlier one.
                    string target = Path.Combine(imageDir, Path.GetFileName(imgSource));
                    File.Copy(imgSource, target, true);
                    // A forward-slash path relative to the CSV's folder replaces the absolute
                    // path. When no copy was made, imgSource keeps the absolute upload path or
                    // stays empty.
                    imgSource = "images/" + Path.GetFileName(target);
                }

                ShopDataSet dsChd = DataManager.SDM(_shopId).DataProvider.GetTable(
                    "products",
                    "goods_guid='" + rowgoods.goods_guid + "'",
                    new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                foreach (ShopDataSet.productsRow rowchd in dsChd.products)
                {
                    TBData.ItemsRow row = ddmb.Items.NewItemsRow();

                    row.ItemBigImg = imgSource;

                    row.ItemName = rowgoods.IsnameNull() ? "" : rowgoods.name;
                    if (!rowchd.Ispdt_descNull())
                    {
                        row.ItemName += rowchd.pdt_desc;
                    }
                    row.ItemPrice = rowchd.IspriceNull() ? 0m : rowchd.price;
                    row.ItemDesc = rowgoods.IsintroNull() ? "" : rowgoods.intro;
                    row.ItemQuantity = (decimal)(rowchd.IsstoreNull() ? 0 : rowchd.store);
                    ddmb.Items.AddItemsRow(row);
                }
            }

            SetTaskProgress(20);

            CSVConfig csv_conf = new CSVConfig();

            csv_conf.ReadXml(SysConfig.TaobaoCsvRuleFile);

            using (FileStream fs = new FileStream(_export_csv_filename, FileMode.Create))
            {
                // Encoding.Unicode is UTF-16 little-endian, unlike the GB2312 used by the other
                // CSV writers.
                CSVHelper.Taobao2CSV(
                    fs,
                    csv_conf,
                    ddmb,
                    Encoding.Unicode,
                    new CSVTranStepHandler(CSVStep)
                    );

                _export_ok = true;
            }
            #endregion
        }

        /// <summary>
        /// Progress callback from the CSV writers; it maps record progress onto 20 to 100 with
        /// integer arithmetic. For example, record 5 of 20 gives 20 + 400/20 = 40. A record count
        /// of 0 sends no update, which avoids a division by zero.
        /// </summary>
        void CSVStep(CSVTranStepEventArgs arg)
        {
            if (arg.RecordCount > 0)
            {
                this.SetTaskProgress(20 + 80 * arg.RecordIndex / arg.RecordCount);
            }
        }

        /// <summary>
        /// Returns the text after the first colon of a "Domain:Name" header, up to any second
        /// colon. For example, "A:Gold" gives "Gold", "A:b:c" gives "b", and a header with no colon
        /// gives "".
        /// </summary>
        private string GetHeaderPart2(string header)
        {
            string[] ss = header.Split(':');
            if (ss.Length > 1)
            {
                return ss[1];
            }
            return "";
        }

        /// <summary>
        /// Writes the 4.8 layout in two phases. First it turns every domain and column of the CSV
        /// rule file into one or more named headers, each mapped to a CsvColumnMap. Then it adds
        /// one table row per exported goods, plus one per product when the goods has spec keys.
        /// Finally it writes a quoted header line and the table body in GB2312.
        /// </summary>
        private void ExportToCSV_48()
        {
            // 取出在线商城上传目录
            string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

            //不定义淘宝文件路径,保护与CSV文件保存在同一指定路径
            string imageDir = Path.Combine(Path.GetDirectoryName(_export_csv_filename), "images");
            //
            if (!Directory.Exists(imageDir))
            {
                // The images folder beside the CSV receives copies of local goods images when an
                // image_file column is filled.
                Directory.CreateDirectory(imageDir);
            }

            CSVRule csv_rule = new CSVRule();
            csv_rule.ReadXml(SysConfig.BeldeVanCsvRuleFile);

            //写逗号分割字串
            #region 写逗号分割字串
            using (StreamWriter sw = new StreamWriter(_export_csv_filename, false, Encoding.GetEncoding("GB2312")))
            {
                // Header name to column map, used to skip duplicate headers; columns keeps the
                // headers in their first-seen order.
                KeyArrayList columnMaps = new KeyArrayList();
                ArrayList columns = new ArrayList();

                //
                int columnIndex = 1;
                // The total column count only scales the header-building progress.
                int allColumnCount = 0;
                foreach (CSVRule.DomainRow rowDomain in csv_rule.Domain)
                {
                    allColumnCount += rowDomain.GetColumnRows().Length;
                }


                foreach (CSVRule.DomainRow rowDomain in csv_rule.Domain)
                {
                    foreach (CSVRule.ColumnRow rowCol in rowDomain.GetColumnRows())
                    {
                        // Null rule attributes become empty strings, so the branches below can
                        // test them against "".
                        CsvColumnMap map = new CsvColumnMap(
                            rowDomain.Sign,
                            rowCol.IsSignNull() ? "" : rowCol.Sign,
                            rowDomain.Name,
                            rowCol.IsKeyFieldNull() ? "" : rowCol.KeyField,
                            rowCol.IsMapKeyFieldNull() ? "" : rowCol.MapKeyField,
                            rowCol.IsValueFieldNull() ? "" : rowCol.ValueField,
                            rowCol.IsEmptyValueNull() ? "" : rowCol.EmptyValue,
                            rowCol.IsFormatNull() ? "" : rowCol.Format,
                            rowCol.IsSpecialProcessNull() ? "" : rowCol.SpecialProcess
                            );

                        // 主键型字段
                        string colName = "";

                        // Header naming depends on the column rule. A column sign gives
                        // "Domain:Sign". A goods_type name key gives the domain plus the
                        // category's type name. Member level names give one column per level.
                        // "props" and "params" give one column per property or parameter. Other
                        // columns give no header.
                        if (map.ColumnSign != "")
                        {
                            colName = map.ColumnDomain + ":" + map.ColumnSign;
                        }
                        else if (map.KeyField != "")
                        {
                            if (map.KeyFieldTable == "goods_type")
                            {
                                if (map.KeyField == "name")
                                {
                                    colName = map.ColumnDomain + ":" + this._cat_type_name;
                                }
                            }
                            else if (map.KeyFieldTable == "member_lv")
                            {
                                // For a member_lv name key, each level becomes its own column. For
                                // example, with domain "G" and levels "Gold" and "Silver", the
                                // headers are "G:Gold" and "G:Silver", all mapped to the same
                                // CsvColumnMap.
                                foreach (ShopDataSet.member_lvRow rv in this._dsMember.member_lv)
                                {
                                    if (map.KeyField == "name")
                                    {
                                        colName = map.ColumnDomain + ":" + rv.name;
                                        // When a header name repeats, the first map keeps it and
                                        // later ones are ignored.
                                        if (colName != "" && !columnMaps.ContainsKey(colName))
                                        {
                                            columns.Add(colName);
                                            columnMaps.Add(colName, map);
                                        }
                                    }
                                }

                            }
                        }
                        else if (map.SpecialProcess != "")
                        {
                            if (map.SpecialProcess == "props")
                            {
                                if (this._propDefine != null)
                                {
                                    foreach (object obj in this._propDefine.GetKeys())
                                    {
                                        // Each property definition is a KeyArrayList whose "name"
                                        // entry becomes the header suffix.
                                        KeyArrayList props = (KeyArrayList)this._propDefine[obj];

                                        colName = map.ColumnDomain + ":" + props["name"].ToString();
                                        if (colName != "" && !columnMaps.ContainsKey(colName))
                                        {
                                            columns.Add(colName);
                                            columnMaps.Add(colName, map);
                                        }

                                    }
                                }
                            }
                            else if (map.SpecialProcess == "params")
                            {
                                if (this._paramsDefine != null)
                                {
                                    foreach (string col1 in this._paramsDefine.GetKeys())
                                    {
                                        KeyArrayList pms = (KeyArrayList)this._paramsDefine[col1];
                                        foreach (string col2 in pms.GetKeys())
                                        {
                                            // Parameter headers join the group and item with "->",
                                            // for example "P:Size->Width"; the props and params
                                            // branches later split them back apart through
                                            // GetHeaderPart2.
                                            colName = map.ColumnDomain + ":" + col1 + "->" + col2;
                                            if (colName != "" && !columnMaps.ContainsKey(colName))
                                            {
                                                columns.Add(colName);
                                                columnMaps.Add(colName, map);
                                            }

                                        }
                                    }
                                }
                            }
                        }


                        // Adds the header of the single-name cases. After a multi-column branch,
                        // colName holds its last generated name, which is already mapped, so
                        // nothing is added twice.
                        if (colName != "" && !columnMaps.ContainsKey(colName))
                        {
                            columns.Add(colName);
                            columnMaps.Add(colName, map);
                        }
                    }

                    // Advances progress once per domain.
                    this.SetTaskProgress((int)((20.0 * columnIndex++) / allColumnCount));
                } // foreach domain

                // Every column is a nullable string, so a cell no branch fills stays DBNull and is
                // then handled by DataTable2CSV.
                DataTable dtbl = new DataTable();

                foreach (string s in columns)
                {
                    DataColumn col = dtbl.Columns.Add();
                    col.DataType = typeof(string);
                    col.AllowDBNull = true;
                    col.ColumnName = s;
                }

                //定义变量 
                int recIndex = 1;
                // Counts rows whose selected column is true; it is the denominator of the
                // data-line progress.
                int totalDataRecord = _dsGoods.goods.Select("selected=true").Length;

                foreach (ShopDataSet.goodsRow brow in _dsGoods.goods)
                {
                    // 如果没有选中，跳过
                    if (!this._allRecordSelected && !brow.selected)
                    {
                        continue;
                    }

                    //先合并符合的商品和其它产品一起
                    ArrayList recs = new ArrayList();

                    //默认增加本行
                    recs.Add(null);
                    //取出商品相关的产品
                    KeyArrayList spec_keys = null;
                    // The goods' own pdt_desc holds serialized spec keys. Product rows are added
                    // only when it unserializes to a non-empty KeyArrayList; if it throws, the
                    // error is logged and the goods gets only its own line.
                    if (!brow.Ispdt_descNull() && brow.pdt_desc != "")
                    {
                        try
                        {
                            spec_keys = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(brow.pdt_desc), Encoding.UTF8) as KeyArrayList;
                        }
                        catch (Exception ex)
                        {
                            App.LogException(ex);
                        }
                    }

                    #region 判断是否有规格属性，如果有，扩充数据行
                    // For example, a goods with spec keys and 3 products yields 4 lines: the goods
                    // line, stored as a null entry, followed by one line per product.
                    if (spec_keys != null && spec_keys.Count > 0)
                    {
                        //
                        ShopDataSet dsChd = this.SDM.DataProvider.GetTable(
                            "products",
                            "goods_guid='" + brow.goods_guid + "'",
                            new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                        //把所有记录加到列表
                        foreach (ShopDataSet.productsRow drow in dsChd.products)
                        {
                            recs.Add(drow);
                        }

                    }
                    #endregion

                    #region 输出内容行

                    // The null first entry becomes a null prow, which every branch below treats as
                    // "this is the goods line".
                    foreach (ShopDataSet.productsRow prow in recs)
                    {
                        DataRow row = dtbl.NewRow();

                        foreach (string colName in columns)
                        {
                            #region 输出每个格子
                            CsvColumnMap map = (CsvColumnMap)columnMaps[colName];

                            // The rule's table name decides where a cell's value comes from:
                            // goods, products, goods_type or goods_lv_price; other table names
                            // leave the cell empty.
                            if (map.TableName == "goods")
                            {
                                #region goods 表部分
                                if (map.ValueField != "")
                                {
                                    if (prow == null)
                                    {
                                        // On the goods line, the named goods column is copied as
                                        // text, with null turned into "".
                                        row[colName] = brow.IsNull(map.ValueField) ? "" : brow[map.ValueField].ToString();

                                        //处理图片
                                        if (map.ValueField == "image_file")
                                        {
                                            // image_file is replaced by the list of all the goods'
                                            // image sources, for example "@x/1.jpg#@x/2.jpg", or
                                            // "@N#" when there is none. Local files that exist are
                                            // copied into the images folder under the same
                                            // relative path, with subfolders created as needed.
                                            ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(brow.goods_guid);
                                            if (dsImgs.gimages.Count > 0)
                                            {
                                                ArrayList imgs = new ArrayList();
                                                foreach (ShopDataSet.gimagesRow imgRow in dsImgs.gimages)
                                                {
                                                    imgs.Add(imgRow.source);
                                                    // Remote images are listed in the cell but not
                                                    // copied.
                                                    if (!imgRow.Isis_remoteNull() && !imgRow.is_remote)
                                                    {
                                                        string source = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                                                        if (File.Exists(source))
                                                        {
                                                            string target = Path.Combine(imageDir, imgRow.source);
                                                            FileHelper.EnsurePath(Path.GetDirectoryName(target));
                                                            File.Copy(source, target, true);
                                                        }
                                                    }
                                                }
                                                row[colName] = "@" + string.Join("#@", (string[])imgs.ToArray(typeof(string)));
                                            }
                                            else
                                            {
                                                row[colName] = "@N#";
                                            }
                                        }

                                        //处理规格
                                        if (map.ValueField == "spec")
                                        {
                                            KeyArrayList specs = null;
                                            try
                                            {
                                                // The spec cell holds the goods' serialized spec at
                                                // this point. Its values, with keys dropped, are
                                                // re-serialized as a plain string array. If either
                                                // step throws, the error is logged and the cell
                                                // keeps what it held before.
                                                specs = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(row[colName].ToString()));
                                            }
                                            catch (Exception ex)
                                            {
                                                App.LogException(ex);
                                            }

                                            if (specs != null)
                                            {
                                                ArrayList specValues = new ArrayList();
                                                foreach (object key in specs.GetKeys())
                                                {
                                                    specValues.Add(specs[key].ToString());
                                                }
                                                string[] specArray = (string[])specValues.ToArray(typeof(string));
                                                try
                                                {
                                                    row[colName] = Encoding.UTF8.GetString(PHPHelper2.Serialize(specArray, Encoding.UTF8));
                                                }
                                                catch (Exception ex)
                                                {
                                                    App.LogException(ex);
                                                }
                                            }
                                        }
                                    }
                                    else if (map.ValueField == "bn")
                                    {
                                        // Product lines repeat the goods' bn, not a product field.
                                        row[colName] = brow.IsNull(map.ValueField) ? "" : brow[map.ValueField].ToString();
                                    }
                                    else if (map.ValueField == "spec")
                                    {
                                        // A product line's spec comes from the product's pdt_desc,
                                        // split on spaces and on '、' with empty parts dropped. For
                                        // example, "Red L" becomes the serialized array
                                        // ["Red","L"].
                                        string pdtDesc = prow.IsNull("pdt_desc") ? "" : prow["pdt_desc"].ToString();
                                        try
                                        {
                                            string[] parts = pdtDesc.Split(' ', '、');
                                            ArrayList specValues = new ArrayList();
                                            foreach (string part in parts)
                                            {
                                                if (part.Trim() != "")
                                                {
                                                    specValues.Add(part);
                                                }
                                            }
                                            string[] specArray = (string[])specValues.ToArray(typeof(string));
                                            try
                                            {
                                                row[colName] = Encoding.UTF8.GetString(PHPHelper2.Serialize(specArray, Encoding.UTF8));
                                            }
                                            catch (Exception ex)
                                            {
                                                App.LogException(ex);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            App.LogException(ex);
                                        }
                                    }
                                    else if (prow.Table.Columns.Contains(map.ValueField))
                                    {
                                        // Any other field is read from the product row only when
                                        // the products table has that column; otherwise the cell
                                        // stays null.
                                        row[colName] = prow.IsNull(map.ValueField) ? "" : prow[map.ValueField].ToString();
                                    }


                                    // EmptyValue fills cells that are null or empty after the
                                    // steps above, on goods and product lines alike.
                                    if (map.EmptyValue != "" && (row.IsNull(colName) || row[colName].ToString() == ""))
                                    {
                                        row[colName] = map.EmptyValue;
                                    }

                                    // Formatting applies only to real values; an empty cell or one
                                    // holding the EmptyValue text is left as it is.
                                    if (map.UseFormat && !row.IsNull(colName) && row[colName].ToString() != "" && row[colName].ToString() != map.EmptyValue)
                                    {
                                        row[colName] = map.BuildFormatValue(row[colName].ToString());
                                    }
                                }
                                else if (map.SpecialProcess == "props")
                                {
                                    // 商品属性
                                    if (prow == null && this._propDefine != null)
                                    {
                                        // Property cells are filled only on the goods line. The
                                        // header suffix is matched against each definition's name,
                                        // and the value is read from the goods column "p_" plus
                                        // the definition key.
                                        string propName = GetHeaderPart2(colName);
                                        foreach (object key in this._propDefine.GetKeys())
                                        {
                                            KeyArrayList prop = (KeyArrayList)this._propDefine[key];
                                            if (prop["name"].ToString() == propName)
                                            {
                                                string field = "p_" + key.ToString();
                                                string value = brow.IsNull(field) ? "" : brow[field].ToString();

                                                if (prop["type"].ToString() == "select")
                                                {
                                                    // For a select property, the stored value is parsed
                                                    // as an integer (−1 if it is not numeric) and looked
                                                    // up in options by that boxed key. For example, p_3
                                                    // = "1" with options {0:"S",1:"M"} gives "M". A
                                                    // missing or out-of-range value leaves the cell
                                                    // null.
                                                    int optIndex = ConvertHelper.ParseInt(value, -1);
                                                    KeyArrayList options = prop["options"] as KeyArrayList;
                                                    if (options != null && optIndex >= 0 && optIndex < options.Count)
                                                    {
                                                        row[colName] = options[(object)optIndex].ToString();
                                                    }
                                                }
                                                else if (prop["type"].ToString() == "input")
                                                {
                                                    row[colName] = value;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (map.SpecialProcess == "params" && prow == null && !brow.Is_paramsNull())
                                {
                                    // 商品参数
                                    KeyArrayList goodsParams = null;
                                    try
                                    {
                                        // The goods' own parameter values are unserialized for
                                        // each such cell; a failure is logged and the cell stays
                                        // null.
                                        goodsParams = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(brow._params), Encoding.UTF8);
                                    }
                                    catch (Exception ex)
                                    {
                                        App.LogException(ex);
                                    }

                                    if (goodsParams != null)
                                    {
                                        string paramName = GetHeaderPart2(colName);
                                        foreach (string group in goodsParams.GetKeys())
                                        {
                                            KeyArrayList items = (KeyArrayList)goodsParams[group];
                                            foreach (string itemKey in items.GetKeys())
                                            {
                                                // Matches the "group->item" header suffix; the break
                                                // only leaves the item loop, so the remaining groups
                                                // are still scanned.
                                                if (paramName == group + "->" + itemKey)
                                                {
                                                    row[colName] = items[itemKey].ToString();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            else if (map.TableName == "products")
                            {
                                #region products 相关字段
                                // Products-table cells are filled only on product lines; on the
                                // goods line they stay null.
                                if (prow != null && map.ValueField != "")
                                {
                                    row[colName] = prow.IsNull(map.ValueField) ? "" : prow[map.ValueField].ToString();
                                }
                                #endregion
                            }
                            else if (map.TableName == "goods_type")
                            {
                                #region goods_type相关字段
                                if (map.ValueField == "name")
                                {
                                    // The type name is written only for goods whose type is the
                                    // source category's type.
                                    if (!brow.Istype_guidNull() && brow.type_guid == this._cat_type_guid)
                                    {
                                        row[colName] = this._cat_type_name;
                                    }
                                }
                                #endregion
                            }
                            else if (map.TableName == "goods_lv_price")
                            {
                                #region goods_lv_price
                                // 计算商品等级价格
                                string lvname = GetHeaderPart2(colName);

                                // Level prices exist only for products. The level row is found by
                                // its name, with quotes doubled for the Select filter, and the
                                // first goods_lv_price row for that goods, product and level
                                // supplies the price.
                                if (lvname != "" && prow != null)
                                {
                                    ShopDataSet.member_lvRow[] rms =
                                        (ShopDataSet.member_lvRow[])(this._dsMember.member_lv).Select("name='" + lvname.Replace("'", "''") + "'");
                                    if (rms != null && rms.Length > 0)
                                    {
                                        ShopDataSet dsLvPrice = SDM.DataProvider.GetTable(
                                            "goods_lv_price",
                                            "goods_guid='" + brow.goods_guid
                                            + "' and product_guid='" + prow.product_guid
                                            + "' and level_guid='" + rms[0].member_lv_guid + "'",
                                            new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }
                                            );
                                        if (dsLvPrice.goods_lv_price.Count > 0)
                                        {
                                            row[colName] = dsLvPrice.goods_lv_price[0].price.ToString();
                                        }
                                    }
                                }

                                // Goods lines, and product lines without a price row, get the
                                // EmptyValue, which may itself be "".
                                if (row.IsNull(colName))
                                {
                                    row[colName] = map.EmptyValue;
                                }
                                #endregion
                            }
                            #endregion
                        }

                        //加入行
                        dtbl.Rows.Add(row);
                        // Data lines take progress from 20 to 90, a goods and its products' lines
                        // by the goods' number. It reaches 95 before writing and 100 afterwards.
                        SetTaskProgress(20 + (int)(70 * (recIndex * 1.0 / totalDataRecord)));

                    }
                    #endregion
                    // Counts goods rows, not lines, so a goods and all of its product lines report
                    // the same progress step.
                    recIndex++;
                }

                #region out
                // The whole table is built in memory before any byte is written, apart from the
                // header line below.
                SetTaskProgress(95);

                string[] headers;
                // Uses the delimiter and quote of the rule file's first Config row and returns the
                // headers through the out parameter.
                string table = DBHelper.DataTable2CSV(dtbl, out headers, csv_rule.Config[0].Delimiter, csv_rule.Config[0].Quote);

                // Wraps each header in the quote character. For example, with quote " and
                // delimiter , the headers A and B become "A","B".
                sw.WriteLine(csv_rule.Config[0].Quote
                    + string.Join(csv_rule.Config[0].Quote + csv_rule.Config[0].Delimiter + csv_rule.Config[0].Quote, headers)
                    + csv_rule.Config[0].Quote);

                sw.Write(table);

                SetTaskProgress(100);
                #endregion

            }
            #endregion

            // Set after the using block has closed the writer, so the file is complete once the
            // flag is true.
            _export_ok = true;
        }

        /// <summary>
        /// Writes the 4.7.2 layout. Headers are the bare column signs with no domain prefix and no
        /// expansion per level, property or parameter. Cells come only from goods rules, with extra
        /// handling for booleans, brand names, images, intro and brief, and the output is written
        /// unquoted in GB2312.
        /// </summary>
        private void ExportToCSV_472()
        {
            #region 472
            CSVRule csv_rule = new CSVRule();
            csv_rule.ReadXml(SysConfig.BeldeVanCsvRuleFile_472);

            //写逗号分割字串
            #region 写逗号分割字串
            using (StreamWriter sw = new StreamWriter(_export_csv_filename, false, Encoding.GetEncoding("GB2312")))
            {
                KeyArrayList columnMaps = new KeyArrayList();
                ArrayList columns = new ArrayList();

                //
                int columnIndex = 1;
                int allColumnCount = 0;
                foreach (CSVRule.DomainRow rowDomain in csv_rule.Domain)
                {
                    allColumnCount += rowDomain.GetColumnRows().Length;
                }


                DataTable dtbl = new DataTable();

                foreach (CSVRule.DomainRow rowDomain in csv_rule.Domain)
                {
                    foreach (CSVRule.ColumnRow rowCol in rowDomain.GetColumnRows())
                    {
                        CsvColumnMap map = new CsvColumnMap(
                            rowDomain.Sign,
                            rowCol.IsSignNull() ? "" : rowCol.Sign,
                            rowDomain.Name,
                            rowCol.IsKeyFieldNull() ? "" : rowCol.KeyField,
                            rowCol.IsMapKeyFieldNull() ? "" : rowCol.MapKeyField,
                            rowCol.IsValueFieldNull() ? "" : rowCol.ValueField,
                            rowCol.IsEmptyValueNull() ? "" : rowCol.EmptyValue,
                            rowCol.IsFormatNull() ? "" : rowCol.Format,
                            rowCol.IsSpecialProcessNull() ? "" : rowCol.SpecialProcess
                            );

                        // 主键型字段
                        string colName = map.ColumnSign;

                        // Columns without a sign are dropped, and a repeated sign keeps its first
                        // map.
                        if (colName != "" && !columnMaps.ContainsKey(colName))
                        {
                            columns.Add(colName);
                            columnMaps.Add(colName, map);
                        }

                    }

                    this.SetTaskProgress((int)((20.0 * columnIndex++) / allColumnCount));
                }


                foreach (string s in columns)
                {
                    DataColumn col = dtbl.Columns.Add();
                    col.DataType = typeof(string);
                    col.AllowDBNull = true;
                    col.ColumnName = s;
                }

                #region

                // 取出在线商城上传目录
                string webImagePath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);

                //定义变量 
                int recIndex = 1;
                // Same denominator as in the 4.8 export: rows whose selected column is true.
                int totalDataRecord = _dsGoods.goods.Select("selected=true").Length;

                foreach (ShopDataSet.goodsRow brow in _dsGoods.goods)
                {
                    // 如果没有选中，跳过
                    if (!this._allRecordSelected && !brow.selected)
                    {
                        continue;
                    }

                    //找到第一张图片
                    ShopDataSet dsImgs = this.SDM.DataProvider.GetGimagesByGoodsGuid(brow.goods_guid);
                    string imgSource = "";
                    if (dsImgs.gimages.Count > 0)
                    {
                        // Only the first image row counts. A remote image's source is used as
                        // stored; otherwise, including when is_remote is null, the absolute upload
                        // path is built.
                        ShopDataSet.gimagesRow imgRow = dsImgs.gimages[0];
                        if (!imgRow.Isis_remoteNull() && imgRow.is_remote)
                        {
                            imgSource = imgRow.source;
                        }
                        else
                        {
                            imgSource = Path.Combine(webImagePath, imgRow.source).Replace("/", "\\");
                        }
                    }

                    //先合并符合的商品和其它产品一起
                    ArrayList recs = new ArrayList();

                    //默认增加本行
                    recs.Add(null);
                    //取出商品相关的产品
                    KeyArrayList spec_keys = null;
                    if (!brow.Ispdt_descNull() && brow.pdt_desc != "")
                    {
                        try
                        {
                            spec_keys = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(brow.pdt_desc), Encoding.UTF8) as KeyArrayList;
                        }
                        catch (Exception ex)
                        {
                            App.LogException(ex);
                        }
                    }

                    #region 判断是否有规格属性，如果有，扩充数据行
                    if (spec_keys != null && spec_keys.Count > 0)
                    {
                        //
                        ShopDataSet dsChd = this.SDM.DataProvider.GetTable(
                            "products",
                            "goods_guid='" + brow.goods_guid + "'",
                            new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });

                        //把所有记录加到列表
                        foreach (ShopDataSet.productsRow drow in dsChd.products)
                        {
                            recs.Add(drow);
                        }

                    }
                    #endregion

                    #region 输出内容行

                    foreach (ShopDataSet.productsRow prow in recs)
                    {
                        DataRow row = dtbl.NewRow();

                        foreach (string colName in columns)
                        {
                            #region 输出每个格子
                            CsvColumnMap map = (CsvColumnMap)columnMaps[colName];

                            if (map.TableName == "goods")
                            {
                                #region goods 表部分
                                if (map.ValueField != "")
                                {
                                    if (prow == null)
                                    {
                                        //针对bool型数据
                                        if (this._dsGoods.goods.Columns[map.ValueField].DataType == typeof(bool))
                                        {
                                            // Boolean goods columns are written as "1" or "0",
                                            // with null treated as "0".
                                            row[colName] = brow.IsNull(map.ValueField) ? "0" : ((bool)brow[map.ValueField]) ? "1" : "0";
                                        }
                                        else
                                        {
                                            row[colName] = brow.IsNull(map.ValueField) ? "" : brow[map.ValueField].ToString();
                                        }

                                    }
                                    else
                                    {
                                        // On product lines, bn comes from the goods row and other
                                        // fields come from the product row when it has the column;
                                        // otherwise the cell stays null.
                                        if (map.ValueField == "bn")
                                        {
                                            row[colName] = brow.IsNull(map.ValueField) ? "" : brow[map.ValueField].ToString();
                                        }
                                        else if (prow.Table.Columns.Contains(map.ValueField))
                                        {
                                            row[colName] = prow.IsNull(map.ValueField) ? "" : prow[map.ValueField].ToString();
                                        }
                                    }

                                    if (map.EmptyValue != "" && (row.IsNull(colName) || row[colName].ToString() == ""))
                                    {
                                        row[colName] = map.EmptyValue;
                                    }

                                }
                                else if (map.EmptyValue != "")
                                {
                                    // A rule with no value field writes its EmptyValue as a
                                    // constant on every line.
                                    row[colName] = map.EmptyValue;
                                }

                                if (map.ValueField == "bn")
                                {
                                    // An empty bn cell falls back to the name of the goods' brand,
                                    // found by brand_guid.
                                    if (row[colName].ToString() == "" && !brow.Isbrand_guidNull())
                                    {
                                        ShopDataSet dsBand = SDM.DataProvider.GetTable(
                                            "brand",
                                            "brand_guid='" + brow.brand_guid + "'");
                                        if (dsBand.brand.Count > 0)
                                        {
                                            row[colName] = dsBand.brand[0].brand_name;
                                        }
                                    }


                                }
                                #endregion

                                #region 处理图片
                                if (map.ValueField == "thumbnail_pic" || map.ValueField == "image_file")
                                {
                                    // Only cells that already hold something, an EmptyValue
                                    // included, get the image path; an empty cell stays empty.
                                    if (row[colName].ToString() != "")
                                    {
                                        row[colName] = imgSource;
                                    }
                                }
                                #endregion

                                #region 处理简介
                                if (map.ValueField == "intro" && !brow.IsintroNull())
                                {
                                    // Uses the goods' intro on every line of the goods, with each
                                    // CRLF turned into an HTML line break.
                                    row[colName] = brow.intro.Replace("\r\n", "<br />");
                                }
                                #endregion
                                #region 验证和调整简介及简短描述
                                if (map.ValueField == "brief" && brow.IsbriefNull() && !brow.IsintroNull())
                                {
                                    // When the goods has no brief, one is derived from the intro
                                    // with HTML tags stripped, cut to length by
                                    // TextHelper.FixLengthString and with CRLFs removed.
                                    row[colName] = TextHelper.FixLengthString(TextHelper.StripHtmlTags(brow.intro), 100, 200, true).Replace("\r\n", "");
                                }
                                #endregion
                            }

                            #endregion
                        }

                        //加入行
                        dtbl.Rows.Add(row);
                        SetTaskProgress(20 + (int)(70 * (recIndex * 1.0 / totalDataRecord)));

                    }
                    #endregion
                    recIndex++;
                }

                #region out
                SetTaskProgress(95);

                string[] headers;
                // No quote argument is passed here, and the header line below is joined without
                // quotes.
                string table = DBHelper.DataTable2CSV(dtbl, out headers, csv_rule.Config[0].Delimiter);

                sw.WriteLine(string.Join(csv_rule.Config[0].Delimiter, headers));

                sw.Write(table);

                SetTaskProgress(100);
                #endregion
                #endregion

            }
            #endregion

            #endregion

            _export_ok = true;
        }

        /// <summary>
        /// Copies the exported goods and their related rows into the target shop under the chosen
        /// category, marking every row as new. It then copies the local image files from the source
        /// upload directory to the target upload directory. Progress runs 5 → 10 → 40 → 45 → 50 →
        /// 100.
        /// </summary>
        private void ExportToShop()
        {
            // 获取目标商店的分类ID
            int cat_id = 0;
            string cat_type_guid = "";
            int cat_type_id = 0;

            // A missing category, or a null field on it, leaves cat_id and type_id at 0 and the
            // type guid empty for the copied goods.
            ShopDataSet dscat = DataManager.SDM(_importShopId).DataProvider.GetTable(
                "goods_cat",
                "cat_guid='" + this._import_cat_guid + "'");

            if (dscat.goods_cat.Count > 0)
            {
                if (!dscat.goods_cat[0].Iscat_idNull())
                {
                    cat_id = dscat.goods_cat[0].cat_id;
                }
                if (!dscat.goods_cat[0].Istype_guidNull())
                {
                    cat_type_guid = dscat.goods_cat[0].type_guid;
                }
                if (!dscat.goods_cat[0].Istype_idNull())
                {
                    cat_type_id = dscat.goods_cat[0].type_id;
                }
            }

            ArrayList guids0 = new ArrayList();
            foreach (ShopDataSet.goodsRow row in _dsGoods.goods)
            {
                if (!this._allRecordSelected && !row.selected)
                {
                    continue;
                }


                guids0.Add(row.goods_guid);
            }

            string[] guids = new string[guids0.Count];
            guids0.CopyTo(guids, 0);

            // Builds an IN list in SQL style. For example, guids a and b give "('a','b')"; with no
            // goods chosen it becomes "('')".
            string idstring = "('" + String.Join("','", guids) + "')";

            // 获取商品分类下记录【统一选择】
            string goodsFilter = "goods_guid in " + idstring;

            SetTaskProgress(5);

            //获取选中的商品数据
            ShopDataSet ds = SDM.DataProvider.GetTable("goods", goodsFilter, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current });
            // Related tables are merged into one dataset; goods_rate rows match on either goods
            // side, and tag_rel rows match on rel_guid.
            ds.Merge(SDM.DataProvider.GetTable("products", goodsFilter, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            ds.Merge(SDM.DataProvider.GetTable("goods_memo", goodsFilter, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            ds.Merge(SDM.DataProvider.GetTable("goods_lv_price", goodsFilter, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            ds.Merge(SDM.DataProvider.GetTable("goods_rate", "goods_guid1 in " + idstring + " or goods_guid2 in " + idstring, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            ds.Merge(SDM.DataProvider.GetTable("tag_rel", "rel_guid in " + idstring, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            ds.Merge(SDM.DataProvider.GetTable("gimages", goodsFilter, new SyncStates[] { SyncStates.Added, SyncStates.Modified, SyncStates.Current }));
            SetTaskProgress(10);

            int tasked = 1;
            int total = ds.goods.Count;

            // Each goods row gets the target category and type. Related rows across the whole
            // dataset are marked Added on every pass, so the end state does not depend on which
            // goods row is current.
            foreach (ShopDataSet.goodsRow row in ds.goods)
            {
                //修改分类
                row.sync_state = (int)SyncStates.Added;
                row.cat_id = cat_id;
                row.cat_guid = _import_cat_guid;
                row.type_id = cat_type_id;
                row.type_guid = cat_type_guid;

                foreach (ShopDataSet.productsRow rowex in ds.products)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }
                foreach (ShopDataSet.goods_memoRow rowex in ds.goods_memo)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }
                foreach (ShopDataSet.goods_lv_priceRow rowex in ds.goods_lv_price)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }
                foreach (ShopDataSet.goods_rateRow rowex in ds.goods_rate)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }
                foreach (ShopDataSet.tag_relRow rowex in ds.tag_rel)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }
                foreach (ShopDataSet.gimagesRow rowex in ds.gimages)
                {
                    rowex.sync_state = (int)SyncStates.Added;
                }

                // Maps goods progress onto 10 to 40. For example, with 4 goods the steps are 17,
                // 25, 32 and 40.
                this.SetTaskProgress(10 + (int)(30 * (tasked++ / (total * 1.0))));

            }

            //导出的数据全部做成新记录
            DBHelper.SetDataSetRowStateAdded(ds);

            // Every row in the dataset now has both sync_state and row state Added, so the target
            // manager's UpdateGoodsByGuid receives it as all-new data.
            SetTaskProgress(45);
            //更新数据到目标数据库
            DataManager.SDM(_importShopId).DataProvider.UpdateGoodsByGuid(ds);

            SetTaskProgress(50);

            // 保存图片文件到目标商店目录
            tasked = 1;

            string src_dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.WebServer, _shopId);
            string dst_dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.WebServer, _importShopId);

            // Image files keep their relative source path under the upload directory of each shop,
            // so the copied gimages rows still point at the right files.
            string src_img_dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _shopId);
            string dst_img_dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Upload, _importShopId);

            foreach (ShopDataSet.goodsRow row in ds.goods)
            {
                // Image rows are read again from the source shop for each goods. Remote images and
                // missing files are skipped, and existing targets are overwritten.
                ShopDataSet dsimg = this.SDM.DataProvider.GetGimagesByGoodsGuid(row.goods_guid);
                foreach (ShopDataSet.gimagesRow imgrow in dsimg.gimages)
                {
                    if (!imgrow.Isis_remoteNull() && imgrow.is_remote)
                    {
                        continue;
                    }

                    string source = Path.Combine(src_img_dir, imgrow.source);
                    string target = Path.Combine(dst_img_dir, imgrow.source);

                    if (File.Exists(source))
                    {
                        FileHelper.EnsurePath(Path.GetDirectoryName(target));

                        File.Copy(source, target, true);
                    }

                }

                // Maps goods progress onto 50 to 100; the last goods reports exactly 100.
                this.SetTaskProgress(50 + (int)(50 * (tasked++ / (total * 1.0))));
            }

            _export_ok = true;
        }

        /// <summary>
        /// Validates the chosen target, collects the file name or target shop, and starts the
        /// matching export inside a WaitingForm. A cancelled dialog or a failed check returns with
        /// nothing started and this form still shown.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both fields are cleared so a flag or wait form from an earlier run cannot affect
            // this one.
            this._export_ok = false;
            this._waitForm = null;

            if (rbtCSV.Checked)
            {
                string key = ((ComboBoxItem)cmbFormat.SelectedItem).Name;
                sfg.Filter = "csv文件|*.csv";
                // The default name is the format key followed by a 14-digit year-to-second stamp
                // and ".csv".
                sfg.FileName = key + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";

                if (sfg.ShowDialog() == DialogResult.OK)
                {
                    this._export_csv_filename = sfg.FileName;
                }
                else
                {
                    return;
                }

                // The "EX_48" key and any unknown key both fall through to the 4.8 exporter.
                switch (key)
                {
                    case "EX_472":
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportToCSV_472));
                        break;

                    case "Taobao":
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportTaobaoCSV));
                        break;

                    case "Paipai":
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportPaipaiCSV));
                        break;

                    case "Ebaycn":
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportEbaycnCSV));
                        break;

                    case "Youa":
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportYouaCSV));
                        break;

                    case "EX_48":
                    default:
                        this._waitForm = new WaitingForm(new ThreadStart(this.ExportToCSV_48));
                        break;
                }

                // The Closed handler is attached before ShowDialog, so the outcome is handled when
                // the wait form closes.
                this._waitForm.Closed += new EventHandler(WaitForm_Closed);
            }
            else if (rbtXML.Checked)
            {
                sfg.Filter = "xml文件|*.xml";
                // The default XML name is "goods-", the day stamp, a dash, the export count and
                // ".xml".
                sfg.FileName = "goods-" + System.DateTime.Now.ToString("yyyyMMdd") + "-" + this._exportCount.ToString() + ".xml";

                if (sfg.ShowDialog() == DialogResult.OK)
                {
                    // Only the flag is set; _waitForm stays null, so no wait form is shown and
                    // WaitForm_Closed does not run for this branch.
                    this._export_ok = true; // xml直接导出
                }
                else
                {
                    return;
                }
            }
            else if (rbtShop.Checked)
            {
                if (this._importShopId == 0)
                {
                    MessageBoxEx.Show("请选择导入网店！");
                    cmbShops.Focus();
                    return;
                }

                this._import_cat_guid = "";
                if (cmbCats.SelectedItem != null)
                {
                    // The selected item's Name is the category guid; the placeholder's Name is
                    // empty, so it falls into the check below.
                    this._import_cat_guid = ((ComboBoxItem)cmbCats.SelectedItem).Name;
                }

                if (this._import_cat_guid == "")
                {
                    MessageBoxEx.Show("请选择导入分类！");
                    cmbCats.Focus();
                    return;
                }

                this._waitForm = new WaitingForm(new ThreadStart(this.ExportToShop));
                this._waitForm.Closed += new EventHandler(WaitForm_Closed);
            }

            //开始处理
            if (this._waitForm != null)
            {
                // The dialog is hidden and repainted before the wait form blocks, and
                // WaitForm_Closed later closes it or shows it again.
                this.Hide();
                this.Refresh();
                this._waitForm.ShowDialog();
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it with Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmbShops_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A shop id that cannot be parsed becomes 0, which btnOk_Click then rejects; the
            // category list is reloaded for the new shop either way.
            string key = ((ComboBoxItem)cmbShops.SelectedItem).Name;
            this._importShopId = ConvertHelper.ParseInt(key, 0);

            InitCat();
        }

        /// <summary>
        /// Enables only the controls that the checked export method uses: the format list for CSV,
        /// nothing for XML, and the shop and category lists for a shop export.
        /// </summary>
        private void SwitchExportMethod()
        {
            if (rbtCSV.Checked)
            {
                cmbFormat.Enabled = true;
                cmbShops.Enabled = false;
                cmbCats.Enabled = false;
            }
            else if (rbtXML.Checked)
            {
                cmbFormat.Enabled = false;
                cmbShops.Enabled = false;
                cmbCats.Enabled = false;
            }
            else if (rbtShop.Checked)
            {
                cmbFormat.Enabled = false;
                cmbShops.Enabled = true;
                cmbCats.Enabled = true;
            }
        }

        private void rbtCSV_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both unchecking and checking; SwitchExportMethod reads the
            // current states, so either call ends in the right state.
            SwitchExportMethod();
        }

        private void rbtXML_CheckedChanged(object sender, EventArgs e)
        {
            SwitchExportMethod();
        }

        private void rbtShop_CheckedChanged(object sender, EventArgs e)
        {
            SwitchExportMethod();
        }

        /// <summary>
        /// Forwards progress to the wait form while an export is running and does nothing
        /// otherwise.
        /// </summary>
        private void SetTaskProgress(int progress)
        {
            if (this._waitForm != null)
            {
                this._waitForm.Progress = progress;
            }
        }

        /// <summary>
        /// Runs when the wait form closes. On success, it reports the result and closes this dialog
        /// with OK; otherwise, it shows the dialog again so the user can retry or cancel.
        /// </summary>
        private void WaitForm_Closed(object sender, EventArgs e)
        {
            this.Refresh();

            if (this._export_ok)
            {
                this.DialogResult = DialogResult.OK;

                MessageBoxEx.Show("导出成功！");

                this.Close();
            }
            else
            {
                this.Show();
            }
        }
    } // End Class
}

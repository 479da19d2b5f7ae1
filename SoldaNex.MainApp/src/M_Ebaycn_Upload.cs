/*
 * Exports the goods of one shop to a CSV file in a chosen text encoding, optionally limited to
 * chosen categories. The constructor fills the encoding and shop lists, and picking a shop loads
 * that shop's categories. The start button asks for a file path, locks the inputs and hands
 * ExportCSV to the scheduler. ExportCSV gathers one item row per goods or per variant and writes
 * them with the configured CSV rules. The completion, exception and stop paths all restore the
 * inputs through ExportComplete, and the shared _exportOK flag tells the completion handler
 * whether the run reached its end.
 */
namespace SoldaNex.MainApp
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	
	using SoldaNex.UI;
	using SoldaNex.TypeLib;
    using SoldaNex.DB;
    using SoldaNex.Data;
    using SoldaNex.TextLib;
    using SoldaNex.Task;
    using SoldaNex.Log;
    using SoldaNex.Biz;

    public partial class M_Ebaycn_Upload : System.Windows.Forms.UserControl
    {
        private DevComponents.DotNetBar.Controls.CheckBoxX chkCSV;
        private System.Windows.Forms.SaveFileDialog ofgCSV;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlCSV;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbEnc;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbShopsCSV;
        private System.Windows.Forms.ListBox lstCat;
        private DevComponents.DotNetBar.LabelX lblCSV;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbCSV;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX btnStartExport;
        private DevComponents.DotNetBar.ButtonX btnStopExport;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Category table of the current shop, loaded by BindCatList and reused by ExportCSV to
        /// turn the selected list entries into category rows.
        /// </summary>
        private ShopDataSet _catDB;
        /// <summary>
        /// Set from the shop combo; every data provider call here uses it.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// Set in btnStartExport_Click before the task starts; ExportCSV passes it to the CSV
        /// writer.
        /// </summary>
        private Encoding _enc;
        private string _csvfile;
        /// <summary>
        /// Runs ExportCSV and calls back ExportCSVComplete or ExportCSVException when it ends.
        /// </summary>
        private Scheduler _schdCSV;
        /// <summary>
        /// Set only on the last line of ExportCSV and read by ExportCSVComplete.
        /// </summary>
        private bool _exportOK;
        /// <summary>
        /// Read by ExportCSV to choose between one output row per variant and one per goods.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX chkExportSpecProduts;
        /// <summary>
        /// Number of rows written by the last run, shown in the success message.
        /// </summary>
        private int _csv_exportcount;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        public M_Ebaycn_Upload()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // The scheduler is created before InitShops because selecting a shop there already
            // loads data.
            _schdCSV = new Scheduler(this,
                new TaskNotifyHandler(ExportCSVComplete),
                new TaskExceptionHandler(ExportCSVException));
            InitEnc();
            InitShops();
        }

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
        /// <summary>
        /// enci counts items in the order they are added, so it equals the combo index of each
        /// encoding.
        /// </summary>
        private void InitEnc()
        {
            int defaultenci = 0;
            int enci = 0;
            foreach (string enc in TextHelper.GetEncodings())
            {
                // GB2312 is preselected when it is offered; otherwise the first encoding is.
                if (enc == "GB2312")
                    defaultenci = enci;
                cmbEnc.Items.Add(new ComboBoxItem(enc, TextHelper.GetEncodingName(enc)));
                enci++;
            }
            cmbEnc.SelectedIndex = defaultenci;
        }
        private void InitShops()
        {
            // With no shops the combo stays empty, no categories are loaded and the start button
            // refuses to run.
            AssisDB _assisdb = DataManager.ADM.DataProvider.GetAllShopConfig();
            foreach (AssisDB.ShopRow shopRow in _assisdb.Shop)
            {
                cmbShopsCSV.Items.Add(new ComboBoxItem(shopRow.ShopID.ToString(), shopRow.ShopName));
            }
            cmbShopsCSV.SelectedIndexChanged += new EventHandler(cmbShopsCSV_SelectedIndexChanged);
            // Selecting the first shop raises SelectedIndexChanged, which sets _shopId and fills
            // the category list.
            if (cmbShopsCSV.Items.Count > 0)
                cmbShopsCSV.SelectedIndex = 0;
        }
        /// <summary>
        /// Only rows in the add, modify or normal sync states are loaded; other states never appear
        /// in the list.
        /// </summary>
        private void BindCatList()
        {
            _catDB = DataManager.SDM(_shopId).DataProvider.GetTable("goods_cat", "",
                new SoldaNex.DB.SyncStates[] { SoldaNex.DB.SyncStates.add, SoldaNex.DB.SyncStates.modify, SoldaNex.DB.SyncStates.normal });
            lstCat.Items.Clear();
            // The all-categories entry goes first with id 0 and is selected below, so a plain
            // export covers the whole shop.
            lstCat.Items.Add(new IdNameListItem(0, "ROOT", "所有分类"));
            FillCatList(_catDB.goods_cat, lstCat, "", 1);
            lstCat.SelectedIndex = 0;
        }

        #region CSV
        /// <summary>
        /// Reached both when ExportCSV returns and when the task is ended early.
        /// </summary>
        private void ExportCSVComplete(Scheduler s, ThreadStart task)
        {
            // False here means the task ended before ExportCSV reached its last line.
            if (_exportOK)
            {
                pbCSV.Value = 100;
                lblCSV.Text = "导出成功，共导出 " + _csv_exportcount.ToString() + " 个商品。";
            }
            else
            {
                pbCSV.Value = 0;
                lblCSV.Text = "";
            }
            ExportComplete();
        }
        /// <summary>
        /// Shows only the exception message; the progress bar and status text are cleared as on a
        /// stopped run.
        /// </summary>
        private void ExportCSVException(Scheduler s, ThreadStart task, Exception ex)
        {
            DevComponents.DotNetBar.MessageBoxEx.Show(ex.Message);
            pbCSV.Value = 0;
            lblCSV.Text = "";
            ExportComplete();
        }
        /// <summary>
        /// Undoes the locks set in btnStartExport_Click; all three end paths call it.
        /// </summary>
        private void ExportComplete()
        {
            btnStartExport.Visible = true;
            btnStopExport.Visible = false;
            cmbShopsCSV.Enabled = true;
            lstCat.Enabled = true;
            cmbEnc.Enabled = true;
        }
        /// <summary>
        /// Multiplication comes before the integer division, so record 50 of 200 gives 20 + 4000 /
        /// 200 = 40 instead of losing the fraction.
        /// </summary>
        private void CSVStep(CSVTranStepEventArgs arg)
        {
            // With no records the division would throw, so the bar is left where it is.
            if (arg.RecordCount > 0)
                TaskProgress.SetValue(pbCSV, 20 + 80 * arg.RecordIndex / arg.RecordCount);
        }
        /// <summary>
        /// Runs as the scheduler task; builds the item table from the chosen shop and categories,
        /// then writes it with the rules read from the CSV rule file.
        /// </summary>
        private void ExportCSV()
        {
            // Reset at the start so a failed run does not keep the previous count.
            _csv_exportcount = 0;
            ArrayList cats = new ArrayList();
            foreach (IdNameListItem item in lstCat.SelectedItems)
                cats.Add(item.GUID);
            string filter = "";
            // The "ROOT" entry stands for all categories, so choosing it alongside others still
            // drops the category condition.
            if (!cats.Contains("ROOT"))
            {
                ArrayList catGuids = new ArrayList();
                // Resolves the selected GUIDs against the cached category table rather than a
                // fresh query.
                DataRow[] rows = DataManager.SDM(_shopId).DataProvider.GetAllCatsByGuids(_catDB.goods_cat, (string[])cats.ToArray(typeof(string)));
                // Single quotes are doubled so a GUID cannot end the quoted literal in the filter.
                foreach (ShopDataSet.goods_catRow rr in rows) catGuids.Add(rr.cat_guid == null ? null : rr.cat_guid.Replace("'", "''"));
                // When no category rows come back, no category condition is added and every
                // enabled goods row is read.
                if (catGuids.Count > 0)
                    filter = " cat_guid in ('" + string.Join("','", (string[])catGuids.ToArray(typeof(string))) + "')";
            }
            // " and " is added only when a category condition already precedes.
            if (filter != "") filter += " and ";
            // Disabled goods are always left out, whatever categories are chosen.
            filter += " disabled=false ";
            ShopDataManager sdm = DataManager.SDM(_shopId);
            ShopDataSet _goodsDB = sdm.DataProvider.GetTable("goods", filter, 
                new SoldaNex.DB.SyncStates[] { SoldaNex.DB.SyncStates.add, SoldaNex.DB.SyncStates.modify, SoldaNex.DB.SyncStates.normal }
            );
            // Base folder for goods images that are not remote.
            string imgDir = DataManager.ADM.GetShopServerTypeDir(SoldaNex.DB.ServerBaseType.GoodsImageSrcDir, _shopId);

            // Collects every output row in memory; nothing is written until all goods are
            // processed.
            TBData td = new TBData();

            ShopDataSet singlegimagesDB;
            string goodsimg;
            ShopDataSet.gimagesRow pic;
            ShopDataSet _productsDB;
            TBData.ItemsRow r, tmrw;
            foreach (ShopDataSet.goodsRow gs in _goodsDB.goods.Rows)
            {
                // One image query per goods row, so the query count grows with the number of
                // goods.
                singlegimagesDB = sdm.DataProvider.GetGimagesByGoodsGuid(gs.goods_guid);
                goodsimg = "";
                if (singlegimagesDB.gimages.Count > 0)
                {
                    pic = singlegimagesDB.gimages[0];
                    // Only the first image is used; remote sources are kept as they are, local
                    // ones are joined to the shop's image folder with backslashes.
                    if (pic.is_remote)
                        goodsimg = pic.source;
                    else goodsimg = Path.Combine(imgDir, pic.source).Replace("/", @"\");
                }
                // One row per variant row; goods with no variant rows produce no output row in
                // this mode.
                if (chkExportSpecProduts.Checked)
                {
                    // The goods GUID is quoted with single quotes doubled, as for the category
                    // filter.
                    _productsDB = DataManager.SDM(_shopId).DataProvider.GetTable("products", "goods_guid='" + (gs.goods_guid == null ? null : gs.goods_guid.Replace("'", "''")) + "'", new SoldaNex.DB.SyncStates[] { SoldaNex.DB.SyncStates.add, SoldaNex.DB.SyncStates.modify, SoldaNex.DB.SyncStates.normal });
                    foreach (ShopDataSet.productsRow pr in _productsDB.products)
                    {
                        r = td.Items.NewItemsRow();
                        // The count is 0 or 1, since at most the first image is exported.
                        r.ItemBigImgCount = 0;
                        if (goodsimg != "")
                        {
                            ++r.ItemBigImgCount;
                            r.ItemBigImg = goodsimg;
                        }
                        r.ItemName = gs.IsnameNull() ? "" : gs.name;
                        if (!pr.Ispdt_descNull())
                            r.ItemName += pr.pdt_desc;
                        // A missing variant price or stock becomes 0 rather than falling back to
                        // the goods value.
                        r.ItemPrice = pr.IspriceNull() ? 0 : pr.price;
                        r.ItemDesc = gs.IsintroNull() ? "" : gs.intro;
                        r.ItemQuantity = pr.IsstoreNull() ? 0 : pr.store;
                        td.Items.AddItemsRow(r);
                    }
                }
                else
                {
                    // Goods mode uses the goods-level price and stock; name and description are
                    // built as in variant mode.
                    tmrw = td.Items.NewItemsRow();
                    tmrw.ItemBigImgCount = 0;
                    if (goodsimg != "")
                    {
                        ++tmrw.ItemBigImgCount;
                        tmrw.ItemBigImg = goodsimg;
                    }
                    tmrw.ItemName = gs.IsnameNull() ? "" : gs.name;
                    tmrw.ItemPrice = gs.IspriceNull() ? 0 : gs.price;
                    tmrw.ItemDesc = gs.IsintroNull() ? "" : gs.intro;
                    tmrw.ItemQuantity = gs.IsstoreNull() ? 0 : gs.store;
                    td.Items.AddItemsRow(tmrw);
                }
            }
            // 20 marks the end of data gathering; CSVStep moves the bar through 20 to 100 while
            // the file is written.
            TaskProgress.SetValue(pbCSV, 20);
            // The rule file is read again on every run, so edits to it apply to the next export.
            CSVConfig tcf = new CSVConfig();
            tcf.ReadXml(SysConfig.EbaycnCsvRuleFile);
            // FileMode.Create overwrites a file of the same name.
            using (FileStream fs = new FileStream(_csvfile, FileMode.Create))
            {
                // Ebcn2CSV writes the rows through the chosen encoding and reports each record to
                // CSVStep.
                CSVHelper.Ebcn2CSV(fs, tcf, td, _enc, new CSVTranStepHandler(CSVStep));
            }
            // This counts output rows, so with variants split out it is the number of variants,
            // not goods.
            _csv_exportcount = td.Items.Count;
            // Set last, so it stays false if anything above throws or the task is ended early.
            _exportOK = true;
        }
        #endregion
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_Ebaycn_Upload));
            this.chkCSV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ofgCSV = new System.Windows.Forms.SaveFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlCSV = new System.Windows.Forms.Panel();
            this.chkExportSpecProduts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbEnc = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cmbShopsCSV = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lstCat = new System.Windows.Forms.ListBox();
            this.lblCSV = new DevComponents.DotNetBar.LabelX();
            this.pbCSV = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.btnStartExport = new DevComponents.DotNetBar.ButtonX();
            this.btnStopExport = new DevComponents.DotNetBar.ButtonX();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlCSV.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCSV
            // 
            this.chkCSV.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkCSV.Checked = true;
            this.chkCSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCSV.CheckValue = "Y";
            this.chkCSV.Location = new System.Drawing.Point(27, 77);
            this.chkCSV.Name = "chkCSV";
            this.chkCSV.Size = new System.Drawing.Size(160, 23);
            this.chkCSV.TabIndex = 103;
            this.chkCSV.Text = "导出为易趣助理CSV文件";
            // 
            // ofgCSV
            // 
            this.ofgCSV.Filter = "csv文件|*.csv";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(5, 60);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(620, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 100;
            this.pictureBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(15, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 24);
            this.label5.TabIndex = 101;
            this.label5.Text = "上传商品到易趣";
            // 
            // pnlCSV
            // 
            this.pnlCSV.Controls.Add(this.chkExportSpecProduts);
            this.pnlCSV.Controls.Add(this.cmbEnc);
            this.pnlCSV.Controls.Add(this.labelX1);
            this.pnlCSV.Controls.Add(this.cmbShopsCSV);
            this.pnlCSV.Controls.Add(this.lstCat);
            this.pnlCSV.Controls.Add(this.lblCSV);
            this.pnlCSV.Controls.Add(this.pbCSV);
            this.pnlCSV.Controls.Add(this.labelX4);
            this.pnlCSV.Controls.Add(this.btnStartExport);
            this.pnlCSV.Controls.Add(this.btnStopExport);
            this.pnlCSV.Location = new System.Drawing.Point(11, 102);
            this.pnlCSV.Name = "pnlCSV";
            this.pnlCSV.Size = new System.Drawing.Size(624, 334);
            this.pnlCSV.TabIndex = 104;
            // 
            // chkExportSpecProduts
            // 
            this.chkExportSpecProduts.Checked = true;
            this.chkExportSpecProduts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExportSpecProduts.CheckValue = "Y";
            this.chkExportSpecProduts.Location = new System.Drawing.Point(421, 208);
            this.chkExportSpecProduts.Name = "chkExportSpecProduts";
            this.chkExportSpecProduts.Size = new System.Drawing.Size(203, 24);
            this.chkExportSpecProduts.TabIndex = 108;
            this.chkExportSpecProduts.Text = "将商品多个规格导出为多个商品";
            // 
            // cmbEnc
            // 
            this.cmbEnc.DisplayMember = "Text";
            this.cmbEnc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnc.ItemHeight = 15;
            this.cmbEnc.Location = new System.Drawing.Point(384, 18);
            this.cmbEnc.Name = "cmbEnc";
            this.cmbEnc.Size = new System.Drawing.Size(160, 21);
            this.cmbEnc.TabIndex = 105;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(336, 18);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(48, 23);
            this.labelX1.TabIndex = 104;
            this.labelX1.Text = "编码：";
            // 
            // cmbShopsCSV
            // 
            this.cmbShopsCSV.DisplayMember = "Text";
            this.cmbShopsCSV.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbShopsCSV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShopsCSV.ItemHeight = 15;
            this.cmbShopsCSV.Location = new System.Drawing.Point(124, 18);
            this.cmbShopsCSV.Name = "cmbShopsCSV";
            this.cmbShopsCSV.Size = new System.Drawing.Size(181, 21);
            this.cmbShopsCSV.TabIndex = 6;
            // 
            // lstCat
            // 
            this.lstCat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstCat.ItemHeight = 12;
            this.lstCat.Location = new System.Drawing.Point(36, 51);
            this.lstCat.Name = "lstCat";
            this.lstCat.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCat.Size = new System.Drawing.Size(212, 254);
            this.lstCat.TabIndex = 103;
            // 
            // lblCSV
            // 
            this.lblCSV.Location = new System.Drawing.Point(280, 280);
            this.lblCSV.Name = "lblCSV";
            this.lblCSV.Size = new System.Drawing.Size(336, 48);
            this.lblCSV.TabIndex = 101;
            this.lblCSV.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblCSV.WordWrap = true;
            // 
            // pbCSV
            // 
            this.pbCSV.Location = new System.Drawing.Point(280, 248);
            this.pbCSV.Name = "pbCSV";
            this.pbCSV.Size = new System.Drawing.Size(339, 23);
            this.pbCSV.TabIndex = 100;
            this.pbCSV.Text = "progressBarX2";
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(33, 18);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(96, 23);
            this.labelX4.TabIndex = 5;
            this.labelX4.Text = "选择导出网店：";
            // 
            // btnStartExport
            // 
            this.btnStartExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStartExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStartExport.Location = new System.Drawing.Point(296, 208);
            this.btnStartExport.Name = "btnStartExport";
            this.btnStartExport.Size = new System.Drawing.Size(112, 23);
            this.btnStartExport.TabIndex = 98;
            this.btnStartExport.Text = "开始导出";
            this.btnStartExport.Click += new System.EventHandler(this.btnStartExport_Click);
            // 
            // btnStopExport
            // 
            this.btnStopExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStopExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStopExport.Location = new System.Drawing.Point(296, 208);
            this.btnStopExport.Name = "btnStopExport";
            this.btnStopExport.Size = new System.Drawing.Size(112, 23);
            this.btnStopExport.TabIndex = 99;
            this.btnStopExport.Text = "停止导出";
            this.btnStopExport.Visible = false;
            this.btnStopExport.Click += new System.EventHandler(this.btnStopExport_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(18, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(592, 15);
            this.label6.TabIndex = 102;
            this.label6.Text = "选择上传方式";
            // 
            // M_Ebaycn_Upload
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pnlCSV);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chkCSV);
            this.Name = "M_Ebaycn_Upload";
            this.Size = new System.Drawing.Size(640, 448);
            this.pnlCSV.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region CSV
        /// <summary>
        /// Also runs once during InitShops, so _shopId and the category list are set before the
        /// user acts.
        /// </summary>
        private void cmbShopsCSV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A shop id that fails to parse becomes 0.
            _shopId = ConvertHelper.ParseInt(
                ((ComboBoxItem)cmbShopsCSV.SelectedItem).Name, 0);
            BindCatList();
        }
        private void btnStartExport_Click(object sender, System.EventArgs e)
        {
            // Only an empty shop list is rejected; InitShops has already selected the first shop
            // when any exist.
            if (cmbShopsCSV.Items.Count == 0)
            {
                MessageBoxEx.Show("请先选择要导出的网店！");
                cmbShopsCSV.Focus();
                return;
            }
            if (cmbEnc.SelectedIndex == -1)
            {
                MessageBoxEx.Show("请先选择CSV文件编码！");
                cmbEnc.Focus();
                return;
            }
            // The default file name carries a yyMMddHHmmss timestamp, e.g. Ebaycn240131093005.csv.
            ofgCSV.FileName = "Ebaycn" + DateTime.Now.ToString("yyMMddHHmmss") + ".csv";
            // Cancelling the dialog leaves all state and controls unchanged.
            if (ofgCSV.ShowDialog() == DialogResult.OK)
            {
                // File path and encoding are copied into fields so ExportCSV does not read the
                // dialog or combo.
                _csvfile = ofgCSV.FileName;
                // The item's Name holds the encoding name passed to Encoding.GetEncoding.
                _enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
                btnStartExport.Visible = false;
                btnStopExport.Visible = true;
                cmbShopsCSV.Enabled = false;
                lstCat.Enabled = false;
                cmbEnc.Enabled = false;
                // 10 shows the run has started before any data is read.
                pbCSV.Value = 10;
                lblCSV.Text = "正在导出……";
                // Reset before each run so the completion handler reports success only for this
                // run.
                _exportOK = false;
                // The task is started last, after the inputs are locked and the flag is cleared.
                _schdCSV.BeginTaskOnce(new ThreadStart(ExportCSV));
            }
        }
        #endregion
        /// <summary>
        /// Resets the controls itself instead of waiting for the completion handler.
        /// </summary>
        private void btnStopExport_Click(object sender, EventArgs e)
        {
            // _exportOK is still false here, so the run is not reported as a success.
            _schdCSV.EndTask();
            pbCSV.Value = 0;
            lblCSV.Text = "";
            ExportComplete();
        }
    }
}

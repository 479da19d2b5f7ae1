/*
 * Exports one shop's products to a CSV file, using a layout read from a rule file, and copies each
 * product's local image into an "images" folder beside that file. The constructor fills the
 * encoding and shop lists, and choosing a shop sets _shopId and reloads its category list. The
 * start button checks the inputs, asks for a file path, locks the inputs and has the scheduler run
 * ExportCSV once. ExportCSV builds a row filter from the categories, the time range and the
 * disabled flag, turns the matching goods into rows and writes the CSV. The outcome reaches
 * ExportCSVComplete or ExportCSVException, which report it; those handlers and the stop button all
 * restore the controls through ExportComplete.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using SoldaNex.Log;
using SoldaNex.Plugin;
using SoldaNex.Task;
using SoldaNex.DB;
using SoldaNex.Data;
using SoldaNex.UI;
using SoldaNex.TypeLib;
using SoldaNex.FileLib;

using SoldaNex.TextLib;

namespace SoldaNex.MainApp
{
    public partial class M_TB_Upload : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlCSV;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbShopsCSV;
        private DevComponents.DotNetBar.LabelX lblCSV;
        private DevComponents.DotNetBar.Controls.ProgressBarX pbCSV;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.ListBox lstCat;
        private DevComponents.DotNetBar.ButtonX btnStartExport;
        private DevComponents.DotNetBar.ButtonX btnStopExport;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkCSV;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbEnc;
        private System.Windows.Forms.SaveFileDialog ofgCSV;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkExportSpecProduts;
        private System.Windows.Forms.DateTimePicker dtSetupTime;
        private System.Windows.Forms.DateTimePicker dtSetupDate;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbUpTimeMode;
        private DevComponents.Editors.ComboItem cbiRecentUpdate;
        private DevComponents.Editors.ComboItem cbiSetupUpdate;
        private DevComponents.Editors.ComboItem cbiAllUpdate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblLastUpdateTime;

        /// <summary>
        /// Categories of the current shop, loaded by BindCatList; ExportCSV passes this table to
        /// GetAllCatsByGuids to resolve the selected list entries into category rows.
        /// </summary>
        private SoldaNex.DB.ShopDataSet _catDB;
        /// <summary>
        /// Set only by the shop combo handler and 0 until a shop is chosen. Every data,
        /// image-folder, time-zone and last-export lookup in this control is keyed by it.
        /// </summary>
        private int _shopId;
        /// <summary>
        /// Chosen in btnStartExport_Click before the task starts and passed by ExportCSV to the CSV
        /// writer.
        /// </summary>
        private Encoding _enc;
        /// <summary>
        /// Target path chosen in the save dialog; ExportCSV writes it and puts the images folder in
        /// the same directory.
        /// </summary>
        private string _csvfile;
        /// <summary>
        /// Runs ExportCSV once per start click and sends the outcome to ExportCSVComplete or
        /// ExportCSVException.
        /// </summary>
        private Scheduler _schdCSV;
        /// <summary>
        /// Reset to false before each run and set to true only as the last step of ExportCSV, so a
        /// run that never reaches that step is reported as unfinished.
        /// </summary>
        private bool _exportOK;
        /// <summary>
        /// Number of CSV rows written by the last successful run; ExportCSVComplete shows it.
        /// </summary>
        private int _csv_exportcount;
        /// <summary>
        /// Stamped by ExportCSV and stored as the shop's last export time only after a successful
        /// run.
        /// </summary>
        private DateTime _srartExportTime;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public M_TB_Upload()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Handlers are bound here once and reused by every run started from this control.
            _schdCSV = new Scheduler(this, new TaskNotifyHandler(ExportCSVComplete), new TaskExceptionHandler(ExportCSVException));

            InitEnc();
            InitShops();

            // Set after InitShops so the mode handler, which reads _shopId, sees the selected
            // shop.
            cmbUpTimeMode.SelectedItem = cbiAllUpdate;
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
        /// Each combo item keeps the encoding key as its Name and the readable name as its text.
        /// With three encodings where "Unicode" comes second, index 1 is preselected.
        /// </summary>
        private void InitEnc()
        {
            int defEncIdx = 0;
            int idx = 0;

            foreach (string enc in TextHelper.GetEncodings())
            {
                // Unicode is preselected when offered; otherwise the first encoding is.
                if (enc == "Unicode")
                {
                    defEncIdx = idx;
                }
                cmbEnc.Items.Add(new DevComponents.DotNetBar.ComboBoxItem(enc, TextHelper.GetEncodingName(enc)));
                idx++;
            }
            cmbEnc.SelectedIndex = defEncIdx;
        }

        /// <summary>
        /// Each shop item keeps the shop id as a string in its Name, which
        /// cmbShopsCSV_SelectedIndexChanged parses back into _shopId.
        /// </summary>
        private void InitShops()
        {
            SoldaNex.DB.AssisDB ad = DataManager.ADM.DataProvider.GetAllShopConfig();
            foreach (SoldaNex.DB.AssisDB.ShopRow sr in ad.Shop)
            {
                cmbShopsCSV.Items.Add(new ComboBoxItem(sr.ShopID.ToString(), sr.ShopName));
            }
            // Attached after the items are added and before index 0 is chosen, so choosing it sets
            // _shopId and loads that shop's categories. With no shops, _shopId stays 0 and the
            // category list stays empty.
            cmbShopsCSV.SelectedIndexChanged += new EventHandler(cmbShopsCSV_SelectedIndexChanged);

            if (cmbShopsCSV.Items.Count > 0)
            {
                cmbShopsCSV.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the category list for _shopId from goods_cat rows in the Synced, Updated or
        /// Newed state. The previous shop's entries are cleared first, so the list never mixes
        /// shops.
        /// </summary>
        private void BindCatList()
        {
            //加载所有分类
            _catDB = DataManager.SDM(_shopId).DataProvider.GetTable("goods_cat",
                "",
                SyncStates.Synced,
                SyncStates.Updated,
                SyncStates.Newed);

            //加载商品分类
            lstCat.Items.Clear();

            // Id 0 with GUID "ROOT" stands for all categories; ExportCSV checks for this GUID.
            lstCat.Items.Add(new IdNameListItem(0, "ROOT", "所有分类"));

            // FillCatList receives the table, the target list, an empty string and 1, and adds the
            // shop's categories after the ROOT entry.
            FillCatList(_catDB.goods_cat, lstCat, "", 1);

            // Selecting ROOT by default means an export started without touching the list covers
            // all categories.
            lstCat.SelectedIndex = 0;
        }

        /// <summary>
        /// Picks the final message from _exportOK. On failure the bar and label are cleared, and
        /// the stored last export time is left unchanged.
        /// </summary>
        private void ExportCSVComplete(Scheduler s, ThreadStart task)
        {
            if (_exportOK)
            {
                pbCSV.Value = 100;
                lblCSV.Text = "导出成功，共导出 " + _csv_exportcount.ToString() + " 个商品。";
                // Stores the start time of this run once its file is written; "since last export"
                // mode reads it back for this shop.
                SysConfig.SetLastTBExportGoodsTime(_shopId, _srartExportTime);
            }
            else
            {
                pbCSV.Value = 0;
                lblCSV.Text = "";
            }
            ExportComplete();
        }

        /// <summary>
        /// Shows the exception text and resets the progress display. The last export time is not
        /// stored, so the next "since last export" run still starts from the previous successful
        /// run.
        /// </summary>
        private void ExportCSVException(Scheduler s, ThreadStart task, Exception ex)
        {
            MessageBoxEx.Show(ex.Message);
            pbCSV.Value = 0;
            lblCSV.Text = "";
            ExportComplete();
        }

        /// <summary>
        /// Undoes the locking done in btnStartExport_Click. The completion handler, the exception
        /// handler and the stop button all end here.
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
        /// Progress callback passed to CSVHelper.Taobao2CSV, which supplies the current record
        /// index and the total count.
        /// </summary>
        private void CSVStep(CSVTranStepEventArgs arg)
        {
            if (arg.RecordCount > 0)
            {
                // Maps CSV writing onto the last 80% of the bar, after the 20% set once rows are
                // gathered. Multiplying before dividing keeps integer math from truncating to 0;
                // record 50 of 200 gives 20 + 4000 / 200 = 40. The count check avoids dividing by
                // zero.
                TaskProgress.SetValue(pbCSV, 20 + 80 * arg.RecordIndex / arg.RecordCount);
            }
        }

        /// <summary>
        /// Runs as the scheduled task. It builds the filter, loads the goods, copies images, fills
        /// TBData rows and writes the file, and it reports progress at fixed points on pbCSV.
        /// </summary>
        private void ExportCSV()
        {
            _csv_exportcount = 0;

            // Holds the GUIDs of every selected list entry, including "ROOT" when it is selected.
            ArrayList catGuids = new ArrayList();

            foreach (IdNameListItem item in lstCat.SelectedItems)
            {
                catGuids.Add(item.GUID);
            }

            string filterStr = "";
            // The ROOT entry stands for all categories; if it is among the selection, no category
            // filter is built.
            if (!catGuids.Contains("ROOT"))
            {
                ArrayList allSubCatGuids = new ArrayList();
                // Asks the data provider for the category rows matching the selected GUIDs, looked
                // up in the table loaded by BindCatList.
                DataRow[] subCatRows = DataManager.SDM(_shopId).DataProvider.GetAllCatsByGuids(_catDB.goods_cat, (string[])catGuids.ToArray(typeof(string)));
                foreach (SoldaNex.DB.ShopDataSet.goods_catRow gcr in subCatRows)
                {
                    // Doubles single quotes so a GUID cannot end the quoted literal in the filter
                    // expression.
                    allSubCatGuids.Add(gcr.cat_guid.Replace("'", "''"));
                }

                // If the selected categories resolve to no rows, no category clause is added.
                if (allSubCatGuids.Count > 0)
                {
                    // GUIDs a and b give " cat_guid in ('a','b')".
                    filterStr = " cat_guid in ('" + string.Join("','", (string[])allSubCatGuids.ToArray(typeof(string))) + "')";
                }

            }

            // Offset in hours, used below to turn a local threshold into the shop server's seconds
            // value.
            int localTimeZone = DataManager.ADM.GetShopServerTimeZone(_shopId);
            int lastExportSec = 0;
            // If no mode item is selected, none of these branches runs and lastExportSec stays 0,
            // which means no time limit.
            if (cmbUpTimeMode.SelectedItem == cbiRecentUpdate)
            {
                DateTime lastExportTime = SysConfig.GetLastTBExportGoodsTime(_shopId);
                // A stored time of MinValue means this shop was never exported, so the time filter
                // is dropped and every product is exported.
                if (lastExportTime > DateTime.MinValue)
                {
                    //计算时差
                    lastExportSec = ConvertHelper.DateTimeToSeconds(lastExportTime) - localTimeZone * 3600;
                }
                else
                {
                    lastExportSec = 0;
                }
            }
            else if (cmbUpTimeMode.SelectedItem == cbiSetupUpdate)
            {
                // The date comes from the date picker and the time of day from the time picker;
                // seconds are kept and milliseconds dropped.
                DateTime lastExportTime = new DateTime(dtSetupDate.Value.Year, dtSetupDate.Value.Month, dtSetupDate.Value.Day,
                    dtSetupTime.Value.Hour, dtSetupTime.Value.Minute, dtSetupTime.Value.Second);
                // Shifts the threshold by the shop server's time-zone offset in hours; an offset
                // of 8 moves it back 28,800 seconds.
                lastExportSec = ConvertHelper.DateTimeToSeconds(lastExportTime) - localTimeZone * 3600;
            }
            else if (cmbUpTimeMode.SelectedItem == cbiAllUpdate)
            {
                lastExportSec = 0;
            }


            // Taken before the goods query and saved as the last export time by ExportCSVComplete, so
            // edits made while this export runs fall after the stored time and are picked up by
            // the next "since last export" run.
            _srartExportTime = DateTime.Now;


            // Zero means no time limit, whether from "all products" or from a shop never exported.
            if (lastExportSec > 0)
            {
                // With one category a and threshold 1000, the final filter is " cat_guid in ('a')
                // and  last_modify>=1000 and  disabled=false ".
                if (filterStr != "")
                {
                    filterStr += " and ";
                }
                filterStr += " last_modify>=" + lastExportSec.ToString();
            }

            if (filterStr != "")
            {
                filterStr += " and ";
            }

            // Always appended, so the filter is never empty and each earlier clause needs the
            // joining "and".
            filterStr += " disabled=false ";

            // Loads goods in the Synced, Updated or Newed state that match the combined filter.
            ShopDataManager sdm = DataManager.SDM(_shopId);
            SoldaNex.DB.ShopDataSet ds = sdm.DataProvider.GetTable("goods",
                filterStr,
                SyncStates.Synced,
                SyncStates.Updated,
                SyncStates.Newed);
            SoldaNex.DB.ShopDataSet gimages;
            // Base folder of the shop's images; each image row's source is joined to it and
            // slashes are turned into backslashes.
            string imgPath = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Images, _shopId);
            String imageSrc;
            String imageDest;
            // Created before the loop so that every File.Copy below has an existing target folder.
            string imgTargetDir = Path.Combine(Path.GetDirectoryName(_csvfile), "images");
            FileHelper.EnsurePath(imgTargetDir);

            // Collects one row per exported item; the whole set is written in one call to
            // Taobao2CSV.
            TBData taobaoData = new TBData();

            SoldaNex.DB.ShopDataSet dsProductSpec;

            foreach (SoldaNex.DB.ShopDataSet.goodsRow gr in ds.goods.Rows)
            {
                // Queried once per product; the result decides the image shared by all rows this
                // product adds.
                gimages = sdm.DataProvider.GetGimagesByGoodsGuid(gr.goods_guid);
                imageSrc = "";

                if (gimages.gimages.Count > 0)
                {
                    foreach (SoldaNex.DB.ShopDataSet.gimagesRow gmr in gimages.gimages)
                    {
                        // Only the first image not marked remote is used; rows with a null remote
                        // flag are skipped too.
                        if (!gmr.Isis_remoteNull() && gmr.is_remote == false)
                        {
                            imageSrc = Path.Combine(imgPath, gmr.source).Replace("/", "\\");
                            break;
                        }
                    }
                }

                // When no local image was found, imageSrc is still empty, File.Exists returns
                // false for it, and the row gets an empty image field.
                if (File.Exists(imageSrc))
                {
                    imageDest = Path.Combine(imgTargetDir, Path.GetFileName(imageSrc));

                    // Overwrites any file of the same name already in the images folder.
                    File.Copy(imageSrc, imageDest, true);
                    // Written relative to the CSV file's folder, with forward slashes, since the
                    // images sit in its "images" subfolder.
                    imageSrc = "images/" + Path.GetFileName(imageDest);
                }

                // In variant mode a product with no variant rows adds no row at all; each variant
                // row takes the product's name with the variant text appended directly, plus the
                // variant's own price and stock.
                if (chkExportSpecProduts.Checked)
                {
                    // Loads this product's variant rows in the same three sync states; the GUID's
                    // single quotes are doubled, as in the category filter.
                    dsProductSpec = DataManager.SDM(_shopId).DataProvider.GetTable("products",
                        "goods_guid='" + gr.goods_guid.Replace("'", "''") + "'",
                        SyncStates.Synced,
                        SyncStates.Updated,
                        SyncStates.Newed);

                    foreach (SoldaNex.DB.ShopDataSet.productsRow ppr in dsProductSpec.products)
                    {
                        TBData.ItemsRow itemRow = taobaoData.Items.NewItemsRow();
                        itemRow.ItemBigImg = imageSrc;
                        itemRow.ItemName = gr.IsnameNull() ? "" : gr.name;
                        if (!ppr.Ispdt_descNull())
                        {
                            itemRow.ItemName += ppr.pdt_desc;
                        }
                        // Null price or stock becomes 0 rather than leaving the column null.
                        itemRow.ItemPrice = ppr.IspriceNull() ? 0m : ppr.price;
                        itemRow.ItemDesc = gr.IsintroNull() ? "" : gr.intro;
                        itemRow.ItemQuantity = (decimal)(ppr.IsstoreNull() ? 0 : ppr.store);
                        taobaoData.Items.AddItemsRow(itemRow);
                    }
                }
                else
                {
                    TBData.ItemsRow itemRow = taobaoData.Items.NewItemsRow();
                    itemRow.ItemBigImg = imageSrc;
                    itemRow.ItemName = gr.IsnameNull() ? "" : gr.name;
                    itemRow.ItemPrice = gr.IspriceNull() ? 0m : gr.price;
                    itemRow.ItemDesc = gr.IsintroNull() ? "" : gr.intro;
                    itemRow.ItemQuantity = (decimal)(gr.IsstoreNull() ? 0 : gr.store);
                    taobaoData.Items.AddItemsRow(itemRow);
                }
            }

            // Data gathering ends here at 20%; CSVStep moves the bar from 20 to 100.
            TaskProgress.SetValue(pbCSV, 20);

            // Read fresh on every run and passed to Taobao2CSV together with the rows, the
            // encoding and CSVStep.
            CSVConfig csvConfig = new CSVConfig();
            csvConfig.ReadXml(SysConfig.TaobaoCsvRuleFile);


            // FileMode.Create truncates a file the user chose to replace.
            using (FileStream fs = new FileStream(_csvfile, FileMode.Create))
            {
                CSVHelper.Taobao2CSV(fs, csvConfig, taobaoData, _enc, CSVStep);
            }
            // Counts CSV rows, so in variant mode each variant counts once.
            _csv_exportcount = taobaoData.Items.Count;
            // Only reached after the file is fully written; ExportCSVComplete reads this to pick
            // the success message.
            _exportOK = true;
        }

        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_TB_Upload));
            this.chkCSV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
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
            this.ofgCSV = new System.Windows.Forms.SaveFileDialog();
            this.dtSetupTime = new System.Windows.Forms.DateTimePicker();
            this.dtSetupDate = new System.Windows.Forms.DateTimePicker();
            this.cmbUpTimeMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbiRecentUpdate = new DevComponents.Editors.ComboItem();
            this.cbiSetupUpdate = new DevComponents.Editors.ComboItem();
            this.cbiAllUpdate = new DevComponents.Editors.ComboItem();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLastUpdateTime = new System.Windows.Forms.Label();
            this.pnlCSV.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkCSV
            // 
            this.chkCSV.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.chkCSV.Checked = true;
            this.chkCSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCSV.CheckValue = "Y";
            this.chkCSV.Location = new System.Drawing.Point(32, 81);
            this.chkCSV.Name = "chkCSV";
            this.chkCSV.Size = new System.Drawing.Size(160, 23);
            this.chkCSV.TabIndex = 92;
            this.chkCSV.Text = "导出为淘宝助理CSV文件";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(620, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 89;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(23, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(592, 15);
            this.label6.TabIndex = 91;
            this.label6.Text = "选择上传方式";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(134)));
            this.label5.Location = new System.Drawing.Point(20, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 24);
            this.label5.TabIndex = 90;
            this.label5.Text = "上传商品到淘宝";
            // 
            // pnlCSV
            // 
            this.pnlCSV.Controls.Add(this.dtSetupTime);
            this.pnlCSV.Controls.Add(this.dtSetupDate);
            this.pnlCSV.Controls.Add(this.cmbUpTimeMode);
            this.pnlCSV.Controls.Add(this.label1);
            this.pnlCSV.Controls.Add(this.lblLastUpdateTime);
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
            this.pnlCSV.Location = new System.Drawing.Point(16, 106);
            this.pnlCSV.Name = "pnlCSV";
            this.pnlCSV.Size = new System.Drawing.Size(632, 334);
            this.pnlCSV.TabIndex = 94;
            // 
            // chkExportSpecProduts
            // 
            this.chkExportSpecProduts.Checked = true;
            this.chkExportSpecProduts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExportSpecProduts.CheckValue = "Y";
            this.chkExportSpecProduts.Location = new System.Drawing.Point(294, 173);
            this.chkExportSpecProduts.Name = "chkExportSpecProduts";
            this.chkExportSpecProduts.Size = new System.Drawing.Size(200, 24);
            this.chkExportSpecProduts.TabIndex = 106;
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
            this.btnStartExport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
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
            this.btnStopExport.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnStopExport.Location = new System.Drawing.Point(296, 208);
            this.btnStopExport.Name = "btnStopExport";
            this.btnStopExport.Size = new System.Drawing.Size(112, 23);
            this.btnStopExport.TabIndex = 99;
            this.btnStopExport.Text = "停止导出";
            this.btnStopExport.Visible = false;
            this.btnStopExport.Click += new System.EventHandler(this.btnStopExport_Click);
            // 
            // ofgCSV
            // 
            this.ofgCSV.Filter = "csv文件|*.csv";
            // 
            // dtSetupTime
            // 
            this.dtSetupTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtSetupTime.Location = new System.Drawing.Point(481, 144);
            this.dtSetupTime.Name = "dtSetupTime";
            this.dtSetupTime.ShowUpDown = true;
            this.dtSetupTime.Size = new System.Drawing.Size(80, 21);
            this.dtSetupTime.TabIndex = 111;
            this.dtSetupTime.Visible = false;
            // 
            // dtSetupDate
            // 
            this.dtSetupDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSetupDate.Location = new System.Drawing.Point(393, 144);
            this.dtSetupDate.Name = "dtSetupDate";
            this.dtSetupDate.Size = new System.Drawing.Size(86, 21);
            this.dtSetupDate.TabIndex = 110;
            this.dtSetupDate.Visible = false;
            // 
            // cmbUpTimeMode
            // 
            this.cmbUpTimeMode.DisplayMember = "Text";
            this.cmbUpTimeMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUpTimeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpTimeMode.ItemHeight = 15;
            this.cmbUpTimeMode.Items.AddRange(new object[] {
            this.cbiRecentUpdate,
            this.cbiSetupUpdate,
            this.cbiAllUpdate});
            this.cmbUpTimeMode.Location = new System.Drawing.Point(388, 116);
            this.cmbUpTimeMode.Name = "cmbUpTimeMode";
            this.cmbUpTimeMode.Size = new System.Drawing.Size(184, 21);
            this.cmbUpTimeMode.TabIndex = 109;
            this.cmbUpTimeMode.SelectedIndexChanged += new System.EventHandler(this.cmbUpTimeMode_SelectedIndexChanged);
            // 
            // cbiRecentUpdate
            // 
            this.cbiRecentUpdate.Text = "自上次导出后更新的商品";
            // 
            // cbiSetupUpdate
            // 
            this.cbiSetupUpdate.Text = "指定时间点以后更新的商品";
            // 
            // cbiAllUpdate
            // 
            this.cbiAllUpdate.Text = "全部商品";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(296, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 16);
            this.label1.TabIndex = 108;
            this.label1.Text = "导出商品范围：";
            // 
            // lblLastUpdateTime
            // 
            this.lblLastUpdateTime.Location = new System.Drawing.Point(388, 145);
            this.lblLastUpdateTime.Name = "lblLastUpdateTime";
            this.lblLastUpdateTime.Size = new System.Drawing.Size(232, 16);
            this.lblLastUpdateTime.TabIndex = 112;
            this.lblLastUpdateTime.Visible = false;
            // 
            // M_TB_Upload
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlCSV);
            this.Controls.Add(this.chkCSV);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Name = "M_TB_Upload";
            this.Size = new System.Drawing.Size(656, 448);
            this.pnlCSV.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs on every shop change, including the first selection made in InitShops, and reloads
        /// the categories for the new id.
        /// </summary>
        private void cmbShopsCSV_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A shop id that is not numeric parses to 0.
            _shopId = ConvertHelper.ParseInt(((ComboBoxItem)cmbShopsCSV.SelectedItem).Name, 0);
            BindCatList();
        }

        /// <summary>
        /// Runs on the UI thread. It checks the inputs, fixes the target file and encoding, locks
        /// the shop, category and encoding inputs, and then hands ExportCSV to the scheduler.
        /// </summary>
        private void btnStartExport_Click(object sender, EventArgs e)
        {
            // Only the shop and encoding lists are checked; an empty category selection is not
            // checked here.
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

            // The timestamp down to seconds gives each export a distinct default file name.
            ofgCSV.FileName = "Taobao" + DateTime.Now.ToString("yyMMddHHmmss") + ".csv";

            // Cancelling the dialog returns without changing any state or control.
            if (ofgCSV.ShowDialog() == DialogResult.OK)
            {
                _csvfile = ofgCSV.FileName;

                // The item's Name holds the encoding name that Encoding.GetEncoding takes.
                _enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);



                btnStartExport.Visible = false;
                btnStopExport.Visible = true;

                cmbShopsCSV.Enabled = false;
                lstCat.Enabled = false;
                cmbEnc.Enabled = false;

                // Shows 10% while rows are gathered; ExportCSV then sets 20% and CSVStep moves the
                // bar on to 100.
                pbCSV.Value = 10;
                lblCSV.Text = "正在导出……";

                // Cleared before each run so a stopped or failed run is not reported as a success.
                _exportOK = false;
                // Every field ExportCSV reads from this method is set above this call.
                _schdCSV.BeginTaskOnce(new ThreadStart(ExportCSV));
            }
        }

        private void btnStopExport_Click(object sender, EventArgs e)
        {
            // Ends the scheduled task; the controls are then restored here, not by the completion
            // handler.
            _schdCSV.EndTask();

            pbCSV.Value = 0;
            lblCSV.Text = "";

            ExportComplete();
        }


        /// <summary>
        /// Hides all mode-specific controls first, then shows only those the chosen mode needs.
        /// "All products" shows none of them.
        /// </summary>
        private void cmbUpTimeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblLastUpdateTime.Visible = false;
            dtSetupDate.Visible = false;
            dtSetupTime.Visible = false;
            if (cmbUpTimeMode.SelectedItem == cbiRecentUpdate)
            {
                DateTime lastExportTime = SysConfig.GetLastTBExportGoodsTime(_shopId);
                // MinValue marks a shop that was never exported, matching the all-products
                // fallback in ExportCSV.
                if (lastExportTime > DateTime.MinValue)
                {
                    // Shows the stored local time; ExportCSV applies the time-zone shift only when
                    // it builds the filter.
                    lblLastUpdateTime.Text = "上次导出时间：" + lastExportTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    lblLastUpdateTime.Text = "还未导出过，默认将导出全部商品。";
                }
                lblLastUpdateTime.Visible = true;
            }
            else if (cmbUpTimeMode.SelectedItem == cbiSetupUpdate)
            {
                dtSetupDate.Visible = true;
                dtSetupTime.Visible = true;
            }
        }
    }
}

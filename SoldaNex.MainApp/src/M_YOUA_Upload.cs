/*
 * Exports one shop's goods to a CSV file, with copies of their local images in an "images" folder
 * beside it. The constructor fills the encoding and shop lists, and selecting a shop sets _shopId
 * and reloads the category list. The start button checks the inputs, asks for a file path, locks
 * the inputs, clears _exportOK and hands ExportCSV to the scheduler. ExportCSV filters goods by
 * category, turns them into TBData rows and writes them through CSVHelper using a rule file. The
 * completion, exception and stop paths all restore the inputs through ExportComplete.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Text; 
using System.Windows.Forms; 
using System.IO; 
using System.Collections; 
using System.Threading; 
using System.Web;
using SoldaNex.UI; 
using SoldaNex.DB; 
using SoldaNex.Data; 
using SoldaNex.Spider; 
using SoldaNex.Task; 
using SoldaNex.Log; 
using SoldaNex.TypeLib; 
using SoldaNex.TextLib; 
using SoldaNex.WebService; 
using SoldaNex.FileLib; 
using SoldaNex.NativeLib;
using SoldaNex.Loader; 
using SoldaNex.NetLib;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace SoldaNex.MainApp
{ 	
	public partial class M_YOUA_Upload : UserControl
	{
		

		public M_YOUA_Upload()
		{
			InitializeComponent();

			// When ExportCSV returns, the scheduler calls ExportCSVComplete; when it throws, it
			// calls ExportCSVException.
			_schdCSV = new Scheduler(this, new TaskNotifyHandler(ExportCSVComplete), new TaskExceptionHandler(ExportCSVException));

			InitEnc();
			// Filling the shop list selects its first shop, which sets _shopId and loads that
			// shop's categories.
			InitShops();

		}
		#region CSV上传

		private void InitEnc()
		{
			int defi = 0, i = 0;
			foreach (string enc in TextHelper.GetEncodings())
			{
				// GB2312 is preselected when it is offered; otherwise the first encoding is used.
				if (enc.Equals("GB2312")) defi = i;

				// The item's Name holds the encoding name, which btnStartExport_Click passes to
				// Encoding.GetEncoding; the display text comes from GetEncodingName.
				cmbEnc.Items.Add(new ComboBoxItem(enc, TextHelper.GetEncodingName(enc)));
				i++;
			}

			cmbEnc.SelectedIndex = defi;
		}

		private void InitShops()
		{
			AssisDB shops = DataManager.ADM.DataProvider.GetAllShopConfig();

			foreach (AssisDB.ShopRow shop in shops.Shop)
			{
				// The shop id is stored as text in the item's Name, and
				// cmbShopsCSV_SelectedIndexChanged parses it back into _shopId.
				cmbShopsCSV.Items.Add(new ComboBoxItem(shop.ShopID.ToString(), shop.ShopName));
			}
			// The handler is attached before the first shop is selected, so that selection loads
			// the category list.
			cmbShopsCSV.SelectedIndexChanged += new EventHandler(cmbShopsCSV_SelectedIndexChanged);

			if (cmbShopsCSV.Items.Count > 0)
				cmbShopsCSV.SelectedIndex = 0;
		}

		private void BindCatList()
		{
			// Needs _shopId to be set first. The category table is kept in _catDB so that
			// ExportCSV can resolve the selected category GUIDs against it.
			_catDB = DataManager.SDM(_shopId).DataProvider.GetTable(ShopDataSet.goods_catDataTable.TABLE_NAME, "",
				SyncStates.Default, SyncStates.Added, SyncStates.Modified);

			lstCat.Items.Clear();
			// The "ROOT" entry at index 0 is what ExportCSV checks to skip category filtering.
			lstCat.Items.Add(new IdNameListItem(0, "ROOT", "所有分类"));
			FillCatList(_catDB.goods_cat, lstCat, "", 1);
			

			// Preselecting ROOT means that leaving the list untouched exports all categories.
			lstCat.SelectedIndex = 0;
		}

		private void ExportCSVComplete(Scheduler s, ThreadStart task)
		{
			// If _exportOK is still false, the progress bar and label are cleared instead of
			// reporting a count.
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

		private void ExportCSVException(Scheduler s, ThreadStart task, Exception ex)
		{
			MessageBoxEx.Show(ex.Message);
			pbCSV.Value = 0;
			lblCSV.Text = "";

			ExportComplete();
		}

		/// <summary>
		/// 导出完成
		/// </summary>
		private void ExportComplete()
		{
			btnStartExport.Visible = true;
			btnStopExport.Visible = false;

			cmbShopsCSV.Enabled = true;
			lstCat.Enabled = true;
			cmbEnc.Enabled = true;
		}

		private void CSVStep(CSVTranStepEventArgs arg)
		{
			// Maps write progress onto 20..100, because collecting the rows ends at 20. For
			// example, record 30 of 60 gives 20 + 80*30/60 = 60. The multiplication comes first,
			// so integer division does not round the step to zero. The guard avoids dividing by
			// zero when there are no records.
			if (arg.RecordCount > 0)
				TaskProgress.SetValue(pbCSV, 20 + 80 * arg.RecordIndex / arg.RecordCount);
		}
		/// <summary>
		/// 导出CSV
		/// </summary>
		private void ExportCSV()
		{

			this._csv_exportcount = 0;

			Random rd = new Random();
			// Image file names start from a random base: at 14:03:09 "Hmmss" gives 140309, plus a
			// random 0..99999. Each copied image then takes the next number (base+1, base+2, …),
			// so names stay distinct within one run.
			int iName = rd.Next(100000) + ConvertHelper.ParseInt(DateTime.Now.ToString("Hmmss"), 0);
			int iCount = 1;

			// Images go into an "images" folder beside the CSV, which is created if missing.
			string imgDir = Path.Combine(Path.GetDirectoryName(_csvfile), "images");
			FileHelper.EnsurePath(imgDir);

			string strWhere;

			ArrayList cats = new ArrayList();
			foreach (IdNameListItem item in lstCat.SelectedItems)
				cats.Add(item.GUID);

			strWhere = "";
			// Selecting the "ROOT" entry exports every category, so no category filter is built
			// even if other entries are also selected.
			if (!cats.Contains("ROOT"))
			{
				ArrayList cat_guids = new ArrayList();
				foreach (ShopDataSet.goods_catRow row in DataManager.SDM(_shopId).DataProvider.GetAllCatsByGuids(_catDB.goods_cat, (String[])cats.ToArray(typeof(String))))
					cat_guids.Add(row.cat_guid.Replace("'", "''"));

				// If no category rows come back, no category filter is added, so all goods that
				// are not disabled are exported.
				if (cat_guids.Count > 0)
					strWhere = " cat_guid in ('" + string.Join("','", (string[])cat_guids.ToArray(typeof(string)))  + "')";
			}

			if (strWhere != "")
				strWhere += " and ";

			// Only goods that are not disabled are exported, with or without a category filter.
			strWhere += " disabled=false ";

			ShopDataManager sdm = DataManager.SDM(_shopId);
			ShopDataSet goodsDS = sdm.DataProvider.GetTable(ShopDataSet.goodsDataTable.TABLE_NAME, strWhere,
				SyncStates.Default, SyncStates.Added, SyncStates.Modified);

			String strImgDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImg, _shopId);
			TBData youaData = new TBData();

			foreach (ShopDataSet.goodsRow goodsRow in goodsDS.goods)
			{
				ShopDataSet imgDS = sdm.DataProvider.GetGimagesByGoodsGuid(goodsRow.goods_guid);
				String fBigImg = "";
				if (imgDS.gimages.Count > 0)
				{
					// Only the first image row becomes the listing image.
					ShopDataSet.gimagesRow imgRow = imgDS.gimages[0];

					// A null is_remote counts as local.
					if (!imgRow.Isis_remoteNull() && imgRow.is_remote)
						fBigImg = imgRow.source;
					else
						fBigImg = Path.Combine(strImgDir, imgRow.source).Replace("/", "\\");
				}


				// A remote source is a URL, and an empty path means the goods has no image;
				// File.Exists is false for both, so the value is exported unchanged. Only local
				// files are copied, overwriting any file with the same name.
				if (File.Exists(fBigImg))
				{
					// iCount is post-incremented, so the first copy is named iName+1, the second
					// iName+2, and so on.
					String fName = Path.Combine(imgDir,(iName + (iCount++)).ToString() + Path.GetExtension(fBigImg));
					File.Copy(fBigImg, fName, true);

					fBigImg = fName;
				}
				// In variant mode each product row becomes its own listing, and goods with no
				// product rows produce no listing at all. The variant text is appended to the name
				// with no separator.
				if (chkExportSpecProduts.Checked)
				{
					// Loads this goods' product rows, with single quotes in its GUID doubled
					// inside the filter literal.
					ShopDataSet pdtDs = DataManager.SDM(this._shopId).DataProvider.GetTable(ShopDataSet.productsDataTable.TABLE_NAME, "goods_guid='" + goodsRow.goods_guid.Replace("'", "''") + "'", SyncStates.Default, SyncStates.Added, SyncStates.Modified);
					foreach (ShopDataSet.productsRow p in pdtDs.products)
					{
						TBData.ItemsRow dr = youaData.Items.NewItemsRow();
						dr.ItemBigImg = fBigImg;
						dr.ItemName = goodsRow.IsnameNull() ? "" : goodsRow.name;
						if (!p.Ispdt_descNull())
						{
							dr.ItemName += p.pdt_desc;
						}
						// A null price or stock is exported as 0.
						dr.ItemPrice = p.IspriceNull() ? new decimal(0) : p.price;
						dr.ItemDesc = goodsRow.IsintroNull() ? "" : goodsRow.intro;
						
						dr.ItemQuantity = (decimal)(p.IsstoreNull() ? 0 : p.store);
						youaData.Items.AddItemsRow(dr);
					}
				}
				else
				{
					// Without variant mode, each goods row gives exactly one listing, using the
					// goods-level price and stock.
					TBData.ItemsRow dr = youaData.Items.NewItemsRow();
					dr.ItemBigImg = fBigImg;
					dr.ItemName = goodsRow.IsnameNull() ? "" : goodsRow.name;
					dr.ItemPrice = goodsRow.IspriceNull() ? new decimal(0) : goodsRow.price;
					dr.ItemDesc = goodsRow.IsintroNull() ? "" : goodsRow.intro;
					dr.ItemQuantity = (decimal)(goodsRow.IsstoreNull() ? 0 : goodsRow.store);

					youaData.Items.AddItemsRow(dr);
				}

			}

			// Row collection is finished here, so progress moves to 20 before writing starts.
			TaskProgress.SetValue(pbCSV, 20);
				CSVConfig csvConfig = new CSVConfig();
				// The CSV column layout comes from the rule file, not from this code.
				csvConfig.ReadXml(SysConfig.YouaCsvRuleFile);

				// FileMode.Create truncates an existing file at the chosen path.
				FileStream fs = new FileStream(_csvfile, FileMode.Create);
				try
				{
					// Writes the rows in the encoding chosen at start, passing CSVStep as the
					// progress handler.
					CSVHelper.Youa2CSV(fs, csvConfig, youaData, _enc, new CSVTranStepHandler(CSVStep));
				}
				finally
				{
					// The stream is closed even when writing throws, before the exception reaches
					// ExportCSVException.
					if (fs != null)
						fs.Dispose();
				}

				// The count and the success flag are set only after the whole file is written. Any
				// exception leaves _exportOK false and goes to ExportCSVException instead.
				_csv_exportcount = youaData.Items.Count;
				_exportOK = true;

		}
		#endregion

		#region Windows 窗体设计器生成的代码

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel pnlCSV;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbShopsCSV;
		private DevComponents.DotNetBar.LabelX lblCSV;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbCSV;
		private DevComponents.DotNetBar.LabelX labelX4;
		private System.Windows.Forms.ListBox lstCat;
		private ButtonX btnStartExport;
		private ButtonX btnStopExport;
		private CheckBoxX chkCSV;
		private LabelX labelX1;
		private ComboBoxEx cmbEnc;
		private SaveFileDialog ofgCSV;
		/// <summary>
		/// Category table of the selected shop, reloaded on every shop change.
		/// </summary>
		private ShopDataSet _catDB;
		private int _shopId;
		private Encoding _enc;
		private string _csvfile;

		private Scheduler _schdCSV;
		/// <summary>
		/// Set by ExportCSV only after the file is written, and read by ExportCSVComplete.
		/// </summary>
		private bool _exportOK;
		private CheckBoxX chkExportSpecProduts;
		

		private int _csv_exportcount;

		private System.ComponentModel.Container components = null;


		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 加载配置
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_YOUA_Upload));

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
			this.chkCSV.Text = "导出为有啊CSV文件";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(10, 64);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(620, 2);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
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
			this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label5.Location = new System.Drawing.Point(20, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(180, 24);
			this.label5.TabIndex = 90;
			this.label5.Text = "上传商品到有啊";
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
			this.pnlCSV.Location = new System.Drawing.Point(16, 106);
			this.pnlCSV.Name = "pnlCSV";
			this.pnlCSV.Size = new System.Drawing.Size(624, 334);
			this.pnlCSV.TabIndex = 94;
			// 
			// chkExportSpecProduts
			// 
			this.chkExportSpecProduts.Checked = true;
			this.chkExportSpecProduts.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExportSpecProduts.CheckValue = "Y";
			this.chkExportSpecProduts.Location = new System.Drawing.Point(424, 208);
			this.chkExportSpecProduts.Name = "chkExportSpecProduts";
			this.chkExportSpecProduts.Size = new System.Drawing.Size(200, 24);
			this.chkExportSpecProduts.TabIndex = 109;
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
			// M_YOUA_Upload
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlCSV);
			this.Controls.Add(this.chkCSV);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Name = "M_YOUA_Upload";
			this.Size = new System.Drawing.Size(640, 448);
			this.pnlCSV.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		
#region 事件
		private void cmbShopsCSV_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A Name that does not parse gives shop id 0.
			_shopId = ConvertHelper.ParseInt(((ComboBoxItem)cmbShopsCSV.SelectedItem).Name, 0);
			BindCatList();
		}

		private void btnStartExport_Click(object sender, EventArgs e)
		{
			// Checking the count is enough, because InitShops selects the first shop whenever any
			// exist.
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

			// The default name is "Youa" followed by a 12-digit timestamp running from a two-digit
			// year to seconds.
			ofgCSV.FileName = "Youa" + DateTime.Now.ToString("yyMMddHHmmss") + ".csv";

			if (ofgCSV.ShowDialog() == DialogResult.OK)
			{
				_csvfile = ofgCSV.FileName;
				// The encoding is resolved here, before the task starts, and ExportCSV uses the
				// stored _enc.
				_enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);

				btnStartExport.Visible = false;
				btnStopExport.Visible = true;

				cmbShopsCSV.Enabled = false;
				lstCat.Enabled = false;
				cmbEnc.Enabled = false;

				pbCSV.Value = 10;
				lblCSV.Text = "正在导出……";

				// Reset before each run so an aborted or failed run does not report success.
				_exportOK = false;
				_schdCSV.BeginTaskOnce(new ThreadStart(ExportCSV));
			}
		}

		/// <summary>
		/// Stopping ends the scheduler task and resets the UI at once. _exportOK stays false, so no
		/// success message is shown.
		/// </summary>
		private void btnStopExport_Click(object sender, EventArgs e)
		{
			_schdCSV.EndTask();

			pbCSV.Value = 0;
			lblCSV.Text = "";

			ExportComplete();
		}
#endregion
	}
}

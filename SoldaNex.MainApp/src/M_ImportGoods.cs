/*
 * Imports goods for one shop from CSV exports of several selling tools and web stores into
 * ShopDataSet tables. The user picks a file, a source, a text encoding and a target category, and
 * btnStartImport_Click checks these, locks the inputs and hands one Import method to a Scheduler,
 * which reports back through ImportCSVComplete or ImportCSVException. Each import method parses
 * the file with CSVHelper, builds goods, products, image, member-price and spec-index rows, and
 * saves them through SDM.DataProvider. All methods share pbTask in bands: parsing 5–40, header
 * mapping 45–60, rows 60–95, saving 98 and done 100. The result travels back in _importOK and the
 * two count fields, and registered observers hear "ShopGoodsDataUpdated" with the shop id.
 */
namespace SoldaNex.MainApp
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using SoldaNex.UI;
	using SoldaNex.FileLib;
	using SoldaNex.NetLib;
	using SoldaNex.DB;
	using SoldaNex.Data;
	using SoldaNex.TextLib;
	using SoldaNex.Task;
	using SoldaNex.Biz;
	using System.Web.Services.Protocols;
	using SoldaNex.WebService;
	using SoldaNex.TypeLib;
	using System.IO;
	using SoldaNex.MediaLib;

	/// <summary>
	/// M_ImportGoods 的摘要说明。
	/// </summary>
	public class M_ImportGoods : System.Windows.Forms.UserControl, IUINotifier
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbtXML;
		private DevComponents.DotNetBar.ButtonX btnBrowse;
		private DevComponents.DotNetBar.Controls.TextBoxX txtFile;
		private DevComponents.DotNetBar.Controls.CheckBoxX rbtCSV;
		private DevComponents.DotNetBar.ButtonX btnStartImport;
		/// <summary>
		/// Shop whose data manager, goods business object and server directory every import method
		/// uses; it is fixed at construction.
		/// </summary>
		private int _shopId;
		private ShopDataManager SDM;
		private System.Windows.Forms.OpenFileDialog ofg;
		/// <summary>
		/// Runs one import method per start click and routes its normal end to ImportCSVComplete
		/// and any exception to ImportCSVException; btnStopImport_Click ends it.
		/// </summary>
		private Scheduler _schdImportCSV;
		private DevComponents.DotNetBar.LabelX lblInfo;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbTask;
		/// <summary>
		/// Cleared by btnStartImport_Click and set to true only as the last statement of each
		/// import method, so ImportCSVComplete reports success only when the method ran to its end
		/// without throwing.
		/// </summary>
		private bool _importOK;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCats;
		private DevComponents.DotNetBar.LabelX labelX5;
		/// <summary>
		/// Counts shown in the success message. Both are reset to 0 before each run and written by
		/// the import method only when rows were parsed, so an empty file reports 0 goods and 0
		/// products.
		/// </summary>
		private int _importGoodsCount;
		private int _importProductsCount;
		private DevComponents.DotNetBar.ButtonX btnStopImport;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSource;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbEnc;
		private DevComponents.DotNetBar.LabelX labelX2;
		/// <summary>
		/// Goods business object for this shop, used by GetSpecDesc and the ImportCSV_ methods; the
		/// per-source methods fetch their own through BizManager.GetGoodsBiz.
		/// </summary>
		IGoodsBiz _goodsBiz;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Observers added through RegisterUIObserver; NotifyEvent calls each of them in the order
		/// they were added.
		/// </summary>
		private ArrayList obsList = new ArrayList();

		public M_ImportGoods(int shopId)
		{
			_shopId = shopId;

			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// SDM and _goodsBiz must exist before InitCat runs, because InitCat reads goods_cat
			// through SDM.
			SDM = DataManager.SDM(shopId);
			_goodsBiz = BizManager.GetGoodsBiz(shopId);

			// One scheduler serves every source; which method it runs is chosen later in
			// btnStartImport_Click.
			_schdImportCSV = new Scheduler(this, new TaskNotifyHandler(ImportCSVComplete),
				new TaskExceptionHandler(ImportCSVException));
			// The combo boxes are filled only after InitializeComponent has created them.
			InitSource();
			InitEnc();
			InitCat();
		}

		private void InitEnc()
		{
			// GB2312 is preselected when TextHelper.GetEncodings lists it, otherwise index 0 stays
			// selected; e.g. a list UTF-8, GB2312, Big5 selects index 1. Each item's Name is the
			// raw encoding name that the import methods pass to Encoding.GetEncoding.
			int defaultEnc = 0;
			int i = 0;
			foreach (string enc in TextHelper.GetEncodings())
			{
				if( enc == "GB2312" )
					defaultEnc = i;
				cmbEnc.Items.Add(new ComboBoxItem(enc,TextHelper.GetEncodingName(enc)));
				i ++;
			}
			cmbEnc.SelectedIndex = defaultEnc;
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
		

		#region CSV导入串

		private void ImportCSVComplete(Scheduler s, ThreadStart task)
		{
			// Success fills the bar and reports the counts; otherwise the bar and message are
			// cleared. Either way ImportComplete unlocks the inputs.
			if (_importOK)
			{
                pbTask.Value = 100;
				lblInfo.Text = "导入成功，共导入 " + this._importGoodsCount
					+ " 个商品， " + this._importProductsCount
					+ " 个货品。";
				// Observers already got this event from inside the import method when rows were
				// saved; this second notice is sent even for a file with no rows.
				this.NotifyEvent("ShopGoodsDataUpdated", _shopId);
			}
			else
			{
				pbTask.Value = 0;
				lblInfo.Text = "";
			}
			ImportComplete();
		}

		private void ImportCSVException(Scheduler s, ThreadStart task, Exception ex)
		{
			// Shows the message of whatever left the import method, such as the wrong-format
			// exception the ImportCSV_ methods throw when no header maps to goods.name, then
			// resets the display, unlocks the inputs and logs the exception.
			MessageBoxEx.Show(ex.Message);
			pbTask.Value = 0;
			lblInfo.Text = "";
			ImportComplete();
			App.LogException(ex);
		}

		private void ImportComplete()
		{
			// Reverses the locking done in btnStartImport_Click; it is shared by the completion,
			// exception and stop paths, so the start button always comes back.
			btnStartImport.Visible = true;
			btnStopImport.Visible = false;
			txtFile.Enabled = true;
			btnBrowse.Enabled = true;
			cmbCats.Enabled = true;
			rbtCSV.Enabled = true;
			rbtXML.Enabled = true;
		}

		private void CSVStep(CSVTranStepEventArgs arg)
		{
			// Parse-progress callback handed to CSVHelper, mapping parsed lines onto 5–40 of the
			// bar. Example: LineIndex 100 of LineCount 200 gives 35*100/200 = 17 after truncation,
			// so the bar shows 22. The LineCount check avoids dividing by zero on an empty file.
			if (arg.LineCount > 0)
			{
				TaskProgress.SetValue(pbTask, 5 + (int)(35 * arg.LineIndex / arg.LineCount));
			}
		}

		private void ImportYouaCSV()
		{
			// Encoding, category and file path are read from the controls at the start of the run;
			// btnStartImport_Click has disabled cmbCats and txtFile, so those two cannot change
			// meanwhile.
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			// catName takes the selected item's Name, which FillCatList sets to the category's
			// cat_guid, not its display text; InitNewGoods receives that value.
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			string typeGuid = ((ComboBoxItem)cmbCats.SelectedItem).Tag.ToString();
			TBData ds = new TBData();
			CSVConfig cfgDS = new CSVConfig();
			FileStream fs;
			// Column rules come from the XML at SysConfig.YouaCsvRuleFile; CSV2Youa uses them to
			// fill ds.Items and reports parsing progress through CSVStep.
			cfgDS.ReadXml(SysConfig.YouaCsvRuleFile);
			using (fs = new FileStream(txtFile.Text, FileMode.Open, FileAccess.Read))
			{
				CSVHelper.CSV2Youa(fs, enc, cfgDS, ds, new CSVTranStepHandler(CSVStep));
			}
			// With no parsed items nothing is saved and the counts stay 0, yet _importOK is still
			// set, so the run is reported as successful.
			if (ds.Items.Count > 0)
			{
				// Image names in this format are resolved against the folder that holds the CSV
				// file.
				string fpath = Path.GetDirectoryName(txtFile.Text);
				IGoodsBiz biz = BizManager.GetGoodsBiz(_shopId);
				int ri = 0;
				ShopDataSet dsGoodsImport = new ShopDataSet();
				ShopDataSet.goodsRow rGoods;
				foreach (TBData.ItemsRow r in ds.Items)
				{
					ri++;
					// Row progress fills 60–95: with 3 items, ri=1 gives 60+35/3 = 71 and ri=3
					// gives 95.
					TaskProgress.SetValue(pbTask, 60 + (int)(35 * ri / ds.Items.Count));
					rGoods = dsGoodsImport.goods.NewgoodsRow();
					// Each goods row starts from the InitNewGoods defaults for the chosen
					// category; the CSV values below overwrite only the fields they set.
					biz.InitNewGoods(rGoods, catName);
					ArrayList imgs = new ArrayList();
					if (!r.IsItemBigImgNull() && r.ItemBigImg != "")
					{
						// ItemBigImg holds image names separated by '|', and each becomes
						// images\<name>.jpg under the CSV folder; e.g. "a|b" looks for
						// images\a.jpg and images\b.jpg. Names whose file is missing are skipped
						// without a log entry.
						string[] bimgs = r.ItemBigImg.Split(new char[] { '|' });
						foreach (string bimg in bimgs)
						{
							string imgfile = Path.Combine(fpath, @"images\" + bimg + ".jpg");
							if (File.Exists(imgfile))
							{
								try
								{
									// Each found image is copied into SysConfig.AssisTempDir,
									// overwriting a same-named file there, and that copy is what
									// gets registered; a copy failure is logged and loses only
									// that image.
									FileHelper.EnsurePath(SysConfig.AssisTempDir);
									string tempfile = Path.Combine(SysConfig.AssisTempDir, Path.GetFileName(imgfile));
									File.Copy(imgfile, tempfile, true);
									// 去除 ReadOnly 属性
									FileHelper.RemoveFileReadOnlyAttribute(tempfile);
									// 加入队列
									imgs.Add(tempfile);
								}
								catch (Exception ex)
								{
									App.LogException(ex);
								}
							}
						}
					}

					// Every temp copy becomes a gimages row linked to rGoods under the shop's
					// server directory and is written at once through UpdateGimages, before the
					// goods row is saved after the loop; the temp copy is then deleted. A failure
					// logs the path and the exception and moves on to the next image.
					foreach (string path in imgs)
					{
						if (path != "" && File.Exists(path))
						{
							try
							{
								ShopDataSet ds2 = new ShopDataSet();
								string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
								ShopDataSet.gimagesRow img = biz.NewGimageLocalRow(rGoods, ds2.gimages, localDir, path);
								ds2.gimages.AddgimagesRow(img);
								SDM.DataProvider.UpdateGimages(ds2);
								File.Delete(path);
							}
							catch (Exception ex)
							{
								App.LogException(new Exception(path));
								App.LogException(ex);
							}
						}
					}

					rGoods.name = r.IsItemNameNull() ? "" : r.ItemName;
					// Only this source divides ItemPrice by 100, e.g. 1999 becomes 19.99; a
					// missing price becomes 0.
					rGoods.price = r.IsItemPriceNull() ? 0 : r.ItemPrice / (decimal)100;
					rGoods.goods_type = "normal";
					rGoods.notify_num = 0;
					// Quantity is cast to int for store, and a missing quantity becomes 0.
					rGoods.store = r.IsItemQuantityNull() ? 0 : (int)r.ItemQuantity;
					rGoods.intro = r.IsItemDescNull() ? "" : r.ItemDesc;
					dsGoodsImport.goods.AddgoodsRow(rGoods);
					// AddGoodsProducts receives the dataset and the goods row just added; the
					// products count reported later is read from dsGoodsImport.products, so it
					// reflects what these calls add.
					biz.AddGoodsProducts(dsGoodsImport, rGoods);
				}
				// All goods of the file are written in one UpdateGoods call after the loop.
				SDM.DataProvider.UpdateGoods(dsGoodsImport);
				this.NotifyEvent("ShopGoodsDataUpdated", _shopId);
				_importGoodsCount = dsGoodsImport.goods.Count;
				_importProductsCount = dsGoodsImport.products.Count;
			}
			_importOK = true;

		}

		private void ImportEbaycnCSV()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			string typeGuid = ((ComboBoxItem)cmbCats.SelectedItem).Tag.ToString();
			TBData ds = new TBData();
			CSVConfig cfgDS = new CSVConfig();
			FileStream fs;
			// Same flow as ImportYouaCSV, with SysConfig.EbaycnCsvRuleFile and CSV2Ebcn.
			cfgDS.ReadXml(SysConfig.EbaycnCsvRuleFile);
			using (fs = new FileStream(txtFile.Text, FileMode.Open, FileAccess.Read))
			{
				CSVHelper.CSV2Ebcn(fs, enc, cfgDS, ds, new CSVTranStepHandler(CSVStep));
			}
			if (ds.Items.Count > 0)
			{
				IGoodsBiz biz = BizManager.GetGoodsBiz(_shopId);
				int ri = 0;
				ShopDataSet dsGoodsImport = new ShopDataSet();
				ShopDataSet.goodsRow rGoods;
				foreach (TBData.ItemsRow r in ds.Items)
				{
					ri++;
					TaskProgress.SetValue(pbTask, 60 + (int)(35 * ri / ds.Items.Count));
					rGoods = dsGoodsImport.goods.NewgoodsRow();
					biz.InitNewGoods(rGoods, catName);
					if (!r.IsItemBigImgNull())
					{
						// Entries separated by "|:|" or by commas are normalised to commas and
						// split; each non-empty entry is used directly as a file path, neither
						// resolved against the CSV folder nor copied or deleted. No try block
						// wraps this, so a failure here leaves the method and reaches
						// ImportCSVException.
						string images = r.ItemBigImg.Replace("|:|", ",");
						foreach (string path in images.Split(new char[] { ',' }))
						{
							if (path != "" && File.Exists(path))
							{
								ShopDataSet ds2 = new ShopDataSet();
								string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
								ShopDataSet.gimagesRow img = biz.NewGimageLocalRow(rGoods, ds2.gimages, localDir, path);
								ds2.gimages.AddgimagesRow(img);
								SDM.DataProvider.UpdateGimages(ds2);
							}
						}
					}

					rGoods.name = r.IsItemNameNull() ? "" : r.ItemName;
					// Unlike ImportYouaCSV, the price is taken as it stands.
					rGoods.price = r.IsItemPriceNull() ? 0 : r.ItemPrice;
					rGoods.goods_type = "normal";
					rGoods.notify_num = 0;
					rGoods.store = r.IsItemQuantityNull() ? 0 : (int)r.ItemQuantity;
					rGoods.intro = r.IsItemDescNull() ? "" : r.ItemDesc;
					dsGoodsImport.goods.AddgoodsRow(rGoods);
					biz.AddGoodsProducts(dsGoodsImport, rGoods);
				}
				SDM.DataProvider.UpdateGoods(dsGoodsImport);
				this.NotifyEvent("ShopGoodsDataUpdated", _shopId);
				_importGoodsCount = dsGoodsImport.goods.Count;
				_importProductsCount = dsGoodsImport.products.Count;
			}
			_importOK = true;
		}

		private void ImportPaipaiCSV()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			string typeGuid = ((ComboBoxItem)cmbCats.SelectedItem).Tag.ToString();
			TBData ds = new TBData();
			CSVConfig cfgDS = new CSVConfig();
			FileStream fs;
			cfgDS.ReadXml(SysConfig.PaipaiCsvRuleFile);
			using (fs = new FileStream(txtFile.Text, FileMode.Open, FileAccess.Read))
			{
				CSVHelper.CSV2Paipai(fs, enc, cfgDS, ds, new CSVTranStepHandler(CSVStep));
			}
			if (ds.Items.Count > 0)
			{
				IGoodsBiz biz = BizManager.GetGoodsBiz(_shopId);
				int ri = 0;
				ShopDataSet dsGoodsImport = new ShopDataSet();
				ShopDataSet.goodsRow rGoods;
				foreach (TBData.ItemsRow r in ds.Items)
				{
					ri++;
					TaskProgress.SetValue(pbTask, 60 + (int)(35 * ri / ds.Items.Count));
					rGoods = dsGoodsImport.goods.NewgoodsRow();
					biz.InitNewGoods(rGoods, catName);
					// ItemBigImg is taken as one file path and used in place; an empty value or
					// missing file leaves the goods without an image.
					string path = "";
					if (!r.IsItemBigImgNull())
					{
						path = r.ItemBigImg;
					}
					if (path != "" && File.Exists(path))
					{
						ShopDataSet ds2 = new ShopDataSet();
						string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
						ShopDataSet.gimagesRow img = biz.NewGimageLocalRow(rGoods, ds2.gimages, localDir, path);
						ds2.gimages.AddgimagesRow(img);
						SDM.DataProvider.UpdateGimages(ds2);
					}

					rGoods.name = r.IsItemNameNull() ? "" : r.ItemName;
					rGoods.price = r.IsItemPriceNull() ? 0 : r.ItemPrice;
					rGoods.goods_type = "normal";
					rGoods.notify_num = 0;
					rGoods.store = r.IsItemQuantityNull() ? 0 : (int)r.ItemQuantity;
					rGoods.intro = r.IsItemDescNull() ? "" : r.ItemDesc;
					dsGoodsImport.goods.AddgoodsRow(rGoods);
					biz.AddGoodsProducts(dsGoodsImport, rGoods);
				}
				SDM.DataProvider.UpdateGoods(dsGoodsImport);
				this.NotifyEvent("ShopGoodsDataUpdated", _shopId);
				_importGoodsCount = dsGoodsImport.goods.Count;
				_importProductsCount = dsGoodsImport.products.Count;
			}
			_importOK = true;
		}

		private void ImportTaobaoCSV()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			string typeGuid = ((ComboBoxItem)cmbCats.SelectedItem).Tag.ToString();
			CSVConfig cfgDS = new CSVConfig();
			// The rule file is read before the CSV is opened, so a rule file that fails to load
			// stops the run before the CSV is touched.
			cfgDS.ReadXml(SysConfig.TaobaoCsvRuleFile);
			TBData ds = new TBData();
			using (FileStream fs = new FileStream(txtFile.Text, FileMode.Open, FileAccess.Read))
			{
				CSVHelper.CSV2Taobao(fs, enc, cfgDS, ds, new CSVTranStepHandler(CSVStep));
			}
			if (ds.Items.Count > 0)
			{
				IGoodsBiz biz = BizManager.GetGoodsBiz(_shopId);
				int ri = 0;
				ShopDataSet dsGoodsImport = new ShopDataSet();
				ShopDataSet.goodsRow rGoods;
				foreach (TBData.ItemsRow r in ds.Items)
				{
					ri++;
					TaskProgress.SetValue(pbTask, 60 + (int)(35 * ri / ds.Items.Count));
					rGoods = dsGoodsImport.goods.NewgoodsRow();
					biz.InitNewGoods(rGoods, catName);
					ArrayList imgs = new ArrayList();
					// Small images are consulted only when ItemBigImg is null or empty.
					if (!r.IsItemBigImgNull() && r.ItemBigImg != "")
					{
						string bimg = r.ItemBigImg;
						// A trailing .tbi in any case is cut from the name so the copy can get a
						// real image extension; the existence check below still uses the unchanged
						// ItemBigImg, relative to the CSV folder.
						if (bimg.ToLower().EndsWith(".tbi"))
						{
							bimg = bimg.Substring(0, bimg.Length - 4);
						}
						// 相对路径（导出时写的 images/文件名）在CSV文件所在目录下
						string bigImgFile = Path.Combine(Path.GetDirectoryName(txtFile.Text), r.ItemBigImg);
						if (File.Exists(bigImgFile))
						{
							try
							{
								// The extension comes from ImageHelper.GetImageExt on the source
								// file with ".jpg" passed as second argument, and the temp file
								// takes the name part of bimg; e.g. images/abc.tbi becomes abc
								// plus that extension in the temp folder.
								bimg += ImageHelper.GetImageExt(bigImgFile, ".jpg");
								// 确保文件路径
								FileHelper.EnsurePath(SysConfig.AssisTempDir);
								// 将文件拷贝到临时目录
								string tempfile = Path.Combine(SysConfig.AssisTempDir, Path.GetFileName(bimg));
								File.Copy(bigImgFile, tempfile, true);
								// 去除 ReadOnly 属性
								FileHelper.RemoveFileReadOnlyAttribute(tempfile);
								// 加入队列
								imgs.Add(tempfile);
							}
							catch (Exception ex)
							{
								App.LogException(ex);
							}
						}
					}
					else if (!r.IsItemSmallImgNull() && r.ItemSmallImg != "")
					{
						// ItemSmallImg is a ';'-separated list whose entries carry the image name
						// before the first ':'; e.g. "p1:0;p2:1" looks for p1.tbi and p2.tbi.
						foreach (string simg in r.ItemSmallImg.Split(new char[] { ';' }))
						{
							string[] g = simg.Split(new char[] { ':' });
							if (g.Length >= 1)
							{
								string imgTitle = g[0] + ".tbi";
								//获取淘宝导出的图片信息文件，切记在CSV文件的同级目录
								string imgfile = Path.Combine(Path.GetDirectoryName(txtFile.Text), @"images\" + imgTitle);
								// The file is looked for first under images\ next to the CSV, then
								// in a folder named after the CSV file without extension, e.g.
								// d:\x\goods\ for d:\x\goods.csv.
								if (!File.Exists(imgfile))
								{
									//淘宝4.1之后
									imgfile = Path.Combine(Path.GetDirectoryName(txtFile.Text), Path.GetFileNameWithoutExtension(txtFile.Text) + @"\" + imgTitle);
								}
								if (File.Exists(imgfile))
								{
									try
									{
										string ext = ImageHelper.GetImageExt(imgfile, ".jpg");
										// 确保文件路径
										FileHelper.EnsurePath(SysConfig.AssisTempDir);
										// 将文件拷贝到临时目录
										string tempfile = Path.Combine(SysConfig.AssisTempDir, Path.GetFileNameWithoutExtension(imgTitle) + ext);
										File.Copy(imgfile, tempfile, true);
										// 去除 ReadOnly 属性
										FileHelper.RemoveFileReadOnlyAttribute(tempfile);
										// 加入队列
										imgs.Add(tempfile);
									}
									catch (Exception ex)
									{
										App.LogException(ex);
									}
								}
							}
						}
					}

					// As in ImportYouaCSV, each copy is registered and saved at once, then
					// deleted; failures are logged per image.
					foreach (string path in imgs)
					{
						if (path != "" && File.Exists(path))
						{
							try
							{
								ShopDataSet ds2 = new ShopDataSet();
								string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
								ShopDataSet.gimagesRow img = biz.NewGimageLocalRow(rGoods, ds2.gimages, localDir, path);
								ds2.gimages.AddgimagesRow(img);
								SDM.DataProvider.UpdateGimages(ds2);
								File.Delete(path);
							}
							catch (Exception ex)
							{
								App.LogException(new Exception(path));
								App.LogException(ex);
							}
						}
					}

					rGoods.name = r.IsItemNameNull() ? "" : r.ItemName;
					rGoods.price = r.IsItemPriceNull() ? 0 : r.ItemPrice;
					rGoods.goods_type = "normal";
					rGoods.notify_num = 0;
					rGoods.store = r.IsItemQuantityNull() ? 0 : (int)r.ItemQuantity;
					rGoods.intro = r.IsItemDescNull() ? "" : r.ItemDesc;
					dsGoodsImport.goods.AddgoodsRow(rGoods);
					biz.AddGoodsProducts(dsGoodsImport, rGoods);
				}
				SDM.DataProvider.UpdateGoods(dsGoodsImport);
				this.NotifyEvent("ShopGoodsDataUpdated", _shopId);
				_importGoodsCount = dsGoodsImport.goods.Count;
				_importProductsCount = dsGoodsImport.products.Count;
			}
			_importOK = true;
		}

		KeyArrayList GetSpecDesc(string type_guid, KeyArrayList spec, KeyArrayList pdtdescList)
		{
			//根据type_guid获取规格，并按名称匹配规格值，然后再根据规格值获取规格
			//spec_id => spec key/value pair
			KeyArrayList spec_values = new KeyArrayList();

			// Returns an empty list when either input is empty. Otherwise the position di of each
			// spec key selects the token read from every product description, so the key order of
			// spec must match the value order inside the descriptions.
			if (spec.Count > 0 && pdtdescList.Count > 0)
			{
				//按key遍历页面规格
				int di = 0;
				foreach (int key in spec.GetKeys())
				{

					//获取规格类型,这里包括规格，规格值
					ShopDataSet specDs = SDM.DataProvider.GetTable("specification", "spec_id=" + key.ToString(), null);

					//站内匹配的规格
					KeyArrayList _spec_values = new KeyArrayList();

					//规格描述格式为： 颜色 XS/红色
					foreach (object data in pdtdescList.GetKeys())
					{
						string desc = pdtdescList[data].ToString();
						// Descriptions are split on spaces and '、'; e.g. with spec keys 3 then 5
						// and a description "S Red", spec 3 is matched against "S" and spec 5
						// against "Red".
						string[] adesc = desc.Split(new char[] { ' ', '、' });

						//页面规格描述匹配时并不区分大小写
						//在页面上正确导出，规格描述编号都是与规格保存顺序一致的，这里可以方便找到规格
						if (adesc.Length > di)
						{
							// Only a spec_values row of this spec_id with exactly this value, in
							// state Added, Modified or Unchanged, is used; apostrophes are doubled
							// so the value stays inside the quoted filter literal. Tokens with no
							// match, or whose first match has no spec_value_id, are skipped.
							ShopDataSet dsSpecValue = SDM.DataProvider.GetTable
								("spec_values", "spec_id=" + key.ToString() + " and spec_value='" + adesc[di].Replace("'", "''") + "'",
								SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);

							if (dsSpecValue.spec_values.Count > 0 && !dsSpecValue.spec_values[0].Isspec_value_idNull())
							{
								ShopDataSet.spec_valuesRow specValue = dsSpecValue.spec_values[0];

								//特定的IKeyArrayList 仅用于发布页面
								KeyArrayList item = new KeyArrayList();
								item.Add("spec_value", specValue.spec_value);
								item.Add("spec_type", specDs.specification.Count > 0 ? specDs.specification[0].spec_type : "text");
								item.Add("spec_value_id", specValue.spec_value_id.ToString());
								item.Add("spec_image", "");
								item.Add("spec_goods_images", "");

								// Entries are keyed by the private key MakeSpecPrivateKey builds
								// from spec_value_id; the item holds the value, its type, its id
								// as text and empty image fields.
								_spec_values.Add(_goodsBiz.MakeSpecPrivateKey(specValue.spec_value_id), item);
							}
						}
					}

					// Every spec key gets an entry, possibly an empty list, and di advances even
					// then, so later keys still read their own token position.
					spec_values.Add(key, _spec_values);

					di++;
				}
			}
			return spec_values;
		}

		private void ImportCSV_48()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			string typeGuid = ((ComboBoxItem)cmbCats.SelectedItem).Tag.ToString();
			CSVRule cfgDS = new CSVRule();
			// The rule file gives the delimiter and quote, of which only the first character of
			// each is used, plus the domains and columns that map CSV headers onto tables and
			// fields.
			cfgDS.ReadXml(SysConfig.BeldeVanCsvRuleFile);
			using (StreamReader tr = new StreamReader(txtFile.Text, enc))
			{
				// The whole file is parsed into a DataTable whose column names are the CSV
				// headers; parsing progress drives CSVStep.
				DataTable table = CSVHelper.CSV2DataTable(tr, cfgDS.Config[0].Delimiter[0], cfgDS.Config[0].Quote[0], new CSVTranStepHandler(CSVStep));
				KeyArrayList cols = new KeyArrayList();
				KeyArrayList props = null;
				string typeParams = "";
				// typeGuid1 starts as the selected category's type and is replaced when a header
				// names a goods type; typeId and typeParams stay 0 and empty unless that happens.
				string typeGuid1 = typeGuid;
				int typeId = 0;

				// 把CSV文件类型转换成ShopDataSet格式
				int i = 1;
				int m = table.Columns.Count;
				foreach (DataColumn col in table.Columns)
				{
					//解析列名，是为了映射规则区分
					string[] cols1 = col.ColumnName.Split(new char[] { ':' });
                    
					string sign = cols1.Length > 0 ? cols1[0] : "";
					string sign1 = cols1.Length > 1 ? cols1[1] : col.ColumnName;
                    // The domain whose Sign equals sign supplies the table name; its column rules
                    // are tried in order, and the first whose Sign equals sign1 or whose Pattern
                    // regex matches sign1 becomes the CsvColumnMap. Headers with no matching
                    // domain or rule are ignored.
                    SoldaNex.Data.CSVRule.DomainRow[] RDomains = (SoldaNex.Data.CSVRule.DomainRow[])cfgDS.Domain.Select("Sign='" + sign + "'");
					if (RDomains.Length > 0)
					{
						CsvColumnMap cm = null;
                        SoldaNex.Data.CSVRule.ColumnRow[] c1rows = RDomains[0].GetColumnRows();
						if (c1rows != null)
						{
                            foreach (SoldaNex.Data.CSVRule.ColumnRow row in c1rows)
							{
								if ((!row.IsSignNull() && row.Sign == sign1) ||
									(!row.IsPatternNull() && (new Regex(row.Pattern)).IsMatch(sign1)))
								{
									string vfield = row.IsValueFieldNull() ? "" : row.ValueField;
									string format = row.IsFormatNull() ? "" : row.Format;
									string emptyValue = row.IsEmptyValueNull() ? "" : row.EmptyValue;
									string kfield = row.IsKeyFieldNull() ? "" : row.KeyField;
									string mkfield = row.IsMapKeyFieldNull() ? "" : row.MapKeyField;
									string sprocess = row.IsSpecialProcessNull() ? "" : row.SpecialProcess;

                                    cm = new CsvColumnMap(sign, sign1, RDomains[0].Name, kfield, mkfield, vfield, emptyValue, format, sprocess);
									break;
								}
							}
						}
						if (cm != null)
						{
							// A header mapped to goods_type name is itself the type name: the
							// goods_type row whose name equals it, or whose alias contains
							// "|name|", sets type guid, id, params text and props for all rows. If
							// several such headers match, the last one wins; a props parse error
							// is logged and leaves props as before.
							if (cm.TableName == "goods_type" && cm.ValueField == "name")
							{
								ShopDataSet ds = SDM.DataProvider.GetTable
									("goods_type", "name='" + sign1.Replace("'", "''") + "' or alias like '%|" + sign1.Replace("'", "''") + "|%'", null);
								if (ds.goods_type.Count > 0)
								{
									typeGuid1 = ds.goods_type[0].type_guid;
									typeId = ds.goods_type[0].Istype_idNull() ? 0 : ds.goods_type[0].type_id;
									typeParams = ds.goods_type[0].Is_paramsNull() ? "" : ds.goods_type[0]._params;
									try
									{
										props = (KeyArrayList)PHPHelper2.UnSerialize((Encoding.UTF8.GetBytes(ds.goods_type[0].props)), Encoding.UTF8);
									}
									catch (Exception ex)
									{
										App.LogException(ex);
									}
								}
							}

							cols.Add(col.ColumnName, cm);
						}
					}
					// Header mapping fills 45–60: with 4 headers, i=1 gives 45+3 = 48 and i=4
					// gives 60.
					TaskProgress.SetValue(pbTask, 45 + (int)(15.0 * i++ / m));
				}

				TaskProgress.SetValue(pbTask, 60);

				//判断是否正确的模式
				bool flag = true;
				// A file with no header mapped to goods.name is rejected, and the exception's
				// message is what ImportCSVException shows.
				foreach (CsvColumnMap cm in cols.GetValues())
				{
					if (cm.TableName == "goods" && cm.ValueField == "name")
					{
						flag = false;
						break;
					}
				}

				if (flag)
				{
					throw new Exception("CSV文件格式不正确！");
				}

				//准备数据
				ShopDataSet dsImport = new ShopDataSet();
				ShopDataSet dsGimages = new ShopDataSet();
				int ti = 1;
				int ml = table.Rows.Count;
				// goodsPrices keeps, per goods_guid, the member price rows of a goods row without
				// its own product bn, so the second pass can attach them to the product generated
				// for it.
				KeyArrayList goodsPrices = new KeyArrayList();

				foreach (DataRow row in table.Rows)
				{
					ShopDataSet.goodsRow rGoods = dsImport.goods.NewgoodsRow();
					_goodsBiz.InitNewGoods(rGoods, catName);
					ShopDataSet.productsRow rProduct = dsImport.products.NewproductsRow();
					KeyArrayList nodeProps = null;
					// typeParams is unserialized afresh for every row because the params handling
					// below writes this row's values into nodeProps before they are stored on the
					// goods row.
					if (typeParams != "")
					{
						try
						{
							nodeProps = (KeyArrayList)PHPHelper2.UnSerialize(System.Text.Encoding.UTF8.GetBytes(typeParams), Encoding.UTF8);
						}
						catch (Exception ex)
						{
							App.LogException(ex);
						}
					}
					ArrayList gprices = new ArrayList();

					//填充商品列
					foreach (DataColumn col in table.Columns)
					{
						if (cols.ContainsKey(col.ColumnName))
						{
							CsvColumnMap cm = (CsvColumnMap)cols[col.ColumnName];
							// A null cell becomes "", a cell equal to the column's EmptyValue also
							// becomes "", and then any Format rule of the map is applied.
							string val = row.IsNull(col) ? "" : row[col].ToString();
							if (val == cm.EmptyValue)
							{
								val = "";
							}
							if (cm.UseFormat)
							{
								val = cm.ParseFormatValue(val);
							}
							if (cm.TableName == "goods")
							{
								// Plain goods fields are set only for non-empty values, converted
								// to the column's DataType by GetCsvFieldValue with the rule's
								// quote, so an empty cell keeps the InitNewGoods default.
								if (cm.ValueField != "" && val != "")
								{
									rGoods[cm.ValueField] = CSVHelper.GetCsvFieldValue
										(dsImport.goods.Columns[cm.ValueField].DataType, val, cfgDS.Config[0].Quote);
								}
								else if (cm.SpecialProcess == "props")
								{
									// 处理属性
									if (props != null)
									{
										// The type property whose name equals the header part
										// selects column p_<key>. A select property on an int
										// column stores the index of the option equal to the value
										// (options Small, Large and value Large give 1; no match
										// leaves the field alone); an input property on a string
										// column stores the text. The first property with that
										// name ends the search.
										foreach (object key in props.GetKeys())
										{
											string dbKey = "p_" + key.ToString();
											if (dsImport.goods.Columns.Contains(dbKey))
											{
												KeyArrayList item = (KeyArrayList)props[key];
												Type propFieldType = dsImport.goods.Columns[dbKey].DataType;
												if (((object)item["name"]).ToString() == cm.ColumnSign)
												{
													if (((object)item["type"]).ToString() == "select" && propFieldType == typeof(int))
													{
														KeyArrayList options = item["options"] as KeyArrayList;
														if (options == null) break;
														for (int j = 0; j < options.Count; j++)
														{
															if (((object)options[j]).ToString() == val)
															{
																rGoods[dbKey] = j;
															}
														}
														break;
													}
													else if (((object)item["type"]).ToString() == "input" && propFieldType == typeof(string))
													{
														rGoods[dbKey] = val;
														break;
													}
													else
													{
														break;
													}
												}
											}
										}
									}
								}
								else if (cm.SpecialProcess == "params" && nodeProps != null)
								{
									// 处理扩展参数
									int pos = cm.ColumnSign.IndexOf("->");
									if (pos > 0)
									{
										string paramSign1 = cm.ColumnSign.Substring(0, pos).Trim();
										string paramSign2 = cm.ColumnSign.Substring(pos + 2, cm.ColumnSign.Length - pos - 2).Trim();
										//在CSV中，有“:组”标签的话就替换
										if (nodeProps.ContainsKey(paramSign1))
										{
											KeyArrayList paramValue = (KeyArrayList)(nodeProps[paramSign1]);
											// Keys are copied into a separate list first, so the
											// group's value can be changed without altering the
											// collection being enumerated.
											ArrayList keys = new ArrayList();
											foreach (string key in paramValue.GetKeys())
											{
												keys.Add(key);
											}
											foreach (string key in keys)
											{
												if (key == paramSign2)
												{
													paramValue[key] = val;
													break;
												}
											}
											nodeProps[paramSign1] = paramValue;
										}
									}
								}
							}
							else if (cm.TableName == "goods_type")
							{
							}
							else if (cm.TableName == "products")
							{
								// 处理products表
								if (cm.ValueField != "")
								{
									// Product fields are set even when the value is empty;
									// GetCsvFieldValue converts it to the column's type.
									rProduct[cm.ValueField] = CSVHelper.GetCsvFieldValue
										(dsImport.products.Columns[cm.ValueField].DataType, val, cfgDS.Config[0].Quote);
								}
							}
							else if (cm.TableName == "goods_lv_price")
							{
								//会员价格处理
								if (cm.ValueField != "")
								{
									// Each member price header carries a member level name. A
									// price row is kept only when that level exists in member_lv
									// and the value parses to more than 0; rows for unknown levels
									// or zero prices are dropped. Kept rows wait in gprices until
									// their product is known.
									ShopDataSet.goods_lv_priceRow rLvPrice = dsImport.goods_lv_price.Newgoods_lv_priceRow();
									rLvPrice.sync_state = (int)SyncStates.Added;
									ShopDataSet lvds = SDM.DataProvider.GetTable("member_lv", "name='" + cm.ColumnSign.Replace("'", "''") + "'", null);
									if (lvds.member_lv.Count > 0)
									{
										rLvPrice.level_guid = lvds.member_lv[0].member_lv_guid;
										if(!lvds.member_lv[0].Ismember_lv_idNull()) {
											rLvPrice.level_id = lvds.member_lv[0].member_lv_id;
										}
										if (val.Trim() != "")
										{
											rLvPrice[cm.ValueField] = CSVHelper.GetCsvFieldValue
												(dsImport.goods_lv_price.Columns[cm.ValueField].DataType, val, cfgDS.Config[0].Quote);
											if (ConvertHelper.ParseDecimal(rLvPrice[cm.ValueField], 0) > 0)
												gprices.Add(rLvPrice);
										}
									}
								}
							}
						}
					}

					// Type guid and id found from the headers override the InitNewGoods defaults;
					// typeId is applied only when positive.
					if (typeGuid1 != "")
					{
						rGoods.type_guid = typeGuid1;
					}
					if (typeId > 0)
					{
						rGoods.type_id = typeId;
					}

					// 处理无SPEC样式
					if (rProduct.IsbnNull() || rProduct.bn.Trim() == "")
					{
						if (!rGoods.IsspecNull())
						{
							KeyArrayList spec = null;
							try
							{
								spec = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rGoods.spec), Encoding.UTF8);
							}
							catch { }
							if (spec != null && spec.Count > 0)
							{
								Hashtable hstSpec = new Hashtable();
								// The goods' spec lists spec names and is rewritten with spec ids
								// as keys, using the goods_type_spec rows of typeGuid1; e.g.
								// {0:Color, 1:Size} where only Color maps to id 3 becomes
								// {3:Color}. A parse failure skips this, and a serialize failure
								// leaves spec unchanged.
								ShopDataSet dsSpec =
									SDM.DataProvider.GetTable("goods_type_spec", "type_guid='" + typeGuid1 + "'", null);
								foreach (ShopDataSet.goods_type_specRow r in dsSpec.goods_type_spec)
								{
									if (!r.Isspec_idNull())
									{
										string specName = SDM.DataProvider.GetSpecNameBySpecId(r.spec_id);
										if (!hstSpec.ContainsKey(specName))
										{
											hstSpec.Add(specName, r.spec_id);
										}
									}
								}
								KeyArrayList newSpec = new KeyArrayList();
								foreach (object key in spec.GetKeys())
								{
									string value = ((object)spec[key]).ToString();
									if (hstSpec.ContainsKey(value))
									{
										newSpec.Add(hstSpec[value], value);
									}
								}
								try
								{
									rGoods.spec = Encoding.UTF8.GetString(PHPHelper2.Serialize(newSpec, Encoding.UTF8));
								}
								catch { }
							}
						}
						if (!rGoods.IsintroNull())
						{
							// Removes the two characters backslash and n from intro; real line
							// breaks are kept.
							rGoods.intro = rGoods.intro.Replace("\\n", "");
						}
						if (nodeProps != null)
						{
							try
							{
								rGoods["params"] = Encoding.UTF8.GetString(PHPHelper2.Serialize(nodeProps, Encoding.UTF8));
							}
							catch (Exception ex)
							{
								App.LogException(ex);
							}
						}
						// Times are now in seconds minus the shop's server time zone in hours
						// times 3600; e.g. a zone of 8 subtracts 28800.
						rGoods.last_modify = rGoods.uptime =
							ConvertHelper.DateTimeToSeconds(DateTime.Now) - DataManager.ADM.GetShopServerTimeZone(_shopId) * 3600;
					    // An existing brand with the same brand_name supplies brand_guid and
					    // brand_id; unlike ImportCSV_472 and ImportCSV_EC26, no brand is created
					    // when none matches.
					    if (!rGoods.IsbrandNull() && rGoods.Isbrand_guidNull())
					    {
					        ShopDataSet dsBrand = SDM.DataProvider.GetTable("brand", "brand_name='" + rGoods.brand.Replace("'", "''") + "'", null);
					        if (dsBrand.brand.Count > 0)
					        {
					            rGoods.brand_guid = dsBrand.brand[0].brand_guid;
					            if(!dsBrand.brand[0].Isbrand_idNull()) {
					                rGoods.brand_id = dsBrand.brand[0].brand_id;
					            }
					        }
					    }
						dsImport.goods.AddgoodsRow(rGoods);
						goodsPrices.Add(rGoods.goods_guid, gprices);

						// 处理图片
						string img = "";
						// image_file is preferred over thumbnail_pic, and a value starting with
						// "@N#" is not used.
						if (!rGoods.Isimage_fileNull() && !rGoods.image_file.Trim().StartsWith("@N#"))
						{
							img = rGoods.image_file;
						}
						else if (!rGoods.Isthumbnail_picNull() && !rGoods.thumbnail_pic.Trim().StartsWith("@N#"))
						{
							img = rGoods.thumbnail_pic;
						}
						if (img != "")
						{
							try
							{
                                img = img.Trim().TrimStart(new char[] { '@', '#' }).TrimEnd(new char[] { '@', '#' });
								if (img.ToLower().StartsWith("http://"))
								{
									dsGimages.gimages.AddgimagesRow
										(_goodsBiz.NewGimageRemoteRow(rGoods, dsGimages.gimages, img));
								}
								else
								{
									string[] relimgs = img.Split(new char[] { '@' });
                                    if (relimgs.Length == 1)
                                    {
                                        string[] tempimgs = relimgs[0].Split(new char[] { '|' });
                                        if (tempimgs.Length > 0)
                                        {
                                            relimgs = tempimgs;
                                        }
                                    }
									foreach (string img1 in relimgs)
									{
										try
										{
                                            string img2 = img1.Trim().TrimStart(new char[] { '@', '#' }).TrimEnd(new char[] { '@', '#' });
											int index = img2.LastIndexOf("#");
											if (index != -1)
											{
												img2 = img2.Substring(0, index);
											}
											if (img2.ToLower().StartsWith("http://"))
											{
												dsGimages.gimages.AddgimagesRow
													(_goodsBiz.NewGimageRemoteRow(rGoods, dsGimages.gimages, img2));
											}
											else
											{
												// Local names are looked for under images/ next to
												// the CSV and then directly next to it, with '/'
												// turned into '\'; files found in neither place are
												// skipped, and each image's errors are logged
												// without stopping the row.
												string realImg = Path.Combine(Path.GetDirectoryName(txtFile.Text), @"images/" + img2).Replace("/", "\\");
												if (!File.Exists(realImg))
												{
													realImg = Path.Combine(Path.GetDirectoryName(txtFile.Text), img2).Replace("/", "\\");
												}
												if (File.Exists(realImg))
												{

													string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
													dsGimages.gimages.AddgimagesRow
														(_goodsBiz.NewGimageLocalRow(rGoods, dsGimages.gimages, localDir, realImg));
												}
											}
										}
										catch (Exception ex)
										{
											App.LogException(ex);
										}
									}
								}
							}
							catch (Exception ex)
							{
								App.LogException(ex);
							}
						}
					}
					else
					{
						// bn is saved because GoodsRow2ProductsRow fills rProduct from rGoods; it
						// is written back afterwards, so the product keeps the bn read from the
						// CSV.
						string bn = rProduct.bn;

						_goodsBiz.GoodsRow2ProductsRow(rGoods, rProduct);
						// An already added goods with this row's goods bn becomes the parent,
						// giving the product its goods_guid and name. With no such goods and a
						// non-empty goods bn, this row's goods is added, so the first row of a bn
						// also creates its goods.
						ShopDataSet.goodsRow[] rs = (ShopDataSet.goodsRow[])dsImport.goods.Select("bn='" + rGoods.bn.Replace("'", "''") + "'");
						if (!rGoods.IsbnNull() && rGoods.bn != "" && rs.Length == 0)
						{
							dsImport.goods.AddgoodsRow(rGoods);
						}
						if (rs.Length > 0)
						{
							rProduct.goods_guid = rs[0].goods_guid;
							if (!rs[0].IsnameNull())
							{
								rProduct.name = rs[0].name;
							}
						}
						rProduct.bn = bn;

						//存储规格
						if (!rGoods.IsspecNull())
						{
							KeyArrayList spec = null;
							try
							{
								spec = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rGoods.spec), Encoding.UTF8);
							}
							catch { }
							// The product is added only when the row's spec parses to a non-empty
							// list; title and pdt_desc are the spec values joined with '、', e.g. S
							// and Red give "S、Red", which GetSpecDesc later splits again. Member
							// prices of the row go to this product.
							if (spec != null && spec.Count > 0)
							{
								//加载站内规格值,匹配导入的规格值，组合spec_desc
								string[] values = new string[spec.Count];
								spec.GetValues().CopyTo(values, 0);

								rProduct.title = string.Join("、", values);
								rProduct.pdt_desc = rProduct.title;
								rProduct.sync_state = (int)SyncStates.Added;
								dsImport.products.AddproductsRow(rProduct);
								foreach (ShopDataSet.goods_lv_priceRow lvPrice in gprices)
								{
									lvPrice.goods_guid = rProduct.goods_guid;
									lvPrice.product_guid = rProduct.product_guid;
									dsImport.goods_lv_price.Addgoods_lv_priceRow(lvPrice);
								}
							}
						}
					}
					TaskProgress.SetValue(pbTask, 60 + (int)(35.0 * ti++ / ml));
				}


				//快速插入商品规格值
				ShopDataSet dsGoodsSpecIndex = new ShopDataSet();
				// Second pass over all goods. A goods with no collected products gets one product
				// generated from itself, plus the member prices held in goodsPrices.
				foreach (ShopDataSet.goodsRow r in dsImport.goods)
				{
					ShopDataSet.productsRow[] rps = (ShopDataSet.productsRow[])dsImport.products.Select("goods_guid='" + r.goods_guid + "'");

					//根据条码，货号匹配的products
					//外部产品
					if (rps.Length == 0)
					{

						//products如果没有数据的话，自动生成products
						ShopDataSet.productsRow rp = dsImport.products.NewproductsRow();
						_goodsBiz.GoodsRow2ProductsRow(r, rp);
						dsImport.products.AddproductsRow(rp);

						if (goodsPrices.ContainsKey(r.goods_guid))
						{
							ArrayList gprices = (ArrayList)goodsPrices[r.goods_guid];
							foreach (ShopDataSet.goods_lv_priceRow lvPrice in gprices)
							{
								lvPrice.goods_guid = rp.goods_guid;
								lvPrice.product_guid = rp.product_guid;
								dsImport.goods_lv_price.Addgoods_lv_priceRow(lvPrice);
							}
						}
					}
					else
					{

						//组合pdt_desc
						//pdt_desc { guid => 规格描述 }
						//确保必须有pdt_guid
						KeyArrayList pdtdescList = new KeyArrayList();
						foreach (ShopDataSet.productsRow rp in rps)
						{
							// Each product guid gets a "guid:" prefix, which Substring(5) removes
							// again below, e.g. "guid:abc" back to "abc".
							pdtdescList.Add("guid:" + rp.product_guid, rp.pdt_desc);
						}
						try
						{
							// The goods' pdt_desc stores the serialized guid-to-description list,
							// and its spec is passed to GetSpecDesc. Any exception in this block
							// is swallowed, leaving the goods with whatever was set before it.
							r.pdt_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(pdtdescList, Encoding.UTF8));

							//规格包括规格层级及对应的键 { spec_id => { spec_value_id => value } }
							KeyArrayList spec_values = (KeyArrayList)PHPHelper2.UnSerialize(System.Text.Encoding.UTF8.GetBytes(r.spec));
							KeyArrayList spec_desc = GetSpecDesc(typeGuid1, spec_values, pdtdescList);
							int x = 0;

							//匹配每个规格层级的规格值
							//spec_desc描述 { spec_id => [ { spec_value_id => { ...spec } }, { spec_value_id => { ...spec } } ] }
							//pdt_desc { guid => 规格描述 }
							//默认货品需要匹配
							KeyArrayList specIndex = new KeyArrayList();

							//保存需要匹配的规格描述 product_guid => * 规格描述
							foreach (int key in spec_desc.GetKeys())
							{
								//spec_id => { spec_value_id => { ...spec } }
								KeyArrayList ht1 = (KeyArrayList)spec_desc[key];

								foreach (object key1 in ht1.GetKeys())
								{
									KeyArrayList ht2 = (KeyArrayList)ht1[key1];

									int specValueId = ConvertHelper.ParseInt(ht2["spec_value_id"], 0);

									// For spec level x and a matched spec value, every product
									// whose x-th description token equals that value is collected.
									if (specValueId > 0)
									{
										//删除重复的规格值id
										ArrayList pGuids = new ArrayList();
										foreach (string guid in pdtdescList.GetKeys())
										{
											string product_guid = guid.Substring(5, guid.Length - 5);
											string[] actualValues = pdtdescList[guid].ToString().Split(new char[] { '、', ' ' });
											if (ht2["spec_value"].ToString().Trim() == actualValues[x].Trim())
											{
												foreach (ShopDataSet.productsRow rp in rps)
												{
													if (rp.product_guid == product_guid)
													{
														pGuids.Add(product_guid);
														break;
													}
												}
											}
										}

										//由于规格对应products表的规格描述,需要不断更新products表    
										foreach (string p_guid in pGuids)
										{
											//获取匹配对应的产品规格
											ShopDataSet.productsRow[] rts =
												(ShopDataSet.productsRow[])dsImport.products.Select("product_guid='" + p_guid + "'");

											KeyArrayList pspecs = null;
											KeyArrayList pspecPrivs = null;
											// specIndex holds, per product guid, spec_id to
											// spec_value_id, and under guid plus "_private"
											// spec_id to private key; both grow by one entry per
											// matched level.
											if (specIndex.ContainsKey(p_guid))
											{
												pspecs = (KeyArrayList)specIndex[p_guid];
												pspecPrivs = (KeyArrayList)specIndex[p_guid + "_private"];
											}
											else
											{
												pspecs = new KeyArrayList();
												pspecPrivs = new KeyArrayList();
											}
											int spec_id = SDM.DataProvider.GetSpecIdBySpecValueId(specValueId);

											pspecs.Add(spec_id, specValueId.ToString());
											specIndex[p_guid] = pspecs;
											pspecPrivs.Add(spec_id, key1.ToString());
											specIndex[p_guid + "_private"] = pspecPrivs;

											// Once a product has a value for every spec level, its
											// props are written with spec names by spec id, the
											// private keys and the value ids; with two levels this
											// happens at the second match.
											if (pspecs.Count == spec_desc.Count)
											{
												//插入products数据
												KeyArrayList p_specs = new KeyArrayList();
												KeyArrayList p_spec_names = new KeyArrayList();
												foreach (object kk in pspecs.GetKeys())
												{
													int k = ConvertHelper.ParseInt(pspecs[kk], 0);
													p_spec_names.Add(SDM.DataProvider.GetSpecIdBySpecValueId(k),
														SDM.DataProvider.GetSpecValueNameById(k));
												}
												p_specs.Add("spec", p_spec_names);
												//在前台界面查询标准货品查询保存的规格标识时无法正确选中
												p_specs.Add("spec_private_value_id", pspecPrivs);
												//这个才是保存在前台界面产品选择类的选中规格
												p_specs.Add("spec_value_id", pspecs);
												try
												{
													rts[0].props = Encoding.UTF8.GetString(PHPHelper2.Serialize(p_specs, Encoding.UTF8));
												}
												catch (Exception ex)
												{
													App.LogException(ex);
												}
											}

											// 插入goods_spec_index中的数据
											ShopDataSet.goods_spec_indexRow[] rims = (ShopDataSet.goods_spec_indexRow[])dsGoodsSpecIndex.goods_spec_index.Select
												("product_guid='" + p_guid + "' and spec_value_id=" + specValueId.ToString());
											// A goods_spec_index row is added once per product and
											// spec value; a repeat only rewrites the same
											// spec_value_id.
											if (rims.Length > 0)
											{
												rims[0].spec_value_id = specValueId;
											}
											else
											{
												ShopDataSet.goods_spec_indexRow rgit = dsGoodsSpecIndex.goods_spec_index.Newgoods_spec_indexRow();
												rgit.sync_state = (int)SyncStates.Added;
												if (!r.Istype_idNull())
												{
													rgit.type_id = r.type_id;
												}
												rgit.spec_id = key;
												rgit.spec_value_id = specValueId;
												rgit.type_guid = r.type_guid;
												rgit.spec_guid = SDM.DataProvider.GetSpecGuidById(key);
												rgit.spec_value_guid = SDM.DataProvider.GetSpecValueGuidById(specValueId);
												rgit.goods_guid = r.goods_guid;
												rgit.product_guid = rts[0].product_guid;
												dsGoodsSpecIndex.goods_spec_index.Addgoods_spec_indexRow(rgit);
											}
										}
									}
								}
								x++;
							}

							//存储规格描述 products
							r.spec_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(spec_desc, Encoding.UTF8));
						}
						catch { }
					}
				}

				//最后确保在匹配产品和商品中的图片
				SDM.DataProvider.InitGoodsTimeData(dsImport);

				// Collected images are written first, then UpdateGoods, the member prices and the
				// spec index, each from its own dataset.
				SDM.DataProvider.UpdateGimages(dsGimages);
				TaskProgress.SetValue(pbTask, 98);
				SDM.DataProvider.UpdateGoods(dsImport);
				SDM.DataProvider.UpdateGoodsLVPrice(dsImport);
				SDM.DataProvider.UpdateGoodsSpecIndex(dsGoodsSpecIndex);
				_importGoodsCount = dsImport.goods.Count;
				_importProductsCount = dsImport.products.Count;
			}
			_importOK = true;
		}

		private void ImportCSV_472()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
			CSVRule cfgDS = new CSVRule();
			// An empty Quote in the rule file selects the CSV2DataTable overload without a quote
			// character.
			cfgDS.ReadXml(SysConfig.BeldeVanCsvRuleFile_472);
			using (StreamReader tr = new StreamReader(txtFile.Text, enc))
			{
				DataTable table = null;
				if(cfgDS.Config[0].Quote != "") {
					table = CSVHelper.CSV2DataTable(tr, cfgDS.Config[0].Delimiter[0], cfgDS.Config[0].Quote[0], new CSVTranStepHandler(CSVStep));
				} else {
					table = CSVHelper.CSV2DataTable(tr, cfgDS.Config[0].Delimiter[0], new CSVTranStepHandler(CSVStep));
				}
				KeyArrayList cols = new KeyArrayList();

				// 把CSV文件类型转换成ShopDataSet格式
				int i = 1;
				int m = table.Columns.Count;
				foreach (DataColumn col in table.Columns)
				{
					//解析列名，是为了映射规则区分
					string[] cols1 = col.ColumnName.Split(new char[] { ':' });
					// Here a header without ':' gets an empty sign, so it maps only through a
					// domain whose Sign is empty, with the whole header matched as sign1.
					string sign = cols1.Length > 1 ? cols1[0] : "";
					string sign1 = cols1.Length > 1 ? cols1[1] : col.ColumnName;
					SoldaNex.Data.CSVRule.DomainRow[] RDomains = (SoldaNex.Data.CSVRule.DomainRow[])cfgDS.Domain.Select("Sign='" + sign + "'");
					if (RDomains.Length > 0)
					{
						SoldaNex.Data.CSVRule.ColumnRow[] c1rows = RDomains[0].GetColumnRows();
						if (c1rows != null)
						{
                            foreach (SoldaNex.Data.CSVRule.ColumnRow row in c1rows)
							{
								if ((!row.IsSignNull() && row.Sign == sign1) ||
									(!row.IsPatternNull() && (new Regex(row.Pattern)).IsMatch(sign1)))
								{
									string vfield = row.IsValueFieldNull() ? "" : row.ValueField;
									string format = row.IsFormatNull() ? "" : row.Format;
									string emptyValue = row.IsEmptyValueNull() ? "" : row.EmptyValue;
									string kfield = row.IsKeyFieldNull() ? "" : row.KeyField;
									string mkfield = row.IsMapKeyFieldNull() ? "" : row.MapKeyField;
									string sprocess = row.IsSpecialProcessNull() ? "" : row.SpecialProcess;

                                    CsvColumnMap cm = new CsvColumnMap(sign, sign1, RDomains[0].Name, kfield, mkfield, vfield, emptyValue, format, sprocess);

									// The first matching rule wins for each header; only goods
									// columns are used below.
									cols.Add(col.ColumnName, cm);
									break;
								}
							}
						}
					}
					TaskProgress.SetValue(pbTask, 45 + (int)(15.0 * i++ / m));
				}

				TaskProgress.SetValue(pbTask, 60);

				//判断是否正确的模式
				bool flag = true;
				foreach (CsvColumnMap cm in cols.GetValues())
				{
					if (cm.TableName == "goods" && cm.ValueField == "name")
					{
						flag = false;
						break;
					}
				}

				if (flag)
				{
					throw new Exception("CSV文件格式不正确！");
				}

				//准备数据
				ShopDataSet dsImport = new ShopDataSet();
				ShopDataSet dsGimages = new ShopDataSet();
				int ti = 1;
				int ml = table.Rows.Count;

				foreach (DataRow row in table.Rows)
				{
					ShopDataSet.goodsRow rGoods = dsImport.goods.NewgoodsRow();
					_goodsBiz.InitNewGoods(rGoods, catName);

					//填充商品列
					foreach (DataColumn col in table.Columns)
					{
						if (cols.ContainsKey(col.ColumnName))
						{
							CsvColumnMap cm = (CsvColumnMap)cols[col.ColumnName];
							string val = row.IsNull(col) ? "" : row[col].ToString();
							if (val == cm.EmptyValue)
							{
								val = "";
							}
							if (cm.UseFormat)
							{
								val = cm.ParseFormatValue(val);
							}
							if (cm.TableName == "goods")
							{
								// Only goods fields that exist in the goods table and have a
								// non-empty value are set, with '"' as the quote.
								if (cm.ValueField != "" && dsImport.goods.Columns.Contains(cm.ValueField) && val != "")
								{
									rGoods[cm.ValueField] = CSVHelper.GetCsvFieldValue
										(dsImport.goods.Columns[cm.ValueField].DataType, val, "\"");
								}
							}
						}
					}

					if(!rGoods.IsintroNull()) {
						// Doubled quotes around src values in intro are reduced, e.g.
						// src=""a.jpg"" becomes src="a.jpg", and quotes at both ends of the text
						// are trimmed.
						Regex reg = new Regex(@"src=""""([^""""]*?)""""", RegexOptions.Singleline | RegexOptions.IgnoreCase);
						rGoods.intro = reg.Replace(rGoods.intro, @"src=""$1""");
						rGoods.intro = rGoods.intro.TrimStart(new char[]{'"'}).TrimEnd(new char[]{'"'});
					}

					rGoods.last_modify = rGoods.uptime =
						ConvertHelper.DateTimeToSeconds(DateTime.Now) - DataManager.ADM.GetShopServerTimeZone(_shopId) * 3600;

				    // With no brand of that name, a new brand row with a fresh guid is created and
				    // saved at once through its own UpdateBrand call, and the goods takes that
				    // guid.
				    if (!rGoods.IsbrandNull() && rGoods.Isbrand_guidNull())
				    {
				        ShopDataSet dsBrand = SDM.DataProvider.GetTable("brand", "brand_name='" + rGoods.brand.Replace("'", "''") + "'", null);
				        if (dsBrand.brand.Count > 0)
				        {
				            rGoods.brand_guid = dsBrand.brand[0].brand_guid;
				            if(!dsBrand.brand[0].Isbrand_idNull()) {
				                rGoods.brand_id = dsBrand.brand[0].brand_id;
				            }
				        }
                        else
                        {
                            ShopDataSet.brandRow r = dsBrand.brand.NewbrandRow();
                            rGoods.brand_guid = r.brand_guid = System.Guid.NewGuid().ToString();
                            r.sync_state = (int)SyncStates.Added;
                            r.brand_name = rGoods.brand;
                            dsBrand.brand.AddbrandRow(r);
                            SDM.DataProvider.UpdateBrand(dsBrand);
                        }
                    }

					// 处理图片
					string img = "";
					if (!rGoods.Isimage_fileNull() && rGoods.image_file.Trim() != "")
					{
						img = rGoods.image_file;
					}
					else if (!rGoods.Isthumbnail_picNull() && rGoods.thumbnail_pic.Trim() != "")
					{
						img = rGoods.thumbnail_pic;
					}
					if (img != "")
					{
						if (img.Substring(0, 1) == "@")
						{
							img = img.Substring(1, img.Length - 1);
						}
						if (img.ToLower().StartsWith("http://"))
						{
							dsGimages.gimages.AddgimagesRow
								(_goodsBiz.NewGimageRemoteRow(rGoods, dsGimages.gimages, img));
						}
						else
						{
							string[] imgs = img.Split(new char[] { ',' });
							foreach (string img1 in imgs)
							{
								string realImg = Path.Combine(Path.GetDirectoryName(txtFile.Text), @"images/" + img1).Replace("/", "\\");
								if (!File.Exists(realImg))
								{
									realImg = Path.Combine(Path.GetDirectoryName(txtFile.Text), img1).Replace("/", "\\");
								}
								if (File.Exists(realImg))
								{

									string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
									dsGimages.gimages.AddgimagesRow
										(_goodsBiz.NewGimageLocalRow(rGoods, dsGimages.gimages, localDir, realImg));
								}
							}
						}
					}
					dsImport.goods.AddgoodsRow(rGoods);

					TaskProgress.SetValue(pbTask, 60 + (int)(35.0 * ti++ / ml));
				}

				// Every goods gets exactly one product built from it; this format carries no
				// variants.
				foreach (ShopDataSet.goodsRow r in dsImport.goods)
				{
					ShopDataSet.productsRow rp = dsImport.products.NewproductsRow();
					_goodsBiz.GoodsRow2ProductsRow(r, rp);
					dsImport.products.AddproductsRow(rp);
				}

				//最后确保在匹配产品和商品中的图片
				SDM.DataProvider.InitGoodsTimeData(dsImport);
				TaskProgress.SetValue(pbTask, 98);
				SDM.DataProvider.UpdateGoods(dsImport);
				// Goods and products are saved before the collected images here.
				SDM.DataProvider.UpdateGimages(dsGimages);
				_importGoodsCount = dsImport.goods.Count;
				_importProductsCount = dsImport.products.Count;

			}
			_importOK = true;
		}

		private void ImportCSV_EC26()
		{
			Encoding enc = Encoding.GetEncoding(((ComboBoxItem)cmbEnc.SelectedItem).Name);
			string catName = ((ComboBoxItem)cmbCats.SelectedItem).Name;
            CSVRule cfgDS = new CSVRule();
			// Header parsing and goods field handling follow ImportCSV_472, using
			// SysConfig.ECShopCsvRuleFile_26.
			cfgDS.ReadXml(SysConfig.ECShopCsvRuleFile_26);

			using (StreamReader tr = new StreamReader(txtFile.Text, enc))
			{
                DataTable table = null;
                if(cfgDS.Config[0].Quote != "") 
                {
                    table = CSVHelper.CSV2DataTable(tr, cfgDS.Config[0].Delimiter[0], 
                        cfgDS.Config[0].Quote[0], new CSVTranStepHandler(CSVStep));
                } else  {
                    table = CSVHelper.CSV2DataTable(tr, cfgDS.Config[0].Delimiter[0], 
                        new CSVTranStepHandler(CSVStep));
                }
				KeyArrayList cols = new KeyArrayList();

				// 把CSV文件类型转换成ShopDataSet格式
				int i = 1;
				int m = table.Columns.Count;
				foreach (DataColumn col in table.Columns)
				{
					//解析列名，是为了映射规则区分
					string[] cols1 = col.ColumnName.Split(new char[] { ':' });
					string sign = cols1.Length > 1 ? cols1[0] : "";
					string sign1 = cols1.Length > 1 ? cols1[1] : col.ColumnName;
					SoldaNex.Data.CSVRule.DomainRow[] RDomains = (SoldaNex.Data.CSVRule.DomainRow[])cfgDS.Domain.Select("Sign='" + sign + "'");
					if (RDomains.Length > 0)
					{
						SoldaNex.Data.CSVRule.ColumnRow[] c1rows = RDomains[0].GetColumnRows();
						if (c1rows != null)
						{
                            foreach (SoldaNex.Data.CSVRule.ColumnRow row in c1rows)
							{
								if ((!row.IsSignNull() && row.Sign == sign1) ||
									(!row.IsPatternNull() && (new Regex(row.Pattern)).IsMatch(sign1)))
								{
									string vfield = row.IsValueFieldNull() ? "" : row.ValueField;
									string format = row.IsFormatNull() ? "" : row.Format;
									string emptyValue = row.IsEmptyValueNull() ? "" : row.EmptyValue;
									string kfield = row.IsKeyFieldNull() ? "" : row.KeyField;
									string mkfield = row.IsMapKeyFieldNull() ? "" : row.MapKeyField;
									string sprocess = row.IsSpecialProcessNull() ? "" : row.SpecialProcess;

									cols.Add(col.ColumnName, new CsvColumnMap
										(sign, sign1, RDomains[0].Name,kfield, mkfield,vfield, emptyValue, format, sprocess));
									break;
								}
							}
						}
					}
					TaskProgress.SetValue(pbTask, 45 + (int)(15.0 * i++ / m));
				}

				TaskProgress.SetValue(pbTask, 60);

				//判断是否正确的模式
				bool flag = true;
				foreach (CsvColumnMap cm in cols.GetValues())
				{
					if (cm.TableName == "goods" && cm.ValueField == "name")
					{
						flag = false;
						break;
					}
				}

				if (flag)
				{
					throw new Exception("CSV文件格式不正确！");
				}

				//准备数据
				ShopDataSet dsImport = new ShopDataSet();
				int ti = 1;
				int ml = table.Rows.Count;

				foreach (DataRow row in table.Rows)
				{
					ShopDataSet.goodsRow rGoods = dsImport.goods.NewgoodsRow();
					_goodsBiz.InitNewGoods(rGoods, catName);

					//填充商品列
					foreach (DataColumn col in table.Columns)
					{
						if (cols.ContainsKey(col.ColumnName))
						{
							CsvColumnMap cm = (CsvColumnMap)cols[col.ColumnName];
							string val = row.IsNull(col) ? "" : row[col].ToString();
							if (val == cm.EmptyValue)
							{
								val = "";
							}
							if (cm.UseFormat)
							{
								val = cm.ParseFormatValue(val);
							}
							if (cm.TableName == "goods")
							{
								if (cm.ValueField != "" && dsImport.goods.Columns.Contains(cm.ValueField) && val != "")
								{
									rGoods[cm.ValueField] = CSVHelper.GetCsvFieldValue
										(dsImport.goods.Columns[cm.ValueField].DataType, val, "\"");
								}
							}
						}
					}

					// A missing unit defaults to "kg".
					if(rGoods.IsunitNull()) {
						rGoods.unit = "kg";
					}
					if(!rGoods.IsintroNull()) {
						Regex reg = new Regex(@"src=""""([^""""]*?)""""", RegexOptions.Singleline | RegexOptions.IgnoreCase);
						rGoods.intro = reg.Replace(rGoods.intro, @"src=""$1""");
						rGoods.intro = rGoods.intro.TrimStart(new char[]{'"'}).TrimEnd(new char[]{'"'});
					}

					rGoods.last_modify = rGoods.uptime =
						ConvertHelper.DateTimeToSeconds(DateTime.Now) - DataManager.ADM.GetShopServerTimeZone(_shopId) * 3600;

					// big_pic fills image_file when image_file is missing.
					if(rGoods.Isimage_fileNull() && !rGoods.Isbig_picNull()) {
						rGoods.image_file = rGoods.big_pic;
					}

					// 处理图片
					string path = Path.GetDirectoryName(txtFile.Text);
					if (!rGoods.Isimage_fileNull())
					{
						// image_file is tried relative to the CSV folder and then as given; the
						// image found is saved at once in its own gimages update, while the goods
						// waits for the final UpdateGoods.
						string img = Path.Combine(path, rGoods.image_file.Replace("/", "\\"));
						if(!File.Exists(img)) {
							img = rGoods.image_file;
						}
						if (img != "" && File.Exists(img))
						{
							ShopDataSet ds = new ShopDataSet();
							string localDir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.Shop, _shopId);
							ShopDataSet.gimagesRow imgRow = _goodsBiz.NewGimageLocalRow(rGoods, ds.gimages, localDir, img);
							ds.gimages.AddgimagesRow(imgRow);
							SDM.DataProvider.UpdateGimages(ds);
						}
					}

				    // Brand handling matches ImportCSV_472, creating and saving a brand when none
				    // has that name.
				    if (!rGoods.IsbrandNull() && rGoods.Isbrand_guidNull())
				    {
				        ShopDataSet dsBrand = SDM.DataProvider.GetTable("brand", "brand_name='" + rGoods.brand.Replace("'", "''") + "'", null);
				        if (dsBrand.brand.Count > 0)
				        {
				            rGoods.brand_guid = dsBrand.brand[0].brand_guid;
				            if(!dsBrand.brand[0].Isbrand_idNull()) {
				                rGoods.brand_id = dsBrand.brand[0].brand_id;
				            }
				        }
                        else
                        {
                            ShopDataSet.brandRow r = dsBrand.brand.NewbrandRow();
                            rGoods.brand_guid = r.brand_guid = System.Guid.NewGuid().ToString();
                            r.sync_state = (int)SyncStates.Added;
                            r.brand_name = rGoods.brand;
                            dsBrand.brand.AddbrandRow(r);
                            SDM.DataProvider.UpdateBrand(dsBrand);
                        }
				    }
					dsImport.goods.AddgoodsRow(rGoods);

					TaskProgress.SetValue(pbTask, 60 + (int)(35.0 * ti++ / ml));
				}

				foreach (ShopDataSet.goodsRow r in dsImport.goods)
				{
					ShopDataSet.productsRow rp = dsImport.products.NewproductsRow();
					_goodsBiz.GoodsRow2ProductsRow(r, rp);
					dsImport.products.AddproductsRow(rp);
				}

				//最后确保在匹配产品和商品中的图片
				SDM.DataProvider.InitGoodsTimeData(dsImport);
				TaskProgress.SetValue(pbTask, 98);
				// No images dataset is collected here, so only goods and products are written at
				// the end.
				SDM.DataProvider.UpdateGoods(dsImport);
				_importGoodsCount = dsImport.goods.Count;
				_importProductsCount = dsImport.products.Count;
			}
			_importOK = true;
		}

		#endregion

		#region 初始化


		/// <summary>
		/// 初始化分类列表
		/// </summary>
		private void InitCat()
		{
			// Reloads from all goods_cat rows in Added, Modified or Unchanged state, starting at
			// level 1 from the root categories.
			cmbCats.Items.Clear();
			FillCatList(SDM.DataProvider.GetTable("goods_cat", "",
				new SyncStates[] {SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged} ),
				cmbCats, "", 1);
		}

		/// <summary>
		/// 循环绑定分类到列表框中
		/// </summary>
		/// <param name="dsCat"></param>
		/// <param name="cmb"></param>
		/// <param name="catguid"></param>
		/// <param name="level"></param>
		public void FillCatList(ShopDataSet dsCat, ComboBoxEx cmb, string catguid, int level)
		{
			// Adds each category under catguid in p_order, each followed at once by its own
			// children at level+1, giving a depth-first list whose depth shows through
			// FormHelper.GetLevelPrefix. For the root call, a null or empty parent_guid marks a
			// root.
			string filter = "parent_guid='" + catguid.ToString() + "'";
			if (catguid == "")
			{
				filter = "parent_guid is null or parent_guid='" + catguid.ToString() + "'";
			}
			foreach (ShopDataSet.goods_catRow r in dsCat.goods_cat.Select(filter, "p_order"))
			{
				ComboBoxItem item = new ComboBoxItem(r.cat_guid,
					FormHelper.GetLevelPrefix(level) + (r.Iscat_nameNull() ? "" : r.cat_name));
				// Item Name is cat_guid and Tag the type_guid or "", which the import methods read
				// as catName and typeGuid.
				item.Tag = r.Istype_guidNull() ? "" : r.type_guid;
				cmb.Items.Add(item);
				FillCatList(dsCat, cmb, r.cat_guid, level + 1);
			}
		}

		/// <summary>
		/// 初始化商品来源
		/// </summary>
		private void InitSource()
		{
			cmbSource.Items.Clear();
			// Item Names are the keys switched on in btnStartImport_Click; index 0 makes EX_48 the
			// default, which is also the switch's default case.
			cmbSource.Items.Add(new ComboBoxItem("EX_48", "BeldeVan 4.8"));
			cmbSource.Items.Add(new ComboBoxItem("EX_472", "BeldeVan 4.7.2"));
			cmbSource.Items.Add(new ComboBoxItem("EC_26", "ECShop 2.6"));
			cmbSource.Items.Add(new ComboBoxItem("Taobao", "淘宝助理CSV"));
			cmbSource.Items.Add(new ComboBoxItem("Paipai", "拍拍助理CSV"));
			cmbSource.Items.Add(new ComboBoxItem("Ebaycn", "易趣助理CSV"));
			cmbSource.Items.Add(new ComboBoxItem("Youa", "有啊助理CSV"));
			cmbSource.SelectedIndex = 0;
		}
		#endregion

		#region IUINotifier 成员

		/// <summary>
		/// 注册观察者
		/// </summary>
		/// <param name="obs"></param>
		public void RegisterUIObserver(SoldaNex.UI.IUIObserver obs)
		{
			// Duplicates are not checked, so an observer added twice is notified twice.
			obsList.Add(obs);
		}

		private void NotifyEvent(string evt)
		{
			NotifyEvent(evt, null);
		}

		private void NotifyEvent(string evt, object arg)
		{
			foreach (IUIObserver obs in obsList)
			{
				// Each observer receives this control as sender, the event name and arg; after
				// imports arg is the shop id.
				obs.NotifyEvent(this, evt, arg);
			}
		}

		#endregion

		#region Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_ImportGoods));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.rbtCSV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbtXML = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.txtFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this.btnStartImport = new DevComponents.DotNetBar.ButtonX();
            this.ofg = new System.Windows.Forms.OpenFileDialog();
            this.lblInfo = new DevComponents.DotNetBar.LabelX();
            this.pbTask = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cmbCats = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.btnStopImport = new DevComponents.DotNetBar.ButtonX();
            this.cmbSource = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cmbEnc = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 63);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(620, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 81;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(23, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(592, 15);
            this.label6.TabIndex = 83;
            this.label6.Text = "您可以从CSV文件、XML文件中将商品数据导入ShopEx助理。";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(20, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(136, 24);
            this.label5.TabIndex = 82;
            this.label5.Text = "商品数据导入";
            // 
            // rbtCSV
            // 
            this.rbtCSV.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtCSV.Checked = true;
            this.rbtCSV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbtCSV.CheckValue = "Y";
            this.rbtCSV.Location = new System.Drawing.Point(48, 128);
            this.rbtCSV.Name = "rbtCSV";
            this.rbtCSV.Size = new System.Drawing.Size(120, 23);
            this.rbtCSV.TabIndex = 1;
            this.rbtCSV.Text = "从CSV文件中导入";
            // 
            // rbtXML
            // 
            this.rbtXML.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtXML.Location = new System.Drawing.Point(48, 128);
            this.rbtXML.Name = "rbtXML";
            this.rbtXML.Size = new System.Drawing.Size(192, 23);
            this.rbtXML.TabIndex = 85;
            this.rbtXML.Text = "从XML文件中导入";
            this.rbtXML.Visible = false;
            // 
            // txtFile
            // 
            this.txtFile.AutoSize = false;
            // 
            // 
            // 
            this.txtFile.Border.Class = "TextBoxBorder";
            this.txtFile.Location = new System.Drawing.Point(48, 164);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(432, 21);
            this.txtFile.TabIndex = 0;
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowse.Location = new System.Drawing.Point(492, 163);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(80, 23);
            this.btnBrowse.TabIndex = 88;
            this.btnBrowse.Text = "浏览...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnStartImport
            // 
            this.btnStartImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStartImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStartImport.Location = new System.Drawing.Point(64, 249);
            this.btnStartImport.Name = "btnStartImport";
            this.btnStartImport.Size = new System.Drawing.Size(80, 23);
            this.btnStartImport.TabIndex = 89;
            this.btnStartImport.Text = "开始导入";
            this.btnStartImport.Click += new System.EventHandler(this.btnStartImport_Click);
            // 
            // ofg
            // 
            this.ofg.Filter = "csv文件|*.csv";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(66, 313);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(398, 37);
            this.lblInfo.TabIndex = 99;
            this.lblInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblInfo.WordWrap = true;
            // 
            // pbTask
            // 
            this.pbTask.Location = new System.Drawing.Point(56, 281);
            this.pbTask.Name = "pbTask";
            this.pbTask.Size = new System.Drawing.Size(408, 23);
            this.pbTask.TabIndex = 98;
            this.pbTask.Text = "progressBarX2";
            // 
            // cmbCats
            // 
            this.cmbCats.DisplayMember = "Text";
            this.cmbCats.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCats.ItemHeight = 15;
            this.cmbCats.Location = new System.Drawing.Point(158, 203);
            this.cmbCats.Name = "cmbCats";
            this.cmbCats.Size = new System.Drawing.Size(181, 21);
            this.cmbCats.TabIndex = 3;
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(64, 204);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(96, 23);
            this.labelX5.TabIndex = 100;
            this.labelX5.Text = "选择导入分类：";
            // 
            // btnStopImport
            // 
            this.btnStopImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStopImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStopImport.Location = new System.Drawing.Point(64, 249);
            this.btnStopImport.Name = "btnStopImport";
            this.btnStopImport.Size = new System.Drawing.Size(80, 23);
            this.btnStopImport.TabIndex = 102;
            this.btnStopImport.Text = "停止导入";
            this.btnStopImport.Visible = false;
            this.btnStopImport.Click += new System.EventHandler(this.btnStopImport_Click);
            // 
            // cmbSource
            // 
            this.cmbSource.DisplayMember = "Text";
            this.cmbSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.ItemHeight = 15;
            this.cmbSource.Location = new System.Drawing.Point(224, 128);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(136, 21);
            this.cmbSource.TabIndex = 2;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(176, 128);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(48, 23);
            this.labelX1.TabIndex = 103;
            this.labelX1.Text = "来源：";
            // 
            // cmbEnc
            // 
            this.cmbEnc.DisplayMember = "Text";
            this.cmbEnc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnc.ItemHeight = 15;
            this.cmbEnc.Location = new System.Drawing.Point(422, 128);
            this.cmbEnc.Name = "cmbEnc";
            this.cmbEnc.Size = new System.Drawing.Size(152, 21);
            this.cmbEnc.TabIndex = 109;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(374, 128);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(48, 23);
            this.labelX2.TabIndex = 108;
            this.labelX2.Text = "编码：";
            // 
            // M_ImportGoods
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cmbEnc);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.cmbSource);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.rbtCSV);
            this.Controls.Add(this.cmbCats);
            this.Controls.Add(this.labelX5);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbTask);
            this.Controls.Add(this.btnStartImport);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.rbtXML);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnStopImport);
            this.Name = "M_ImportGoods";
            this.Size = new System.Drawing.Size(640, 448);
            this.ResumeLayout(false);

		}
		#endregion

		#region 页面事件们

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// The dialog filter follows the radio choice, .csv or .xml; cancelling leaves txtFile
			// unchanged.
			if (rbtCSV.Checked)
			{
				ofg.Filter = "csv文件|*.csv";
				if (ofg.ShowDialog() == DialogResult.OK)
				{
					txtFile.Text = ofg.FileName;
				}
			}
			else if (rbtXML.Checked)
			{
				ofg.Filter = "xml文件|*.xml";
				if (ofg.ShowDialog() == DialogResult.OK)
				{
					txtFile.Text = ofg.FileName;
				}
			}
		}

		private void btnStartImport_Click(object sender, System.EventArgs e)
		{
			// Path, existence and category are checked before anything is locked, so a rejected
			// click changes no state.
			if (txtFile.Text.Trim() == "")
			{
				MessageBoxEx.Show("请选择导入文件!");
				return;
			}
			if (!System.IO.File.Exists(txtFile.Text))
			{
				MessageBoxEx.Show("文件不存在!");
				return;
			}
			if (cmbCats.SelectedItem == null)
			{
				MessageBoxEx.Show("请选择导入分类!");
				return;
			}

			// Inputs are locked for the run and the result fields reset; ImportComplete later
			// reverses the locking.
			btnStartImport.Visible = false;
			btnStopImport.Visible = true;
			txtFile.Enabled = false;
			btnBrowse.Enabled = false;
			cmbCats.Enabled = false;
			rbtCSV.Enabled = false;
			rbtXML.Enabled = false;
			this._importOK = false;
			this._importGoodsCount = 0;
			this._importProductsCount = 0;

			// The bar starts at 5, where CSVStep's 5–40 parsing band begins.
			pbTask.Value = 5;
			lblInfo.Text = "正在导入...";
			if (rbtCSV.Checked)
			{
				// The source key picks the import method; an unknown key falls back to
				// ImportCSV_48.
				switch (((ComboBoxItem)cmbSource.SelectedItem).Name)
				{
					case "EC_26":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportCSV_EC26));
						break;
					case "EX_472":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportCSV_472));
						break;
					case "EX_48":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportCSV_48));
						break;
					case "Taobao":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportTaobaoCSV));
						break;
					case "Paipai":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportPaipaiCSV));
						break;
					case "Ebaycn":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportEbaycnCSV));
						break;
					case "Youa":
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportYouaCSV));
						break;
					default:
						_schdImportCSV.BeginTaskOnce(new ThreadStart(ImportCSV_48));
						break;
				}
			}
		}

		private void btnStopImport_Click(object sender, EventArgs e)
		{
			// EndTask is called on the scheduler and the UI is reset here directly; _importOK
			// stays false and the counts stay as reset.
			_schdImportCSV.EndTask();
			pbTask.Value = 0;
			lblInfo.Text = "";
			ImportComplete();
		}
		#endregion
	}
}

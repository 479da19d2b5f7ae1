using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using SoldaNex;
using SoldaNex.Spider;
using SoldaNex.Data;
using SoldaNex.Task;
using SoldaNex.UI;
using SoldaNex.DB;
using SoldaNex.Biz;
using SoldaNex.TypeLib;
using SoldaNex.TextLib;
using SoldaNex.NetLib;
using SoldaNex.FileLib;

namespace SoldaNex.MainApp
{

	public partial class M_General_Download: System.Windows.Forms.UserControl, IUINotifier
	{
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbCats;
		private DevComponents.DotNetBar.LabelX labelX5;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbSource;
		private DevComponents.DotNetBar.LabelX lblEntryURL;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.ButtonX btnStartDown;
		private DevComponents.DotNetBar.ButtonX btnStopDown;
		private System.Windows.Forms.Panel pnlDown;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkAllowSelCat;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbShopsDown;
		private DevComponents.DotNetBar.Controls.ProgressBarX pbDown;
		private DevComponents.DotNetBar.LabelX lblDown;
		private DevComponents.DotNetBar.Controls.CheckBoxX chkDownImages;

		#region use in download
        private SpdData _data;
        private WebProxyConfig _proxyConfig;

        private Scheduler _schdGetCatList;
        private Scheduler _schdGetCatPages;
        private Scheduler _schdGetCatItems;
        private Scheduler _schdGetItemDesc;
        private Scheduler _schdGetItemImage;

        private SpdTaskBase _spdGetCatList = null;
        
        private ArrayList _downCatList = new ArrayList(); //分类列表

        private ArrayList _downCatPages = new ArrayList(); //分类页面列表

        private Hashtable _downItemList = new Hashtable();  //商品列表
        private Hashtable _downItemImagesList = new Hashtable();    //商品图片列表
        private Hashtable _downItemUrls = new Hashtable();      //商品的url列表
        
        private Hashtable _catPage2IdList = new Hashtable(); //分类页和分类guid的对应哈希

        private int _downCatCount = 0; //总共要下载的分类数
        private int _completeCatCount = 0;  //已完成下载的分类数

        private int _completeItemDescCount = 0; //已完成详细信息下载的商品数

        private int _completeItemImageCount = 0; //已完成图片下载的商品数
        private int _downItemImageCount = 0; //总共要下载的图片数

        /// <summary>
        /// Running progress as a float. The bar gets 5 at start, 5 after the category list, 10 for
        /// category pages, 2 before item lists, 20 for item list pages, 30 for descriptions and 30
        /// for images. DownComplete sets it to 100 at the end.
        /// </summary>
        private float progress = 0;
        
        private int _down_shopId = 0;
        
        private IGoodsBiz _downGoodsBiz;
        private ShopDataManager SDM;

        private string _type_guid = "";
        private int _type_id = 0;

        private Hashtable _configEntryUrls = new Hashtable();
        private KeyArrayList _specConfig = new KeyArrayList();

        private KeyArrayList _specIds = new KeyArrayList();
		#endregion


		private System.ComponentModel.Container components = null;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cmbDownGoodsFilter;
		private DevComponents.Editors.ComboItem cbiAllDownload;
		private DevComponents.Editors.ComboItem cbiDescUndownload;
		private DevComponents.Editors.ComboItem cbiImgUndownload;
		private IGoodsCatBiz _catBiz;

		#region 观察者接口实现
		private System.Collections.ArrayList obsList = new System.Collections.ArrayList();

		public M_General_Download()
		{
			InitializeComponent();
			cmbDownGoodsFilter.SelectedIndex = 0;

			// The category list runs once as a single task. The later stages each run as pools
			// with a per-task handler and a handler for when the whole pool finishes.
			_schdGetCatList = new Scheduler(this, new TaskNotifyHandler(DownGetCatListComplete), new TaskExceptionHandler(DownGetCatListException));
			_schdGetCatPages = new Scheduler(this, new TaskPoolNotifyHandler(DownGetPagesComplete), new SchedulerNotifyHanlder(SchdDownGetPagesComplete));
			_schdGetCatItems = new Scheduler(this, new TaskPoolNotifyHandler(DownCatItemsComplete), new SchedulerNotifyHanlder(SchdDownCatItemsComplete));
			_schdGetItemDesc = new Scheduler(this, new TaskPoolNotifyHandler(DownItemDescComplete), new SchedulerNotifyHanlder(SchdDownItemDescComplete));
			_schdGetItemImage = new Scheduler(this, new TaskPoolNotifyHandler(DownItemImageComplete), new SchedulerNotifyHanlder(SchdDownItemImageComplete));

			_schdGetCatPages.MaxThreads = SysConfig.MaxSpiderDownCatListThreads;
			_schdGetCatItems.MaxThreads = SysConfig.MaxSpiderDownItemThreads;
			_schdGetItemDesc.MaxThreads = SysConfig.MaxSpiderDownItemThreads;
			_schdGetItemImage.MaxThreads = SysConfig.MaxSpiderDownItemThreads;
			
			// Shops load before configs. Setting the shop selection fires the handler that fills
			// cmbCats.
			InitShops();

			InitDownConfigs();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				
				_schdGetCatList.EndTask();
				_schdGetCatPages.EndTask();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// 初始化下载配置
        /// </summary>
        private void InitDownConfigs()
        {
            foreach (string config in SysConfig.GetGeneralDownloadConfigFiles())
            {
                using (StreamReader sr = new StreamReader(config))
                {
                    string xml = sr.ReadToEnd();
                    // Only the two attributes are read, by regex, from the raw text. A config file
                    // missing either one is left out of the list. Its path becomes the item name
                    // and is later passed to ReadXml.
                    Regex reg_webname = new Regex("<Config\\s+key=\"SourceName\"\\s+value=\"(.*?)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    Regex reg_entryurl = new Regex("<Config\\s+key=\"EntryUrl\"\\s+value=\"(.*?)\"", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    Match m1 = reg_webname.Match(xml);
                    Match m2 = reg_entryurl.Match(xml);
                    if (m1.Success && m2.Success)
                    {
                        // The URL map is filled before the combo item is added, because selecting
                        // an item reads this map in cmbSource_SelectedIndexChanged.
                        _configEntryUrls.Add(config, m2.Groups[1].Value);
                        cmbSource.Items.Add(new ComboBoxItem(config, m1.Groups[1].Value));
                    }
                }
            }

            if (cmbSource.Items.Count > 0)
                cmbSource.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化网店列表
        /// </summary>
        private void InitShops()
        {
            AssisDB db = DataManager.ADM.DataProvider.GetAllShopConfig();
            foreach (AssisDB.ShopRow shop in db.Shop)
            {
                cmbShopsDown.Items.Add(new ComboBoxItem(shop.ShopID.ToString(), shop.ShopName));
            }
            if (cmbShopsDown.Items.Count > 0)
                cmbShopsDown.SelectedIndex = 0;
        }

		#region 观察者
		public void RegisterUIObserver(IUIObserver obs)
		{
			obsList.Add(obs);
		}

		/// <summary>
		/// 通知观察者本页出现了某个事件
		/// </summary>
		/// <param name="evt">触发的事件</param>
		private void NotifyEvent(String evt)
		{
			NotifyEvent(evt, null);
		}

		private void NotifyEvent(String evt, object arg)
		{
			foreach (IUIObserver observer in obsList)
				observer.NotifyEvent(this, evt, arg);
		}
		#endregion
		#endregion

		#region 异步下载线程
        #region 分类下载

        private void DownGetCatListException(Scheduler s, ThreadStart task, Exception ex)
        {
            MessageBoxEx.Show(ex.Message);
            // A failure in the category list stops the whole run and resets the screen.
            btnStopDown_Click(this, EventArgs.Empty);
        }

        private void DownGetCatListComplete(Scheduler s, ThreadStart task)
        {
            try
            {
                if (_spdGetCatList != null)
                {
                    _downCatList = _spdGetCatList.Cache.Get("catlist") as ArrayList;
                    ArrayList parents = _spdGetCatList.Cache.Get("catlist_p") as ArrayList;
                    Hashtable is_parents = _spdGetCatList.Cache.Get("catlist_i") as Hashtable;
                    CatDownHelper catadapter = new CatDownHelper(_downCatList, parents, is_parents);
                    if (_downCatList != null)
                    {
                        //已经下载过的分类
                        for (int i = 0; i < _downCatList.Count; i++ )
                        {
                            string[] catArray = _downCatList[i] as string[];
                            string cat_url = catArray[0];
                            // Same guid scheme as at creation, so a category stored by an earlier
                            // run is recognised, and its stored name is shown in place of the
                            // scraped one.
                            string cat_guid = "DOWN-" + TextHelper.MD5(cat_url);
                            ShopDataSet dataset = SDM.DataProvider.GetTable("goods_cat", "cat_guid='" + cat_guid + "'", null);
                            if (dataset.goods_cat.Count > 0)
                            {
                                catArray[1] = dataset.goods_cat[0].cat_name;
                                _downCatList[i] = catArray;
                            }
                        }

                        if (chkAllowSelCat.Checked)
                        {
                            SelectTBCatForm frmsel = new SelectTBCatForm(_downCatList, parents, is_parents);
                            frmsel.ShowDialog();
                            _downCatList = frmsel.SelectedCats;
                        }
                    }
                    else
                        _downCatList = new ArrayList();
                    
                    _downCatCount = _downCatList.Count;

                    //准备商品分类信息
                    string parent_guid = FormHelper.GetSelectedItem(cmbCats).GUID;
                    ShopDataSet dsCats = new ShopDataSet();
                    Hashtable guidHash = new Hashtable();
                    foreach (string[] catArray in _downCatList)
                    {
                        string cat_url = catArray[0];
                        string cat_guid = "DOWN-" + TextHelper.MD5(cat_url);
                        // A category URL listed twice is only created once, because the guid comes
                        // from the URL.
                        if (dsCats.goods_cat.Select("cat_guid='" + cat_guid + "'").Length <= 0)
                        {
                            // If the link text is an image, its alt text is used as the name.
                            // Otherwise the link text is used unchanged.
                            string cat_Name = TextHelper.FindString(catArray[1], "<img.*?alt=['\"]{1}(.*?)['\"]{1}", catArray[1]);
                            ShopDataSet.goods_catRow goodsCatRow = null;
                            // With a target category chosen, new categories go under it through
                            // the category biz. Without one, they become top-level rows.
                            if (parent_guid != "")
                                goodsCatRow = _catBiz.CreateNewGoodsCatRow(dsCats, cat_Name, _type_guid, parent_guid);
                            else
                            {
                                goodsCatRow = dsCats.goods_cat.Newgoods_catRow();
                                goodsCatRow.parent_id = 0;
                            }
                            goodsCatRow.disabled = false;

                            //目前同一家店的网站分类如果重复，会第二次下载的分类会直接添加到同一个分类里，所以要在分类uri上加
                            goodsCatRow.cat_guid = cat_guid; 
                            goodsCatRow.sync_state = (int)SyncStates.JustCreated;
                            goodsCatRow.cat_name = cat_Name;
                            goodsCatRow.type_guid = _type_guid;
                            if (_type_id > 0)
                                goodsCatRow.type_id = _type_id;
                            goodsCatRow.p_order = SDM.DataProvider.GetMaxGoodsCatPOrder("");
                            goodsCatRow.is_leaf = !catadapter.HasSubCat(cat_url);
                            
                            // The parent guid is found only if the parent URL appeared earlier in
                            // the list, because guidHash is filled as rows are added.
                            if (catadapter.IsSubCat(cat_url))
                            {
                                string parenturl = catadapter.GetParentCatLink(cat_url);
                                if (parenturl != "" && guidHash.ContainsKey(parenturl))
                                {
                                    goodsCatRow.parent_guid = (string)guidHash[parenturl];
                                }
                            }

                            // Only leaf categories are crawled for pages and products. Parent
                            // categories just get rows.
                            if (goodsCatRow.is_leaf)
                            {
                                //任务分配
                                SpdTaskBase spdSubTask = new SpdTaskBase(_data, _proxyConfig, SysConfig.ConfigPath, _spdGetCatList.HttpCookieContainer);
                                spdSubTask.RunTaskId = "task_get_catpages";
                                spdSubTask.Args.Set("caturl", cat_url);
                                spdSubTask.Args.Set("catguid", goodsCatRow.cat_guid);
                                _schdGetCatPages.AddTask(spdSubTask);
                            }

                            dsCats.goods_cat.Addgoods_catRow(goodsCatRow);

                            if (!guidHash.ContainsKey(cat_url))
                                guidHash.Add(cat_url, goodsCatRow.cat_guid);
                            
                        }
                    }
                    // The flag tells the update whether the rows were placed under a chosen parent
                    // category.
                    SDM.DataProvider.UpdateGoodsCatByGuid(dsCats, parent_guid != "");
                    NotifyEvent("ShopCatDataUpdated", _down_shopId);
                }

                // With nothing to crawl, the run ends at once instead of starting an empty pool.
                if (_downCatCount > 0)
                {
                    _schdGetCatPages.BeginTaskPool();
                    pbDown.Value += 5;
                    lblDown.Text = "正在下载分类页面...";
                }
                else
                {
                    DownComplete();
                }
            }
            catch (System.Exception ex)
            {
                App.LogException(ex);
                MessageBoxEx.Show(ex.Message);
                pbDown.Value = 0;
                lblDown.Text = "";
            }
            // progress is resynced to the bar after this step, including the failure path where
            // the bar is reset to 0.
            progress = pbDown.Value;
        }

        private void DownGetPagesComplete(Scheduler s, object poolObject)
        {
            try
            {
                this._completeCatCount++;
                SpdTaskBase spdSubTask = (SpdTaskBase)poolObject;
                string caturl = (string)spdSubTask.Args.Get("caturl");
                string catguid = (string)spdSubTask.Args.Get("catguid");
                string pagemode = (string)spdSubTask.Cache.Get("pagemode");
                // The category's first page is always read. Only the "psize-icount" page mode
                // produces extra pages.
                _downCatPages.Add(caturl);
                // Every page URL must be unique here, because Hashtable.Add throws on a
                // repeated key and the catch below then shows the error.
                _catPage2IdList.Add(caturl, catguid);
                if (pagemode == "psize-icount")
                {
                    string pagesize = (string)spdSubTask.Cache.Get("pagesize");
                    string pagecount = (string)spdSubTask.Cache.Get("itemcount");
                    string catpageuri = (string)spdSubTask.Cache.Get("catpageurl");
                    if (catpageuri == null || catpageuri == "")
                    {
                        catpageuri = caturl;
                    }
                    string pagekey = (string)spdSubTask.Cache.Get("pagekey");
                    int pgsize = ConvertHelper.ParseInt(pagesize, 0);
                    int itemcount = ConvertHelper.ParseInt(pagecount, 0);
                    int pgcount = 0;
                    // Page count is the item count divided by page size, rounded up: 45 items at
                    // 20 per page gives 2 plus a remainder of 5, so 3 pages. The first page is
                    // caturl itself, and pages 2 to 3 are generated below. Without a page size only
                    // the first page is read.
                    if (itemcount > 0 && pgsize > 0)
                    {
                        pgcount = itemcount / pgsize;
                        if ((itemcount % pgsize) > 0)
                            pgcount++;
                    }
                    if (pgcount > 1 && catpageuri != null)
                    {
                        catpageuri = UrlHelper.FormatFullPathUrl(caturl, catpageuri);
                        for (int i = 2; i <= pgcount; i++)
                        {
                            string catpageurl = "";
                            // A pagekey starting with "R:" is a regex whose group 1 marks where
                            // the page number sits in the page URL; that span is replaced by i.
                            // With a pattern "list-(\d+)", "list-1.html" becomes "list-2.html".
                            // Any other pagekey is treated as a query parameter name that is given
                            // the value i.
                            if (pagekey.StartsWith("R:"))
                            {
                                string p = pagekey.Substring(2, pagekey.Length - 2);
                                Regex reg = new Regex(p, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                Match m = reg.Match(catpageuri);
                                if (m.Success)
                                {
                                    catpageurl = catpageuri.Substring(0, m.Groups[1].Index) +
                                        i.ToString() +
                                        catpageuri.Substring(m.Groups[1].Index + m.Groups[1].Length, catpageuri.Length - m.Groups[1].Index - m.Groups[1].Length);
                                }
                            }
                            else
                            {
                                catpageurl = UrlHelper.AddUrlQuery(catpageuri, pagekey, i.ToString());
                            }
                            _downCatPages.Add(catpageurl);
                            _catPage2IdList.Add(catpageurl, catguid);
                        }
                    }
                }  
                if (_downCatCount > 0)
                {
                    // The category page stage shares 10 points of the progress bar: with 4
                    // categories, each adds 2.5. The fractional float is kept because a cast to
                    // int per step would lose it. The Maximum check keeps Value within the bar's
                    // range.
                    progress += 10f / _downCatCount;
                    if (progress < pbDown.Maximum)
                        pbDown.Value = (int)progress;
                }
            }
            catch (System.Exception ex) 
            {
                App.LogException(ex);
                MessageBoxEx.Show(ex.Message);
                pbDown.Value = 0;
                lblDown.Text = "";
            }
        }

        private void SchdDownGetPagesComplete(Scheduler s)
        {
            if (_downCatPages.Count > 0)
            {
                pbDown.Value += 2;
                lblDown.Text = "正在下载商品...";
                foreach (string url in _downCatPages)
                {
                    string catid;
                    if (_catPage2IdList.ContainsKey(url))
                        catid = _catPage2IdList[url].ToString();
                    else
                        catid = "";
                    SpdTaskBase spdSubTask = new SpdTaskBase(_data, _proxyConfig, SysConfig.ConfigPath, _spdGetCatList.HttpCookieContainer);
                    spdSubTask.RunTaskId = "task_get_catitems";
                    spdSubTask.Args.Set("catpageurl", url);
                    spdSubTask.Args.Set("catguid", catid);
                    // Each stage resyncs progress to the bar before its pool starts, so a stage's
                    // share builds on what the bar actually shows.
                    progress = pbDown.Value;
                    _schdGetCatItems.AddTask(spdSubTask);
                }
                _schdGetCatItems.BeginTaskPool();
            }
            else
            {
                DownComplete();
            }
        }

        private void DownCatItemsComplete(Scheduler s, object poolObject)
        {
            try
            {
                SpdTaskBase spdSubTask = (SpdTaskBase)poolObject;
                ArrayList itemList = (ArrayList)spdSubTask.Cache.Get("itemlist");
                if (itemList != null)
                {
                    IGoodsBiz biz = BizManager.GetGoodsBiz(_down_shopId);
                    
                    string goods_cat_guid = (string)spdSubTask.Args.Get("catguid");
                    string caturl = (string)spdSubTask.Args.Get("catpageurl");
                    ShopDataSet dsGoods = new ShopDataSet();
                    for (int i = itemList.Count - 1; i >= 0; i--)
                    {
                        if (itemList[i].GetType() == typeof(string[]))
                        {
                            string[] item = (string[])itemList[i];
                            if (item != null && item.Length >= 2 && !_downItemList.ContainsKey(UrlHelper.FormatFullPathUrl(caturl, item[1].Trim())))
                            {
                                string url = item[1].Trim();
                                string name = item[0].Trim();
                                url = UrlHelper.FormatFullPathUrl(caturl, url);
                                bool allowDown = true;
                                // The goods guid is derived from the full item URL, so a later run
                                // over the same site finds the same row instead of creating a
                                // duplicate. Categories use the same "DOWN-" plus MD5 scheme.
                                string goods_guid = "DOWN-" + TextHelper.MD5(url);
                                ShopDataSet dataset = SDM.DataProvider.GetTable("goods", "goods_guid='" + goods_guid + "'", null);
                                if (dataset.goods.Count > 0)
                                {
                                    // "Details not downloaded" skips goods already marked
                                    // marketable, because a finished description download sets
                                    // marketable to true.
                                    if (cmbDownGoodsFilter.SelectedItem == cbiDescUndownload)
                                    {
                                        if (dataset.goods[0].marketable)
                                            allowDown = false;
                                    }
                                    else if (cmbDownGoodsFilter.SelectedItem == cbiImgUndownload)
                                    {
                                        // "Images not downloaded" skips goods that have no remote
                                        // image rows left, because a finished image download
                                        // replaces its remote row with local rows.
                                        if (SDM.DataProvider.GetTableCount("gimages", "goods_guid='" + goods_guid + "' and is_remote=true", null) == 0)
                                            allowDown = false;
                                    }
                                }
                                if (allowDown)
                                {
                                    ShopDataSet.goodsRow goodsRow = null;
                                    if (dataset.goods.Count > 0)
                                    {
                                        goodsRow = dataset.goods[0];
                                        // A row still in JustCreated keeps that state, so a goods
                                        // that has never been synced is not demoted to Updated.
                                        if (goodsRow.sync_state != (int)SyncStates.JustCreated)
                                            goodsRow.sync_state = (int)SyncStates.Updated;
                                        SDM.DataProvider.UpdateGoods(dataset);
                                    }
                                    else
                                    {
                                        goodsRow = dsGoods.goods.NewgoodsRow();
                                        biz.InitNewGoods(goodsRow, goods_cat_guid);
                                        goodsRow.goods_guid = goods_guid;
                                        goodsRow.name = name.Trim();
                                        goodsRow.store = 0;
                                        // New goods start unmarketable with zero stock. marketable
                                        // becomes true only after the description download, which
                                        // is what the details filter tests.
                                        goodsRow.marketable = false;
                                        dsGoods.goods.AddgoodsRow(goodsRow);
                                        biz.AddGoodsProducts(dsGoods, goodsRow);
                                    }
                                    // Only goods that pass the filter are queued for the
                                    // description stage. The final count shown in DownComplete is
                                    // taken from this table.
                                    _downItemList.Add(url, goodsRow.goods_guid);
                                }
                            }
                        }
                    }
                    lblDown.Text = "正在下载商品 " + this._downItemList.Count.ToString() + "...";
                    SDM.DataProvider.UpdateGoods(dsGoods);
                    NotifyEvent("ShopGoodsDataUpdated", _down_shopId);
                }
                if (_downCatPages.Count > 0)
                {
                    // The item list stage spreads 20 points over all category pages. For example,
                    // 8 pages give 2.5 each.
                    progress += 20f / _downCatPages.Count;
                    if (progress < pbDown.Maximum)
                        pbDown.Value = (int)progress;
                }
            }
            catch (System.Exception ex) 
            {
                App.LogException(ex);
            }
        }

        private void SchdDownCatItemsComplete(Scheduler s)
        {
            foreach (string urlstr in _downItemList.Keys)
            {
                SpdTaskBase spdSubTask = new SpdTaskBase(_data, _proxyConfig, SysConfig.ConfigPath, _spdGetCatList.HttpCookieContainer);
                spdSubTask.RunTaskId = "task_get_item";
                spdSubTask.Args.Set("itemurl", urlstr);
                spdSubTask.Args.Set("goods_guid", (string)_downItemList[urlstr]);
                _schdGetItemDesc.AddTask(spdSubTask);
            }
            progress = pbDown.Value;
            _schdGetItemDesc.BeginTaskPool();
        }
        #endregion

        #region 商品下载

        private void DownItemDescComplete(Scheduler s, object poolObject)
        {
            try
            {
                SpdTaskBase spdSubTask = (SpdTaskBase)poolObject;
                string goods_guid = (string)spdSubTask.Args.Get("goods_guid");
                string item_desc = (string)spdSubTask.Cache.Get("item_desc");
                string item_quantity = (string)spdSubTask.Cache.Get("item_quantity");
                string item_weight = (string)spdSubTask.Cache.Get("item_weight");
                string item_unit = (string)spdSubTask.Cache.Get("item_unit");
                string item_mktprice = (string)spdSubTask.Cache.Get("item_mktprice");
                string item_price = (string)spdSubTask.Cache.Get("item_price");
                string item_name = (string)spdSubTask.Cache.Get("item_name");
                ArrayList item_bigimgs = (ArrayList)spdSubTask.Cache.Get("item_bigimg");
                string itemurl = (string)spdSubTask.Args.Get("itemurl");

                if (goods_guid != null && goods_guid != "")
                {
                    ShopDataSet dataset = SDM.DataProvider.GetTable("goods", "goods_guid='" + goods_guid + "'", null);
                    if (dataset.goods.Count > 0)
                    {
                        if (item_quantity != null)
                            dataset.goods[0].store = ConvertHelper.ParseInt(item_quantity.Trim(), 0);
                        if (item_weight != null)
                            dataset.goods[0].weight = ConvertHelper.ParseDecimal(item_weight, 0);
                        if (item_unit != null)
                            dataset.goods[0].unit = item_unit.Trim();
                        if (item_desc != null)
                            dataset.goods[0].intro= item_desc.Trim();
                        if (item_mktprice != null)
                            dataset.goods[0].mktprice = ConvertHelper.ParseDecimal(item_mktprice, 0);
                        if (item_price != null)
                            dataset.goods[0].price = ConvertHelper.ParseDecimal(item_price, 0);
                        if (item_name != null && item_name != "")
                        {
                            dataset.goods[0].name = item_name;
                            ShopDataSet pdtdb = SDM.DataProvider.GetTable("products", "goods_guid='" + dataset.goods[0].goods_guid + "'", null);
                            foreach (ShopDataSet.productsRow pdtrow in pdtdb.products)
                            {
                                pdtrow.name = item_name;
                            }
                            SDM.DataProvider.UpdateProducts(pdtdb);
                        }
                        for (int i = 21; i <= 28; i++)
                        {
                            string fieldname = "p_" + i.ToString();
                            string itemp = (string)spdSubTask.Cache.Get(fieldname);
                            if (itemp != null)
                            {
                                dataset.goods[0][fieldname] = itemp;
                            }
                        }
                        // 取到了商品页的内容才算下载了详细信息
                        if (item_desc != null || item_quantity != null || item_weight != null || item_unit != null || item_mktprice != null || item_price != null || item_name != null)
                            dataset.goods[0].marketable = true;
                        // The image list is rebuilt only when image download is on and the page
                        // listed at least one big image. Otherwise the existing image rows stay
                        // untouched.
                        if (chkDownImages.Checked && item_bigimgs != null && item_bigimgs.Count > 0)
                        {
                            ArrayList imagelist = new ArrayList();
                            foreach (string[] imgitem in item_bigimgs)
                            {
                                string imgurl = UrlHelper.FormatFullPathUrl(itemurl, imgitem[0]).Trim();
                                imagelist.Add(imgurl);
                            }
                            ShopDataSet imgdb = SDM.DataProvider.GetTable("gimages", "goods_guid='" + dataset.goods[0].goods_guid + "'", null);
                            string dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, _down_shopId);
                            foreach (ShopDataSet.gimagesRow imgrow in imgdb.gimages)
                            {
                                // Local image files are deleted from the shop's image folder
                                // before their rows are removed. Remote rows have no file. A file
                                // that cannot be deleted is left in place without stopping the
                                // import.
                                if (imgrow.Isis_remoteNull() || !imgrow.is_remote)
                                {
                                    string fullpath = Path.Combine(dir, imgrow.source);
                                    if (File.Exists(fullpath))
                                    {
                                        try
                                        {
                                            File.Delete(fullpath);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                imgrow.Delete();
                            }
                            SDM.DataProvider.UpdateGimages(imgdb);
                            ShopDataSet imgdb2 = SDM.DataProvider.GetGimagesByGoodsGuid(dataset.goods[0].goods_guid);
                            foreach (string imgsrc in imagelist)
                            {
                                // A URL already present as a row for this goods is not added
                                // again, so duplicate image links give one row.
                                ShopDataSet.gimagesRow[] imagerows = (ShopDataSet.gimagesRow[])imgdb2.gimages.Select("source='" + TextHelper.SqlQuote(imgsrc) + "'");
                                if (imagerows.Length == 0)
                                {
                                    imgdb2.gimages.AddgimagesRow(_downGoodsBiz.NewGimageRemoteRow(dataset.goods[0], imgdb2.gimages, imgsrc));
                                    SDM.DataProvider.UpdateGimages(imgdb2);
                                }
                            }
                            // Hashtable.Add throws if the same goods is described twice in one
                            // run.
                            _downItemImagesList.Add(dataset.goods[0].goods_guid, imagelist);
                            _downItemUrls.Add(dataset.goods[0].goods_guid, itemurl);
                        }

                        #region 分析规格
                        // Only specs that appear both in the source's GoodsSpec config and in the
                        // goods type's spec list are used. The config value names the cache entry
                        // that holds that spec's scraped values.
                        KeyArrayList allSpecDesc = new KeyArrayList();
                        foreach (string spec_configname in _specConfig.GetKeys())
                        {
                            if (_specIds.ContainsKey(spec_configname))
                            {
                                string desc_id = _specConfig[spec_configname].ToString();
                                ArrayList spec_desc = (ArrayList)spdSubTask.Cache.Get(desc_id);
                                if (spec_desc != null && spec_desc.Count > 0)
                                {
                                    allSpecDesc.Add(spec_configname, spec_desc);
                                }
                            }
                        }
                        if (allSpecDesc.Count > 0)
                        {
                            // The scraped specs are re-keyed by spec_id, so later steps work from
                            // database ids rather than config names.
                            KeyArrayList allIndexes = new KeyArrayList();
                            
                            foreach (string spec_configname in allSpecDesc.GetKeys())
                            {
                                if (_specIds.ContainsKey(spec_configname))
                                    allIndexes.Add(_specIds[spec_configname], spec_configname);
                            }

                            KeyArrayList allSpecIndexes = new KeyArrayList();
                            foreach (int spec_id in allIndexes.GetKeys())
                            {
                                ShopDataSet specdb = SDM.DataProvider.GetTable("specification", "spec_id=" + spec_id, new SyncStates[] { SyncStates.JustCreated, SyncStates.Updated, SyncStates.Unchanged });
                                if (specdb.specification.Count > 0)
                                {
                                    KeyArrayList oneSpecIndexes = new KeyArrayList();
                                    // allIndexes maps spec_id back to the config name, and that
                                    // name is the key into allSpecDesc.
                                    ArrayList allDesc = (ArrayList)allSpecDesc[allIndexes[spec_id]];

                                    foreach (object desc in allDesc)
                                    {
                                        string spec_value = "";
                                        try
                                        {
                                            // A scraped value may be a string array, whose first
                                            // element is the name, or a plain string. Any other
                                            // shape leaves the value empty.
                                            if (desc is string[])
                                            {
                                                spec_value = ((string[])desc)[0];
                                            }
                                            else if (desc is string)
                                            {
                                                spec_value = desc.ToString();
                                            }
                                        }
                                        catch { }

                                        // A value is used only if the same text already exists in
                                        // spec_values for this spec. Unknown values are dropped,
                                        // so a product with no known values gets no products built
                                        // here.
                                        ShopDataSet specvaluedb = SDM.DataProvider.GetTable("spec_values", "spec_id=" + spec_id + " and spec_value='" + TextHelper.SqlQuote(spec_value) + "'", new SyncStates[] { SyncStates.JustCreated, SyncStates.Updated, SyncStates.Unchanged });
                                        if (specvaluedb.spec_values.Count > 0)
                                        {
                                            KeyArrayList specvalArray = new KeyArrayList();
                                            specvalArray.Add("spec_value_id", specvaluedb.spec_values[0].spec_value_id.ToString());
                                            specvalArray.Add("spec_value", specvaluedb.spec_values[0].spec_value);
                                            specvalArray.Add("spec_type", specdb.specification[0].spec_type);
                                            specvalArray.Add("spec_image", specvaluedb.spec_values[0].Isspec_imageNull() ? "" : specvaluedb.spec_values[0].spec_image);
                                            specvalArray.Add("spec_goods_images", "");

                                            // Keyed by the private key that the goods biz makes
                                            // from the value id. The same key is later stored as
                                            // the product's spec_private_value_id.
                                            oneSpecIndexes.Add(_downGoodsBiz.MakeSpecPrivateKey(specvaluedb.spec_values[0].spec_value_id), specvalArray);//如果是特殊的，则构造一个，如果是普通的输入，则忽略
                                        }
                                    }
                                    if (oneSpecIndexes.Count > 0)
                                    {
                                        allSpecIndexes.Add(spec_id, oneSpecIndexes);
                                    }
                                }
                            }

                            ShopDataSet indexdb = new ShopDataSet();

                            KeyArrayList pdtDescList = BuildPdtDescList(allSpecIndexes);
                            
                            if (pdtDescList.Count > 0)
                            {
                                //先删除已有货品
                                SDM.DataProvider.Execute("delete from products where goods_guid='" + goods_guid + "'");
                                // 已有货品的规格索引随货品一起删除
                                indexdb = SDM.DataProvider.GetTable("goods_spec_index", "goods_guid='" + goods_guid + "'", null);
                                foreach (ShopDataSet.goods_spec_indexRow oldidx in indexdb.goods_spec_index)
                                    oldidx.Delete();
                                int snum = 1;
                                foreach (string key in pdtDescList.GetKeys())
                                {
                                    string new_guid = key;
                                    // The Guid part of the BuildPdtDescList key becomes the
                                    // product guid, which is what the matching at the split below
                                    // relies on.
                                    if (new_guid.StartsWith("guid:"))
                                        new_guid = new_guid.Substring(5);
                                    ShopDataSet.productsRow prouduct = _downGoodsBiz.AddGoodsProducts(dataset, dataset.goods[0]);
                                    prouduct.product_guid = new_guid;
                                    prouduct.pdt_desc = (string)pdtDescList[key];
                                    prouduct.bn = prouduct.bn + "-" + (snum++);
                                }

                                ShopDataSet.productsRow[] prodrows = (ShopDataSet.productsRow[])dataset.products.Select("goods_guid='" + dataset.goods[0].goods_guid + "'");
                                int index = 0;
                                KeyArrayList comindex = new KeyArrayList();
                                foreach (int spec_id in allSpecIndexes.GetKeys())
                                {
                                    KeyArrayList specitems = (KeyArrayList)allSpecIndexes[spec_id];
                                    foreach (object comindex_key in specitems.GetKeys())
                                    {
                                        KeyArrayList specvalues = (KeyArrayList)specitems[comindex_key];
                                        int spec_value_id = ConvertHelper.ParseInt(specvalues["spec_value_id"], 0);

                                        if (spec_value_id > 0)
                                        {
                                            ArrayList productsList = new ArrayList();
                                            //首先，从pdt_desc里找到符合的productrow
                                            foreach (string pdt_desc_key in pdtDescList.GetKeys())
                                            {
                                                // Strips the 5-character "guid:" prefix that
                                                // BuildPdtDescList put on each key, so the result
                                                // matches the product_guid set on the new product
                                                // rows.
                                                string product_guid = pdt_desc_key.Substring(5, pdt_desc_key.Length - 5);
                                                // The position in this split is the spec's position
                                                // in allSpecIndexes, which is the same order
                                                // BuildPdtDescList used. This only lines up when no
                                                // spec value itself contains "、" or a space.
                                                string[] pdt_desc = ((string)pdtDescList[pdt_desc_key]).Split(new char[] { '、', ' ' });
                                                if (specvalues["spec_value"].ToString().Trim() == pdt_desc[index].Trim())
                                                {
                                                    foreach (ShopDataSet.productsRow row in prodrows)
                                                    {
                                                        if (row.product_guid == product_guid)
                                                        {
                                                            productsList.Add(product_guid);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            foreach (string product_guid in productsList)
                                            {
                                                ShopDataSet.productsRow[] prodrow = (ShopDataSet.productsRow[])dataset.products.Select("product_guid='" + product_guid + "'");
                                                KeyArrayList specAry = null;
                                                KeyArrayList specPrivateAry = null;
                                                if (comindex.ContainsKey(product_guid))
                                                {
                                                    specAry = (KeyArrayList)comindex[product_guid];
                                                    specPrivateAry = (KeyArrayList)comindex[product_guid + "_private"];
                                                }
                                                else
                                                {
                                                    specAry = new KeyArrayList();
                                                    specPrivateAry = new KeyArrayList();
                                                }
                                                int _spec_id = SDM.DataProvider.GetSpecIdBySpecValueId(spec_value_id);
                                                specAry.Add(_spec_id, spec_value_id.ToString());
                                                comindex[product_guid] = specAry;
                                                
                                                specPrivateAry.Add(_spec_id, comindex_key.ToString());
                                                comindex[product_guid + "_private"] = specPrivateAry;
                                                // The props blob is written only once this product
                                                // has a value id for every spec. Until then, the
                                                // partial lists wait in comindex under the product
                                                // guid and under the guid plus "_private".
                                                if (specAry.Count == allSpecIndexes.Count)
                                                {
                                                    KeyArrayList propAry = new KeyArrayList();
                                                    KeyArrayList specKeys = new KeyArrayList();
                                                    foreach (object o in specAry.GetKeys())
                                                    {
                                                        int value_id = ConvertHelper.ParseInt(specAry[o], 0);
                                                        specKeys.Add(SDM.DataProvider.GetSpecIdBySpecValueId(value_id), SDM.DataProvider.GetSpecValueNameById(value_id));
                                                    }
                                                    propAry.Add("spec", specKeys);
                                                    propAry.Add("spec_private_value_id", specPrivateAry);
                                                    propAry.Add("spec_value_id", specAry);
                                                    try
                                                    {
                                                        prodrow[0].props = Encoding.UTF8.GetString(PHPHelper2.Serialize(propAry, Encoding.UTF8));
                                                    }
                                                    catch (System.Exception ex) 
                                                    {
                                                        App.LogException(ex);
                                                    }
                                                }
                                                // Only one index row is kept per product and spec
                                                // value. A repeat match reuses the existing row
                                                // instead of adding a second one.
                                                ShopDataSet.goods_spec_indexRow[] idxrows = (ShopDataSet.goods_spec_indexRow[])indexdb.goods_spec_index.Select("product_guid='" + product_guid + "' and spec_value_id=" + spec_value_id);
                                                if (idxrows.Length > 0)
                                                {
                                                    idxrows[0].spec_value_id = spec_value_id;
                                                }
                                                else
                                                {
                                                    ShopDataSet.goods_spec_indexRow idxrow = indexdb.goods_spec_index.Newgoods_spec_indexRow();
                                                    idxrow.sync_state = (int)SyncStates.JustCreated;
                                                    if (!dataset.goods[0].Istype_idNull())
                                                        idxrow.type_id = dataset.goods[0].type_id;
                                                    idxrow.spec_id = spec_id;
                                                    idxrow.spec_value_id = spec_value_id;
                                                    idxrow.type_guid = dataset.goods[0].type_guid;
                                                    idxrow.spec_guid = SDM.DataProvider.GetSpecGuidById(spec_id);

                                                    idxrow.spec_value_guid = SDM.DataProvider.GetSpecValueGuidById(spec_value_id);
                                                    
                                                    idxrow.goods_guid = dataset.goods[0].goods_guid;
                                                    idxrow.product_guid = prodrow[0].product_guid;
                                                    indexdb.goods_spec_index.Addgoods_spec_indexRow(idxrow);
                                                }
                                            }
                                        }
                                    }
                                    // index advances once per spec, not per value, so it stays
                                    // equal to the spec's position inside each pdt_desc string.
                                    index++;
                                }

                                try
                                {
                                    dataset.goods[0].spec = Encoding.UTF8.GetString(PHPHelper2.Serialize(allIndexes, Encoding.UTF8));
                                    dataset.goods[0].spec_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(allSpecIndexes, Encoding.UTF8));
                                    dataset.goods[0].pdt_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(pdtDescList, Encoding.UTF8));
                                }
                                catch { }
                            }

                            SDM.DataProvider.UpdateGoodsSpecIndex(indexdb);
                        }
                        else
                        {
                            // When no spec combinations were built, a goods that has exactly one
                            // product gets that product refreshed from the goods row. Goods with
                            // zero or several products are left as they are.
                            ShopDataSet proddb = SDM.DataProvider.GetTable("products", "goods_guid='" + dataset.goods[0].goods_guid + "'", null);
                            if (proddb.products.Count == 1)
                            {
                                ShopDataSet.productsRow pdtrow = proddb.products[0];
                                // A null sync state counts as JustCreated, so the next check does
                                // not turn a never-synced row into Updated.
                                if (pdtrow.Issync_stateNull())
                                    pdtrow.sync_state = (int)SyncStates.JustCreated;
                                if (pdtrow.sync_state != (int)SyncStates.JustCreated)
                                    pdtrow.sync_state = (int)SyncStates.Updated;
                                _downGoodsBiz.GoodsRow2ProductsRow(dataset.goods[0], pdtrow);
                                SDM.DataProvider.UpdateGoods(proddb);
                            }
                        }
                        #endregion
                        SDM.DataProvider.UpdateGoods(dataset);
                    }
                    this._completeItemDescCount++;
                    NotifyEvent("ShopGoodsDataUpdated", _down_shopId);
                }

                if (_downItemList.Count > 0)
                {
                    // The description stage spreads 30 points over all queued goods.
                    progress += 30f / _downItemList.Count;
                    if (progress < pbDown.Maximum)
                        pbDown.Value = (int)progress;
                }
                this.lblDown.Text = "正在下载商品描述 " + this._completeItemDescCount.ToString() + "/" + this._downItemList.Count.ToString() + "...";
            }
            catch (System.Exception ex)
            {
                App.LogException(ex);
            }
        }

        private void SchdDownItemDescComplete(Scheduler s)
        {
            if (chkDownImages.Checked)
            {
                _downItemImageCount = 0;
                // Every image task gets the same save folder, which is created here first.
                string dir = Path.Combine(DataManager.ADM.GetShopDataDir(_down_shopId), "images\\goods");
                FileHelper.EnsurePath(dir);
                foreach (string key in this._downItemImagesList.Keys)
                {
                    ArrayList imgArray = (ArrayList)this._downItemImagesList[key];
                    foreach (string url in imgArray)
                    {
                        SpdTaskBase spdSubTask = new SpdTaskBase(_data, _proxyConfig, SysConfig.ConfigPath, _spdGetCatList.HttpCookieContainer);
                        spdSubTask.RunTaskId = "task_get_image";
                        spdSubTask.Args.Set("url", url);
                        spdSubTask.Args.Set("savedir", dir);
                        spdSubTask.Args.Set("goods_guid", key);
                        spdSubTask.Args.Set("itemurl", _downItemUrls[key].ToString());
                        _schdGetItemImage.AddTask(spdSubTask);
                        _downItemImageCount++;
                    }
                }
                progress = pbDown.Value;
                _schdGetItemImage.BeginTaskPool();
            }
            else
            {
                DownComplete();
            }
        }

        /// <summary>
        /// Builds one product description per combination of spec values, like an odometer: the
        /// last spec turns fastest, and when it wraps it carries one step into the spec before it.
        /// For A={red,blue} and B={S,M,L} it yields 6 entries in the order red、S, red、M, red、L,
        /// blue、S, blue、M, blue、L. Each key is "guid:" plus a fresh Guid, and each value is the
        /// value names joined with "、" in spec order.
        /// </summary>
        private KeyArrayList BuildPdtDescList(KeyArrayList specDesc)
        {
            KeyArrayList pdtList = new KeyArrayList();//货品列表
            int pdtcount = 0;//所有货品的数目

            Hashtable countHash = new Hashtable();//计数列表

            // A spec with no values is left out of the product count. If the first spec is empty,
            // the count stays 0 until a later non-empty spec sets it.
            for (int i = 0; i < specDesc.Count; i++)
            {
                int key = (int)specDesc.GetKeyAt(i);
                KeyArrayList speclist = (KeyArrayList)specDesc[key];
                if (pdtcount == 0)
                    pdtcount = speclist.Count;
                else if (speclist.Count > 0)
                    pdtcount = pdtcount * speclist.Count;

                // counts[0] is the current value index of each spec. counts[1] is non-zero only
                // for the last spec, so only that one steps on its own and every other spec moves
                // only by carry.
                if (i < specDesc.Count - 1)
                    countHash.Add(key, new int[2]);
                else
                    countHash.Add(key, new int[] { 0, 1 });
            }

            ArrayList emptyspec = new ArrayList();

            //计数算法
            //规格值多的可以进位
            while (pdtcount-- > 0)
            {
                ArrayList speclist = new ArrayList();

                for (int i = 1; i <= specDesc.Count; i++)
                {
                    int key = (int)specDesc.GetKeyAt(i - 1);
                    KeyArrayList speclist2 = (KeyArrayList)specDesc[key];

                    int[] counts = (int[])countHash[key];

                    // A spec with fewer values than the current index adds no name, so that
                    // description is shorter than the others.
                    if (speclist2.Count > counts[0])
                    {
                        object keyat = speclist2.GetKeyAt(counts[0]);
                        string name = ((KeyArrayList)speclist2[keyat])["spec_value"].ToString();
                        speclist.Add(name);
                    }
                    else
                    {
                        if (!emptyspec.Contains(i))
                        {
                            emptyspec.Add(i);
                        }
                    }

                    if (counts[1] != 0)
                    {
                        // The last spec is on its final value, so it wraps to 0 and carries. The
                        // carry walks back through earlier specs, resetting each one that is also
                        // on its final value, until one of them can step up.
                        if (counts[0] >= speclist2.Count - 1)
                        {
                            //进位啦
                            for (int j = i; j > 1; j--)
                            {
                                int comkey = (int)specDesc.GetKeyAt(j - 2);
                                int[] comcounts = (int[])countHash[comkey];
                                KeyArrayList comspec = (KeyArrayList)specDesc[comkey];
                                if (comcounts[0] < comspec.Count - 1)
                                {
                                    comcounts[0]++;
                                    countHash[comkey] = comcounts;
                                    break;
                                }
                                else
                                {
                                    comcounts[0] = 0;
                                    countHash[comkey] = comcounts;
                                }
                            }
                            counts[0] = 0;
                        }
                        else
                            counts[0]++;
                        countHash[key] = counts;
                    }
                }
                // The "、" separator here must match the split in DownItemDescComplete, which reads
                // the value at a given position back out of this string.
                string s1 = string.Join("、", (string[])speclist.ToArray(typeof(string)));
                
                string dtstr = "guid:" + Guid.NewGuid().ToString();
                pdtList.Add(dtstr, s1);
            }
            return pdtList;
        }

        private void DownItemImageComplete(Scheduler s, object poolObject)
        {
            try
            {
                SpdTaskBase spdSubTask = (SpdTaskBase)poolObject;
                string goods_guid = (string)spdSubTask.Args.Get("goods_guid");
                string url = (string)spdSubTask.Args.Get("url");
                ArrayList imgfiles = (ArrayList)spdSubTask.Cache.Get("imgfiles");
                bool downloadSuccess = ConvertHelper.ParseBool(spdSubTask.Cache.Get("downloadSuccess"), false);

                // Counted as complete only when the task reports success and returned at least one
                // file. Failed images still take their share of progress.
                if (goods_guid != null && goods_guid != "" && url != null && url != "" && imgfiles != null && imgfiles.Count > 0)
                {
                    if (downloadSuccess)
                    {
                        ShopDataSet dataset = SDM.DataProvider.GetTable("goods", "goods_guid='" + goods_guid + "'", null);
                        ShopDataSet imgdb = SDM.DataProvider.GetGimagesByGoodsGuid(goods_guid);
                        ShopDataSet.gimagesRow[] rows = (ShopDataSet.gimagesRow[])imgdb.gimages.Select("source='" + TextHelper.SqlQuote(url) + "'");
                        if (rows.Length > 0 && dataset.goods.Count > 0)
                        {
                            string dir = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, _down_shopId);
                            foreach(string filepath in imgfiles)
                            {
                                string newfile = filepath.Trim();
                                if (System.IO.File.Exists(newfile))
                                {
                                    // The local row is built from the downloaded file before that
                                    // file is deleted, so the delete must stay after
                                    // NewGimageLocalRow.
                                    ShopDataSet.gimagesRow imgrow = this._downGoodsBiz.NewGimageLocalRow(dataset.goods[0], imgdb.gimages, dir, newfile);
                                    imgdb.gimages.AddgimagesRow(imgrow);
                                    File.Delete(newfile);
                                }
                            }
                            
                            // The remote row for this URL is replaced by the local rows. That is
                            // what makes the "images not downloaded" filter skip this goods next
                            // time.
                            rows[0].Delete();
                            SDM.DataProvider.UpdateGimages(imgdb);
                        }
                        NotifyEvent("ShopGoodsDataUpdated", _down_shopId);
                        this._completeItemImageCount++;
                    }
                }
                if (_downItemImageCount > 0)
                {
                    
                    // The image stage spreads 30 points over every image queued, whether or not
                    // its download succeeded.
                    progress += 30f / _downItemImageCount;
                    if (progress < pbDown.Maximum)
                        pbDown.Value = (int)progress;
                }
                this.lblDown.Text = "正在下载商品图片 " + this._completeItemImageCount.ToString() + "/" + this._downItemImageCount.ToString() + "...";
            }
            catch (System.Exception ex) 
            {
                App.LogException(ex);
            }
        }

        private void SchdDownItemImageComplete(Scheduler s)
        {
            DownComplete();
        }

        /// <summary>
        /// 下载操作完成（包括分类、商品描述、商品图片）
        /// </summary>
        private void DownComplete()
        {
            // Forces the bar to 100, because the per-step increments only move it while it is
            // below Maximum.
            pbDown.Value = 100;
            lblDown.Text = "下载完成，共下载 " + _downItemList.Count.ToString() + " 个商品。";
            _schdGetCatList.EndTask();
            _schdGetCatPages.EndTaskPool();
            _schdGetCatItems.EndTaskPool();
            _schdGetItemDesc.EndTaskPool();
            btnStartDown.Visible = true;
            btnStopDown.Visible = false;
            cmbShopsDown.Enabled = true;
            cmbCats.Enabled = true;
            chkAllowSelCat.Enabled = true;
            chkDownImages.Enabled = true;
            cmbSource.Enabled = true;
            cmbDownGoodsFilter.Enabled = true;
        }
        #endregion

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(M_General_Download));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.cmbCats = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.lblEntryURL = new DevComponents.DotNetBar.LabelX();
            this.cmbSource = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.chkDownImages = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbShopsDown = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.chkAllowSelCat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lblDown = new DevComponents.DotNetBar.LabelX();
            this.pbDown = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.btnStartDown = new DevComponents.DotNetBar.ButtonX();
            this.btnStopDown = new DevComponents.DotNetBar.ButtonX();
            this.cmbDownGoodsFilter = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.cbiAllDownload = new DevComponents.Editors.ComboItem();
            this.cbiDescUndownload = new DevComponents.Editors.ComboItem();
            this.cbiImgUndownload = new DevComponents.Editors.ComboItem();
            this.pnlDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(620, 2);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 81;
            this.pictureBox1.TabStop = false;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(23, 40);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(592, 15);
            this.label6.TabIndex = 83;
            this.label6.Text = "选择下载网站，开始下载。";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(20, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 24);
            this.label5.TabIndex = 82;
            this.label5.Text = "商品数据转换";
            // 
            // pnlDown
            // 
            this.pnlDown.Controls.Add(this.cmbDownGoodsFilter);
            this.pnlDown.Controls.Add(this.cmbCats);
            this.pnlDown.Controls.Add(this.labelX5);
            this.pnlDown.Controls.Add(this.lblEntryURL);
            this.pnlDown.Controls.Add(this.cmbSource);
            this.pnlDown.Controls.Add(this.chkDownImages);
            this.pnlDown.Controls.Add(this.cmbShopsDown);
            this.pnlDown.Controls.Add(this.labelX6);
            this.pnlDown.Controls.Add(this.chkAllowSelCat);
            this.pnlDown.Controls.Add(this.lblDown);
            this.pnlDown.Controls.Add(this.pbDown);
            this.pnlDown.Controls.Add(this.labelX1);
            this.pnlDown.Controls.Add(this.btnStartDown);
            this.pnlDown.Controls.Add(this.btnStopDown);
            this.pnlDown.Location = new System.Drawing.Point(24, 122);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Size = new System.Drawing.Size(608, 326);
            this.pnlDown.TabIndex = 92;
            // 
            // cmbCats
            // 
            this.cmbCats.DisplayMember = "Text";
            this.cmbCats.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCats.ItemHeight = 15;
            this.cmbCats.Location = new System.Drawing.Point(122, 119);
            this.cmbCats.Name = "cmbCats";
            this.cmbCats.Size = new System.Drawing.Size(181, 21);
            this.cmbCats.TabIndex = 106;
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(24, 119);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(96, 23);
            this.labelX5.TabIndex = 107;
            this.labelX5.Text = "选择导入分类：";
            // 
            // lblEntryURL
            // 
            this.lblEntryURL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEntryURL.Location = new System.Drawing.Point(321, 16);
            this.lblEntryURL.Name = "lblEntryURL";
            this.lblEntryURL.Size = new System.Drawing.Size(279, 23);
            this.lblEntryURL.TabIndex = 104;
            this.lblEntryURL.Click += new System.EventHandler(this.lblEntryURL_Click);
            // 
            // cmbSource
            // 
            this.cmbSource.DisplayMember = "Text";
            this.cmbSource.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSource.ItemHeight = 15;
            this.cmbSource.Location = new System.Drawing.Point(122, 16);
            this.cmbSource.Name = "cmbSource";
            this.cmbSource.Size = new System.Drawing.Size(181, 21);
            this.cmbSource.TabIndex = 103;
            this.cmbSource.SelectedIndexChanged += new System.EventHandler(this.cmbSource_SelectedIndexChanged);
            // 
            // chkDownImages
            // 
            this.chkDownImages.Checked = true;
            this.chkDownImages.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDownImages.CheckValue = "Y";
            this.chkDownImages.Location = new System.Drawing.Point(488, 69);
            this.chkDownImages.Name = "chkDownImages";
            this.chkDownImages.Size = new System.Drawing.Size(80, 23);
            this.chkDownImages.TabIndex = 102;
            this.chkDownImages.Text = "下载图片";
            // 
            // cmbShopsDown
            // 
            this.cmbShopsDown.DisplayMember = "Text";
            this.cmbShopsDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbShopsDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShopsDown.ItemHeight = 15;
            this.cmbShopsDown.Location = new System.Drawing.Point(122, 69);
            this.cmbShopsDown.Name = "cmbShopsDown";
            this.cmbShopsDown.Size = new System.Drawing.Size(181, 21);
            this.cmbShopsDown.TabIndex = 101;
            this.cmbShopsDown.SelectedIndexChanged += new System.EventHandler(this.cmbShopsDown_SelectedIndexChanged);
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(24, 69);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(96, 23);
            this.labelX6.TabIndex = 100;
            this.labelX6.Text = "选择导入网店：";
            // 
            // chkAllowSelCat
            // 
            this.chkAllowSelCat.Checked = true;
            this.chkAllowSelCat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAllowSelCat.CheckValue = "Y";
            this.chkAllowSelCat.Location = new System.Drawing.Point(344, 69);
            this.chkAllowSelCat.Name = "chkAllowSelCat";
            this.chkAllowSelCat.Size = new System.Drawing.Size(128, 23);
            this.chkAllowSelCat.TabIndex = 99;
            this.chkAllowSelCat.Text = "允许选择下载分类";
            // 
            // lblDown
            // 
            this.lblDown.Location = new System.Drawing.Point(128, 248);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(400, 63);
            this.lblDown.TabIndex = 97;
            this.lblDown.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.lblDown.WordWrap = true;
            // 
            // pbDown
            // 
            this.pbDown.Location = new System.Drawing.Point(118, 216);
            this.pbDown.Name = "pbDown";
            this.pbDown.Size = new System.Drawing.Size(418, 23);
            this.pbDown.TabIndex = 96;
            this.pbDown.Text = "progressBarX2";
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(24, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(94, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "选择下载网站：";
            // 
            // btnStartDown
            // 
            this.btnStartDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStartDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStartDown.Location = new System.Drawing.Point(124, 176);
            this.btnStartDown.Name = "btnStartDown";
            this.btnStartDown.Size = new System.Drawing.Size(112, 23);
            this.btnStartDown.TabIndex = 92;
            this.btnStartDown.Text = "开始下载";
            this.btnStartDown.Click += new System.EventHandler(this.btnStartDown_Click);
            // 
            // btnStopDown
            // 
            this.btnStopDown.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnStopDown.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnStopDown.Location = new System.Drawing.Point(124, 176);
            this.btnStopDown.Name = "btnStopDown";
            this.btnStopDown.Size = new System.Drawing.Size(112, 23);
            this.btnStopDown.TabIndex = 93;
            this.btnStopDown.Text = "停止下载";
            this.btnStopDown.Visible = false;
            this.btnStopDown.Click += new System.EventHandler(this.btnStopDown_Click);
            // 
            // cmbDownGoodsFilter
            // 
            this.cmbDownGoodsFilter.DisplayMember = "Text";
            this.cmbDownGoodsFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDownGoodsFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDownGoodsFilter.ItemHeight = 15;
            this.cmbDownGoodsFilter.Items.AddRange(new object[] {
            this.cbiAllDownload,
            this.cbiDescUndownload,
            this.cbiImgUndownload});
            this.cmbDownGoodsFilter.Location = new System.Drawing.Point(312, 177);
            this.cmbDownGoodsFilter.Name = "cmbDownGoodsFilter";
            this.cmbDownGoodsFilter.Size = new System.Drawing.Size(208, 21);
            this.cmbDownGoodsFilter.TabIndex = 108;
            // 
            // cbiAllDownload
            // 
            this.cbiAllDownload.Text = "下载所有商品";
            // 
            // cbiDescUndownload
            // 
            this.cbiDescUndownload.Text = "下载详细信息未下载的商品";
            // 
            // cbiImgUndownload
            // 
            this.cbiImgUndownload.Text = "下载图片未下载的商品";
            // 
            // M_General_Download
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pnlDown);
            this.Name = "M_General_Download";
            this.Size = new System.Drawing.Size(640, 448);
            this.pnlDown.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

		#region Event - Handler
		#region 下载相关

		private void btnStartDown_Click(object sender, System.EventArgs e)
		{
			if(cmbSource.Items.Count == 0)
			{
				MessageBoxEx.Show("请先选择要下载的网站！");
                cmbSource.Focus();
				return;
			}

            if (cmbShopsDown.Items.Count == 0)
            {
                MessageBoxEx.Show("请先选择要导入的网店！");
                cmbShopsDown.Focus();
                return;
            }

			btnStartDown.Visible = false;
			btnStopDown.Visible = true;

            cmbShopsDown.Enabled = false;
            cmbCats.Enabled = false;
            chkAllowSelCat.Enabled = false;
            chkDownImages.Enabled = false;
            cmbSource.Enabled = false;
            cmbDownGoodsFilter.Enabled = false;

            pbDown.Value = 5;
			lblDown.Text = "正在下载分类...";
            _downCatCount = 0;
			_completeCatCount = 0;
			_completeItemDescCount = 0;
			_completeItemImageCount = 0;
			_downCatList.Clear();
			_downCatPages.Clear();
			_downItemList.Clear();
			_downItemImagesList.Clear();
			_downItemUrls.Clear();
			_catPage2IdList.Clear();

			// Any pools from a previous run are ended and emptied before the new run queues tasks.
			_schdGetCatList.EndTask();
			_schdGetCatPages.EndTaskPool();
			_schdGetCatItems.EndTaskPool();
			_schdGetItemDesc.EndTaskPool();
			_schdGetItemImage.EndTaskPool();
			_schdGetCatPages.ClearTaskPool();
			_schdGetCatItems.ClearTaskPool();
			_schdGetItemDesc.ClearTaskPool();
			_schdGetItemImage.ClearTaskPool();

            // The shop id comes from the combo item name, and 0 if that name does not parse.
            _down_shopId = ConvertHelper.ParseInt(((ComboBoxItem)cmbShopsDown.SelectedItem).Name, 0);
            AssisDB db = DataManager.ADM.DataProvider.GetShopByID(_down_shopId);
            this._proxyConfig = ProxyHelper.GetProxyConfigFromDb(db.Shop[0]);
            _data = new SpdData();
            string spdcfg = ((ComboBoxItem)cmbSource.SelectedItem).Name;
            string url = this._configEntryUrls[spdcfg].ToString();
            _data.ReadXml(spdcfg);
            _downGoodsBiz = BizManager.GetGoodsBiz(_down_shopId);
            _spdGetCatList = new SpdTaskBase(_data, _proxyConfig, SysConfig.ConfigPath);
            SDM = DataManager.SDM(_down_shopId);

            _catBiz = BizManager.GetGoodsCatBiz(_down_shopId);

            _type_guid = "";
            _type_id = 0;
            string goodstypename = this._spdGetCatList.GetConfig("GoodsTypeName");
            ShopDataSet typedb = null;
            if (goodstypename != "")
            {
                typedb = SDM.DataProvider.GetTable("goods_type", "name='" + TextHelper.SqlQuote(goodstypename) + "'", null);
            }

            // An existing goods type with the configured name is reused. Otherwise a new custom
            // type is created and read back to get its id.
            if (typedb != null && typedb.goods_type.Count > 0)
            {
                _type_guid = typedb.goods_type[0].type_guid;//如果已经有这个商品类型了，就无需创建
            }
            else
            {
                _type_guid = SDM.DataProvider.CreateAssisCustomGoodsType();
                typedb = SDM.DataProvider.GetTable("goods_type", "type_guid='" + _type_guid + "'", null);
            }
            if (typedb.goods_type.Count > 0 && !typedb.goods_type[0].Istype_idNull())
                _type_id = typedb.goods_type[0].type_id;


            _specConfig.Clear();
            string specArray = this._spdGetCatList.GetConfig("GoodsSpec");
            if (specArray != "")
            {
                // GoodsSpec has the form "name:cacheKey|name:cacheKey". Any entry without exactly
                // one colon is ignored.
                string[] specs = specArray.Split(new char[] { '|' });
                foreach (string spec in specs)
                {
                    string[] kv = spec.Split(new char[] { ':' });
                    if (kv != null && kv.Length == 2)
                    {
                        _specConfig.Add(kv[0], kv[1]);
                    }
                }
            }

            _specIds.Clear();
            ShopDataSet specTypeSet = SDM.DataProvider.GetTable("goods_type_spec", "type_guid='" + _type_guid + "'", null);
            foreach (ShopDataSet.goods_type_specRow row in specTypeSet.goods_type_spec)
            {
                if (!row.Isspec_idNull())
                {
                    string spec_name = SDM.DataProvider.GetSpecNameBySpecId(row.spec_id);
                    // Duplicate spec names on the goods type keep only the first spec id.
                    if (!_specIds.ContainsKey(spec_name))
                    {
                        this._specIds.Add(spec_name, row.spec_id);
                    }
                }
            }

            _spdGetCatList.RunTaskId = "task_get_catlist";
            _spdGetCatList.Args.Set("indexurl", url);
            // The category-list task starts the chain. Each stage's completion handler queues and
            // starts the next one.
            _schdGetCatList.BeginTaskOnce(new ThreadStart(_spdGetCatList.Run));
        }

		private void btnStopDown_Click(object sender, System.EventArgs e)
		{
			_schdGetCatList.EndTask();
			_schdGetCatPages.EndTaskPool();
			_schdGetCatItems.EndTaskPool();
			_schdGetItemDesc.EndTaskPool();
			_schdGetItemImage.EndTaskPool();
			pbDown.Value = 0;
			lblDown.Text = "";
			btnStartDown.Visible = true;
			btnStopDown.Visible = false;

            cmbShopsDown.Enabled = true;
            cmbCats.Enabled = true;
            chkAllowSelCat.Enabled = true;
            chkDownImages.Enabled = true;
            cmbSource.Enabled = true;
            cmbDownGoodsFilter.Enabled = true;
		}

        #endregion

        #region 辅助操作
        private void lblEntryURL_Click(object sender, EventArgs e)
        {
            if (lblEntryURL.Text.Trim() != "")
            {
                WebHelper.GoUrlDefault(lblEntryURL.Text);
            }
        }
        #endregion

        private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblEntryURL.Text = this._configEntryUrls[((ComboBoxItem)cmbSource.SelectedItem).Name].ToString();
        }

        #region 分类选择
        private void cmbShopsDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            _down_shopId = ConvertHelper.ParseInt(((ComboBoxItem)cmbShopsDown.SelectedItem).Name, 0);
            BindCatList();
        }

        /// <summary>
        /// 把已经设置过的分类绑定到界面控件上去
        /// </summary>
        private void BindCatList()
        {
            ShopDataSet ds = DataManager.SDM(_down_shopId).DataProvider.GetTable("goods_cat", "", new SyncStates[] { SyncStates.JustCreated, SyncStates.Updated, SyncStates.Unchanged });
            cmbCats.Items.Clear();
            // The first entry has an empty guid and means "no parent". The category step then
            // creates top-level categories.
            cmbCats.Items.Add(new IdNameListItem(0, "", ""));
            FillCatList(ds.goods_cat, cmbCats, "", 0);
            cmbCats.SelectedIndex = 0;
        }

        /// <summary>
        /// 循环绑定分类到下拉框中：子分类紧跟在父分类之后，按层级缩进
        /// </summary>
        private void FillCatList(ShopDataSet.goods_catDataTable dtCat, DevComponents.DotNetBar.Controls.ComboBoxEx cmb, string catguid, int level)
        {
            CatListHelper.FillCatList(dtCat, cmb.Items, catguid, level);
        }
        #endregion
		#endregion
    }
}

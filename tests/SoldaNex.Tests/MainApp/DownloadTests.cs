using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.Tests.WebService;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The download tab (商品数据转换) reading the shop server stand-in's store front with the shipped
    /// site config (config/down.beldevan.config, pointed at the stand-in's port) into a shop's store.</summary>
    [Collection("MainApp")]
    public class DownloadTests
    {
        private M_General_Download _gd;
        private string _until = "下载完成";

        static IShopDataProvider Store(int shopId)
        {
            return DataManager.SDM(shopId).DataProvider;
        }

        static DataTable Rows(int shopId, string table, string condition)
        {
            return Store(shopId).GetTable(table, condition, null).Tables[table];
        }

        /// <summary>The store front's data: categories, goods (spec "颜色:红,蓝" on one) and one picture each
        /// for the given goods ids; returns the shipped site config's copy for the stand-in's port.</summary>
        static string Site(ShopApiServer server, TempDir dir, string sql, params int[] pictured)
        {
            new Bitmap(4, 4).Save(dir.File("p.png"), ImageFormat.Png);
            foreach (int goodsId in pictured)
                sql += "insert into sdb_site_images (goods_id, type, data) values (" + goodsId + ", 'png', readfile('" + dir.File("p.png") + "'));\n";
            server.Sql(sql);
            string site = new Uri(server.Url).GetLeftPart(UriPartial.Authority) + "/";
            string config = Path.Combine(SysConfig.ConfigPath, "down.test" + new Uri(server.Url).Port + ".config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(SysConfig.ConfigPath, "down.beldevan.config")).Replace("http://127.0.0.1:8048/", site));
            return config;
        }

        /// <summary>The download tab of a new main window, set to that site config and shop.</summary>
        void Tab(MainForm form, string config, int shopId)
        {
            form.Show();
            _gd = Module<M_General_Download>(form);
            Pick((ComboBox)Find(_gd, "cmbSource"), config);
            Pick((ComboBox)Find(_gd, "cmbShopsDown"), shopId.ToString());
        }

        static void Pick(ComboBox cmb, string name)
        {
            foreach (DevComponents.DotNetBar.ComboBoxItem item in cmb.Items)
                if (item.Name == name)
                    cmb.SelectedItem = item;
        }

        /// <summary>开始下载, then the window pumped until the tab's message starts with _until (run through
        /// Click, so that the dialogs opened meanwhile are answered).</summary>
        private void Download(object sender, EventArgs e)
        {
            typeof(M_General_Download).GetMethod("btnStartDown_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_gd, new object[] { _gd, e });
            Wait(_until);
        }

        /// <summary>The window pumped until the tab's message starts with that text or tells the end (at most two minutes).</summary>
        private void Wait(string until)
        {
            Control msg = Find(_gd, "lblDown");
            for (DateTime end = DateTime.Now.AddSeconds(120); !msg.Text.StartsWith(until) && !msg.Text.StartsWith("下载完成") && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Assert.StartsWith(until, msg.Text);
        }

        [Fact]
        public void TheStoreFrontsGoodsComeIntoTheShopAndASecondDownloadAddsNoDuplicates()
        {
            using (ShopApiServer server = new ShopApiServer())
            using (TempDir dir = new TempDir())
            {
                int shopId = NewShop("下载店");
                // 餐具 > 杯子, whose three goods take two pages
                string config = Site(server, dir, @"insert into sdb_site_cat values (1, 0, '餐具', 0), (2, 1, '杯子', 0);
insert into sdb_site_goods values (1, 2, '白瓷杯', 9.5, 12, 10, 200, '个', null, '<p>白瓷</p>'),
 (2, 2, '马克杯', 15, 20, 5, 300, '只', '颜色:红,蓝', '<p>马克</p>'), (3, 2, '玻璃杯', 6, 8, 3, 150, '个', null, null);
", 1, 1, 2);
                DataManager.ADM.InitShopData(shopId);
                // the shop's goods type of the config's GoodsTypeName, with the spec 颜色
                Store(shopId).Execute("insert into goods_type (type_guid, type_id, name, sync_state) values ('t1', 1, '通用商品类型', 0)");
                Store(shopId).Execute("insert into specification (spec_guid, spec_id, spec_name, spec_type, sync_state) values ('s1', 1, '颜色', 'text', 0)");
                Store(shopId).Execute("insert into spec_values (spec_value_guid, spec_value_id, spec_guid, spec_id, spec_value, sync_state) values ('v1', 11, 's1', 1, '红', 0), ('v2', 12, 's1', 1, '蓝', 0)");
                Store(shopId).Execute("insert into goods_type_spec (type_guid, type_id, spec_guid, spec_id, sync_state) values ('t1', 1, 's1', 1, 0)");
                // the same site, its pager read without the page size
                string noPageSize = config.Replace(".config", "n.config");
                File.WriteAllText(noPageSize, File.ReadAllText(config).Replace("<Out name=\"pagesize\" from=\"MatchText:1:2\" store=\"cache\" />", ""));
                try
                {
                    using (MainForm form = new MainForm())
                    {
                        Tab(form, config, shopId);
                        ArrayList dialogs = Click(this, "Download", Fill());
                        Assert.IsType<SelectTBCatForm>(Assert.Single(dialogs));
                        Assert.Equal("下载完成，共下载 3 个商品。", Find(_gd, "lblDown").Text);

                        DataTable cats = Rows(shopId, "goods_cat", "");
                        Assert.Equal(2, cats.Rows.Count);
                        DataRow cups = cats.Select("cat_name='杯子'")[0];
                        Assert.Equal(cats.Select("cat_name='餐具'")[0]["cat_guid"], cups["parent_guid"]);
                        Assert.Equal(true, cups["is_leaf"]);

                        DataTable goods = Rows(shopId, "goods", "");
                        Assert.Equal(3, goods.Rows.Count);
                        DataRow mug = goods.Select("name='马克杯'")[0];
                        Assert.Equal(new object[] { 15m, 20m, 5, 300m, "只", "<p>马克</p>", true, cups["cat_guid"], "t1" },
                            new object[] { mug["price"], mug["mktprice"], mug["store"], mug["weight"], mug["unit"], mug["intro"], mug["marketable"], mug["cat_guid"], mug["type_guid"] });
                        DataRow[] mugProducts = Rows(shopId, "products", "").Select("goods_guid='" + mug["goods_guid"] + "'", "pdt_desc");
                        Assert.Equal(new object[] { "红", "蓝" }, Array.ConvertAll(mugProducts, p => p["pdt_desc"]));
                        Assert.Equal(4, Rows(shopId, "products", "").Rows.Count);
                        Assert.Equal(2, Rows(shopId, "goods_spec_index", "").Rows.Count);

                        DataTable images = Rows(shopId, "gimages", "is_remote=false");
                        Assert.Equal(3, images.Rows.Count);
                        string upload = DataManager.ADM.GetShopServerTypeDir(ServerBaseType.UploadDir, shopId);
                        foreach (DataRow image in images.Rows)
                            Assert.True(File.Exists(Path.Combine(upload, (string)image["source"])));

                        Click(this, "Download", Fill());
                        Assert.Equal(new int[] { 2, 3, 4, 2, 3 }, new int[] { Rows(shopId, "goods_cat", "").Rows.Count, Rows(shopId, "goods", "").Rows.Count,
                            Rows(shopId, "products", "").Rows.Count, Rows(shopId, "goods_spec_index", "").Rows.Count, Rows(shopId, "gimages", "").Rows.Count });

                        // with no page size only the first page is read, with no error; its goods, synced meanwhile, are to be synced again
                        Store(shopId).Execute("update goods set sync_state=0");
                        Pick((ComboBox)Find(_gd, "cmbSource"), noPageSize);
                        Assert.IsType<SelectTBCatForm>(Assert.Single(Click(this, "Download", Fill())));
                        Assert.Equal(new object[] { 2, 2, 0 }, Array.ConvertAll(new string[] { "白瓷杯", "马克杯", "玻璃杯" }, n => Rows(shopId, "goods", "name='" + n + "'").Rows[0]["sync_state"]));
                    }
                }
                finally
                {
                    File.Delete(config);
                    File.Delete(noPageSize);
                }
            }
        }

        [Fact]
        public void OnlyTheTickedCategoryIsReadAndGoodsWhosePageFailsStayOffSale()
        {
            int shopId = NewShop("下载失败店");
            ShopApiServer server = new ShopApiServer();
            string config = null;
            try
            {
                using (TempDir dir = new TempDir())
                {
                    // two categories of one page each (no pager)
                    config = Site(server, dir, @"insert into sdb_site_cat values (1, 0, '盘子', 0), (2, 0, '碗', 1);
insert into sdb_site_goods values (1, 1, '汤盘', 20, 25, 8, 500, '个', null, null), (2, 2, '饭碗', 5, 6, 9, 100, '个', null, null);
");
                }
                using (MainForm form = new MainForm())
                {
                    Tab(form, config, shopId);
                    _until = "正在下载商品 1.";
                    Click(this, "Download", delegate(Form f)
                    {
                        ((TreeView)Find(f, "tvCats")).Nodes[1].Checked = false;
                        ((Button)f.AcceptButton).PerformClick();
                    });
                    // the shop is gone before the goods' pages are read
                    server.Dispose();
                    server = null;
                    Wait("下载完成");
                }
                Assert.Equal(new object[] { "盘子" }, Array.ConvertAll(Rows(shopId, "goods_cat", "").Select(), c => c["cat_name"]));
                DataRow plate = Assert.Single(Rows(shopId, "goods", "").Select());
                Assert.Equal("汤盘", plate["name"]);
                Assert.Equal(false, plate["marketable"]);
            }
            finally
            {
                if (server != null)
                    server.Dispose();
                if (config != null)
                    File.Delete(config);
            }
        }

        [Fact]
        public void StopEndsTheImageStage()
        {
            int shopId = NewShop("停止店");
            using (ShopApiServer server = new ShopApiServer())
            using (TempDir dir = new TempDir())
            {
                string config = Site(server, dir, @"insert into sdb_site_cat values (1, 0, '盘子', 0);
insert into sdb_site_goods values (1, 1, '汤盘', 20, 25, 8, 500, '个', null, null);
", 1, 1, 1);
                try
                {
                    using (MainForm form = new MainForm())
                    {
                        Tab(form, config, shopId);
                        _until = "正在下载商品图片 1/3";
                        Click(this, "Download", Fill());
                        Click(_gd, "btnStopDown_Click");
                        for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end; Thread.Sleep(10))
                            Application.DoEvents();
                        Assert.Equal("", Find(_gd, "lblDown").Text);
                        Assert.Single(Rows(shopId, "gimages", "is_remote=false").Select());
                    }
                }
                finally
                {
                    File.Delete(config);
                }
            }
        }

        [Fact]
        public void StartingWithNoShopToDownloadIntoIsRefused()
        {
            NewShop("无"); // the tests' own assis.mdb
            foreach (AssisDB.ShopRow shop in DataManager.ADM.DataProvider.GetAllShopConfig().Shop)
                DataManager.ADM.DataProvider.DeleteShopConfig(shop.ShopID);
            using (MainForm form = new MainForm())
            {
                form.Show();
                _gd = Module<M_General_Download>(form);
                Assert.Equal(new object[] { "请先选择要导入的网店！" }, Texts(Click(_gd, "btnStartDown_Click", Answer(DialogResult.OK))));
                Assert.True(Find(_gd, "btnStartDown").Visible);
            }
        }
    }
}

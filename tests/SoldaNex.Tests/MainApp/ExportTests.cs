using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.TextLib;
using SoldaNex.TypeLib;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The marketplace export tabs of the main window and the export dialog, over a shop's goods.</summary>
    [Collection("MainApp")]
    public class ExportTests
    {
        /// <summary>A shop (category 上衣 of the type 服装) with two goods imported from a 4.8 file: 红T恤 19.90 x5
        /// (颜色 红), 蓝帽 8 x12 (颜色 蓝), one image each; the shop is open in the window.</summary>
        internal static void ShopWithGoods(MainForm form, int shopId, TempDir dir)
        {
            string cat = ImportTests.ShopWithCategory(shopId);
            ImportTests.Png(dir.File("images/a.jpg"));
            ImportTests.Png(dir.File("images/b.jpg"));
            File.WriteAllText(dir.File("goods.csv"), "\"类型:服装\",\"商品:名称\",\"商品:销售价\",\"商品:库存\",\"商品:详细介绍\",\"商品:图片\",\"属性:颜色\"\r\n"
                + "\"服装\",\"红T恤\",\"19.90\",\"5\",\"纯棉\",\"@a.jpg#\",\"红\"\r\n\"服装\",\"蓝帽\",\"8\",\"12\",\"\",\"@b.jpg#\",\"蓝\"\r\n",
                Encoding.GetEncoding("GB2312"));
            form.Show();
            form.OpenShop(shopId);
            Assert.StartsWith("导入成功", ImportTests.Import(form, "EX_48", "GB2312", cat, dir.File("goods.csv")));
            // opened again: the grid editor lists them
            form.OpenShop(shopId);
        }

        /// <summary>Runs an upload tab's export of the shop into the file as a user does, and waits for it.</summary>
        static string Export(Control module, int shopId, string file)
        {
            ImportTests.Choose(module, "cmbShopsCSV", shopId.ToString());
            Control info = Find(module, "lblCSV");
            Assert.Single(Click(module, "btnStartExport_Click", PickFile(file)));
            Assert.Equal(new object[0], Texts(WaitFor(delegate { return info.Text != "正在导出……"; })));
            return info.Text;
        }

        [Theory]
        [InlineData("Taobao")]
        [InlineData("Paipai")]
        [InlineData("Ebaycn")]
        [InlineData("Youa")]
        public void EachMarketplaceFileHoldsTheShopsGoods(string kind)
        {
            int shopId = NewShop("导出店" + kind);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                ShopWithGoods(form, shopId, dir);
                string file = dir.File(kind + ".csv");
                Control module = kind == "Taobao" ? Module<M_TB_Upload>(form) : kind == "Paipai" ? Module<M_PP_Upload>(form)
                    : kind == "Ebaycn" ? (Control)Module<M_Ebaycn_Upload>(form) : Module<M_YOUA_Upload>(form);
                Assert.Equal("导出成功，共导出 2 个商品。", Export(module, shopId, file));

                CSVConfig cfg = new CSVConfig();
                TBData back = new TBData();
                using (FileStream fs = File.OpenRead(file))
                {
                    if (kind == "Taobao")
                    {
                        cfg.ReadXml(SysConfig.TaobaoCsvRuleFile);
                        CSVHelper.CSV2Taobao(fs, Encoding.Unicode, cfg, back, null);
                    }
                    else if (kind == "Paipai")
                    {
                        cfg.ReadXml(SysConfig.PaipaiCsvRuleFile);
                        CSVHelper.CSV2Paipai(fs, Encoding.GetEncoding("GB2312"), cfg, back, null);
                    }
                    else if (kind == "Ebaycn")
                    {
                        cfg.ReadXml(SysConfig.EbaycnCsvRuleFile);
                        CSVHelper.CSV2Ebcn(fs, Encoding.GetEncoding("GB2312"), cfg, back, null);
                    }
                    else
                    {
                        cfg.ReadXml(SysConfig.YouaCsvRuleFile);
                        CSVHelper.CSV2Youa(fs, Encoding.GetEncoding("GB2312"), cfg, back, null);
                    }
                }
                TBData.ItemsRow[] items = (TBData.ItemsRow[])back.Items.Select("", "ItemQuantity");
                Assert.Equal(2, items.Length);
                Assert.Equal(new object[] { "红T恤", kind == "Youa" ? 1990m : 19.9m, 5m, "纯棉", "蓝帽", kind == "Youa" ? 800m : 8m, 12m },
                    new object[] { items[0].ItemName, items[0].ItemPrice, items[0].ItemQuantity, items[0].ItemDesc, items[1].ItemName, items[1].ItemPrice, items[1].ItemQuantity });
                foreach (TBData.ItemsRow item in items)
                {
                    // the image beside the file (Taobao, Youa) or the shop's own (Paipai, Ebaycn)
                    string img = kind == "Youa" ? "images/" + item.ItemBigImg.Split('|')[0] + ".jpg" : item.ItemBigImg.Replace('\\', '/');
                    Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), img)), img);
                }
                if (kind == "Taobao")
                    Assert.True(SysConfig.GetLastTBExportGoodsTime(shopId) > DateTime.MinValue);
            }
        }

        /// <summary>Exports the goods ticked in the grid editor (all of them) from the main window's menu, as the
        /// format into the file or into the other shop's category; returns what the dialog told.</summary>
        internal static object[] ExportSelected(MainForm form, string format, string file, int otherId, string otherCat)
        {
            foreach (ShopDataSet.goodsRow gr in Module<M_ExcelEditor>(form).GoodsData.goods)
                gr.selected = true;
            // the file dialog, the waiting window (ends by itself) and the message
            Action<Form> answer = delegate(Form f)
            {
                if (f.GetType().Name == "MessageBoxForm")
                    f.DialogResult = DialogResult.OK;
                else if (!(f is WaitingForm))
                    PickFile(file)(f);
            };
            object[] texts = null;
            Click(form, "miExportGoods_Click", delegate(Form f)
            {
                if (format == null)
                {
                    ((CheckBox)Find(f, "rbtShop")).Checked = true;
                    ImportTests.Choose(f, "cmbShops", otherId.ToString());
                    ImportTests.Choose(f, "cmbCats", otherCat);
                }
                else
                    ImportTests.Choose(f, "cmbFormat", format);
                texts = Texts(Click(f, "btnOk_Click", answer, answer, answer));
                // shown again after a failure
                f.DialogResult = DialogResult.Cancel;
            });
            return texts;
        }

        static ShopDataSet.goodsRow[] Goods(int shopId)
        {
            return (ShopDataSet.goodsRow[])DataManager.SDM(shopId).DataProvider.GetTable("goods", "", null).goods.Select("", "price desc");
        }

        [Theory]
        [InlineData("EX_48")]
        [InlineData("EX_472")]
        [InlineData("Taobao")]
        [InlineData("Paipai")]
        [InlineData("Ebaycn")]
        [InlineData("Youa")]
        public void TheExportDialogsFileIsReadBackByTheImport(string format)
        {
            int shopId = NewShop("导出店" + format);
            int otherId = NewShop("读回店" + format);
            string otherCat = ImportTests.ShopWithCategory(otherId);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                ShopWithGoods(form, shopId, dir);
                string file = dir.File("out/selected.csv");
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                Assert.Contains("导出成功！", ExportSelected(form, format, file, 0, null));
                form.OpenShop(otherId);
                Assert.Equal("导入成功，共导入 2 个商品， 2 个货品。", ImportTests.Import(form, format, format == "Taobao" ? "Unicode" : "GB2312", otherCat, file));

                ShopDataSet.goodsRow[] goods = Goods(otherId);
                Assert.Equal(new object[] { "红T恤", 19.9m, 5, "蓝帽", 8m, 12 },
                    new object[] { goods[0].name, goods[0].price, goods[0].store, goods[1].name, goods[1].price, goods[1].store });
                foreach (ShopDataSet.goodsRow gr in goods)
                {
                    Assert.Equal(otherCat, gr.cat_guid);
                    Assert.Single(DataManager.SDM(otherId).DataProvider.GetGimagesByGoodsGuid(gr.goods_guid).gimages);
                }
                if (format == "EX_48")
                    Assert.Equal(new object[] { 0, 1 }, new object[] { goods[0]["p_1"], goods[1]["p_1"] });
            }
        }

        [Fact]
        public void GoodsWithProductsOrWithoutATypeAreExportedIn48Lines()
        {
            int shopId = NewShop("规格导出店");
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                ShopWithGoods(form, shopId, dir);
                IShopDataProvider dp = DataManager.SDM(shopId).DataProvider;
                ShopDataSet ds = dp.GetTable("goods", "name='红T恤'", null);
                ShopDataSet.productsRow first = dp.GetTable("products", "goods_guid='" + ds.goods[0].goods_guid + "'", null).products[0];
                KeyArrayList desc = new KeyArrayList();
                foreach (string size in new string[] { "S", "M" })
                {
                    ShopDataSet.productsRow pr = ds.products.NewproductsRow();
                    pr.ItemArray = first.ItemArray;
                    pr.product_guid = "p" + size + shopId;
                    pr.bn = "T-" + size;
                    pr.pdt_desc = size;
                    ds.products.AddproductsRow(pr);
                    desc.Add("guid:" + pr.product_guid, size);
                }
                ds.goods[0].pdt_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(desc, Encoding.UTF8));
                dp.Execute("delete from products where product_guid='" + first.product_guid + "'");
                dp.UpdateGoods(ds);
                dp.Execute("update goods set type_guid=null where name='蓝帽'");
                // a picture not marked local or remote
                dp.Execute("update gimages set is_remote=null");
                form.OpenShop(shopId);

                Assert.Contains("导出成功！", ExportSelected(form, "EX_48", dir.File("spec.csv"), 0, null));
                using (StreamReader reader = new StreamReader(dir.File("spec.csv"), Encoding.GetEncoding("GB2312")))
                {
                    DataTable lines = CSVHelper.CSV2DataTable(reader, ',', '"', null);
                    // a line for the goods, one for each of its products
                    Assert.Equal(new object[] { "", "T-S", "T-M", "" }, lines.Select().Select(r => r["货品:货号"]).ToArray());
                    Assert.Equal(new object[] { "服装", "服装", "服装", "" }, lines.Select().Select(r => r["类型:服装"]).ToArray());
                }
            }
        }

        [Fact]
        public void TheTickedGoodsAreCopiedIntoACategoryOfAnotherShop()
        {
            int shopId = NewShop("复制源店");
            int otherId = NewShop("复制目标店");
            string otherCat = ImportTests.ShopWithCategory(otherId);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                ShopWithGoods(form, shopId, dir);
                Assert.Contains("导出成功！", ExportSelected(form, null, null, otherId, otherCat));

                ShopDataSet.goodsRow[] goods = Goods(otherId);
                Assert.Equal(new object[] { "红T恤", 19.9m, "蓝帽", 8m }, new object[] { goods[0].name, goods[0].price, goods[1].name, goods[1].price });
                foreach (ShopDataSet.goodsRow gr in goods)
                {
                    Assert.Equal(otherCat, gr.cat_guid);
                    ShopDataSet images = DataManager.SDM(otherId).DataProvider.GetGimagesByGoodsGuid(gr.goods_guid);
                    Assert.True(File.Exists(Path.Combine(DataManager.ADM.GetShopServerTypeDir(ServerBaseType.UploadDir, otherId), images.gimages[0].source)));
                    Assert.Single(DataManager.SDM(otherId).DataProvider.GetTable("products", "goods_guid='" + gr.goods_guid + "'", null).products);
                }
                Assert.Equal(2, Goods(shopId).Length);
            }
        }

        [Fact]
        public void AStoppedTaobaoExportKeepsNoExportTime()
        {
            int shopId = NewShop("停止导出店");
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                ShopWithGoods(form, shopId, dir);
                M_TB_Upload tb = Module<M_TB_Upload>(form);
                ImportTests.Choose(tb, "cmbShopsCSV", shopId.ToString());
                Assert.Single(Click(tb, "btnStartExport_Click", PickFile(dir.File("tb.csv"))));
                // the task waits for the window to show its first progress, which comes after the stop
                Thread.Sleep(1000);
                Click(tb, "btnStopExport_Click");
                Assert.Equal(DateTime.MinValue, SysConfig.GetLastTBExportGoodsTime(shopId));
            }
        }

        [Fact]
        public void AWaitingWindowShownLaterThanItsTasksFirstCheckClosesWhenTheTaskEnds()
        {
            using (WaitingForm wait = new WaitingForm(delegate { }))
            using (System.Windows.Forms.Timer limit = new System.Windows.Forms.Timer())
            {
                // the window's thread busy for over a second before the window shows
                Thread.Sleep(1500);
                limit.Interval = 10000;
                limit.Tick += delegate { wait.DialogResult = DialogResult.Abort; };
                limit.Start();
                Assert.Equal(DialogResult.Cancel, wait.ShowDialog());
            }
        }
    }
}

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SoldaNex.Biz;
using SoldaNex.DB;
using SoldaNex.Log;
using SoldaNex.MainApp;
using SoldaNex.Tests.WebService;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>Goods of the open shop uploaded to the shop server stand-in from the main window.</summary>
    [Collection("MainApp")]
    public class UploadGoodsTests : IClassFixture<ShopApiServer>
    {
        private readonly ShopApiServer _server;

        public UploadGoodsTests(ShopApiServer server)
        {
            _server = server;
        }

        /// <summary>A shop of the stand-in (client c1 signing with the salt) holding three new goods of a new type,
        /// brand and sub-category, each with a product and a local image.</summary>
        private int Shop(string salt, string key)
        {
            int shopId = NewShop("上传店" + key);
            AssisDB db = DataManager.ADM.DataProvider.GetShopByID(shopId);
            db.Shop[0].ApiURL = _server.Url;
            db.Shop[0].CertClientId = "c1";
            db.Shop[0].CertSalt = salt;
            db.Shop[0].UserName = "admin";
            db.Shop[0].Password = "pw";
            db.Shop[0].LoginAs = 0;
            DataManager.ADM.DataProvider.UpdateShopConfig(db);
            DataManager.ADM.InitShopData(shopId);

            ShopDataSet ds = new ShopDataSet();
            ShopDataSet.goods_typeRow type = ds.goods_type.Newgoods_typeRow();
            type.type_guid = "t" + key;
            type.name = "杯类";
            type.sync_state = (int)SyncStates.Added;
            ds.goods_type.Addgoods_typeRow(type);
            ShopDataSet.brandRow brand = ds.brand.NewbrandRow();
            brand.brand_guid = "b" + key;
            brand.brand_name = "阿迪";
            brand.sync_state = (int)SyncStates.Added;
            ds.brand.AddbrandRow(brand);
            foreach (string cat in new string[] { "c" + key, "s" + key })
            {
                ShopDataSet.goods_catRow cr = ds.goods_cat.Newgoods_catRow();
                cr.cat_guid = cat;
                cr.cat_name = cat;
                if (cat[0] == 's') cr.parent_guid = "c" + key;
                cr.sync_state = (int)SyncStates.Added;
                ds.goods_cat.Addgoods_catRow(cr);
            }
            for (int i = 1; i <= 3; i++)
            {
                ShopDataSet.goodsRow gr = ds.goods.NewgoodsRow();
                gr.goods_guid = "g" + key + i;
                gr.name = "杯子" + i;
                gr.price = 9.5m;
                gr.cat_guid = "s" + key;
                gr.type_guid = "t" + key;
                gr.brand_guid = "b" + key;
                gr.marketable = true;
                gr.sync_state = (int)SyncStates.Added;
                ds.goods.AddgoodsRow(gr);
                ShopDataSet.productsRow pr = ds.products.NewproductsRow();
                pr.product_guid = "p" + key + i;
                pr.goods_guid = gr.goods_guid;
                pr.name = gr.name;
                pr.price = 9.5m;
                pr.sync_state = (int)SyncStates.Added;
                ds.products.AddproductsRow(pr);
            }
            IShopDataProvider dp = DataManager.SDM(shopId).DataProvider;
            dp.UpdateGoodsType(ds);
            dp.UpdateBrand(ds);
            dp.UpdateGoodsCat(ds);
            dp.UpdateGoods(ds);

            string png = Path.Combine(Dir, "temp", "cup" + key + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(png));
            using (Bitmap bmp = new Bitmap(4, 3))
            {
                bmp.Save(png);
            }
            IGoodsBiz biz = BizManager.GetGoodsBiz(shopId);
            ShopDataSet dsImg = new ShopDataSet();
            foreach (ShopDataSet.goodsRow gr in ds.goods)
            {
                dsImg.gimages.AddgimagesRow(biz.NewGimageLocalRow(gr, dsImg.gimages, DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, shopId), png));
            }
            dp.UpdateGimages(dsImg);
            return shopId;
        }

        /// <summary>Uploads the first two goods, ticked in the grid editor, from the main window's menu and returns
        /// the dialogs shown, the upload window left to end by itself.</summary>
        private ArrayList Upload(int shopId, params Action<Form>[] answers)
        {
            ArrayList all = new ArrayList();
            all.Add((Action<Form>)AwaitEnd);
            all.AddRange(answers);
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.OpenShop(shopId);
                foreach (ShopDataSet.goodsRow gr in Module<M_ExcelEditor>(form).GoodsData.goods)
                {
                    gr.selected = gr.name != "杯子3";
                }
                ArrayList dialogs = Click(form, "miUploadGoods_Click", (Action<Form>[])all.ToArray(typeof(Action<Form>)));
                // the grid editor, saved after the upload, keeps what the upload stored
                Click(Module<M_ExcelEditor>(form), "btnSave_Click", Answer(DialogResult.OK));
                return dialogs;
            }
        }

        /// <summary>An answer that leaves the upload window to end by itself, cancelling it after a minute.</summary>
        private static void AwaitEnd(Form f)
        {
            Timer limit = new Timer();
            limit.Interval = 60000;
            limit.Tick += delegate { limit.Stop(); f.DialogResult = DialogResult.Abort; };
            f.Closed += delegate { limit.Stop(); };
            limit.Start();
        }

        [Fact]
        public void TheTickedGoodsEndOnTheShopWithTheirProductsAndImagesAndTheirIdsAreStored()
        {
            int shopId = Shop("salt1", "A");
            ArrayList dialogs = Upload(shopId);
            Assert.Single(dialogs);
            Assert.Equal(DialogResult.OK, ((Form)dialogs[0]).DialogResult);

            IShopDataProvider dp = DataManager.SDM(shopId).DataProvider;
            // the goods not ticked stays to be uploaded
            Assert.Equal(1, dp.GetTableCount("goods", "goods_guid='gA3'", SyncStates.Added));
            Assert.Equal("", _server.Sql("select * from sdb_goods where goods_guid='gA3';"));
            ShopDataSet synced = dp.GetTable("goods", "", SyncStates.Synced);
            Assert.Equal(2, synced.goods.Count);
            foreach (ShopDataSet.goodsRow gr in synced.goods)
            {
                // the goods row on the shop under the stored id, with the shop's ids of its category, type and brand
                Assert.Equal(gr.name + "|" + gr.cat_id + "|" + gr.type_id + "|" + gr.brand_id + "\n",
                    _server.Sql("select name, cat_id, type_id, brand_id from sdb_goods where goods_id=" + gr.goods_id + " and goods_guid='" + gr.goods_guid + "';"));
                ShopDataSet.productsRow pr = dp.GetTable("products", "goods_guid='" + gr.goods_guid + "'").products[0];
                Assert.Equal((int)SyncStates.Synced, pr.sync_state);
                Assert.Equal(gr.goods_id + "|9.5\n", _server.Sql("select goods_id, price from sdb_products where product_id=" + pr.product_id + ";"));
                ShopDataSet.gimagesRow img = dp.GetGimagesByGoodsGuid(gr.goods_guid).gimages[0];
                Assert.Equal((int)SyncStates.Synced, img.sync_state);
                Assert.Equal(gr.goods_id + "|" + img.source + "|" + new FileInfo(Path.Combine(DataManager.ADM.GetShopServerTypeDir(ServerBaseType.GoodsImages, shopId), img.source)).Length + "\n",
                    _server.Sql("select goods_id, thumbnail, length(data) from sdb_gimages join sdb_files on filename=source where gimage_id=" + img.gimage_id + ";"));
            }
            // the sub-category went up after its parent, under the parent's id on the shop
            ShopDataSet cats = dp.GetTable("goods_cat", "", SyncStates.Synced);
            Assert.Equal(2, cats.goods_cat.Count);
            Assert.Equal("cA\n", _server.Sql("select p.cat_guid from sdb_goods_cat c join sdb_goods_cat p on p.cat_id=c.parent_id where c.cat_guid='sA';"));
        }

        [Fact]
        public void AShopRefusingTheSignatureEndsTheUploadWithTheErrorLoggedAndNothingSynced()
        {
            int shopId = Shop("wrong", "B");
            string logDir = Path.Combine(Dir, "log");
            FieldInfo log = typeof(App).GetField("_log", BindingFlags.NonPublic | BindingFlags.Static);
            log.SetValue(null, new AppLog("test", logDir, false));
            try
            {
                ArrayList dialogs = Upload(shopId, Answer(DialogResult.OK));
                Assert.Equal("签名错误", Texts(dialogs)[1]);
                Assert.Equal(DialogResult.Cancel, ((Form)dialogs[0]).DialogResult);
            }
            finally
            {
                log.SetValue(null, null);
            }
            Assert.Contains("签名错误", File.ReadAllText(Directory.GetFiles(logDir)[0]));
            IShopDataProvider dp = DataManager.SDM(shopId).DataProvider;
            foreach (string table in new string[] { "goods_type", "brand", "goods_cat", "goods", "products", "gimages" })
            {
                Assert.Equal(0, dp.GetTableCount(table, "", SyncStates.Synced));
            }
        }
    }
}

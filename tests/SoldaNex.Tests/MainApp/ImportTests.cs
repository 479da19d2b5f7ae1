/*
 * Drives the import tab M_ImportGoods of an opened shop as a user would. ShopWithCategory prepares
 * a goods type parsed from XML, a category 上衣 bound to it and a VIP level. Import picks source,
 * encoding and category in the tab's combos by item Name, enters the file path, starts the import
 * and waits until lblInfo leaves 正在导入.... The tests then check the goods in the store, the images
 * copied to the shop's upload folder and the ShopGoodsDataUpdated event seen by another module.
 * The import runs as a task, so the tests wait on the label, not on the click.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.UI;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The import tab of an opened shop: goods files of each source read into the shop's store.</summary>
    [Collection("MainApp")]
    public class ImportTests
    {
        /// <summary>A shop whose category 上衣 has the goods type 服装 (select property 颜色: 红, 蓝), with the
        /// member level VIP; returns the category.</summary>
        internal static string ShopWithCategory(int shopId)
        {
            DataManager.ADM.InitShopData(shopId);
            IShopDataProvider store = DataManager.SDM(shopId).DataProvider;
            // The type file is named by shop id, so each shop parses its own file.
            string typ = Path.Combine(Dir, "temp", shopId + ".typ");
            Directory.CreateDirectory(Path.GetDirectoryName(typ));
            // Options 红 and 蓝 are stored by index, 0 and 1, which is what the EX_48 case checks at
            // 670.
            File.WriteAllText(typ, "<goodstype><name>服装</name><alias>|衣服|</alias><is_physical>1</is_physical><props><item><name>颜色</name>"
                + "<type>select</type><options><item>红</item><item>蓝</item></options></item></props></goodstype>");
            // The parsed ShopDataSet is reused for the category and the level, so the category
            // takes the type_guid of the parsed type.
            ShopDataSet ds = BizManager.GetGoodsBiz(shopId).ParseGoodsTypeFromXml(typ);
            store.UpdateGoodsType(ds);
            ShopDataSet.goods_catRow cat = ds.goods_cat.Newgoods_catRow();
            // The category and level guids embed the shop id. Import selects the category by this
            // guid, and the EX_48 case reads the lv- price back.
            cat.cat_guid = "cat-" + shopId;
            cat.cat_name = "上衣";
            cat.type_guid = ds.goods_type[0].type_guid;
            cat.sync_state = (int)SyncStates.Added;
            ds.goods_cat.Addgoods_catRow(cat);
            store.UpdateGoodsCat(ds);
            ShopDataSet.member_lvRow lv = ds.member_lv.Newmember_lvRow();
            lv.member_lv_guid = "lv-" + shopId;
            lv.name = "VIP";
            lv["disabled"] = false;
            lv.sync_state = (int)SyncStates.Added;
            ds.member_lv.Addmember_lvRow(lv);
            store.UpdateMemberLV(ds);
            return cat.cat_guid;
        }

        internal static void Choose(Control module, string combo, string name)
        {
            // Matching is on ComboBoxItem.Name, not the shown text. With no match the selection is
            // left as it was, and with several matches the last one wins.
            ComboBox cmb = (ComboBox)Find(module, combo);
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((ComboBoxItem)cmb.Items[i]).Name == name)
                    cmb.SelectedIndex = i;
            }
        }

        /// <summary>Imports the file from the tab as a user does: source, encoding, category, 开始导入, then
        /// waits for the task to end; returns what the tab says.</summary>
        internal static string Import(MainForm form, string source, string enc, string catGuid, string file)
        {
            M_ImportGoods ig = Module<M_ImportGoods>(form);
            Choose(ig, "cmbSource", source);
            Choose(ig, "cmbEnc", enc);
            Choose(ig, "cmbCats", catGuid);
            // The file path is typed in rather than picked, so no file dialog is involved.
            Find(ig, "txtFile").Text = file;
            // found before the task starts: Mono's name lookup compares by culture, which is not safe
            // beside the task's own culture compares
            Control info = Find(ig, "lblInfo");
            // Click returns what dialogs came up, so an import that shows any message box fails
            // here.
            Assert.Empty(Click(ig, "btnStartImport_Click"));
            Assert.Empty(WaitFor(delegate { return info.Text != "正在导入..."; }));
            // Returns the final label text, which for a good file is the count message checked at
            // 651.
            return info.Text;
        }

        [Fact]
        public void AnImportWithNoCategoryChosenIsRefused()
        {
            int shopId = NewShop("未选分类店");
            ShopWithCategory(shopId);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                // One header and one row, but no source or category chosen.
                File.WriteAllText(dir.File("goods.csv"), "\"商品:名称\"\r\n\"红T恤\"\r\n");
                form.Show();
                form.OpenShop(shopId);
                M_ImportGoods ig = Module<M_ImportGoods>(form);
                Find(ig, "txtFile").Text = dir.File("goods.csv");
                // The start is refused with a message before anything runs.
                Assert.Equal(new object[] { "请选择导入分类!" }, Texts(Click(ig, "btnStartImport_Click", Answer(DialogResult.OK))));
                // The label stays empty because no import began.
                Assert.Equal("", Find(ig, "lblInfo").Text);
                Assert.Empty(DataManager.SDM(shopId).DataProvider.GetTable("goods", "", null).goods);
            }
        }

        [Fact]
        public void AStoppedImportSavesNothingAndLeavesItsBarEmpty()
        {
            int shopId = NewShop("停止导入店");
            string catGuid = ShopWithCategory(shopId);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                // Fifty identical rows in GB2312, so the import is still going when the stop
                // arrives.
                File.WriteAllText(dir.File("goods.csv"), "商品名称,销售价\r\n" + string.Concat(Enumerable.Repeat("红T恤,19.90\r\n", 50)), Encoding.GetEncoding("GB2312"));
                form.Show();
                form.OpenShop(shopId);
                M_ImportGoods ig = Module<M_ImportGoods>(form);
                // No encoding is chosen here, so the combo's own selection is used.
                Choose(ig, "cmbSource", "EX_472");
                Choose(ig, "cmbCats", catGuid);
                Find(ig, "txtFile").Text = dir.File("goods.csv");
                ProgressBar bar = (ProgressBar)Find(ig, "pbTask");
                Click(ig, "btnStartImport_Click");
                // the task waits for the window to show its first progress, which comes after the stop
                Thread.Sleep(1000);
                Click(ig, "btnStopImport_Click");
                // Waits a second while WaitFor keeps the window responsive, so a late progress
                // update would have had time to reach the bar.
                DateTime end = DateTime.Now.AddSeconds(1);
                WaitFor(delegate { return DateTime.Now > end; });
                // The bar stays at 0 and no goods are saved.
                Assert.Equal(0, bar.Value);
                Assert.Empty(DataManager.SDM(shopId).DataProvider.GetTable("goods", "", null).goods);
            }
        }

        internal static void Png(string file)
        {
            // Creates the folder first, since paths such as images/a.png have a subfolder. Every
            // image is a plain 4×3 PNG, whatever its extension.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap b = new Bitmap(4, 3))
                b.Save(file, ImageFormat.Png);
        }

        // Two goods a file: 红T恤 19.90 (one image), 蓝帽 8 (two images); {dir} is the file's folder.
        [Theory]
        [InlineData("Taobao", "Unicode", "宝贝名称\t宝贝价格\t宝贝数量\t宝贝描述\t宝贝图片\t新图片",
            "\"红T恤\"\t19.90\t5\t\"纯棉\"\t\"\"\t\"a:1:0:|;\"", "\"蓝帽\"\t8\t12\t\"\"\t\"\"\t\"a:1:0:|;b:2:0:|;\"")]
        [InlineData("Paipai", "GB2312", "\"商品名称\",\"价格\",\"数量\",\"商品描述\",\"商品图片\"",
            "\"红T恤\",19.90,5,\"纯棉\",\"{dir}/a.png\"", "\"蓝帽\",8,12,\"\",\"{dir}/b.png\"")]
        [InlineData("Ebaycn", "GB2312", "物品标题,一口价,物品数量,物品描述,物品图片",
            "\"红T恤\",19.90,5,\"纯棉\",{dir}/a.png", "\"蓝帽\",8,12,\"\",{dir}/a.png|:|{dir}/b.png")]
        [InlineData("Youa", "GB2312", "商品名称,商品价格,商品数量,商品描述,商品图片1",
            "\"红T恤\",\"1990\",\"5\",\"纯棉\",\"a|-1|-1|-1\"", "\"蓝帽\",\"800\",\"12\",\"\",\"a|b|-1|-1\"")]
        [InlineData("EX_48", "GB2312", "\"类型:服装\",\"商品:名称\",\"商品:销售价\",\"商品:库存\",\"商品:图片\",\"属性:颜色\",\"会员价:VIP\"",
            "\"服装\",\"红T恤\",\"19.90\",\"5\",\"@a.png#\",\"红\",\"18\"", "\"服装\",\"蓝帽\",\"8\",\"12\",\"@a.png#@b.png#\",\"蓝\",\"\"")]
        [InlineData("EX_472", "GB2312", "商品名称,销售价,库存,上架,图片",
            "红T恤,19.90,5,1,a.png", "蓝帽,8,12,0,images/b.png")]
        [InlineData("EC_26", "GB2312", "\"商品名称\",\"商品货号\",\"商品品牌\",\"本店售价\",\"库存数量\",\"商品原始图\",\"商品图片\",\"商品重量\"",
            "\"红T恤\",\"T01\",\"棉棉\",\"19.90\",\"5\",\"images/a.png\",\"\",\"0.2\"", "\"蓝帽\",\"H01\",\"棉棉\",\"8\",\"12\",\"\",\"images/b.png\",\"0.1\"")]
        public void GoodsOfEachSourceLandInTheChosenCategory(string source, string enc, string header, string line1, string line2)
        {
            int shopId = NewShop("导入店" + source);
            string catGuid = ShopWithCategory(shopId);
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                // Every path form the sources use is created, plain, in images/ and with .tbi and
                // .jpg names, so each source's lookup finds a file.
                foreach (string img in new string[] { "a.png", "b.png", "images/a.png", "images/b.png", "images/a.tbi", "images/b.tbi", "images/a.jpg", "images/b.jpg" })
                    Png(dir.File(img));
                string file = dir.File("goods.csv");
                // {dir} becomes the temp folder's path. The file is written in the source's
                // encoding, where Unicode is UTF-16 little-endian.
                File.WriteAllText(file, header + "\r\n" + line1.Replace("{dir}", dir.Path) + "\r\n" + line2.Replace("{dir}", dir.Path) + "\r\n", Encoding.GetEncoding(enc));
                form.Show();
                form.OpenShop(shopId);

                // Two goods, each with one product.
                Assert.Equal("导入成功，共导入 2 个商品， 2 个货品。", Import(form, source, enc, catGuid, file));
                // The brand manager module must have received ShopGoodsDataUpdated for this shop.
                Assert.True(form.FindEvent(Module<M_BrandManager>(form), UIEvent.ShopGoodsDataUpdated, shopId));

                IShopDataProvider store = DataManager.SDM(shopId).DataProvider;
                // Sorted by price descending, so goods[0] is 红T恤 at 19.9 and goods[1] is 蓝帽 at 8.
                // The row whose file gives "1990" and "800" therefore has its prices read in
                // hundredths.
                ShopDataSet.goodsRow[] goods = (ShopDataSet.goodsRow[])store.GetTable("goods", "cat_guid='" + catGuid + "'", null).goods.Select("", "price desc");
                Assert.Equal(2, goods.Length);
                Assert.Equal(new object[] { "红T恤", 19.9m, 5, "蓝帽", 8m, 12 },
                    new object[] { goods[0].name, goods[0].price, goods[0].store, goods[1].name, goods[1].price, goods[1].store });
                // The imported goods take the chosen category's goods type.
                Assert.Equal(store.GetTable("goods_cat", "", null).goods_cat[0].type_guid, goods[1].type_guid);
                for (int i = 0; i < 2; i++)
                {
                    ShopDataSet images = store.GetGimagesByGoodsGuid(goods[i].goods_guid);
                    // The three sources named here bring one image per goods. The others bring i +
                    // 1, one for 红T恤 and two for 蓝帽.
                    Assert.Equal(source == "Paipai" || source == "EX_472" || source == "EC_26" ? 1 : i + 1, images.gimages.Count);
                    // The first image's file must have been copied into the shop's upload folder
                    // under its stored source name.
                    Assert.True(File.Exists(Path.Combine(DataManager.ADM.GetShopServerTypeDir(ServerBaseType.UploadDir, shopId), images.gimages[0].source)));
                    Assert.Single(store.GetTable("products", "goods_guid='" + goods[i].goods_guid + "'", null).products);
                }
                if (source == "EX_48")
                {
                    // the type's select property by option, the member level's price
                    Assert.Equal(new object[] { 0, 1 }, new object[] { goods[0]["p_1"], goods[1]["p_1"] });
                    // The 会员价:VIP column's 18 becomes a level price for lv- plus the shop id. 蓝帽's
                    // empty cell is not checked.
                    Assert.Equal(18m, store.GetTable("goods_lv_price", "goods_guid='" + goods[0].goods_guid + "' and level_guid='lv-" + shopId + "'", null).goods_lv_price[0].price);
                }
                if (source == "EX_472")
                    Assert.Equal(new bool[] { true, false }, new bool[] { goods[0].marketable, goods[1].marketable });
                if (source == "EC_26")
                    Assert.Equal(new object[] { 1, goods[0].brand_guid }, new object[] { store.GetTable("brand", "", null).brand.Count, goods[1].brand_guid });
            }
        }
    }
}

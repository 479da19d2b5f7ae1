/*
 * Exercises the grid goods editor M_ExcelEditor of an opened shop and the goods menu's column
 * settings. ShopWithGoods builds a goods type, a member level and two goods in a typed ShopDataSet
 * and writes them through the provider's Update methods. It then adds each goods' product and
 * level price with raw SQL. SaveInGrid opens the shop and hands the editor's goods DefaultView to
 * a test delegate. It then clicks 保存, expects the success message, and the tests read the store
 * back. Edits go straight into editor.GoodsData, the data the save reads, so no grid cell is ever
 * typed.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.UI;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The grid goods editor of an opened shop, and the column settings of the goods menu.</summary>
    [Collection("MainApp")]
    public class GoodsGridTests
    {
        /// <summary>
        /// Gives goods g0 布鞋 and g1 童鞋, each priced 20, of type t1. Each has a product pg0 or pg1
        /// and a 金卡 (m1) price of 18.
        /// </summary>
        static int ShopWithGoods()
        {
            int shopId = NewShop("表格店");
            DataManager.ADM.InitShopData(shopId);
            ShopDataSet ds = new ShopDataSet();
            ShopDataSet.goods_typeRow type = ds.goods_type.Newgoods_typeRow();
            type.type_guid = "t1";
            type.name = "鞋";
            // PHP-serialized props: property 1 is a select 颜色 with the one option 红. It becomes
            // the grid column p_1 with header 颜色 (asserted at 422).
            type.props = "a:1:{i:1;a:3:{s:4:\"name\";s:6:\"颜色\";s:4:\"type\";s:6:\"select\";s:7:\"options\";a:1:{i:0;s:3:\"红\";}}}";
            type.sync_state = (int)SyncStates.Unchanged;
            ds.goods_type.Addgoods_typeRow(type);
            ShopDataSet.member_lvRow level = ds.member_lv.Newmember_lvRow();
            level.member_lv_guid = "m1";
            level.name = "金卡";
            level["disabled"] = false;
            level.sync_state = (int)SyncStates.Unchanged;
            ds.member_lv.Addmember_lvRow(level);
            foreach (string name in new string[] { "布鞋", "童鞋" })
            {
                ShopDataSet.goodsRow goods = ds.goods.NewgoodsRow();
                // Count is read before the row is added, so the first goods is g0 and the second
                // g1.
                goods.goods_guid = "g" + ds.goods.Count;
                goods.name = name;
                goods.price = 20;
                goods.type_guid = "t1";
                goods.sync_state = (int)SyncStates.Unchanged;
                ds.goods.AddgoodsRow(goods);
            }
            IShopDataProvider store = DataManager.SDM(shopId).DataProvider;
            store.UpdateGoodsType(ds);
            store.UpdateMemberLV(ds);
            // The goods type and the level are written before the goods that name them.
            store.UpdateGoods(ds);
            // each goods has its one product, with a 金卡 price of 18
            foreach (string guid in new string[] { "g0", "g1" })
            {
                // The product guid is p plus the goods guid, and pdt_desc is left empty.
                store.Execute("insert into products (product_guid, goods_guid, name, price, pdt_desc, sync_state) values ('p" + guid + "', '" + guid + "', '鞋', 20, '', 0)");
                store.Execute("insert into goods_lv_price (goods_guid, product_guid, level_guid, price, sync_state) values ('" + guid + "', 'p" + guid + "', 'm1', 18, 0)");
            }
            return shopId;
        }

        /// <summary>The grid of the shop opened in a new main window: a change is made to its goods, then 保存 is clicked.</summary>
        static void SaveInGrid(int shopId, Action<DataView> change)
        {
            // A fresh main window per call, disposed afterwards, so each test's editor loads the
            // store anew.
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.OpenShop(shopId);
                M_ExcelEditor editor = Module<M_ExcelEditor>(form);
                // Row changes must be committed with EndEdit, and AddNew rows only join the table
                // on EndEdit. Otherwise 保存 would not see them.
                change(editor.GoodsData.goods.DefaultView);
                Assert.Equal(new object[] { "保存成功！" }, Texts(Click(editor, "btnSave_Click", Answer(DialogResult.OK))));
            }
        }

        static DataRowCollection Rows(int shopId, string table, string condition)
        {
            // Returns untyped rows of the typed ShopDataSet, which callers cast to the table's row
            // class. A condition with no match gives Count 0.
            return DataManager.SDM(shopId).DataProvider.GetTable(table, condition, null).Tables[table].Rows;
        }

        [Fact]
        public void ADeletedAndAnAddedRowAreSavedTogetherAndTheDeletedGoodsLeavesWithItsRows()
        {
            int shopId = ShopWithGoods();
            // Gives g1 an image so the delete must also clear gimages.
            DataManager.SDM(shopId).DataProvider.Execute("insert into gimages (gimage_guid, goods_guid, source, sync_state) values ('i1', 'g1', 'a.gif', 0)");
            // Sets g0's product to state 1, so that the save must keep that state rather than move
            // the edited product to Modified.
            DataManager.SDM(shopId).DataProvider.Execute("update products set sync_state=1 where goods_guid='g0'");
            SaveInGrid(shopId, delegate(DataView goods)
            {
                // The default view keeps insertion order, so index 0 is g0 and index 1 is g1.
                goods[0]["price"] = 16m;
                goods[0].EndEdit();
                goods[1].Delete();
                // No guid is set on the new row, so the save must supply one, since the product is
                // found at 385 through stored.goods_guid.
                DataRowView added = goods.AddNew();
                added["name"] = "凉鞋";
                added["price"] = 15m;
                added.EndEdit();
            });
            // Deleting a goods also deletes its products, images and level prices, checked table
            // by table below.
            Assert.Equal(0, Rows(shopId, "goods", "goods_guid='g1'").Count);
            foreach (string table in new string[] { "products", "gimages", "goods_lv_price" })
            {
                Assert.Equal(0, Rows(shopId, table, "goods_guid='g1'").Count);
            }
            Assert.Equal(1, Rows(shopId, "products", "goods_guid='g0'").Count);
            // the edited goods' product, still waiting to go up, stays to be added
            ShopDataSet.productsRow waiting = (ShopDataSet.productsRow)Rows(shopId, "products", "goods_guid='g0'")[0];
            Assert.Equal(new object[] { 16m, (int)SyncStates.Added }, new object[] { waiting.price, waiting.sync_state });
            // the added goods is stored with its one product
            ShopDataSet.goodsRow stored = (ShopDataSet.goodsRow)Rows(shopId, "goods", "name='凉鞋'")[0];
            ShopDataSet.productsRow product = (ShopDataSet.productsRow)Rows(shopId, "products", "goods_guid='" + stored.goods_guid + "'")[0];
            // The added goods' single product copies its name, price and bn.
            Assert.Equal(new object[] { "凉鞋", 15m, stored.bn, (int)SyncStates.Added }, new object[] { product.name, product.price, product.bn, product.sync_state });
        }

        [Fact]
        public void MemberPricesAndTheProductPriceAreShownAndSavedWithTheGoods()
        {
            int shopId = ShopWithGoods();
            SaveInGrid(shopId, delegate(DataView goods)
            {
                // m_m1 is the grid column for level m1, filled from goods_lv_price (18).
                Assert.Equal(18m, goods[0]["m_m1"]);
                // The goods price carries into the product (13, Modified), and the edited level
                // price is saved as its own Modified row (9).
                goods[0]["price"] = 13m;
                goods[0]["m_m1"] = 9m;
                goods[0].EndEdit();
            });
            ShopDataSet.productsRow product = (ShopDataSet.productsRow)Rows(shopId, "products", "goods_guid='g0'")[0];
            Assert.Equal(new object[] { 13m, (int)SyncStates.Modified }, new object[] { product.price, product.sync_state });
            ShopDataSet.goods_lv_priceRow price = (ShopDataSet.goods_lv_priceRow)Rows(shopId, "goods_lv_price", "goods_guid='g0'")[0];
            Assert.Equal(new object[] { 9m, (int)SyncStates.Modified }, new object[] { price.price, price.sync_state });
            // the goods not edited keeps its prices and its state
            Assert.Equal(18m, ((ShopDataSet.goods_lv_priceRow)Rows(shopId, "goods_lv_price", "goods_guid='g1'")[0]).price);
            Assert.Equal((int)SyncStates.Unchanged, ((ShopDataSet.productsRow)Rows(shopId, "products", "goods_guid='g1'")[0]).sync_state);
        }

        [Fact]
        public void TheGridShowsTheShopsGoodsAndSavesEditsNewRowsAndImages()
        {
            int shopId = ShopWithGoods();
            using (TempDir dir = new TempDir())
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.OpenShop(shopId);
                M_ExcelEditor editor = Module<M_ExcelEditor>(form);
                ArrayList columns = new ArrayList();
                // Each column is recorded as mapping name plus header. The level column is m_ plus
                // the level guid headed by the level name plus 价. The property column is p_ plus
                // the property key.
                foreach (DataGridColumnStyle column in ((DataGrid)Find(editor, "dtgGoods")).TableStyles[0].GridColumnStyles)
                    columns.Add(column.MappingName + " " + column.HeaderText);
                Assert.Equal(new object[] { "selected 选择", "goods_guid 图片", "name 商品名称", "bn 商品编号", "brand_guid 品牌", "price 销售价",
                    "m_m1 金卡价", "mktprice 市场价", "store 库存", "marketable 上架", "p_1 颜色" }, columns.ToArray());

                DataView goods = editor.GoodsData.goods.DefaultView;
                // Both seeded goods are in the view.
                Assert.Equal(2, goods.Count);
                goods[0]["price"] = 39.9m;
                DataRowView added = goods.AddNew();
                added["name"] = "凉鞋";
                added.EndEdit();
                Assert.Equal(new object[] { "保存成功！" }, Texts(Click(editor, "btnSave_Click", Answer(DialogResult.OK))));
                IShopDataProvider store = DataManager.SDM(shopId).DataProvider;
                ShopDataSet.goodsRow edited = store.GetTable("goods", "name='布鞋'", null).goods[0];
                Assert.Equal(39.9m, edited.price);
                Assert.Equal((int)SyncStates.Modified, edited.sync_state);
                ShopDataSet.goodsRow stored = store.GetTable("goods", "name='凉鞋'", null).goods[0];
                Assert.Equal((int)SyncStates.Added, stored.sync_state);
                // A new row gets marketable true when the test never sets it.
                Assert.True(stored.marketable);

                // a picture added in the image column's panel is copied into the shop, and goes when taken out
                File.WriteAllBytes(dir.File("pic.gif"), Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs="));
                // The editor's private image handler is invoked directly, with the editor as
                // sender, as the grid would call it for the image cell of column goods_guid in row
                // 0.
                MethodInfo getImage = typeof(M_ExcelEditor).GetMethod("M_ExcelEditor_GetImage", BindingFlags.NonPublic | BindingFlags.Instance);
                DataGridImageCellEventArgs cell = new DataGridImageCellEventArgs("goods_guid", 0);
                DataGridImageItem item = new DataGridImageItem();
                item.ImageFile = dir.File("pic.gif");
                cell.ImageItems.Add(item);
                // With one image item the handler copies the file into the shop's upload folder
                // and adds a gimages row whose source names the copy.
                getImage.Invoke(editor, new object[] { editor, cell });
                ShopDataSet.gimagesRow image = store.GetGimagesByGoodsGuid((string)goods[0]["goods_guid"]).gimages[0];
                Assert.True(File.Exists(Path.Combine(DataManager.ADM.GetShopServerTypeDir(ServerBaseType.UploadDir, shopId), image.source)));
                // Event args with no items take the picture out again, so the goods has no gimages
                // row left.
                getImage.Invoke(editor, new object[] { editor, new DataGridImageCellEventArgs("goods_guid", 0) });
                Assert.Equal(0, store.GetGimagesByGoodsGuid((string)goods[0]["goods_guid"]).gimages.Count);
            }
        }

        static string Visible(string column)
        {
            // Reads the config file anew from SysConfig.DataConfigFile on each call, so it sees
            // what the dialog wrote to disk, giving for example "True 5". Select(...)[0] throws
            // IndexOutOfRangeException if the column has no row.
            dataConfig config = new dataConfig();
            config.ReadXml(SysConfig.DataConfigFile);
            dataConfig.columnConfigRow row = (dataConfig.columnConfigRow)config.columnConfig.Select("columnName='" + column + "'")[0];
            return row.visible + " " + row.sort;
        }

        [Fact]
        public void ColumnSettingsAreChosenSavedAndReset()
        {
            // No shop is opened: the column settings live in the config file, not in a store.
            using (MainForm form = new MainForm())
            {
                Click(form, "miColumnConfig_Click", delegate(Form f)
                {
                    ListBox free = (ListBox)Find(f, "lstFree");
                    Assert.Equal("市场价", free.GetItemText(free.Items[0]));
                    // 市场价 is the first hidden column. Adding it and pressing OK makes mktprice
                    // visible with sort 5, while name stays first with sort 0.
                    free.SelectedIndex = 0;
                    ((Button)Find(f, "btnAdd")).PerformClick();
                    ((Button)Find(f, "btnOK")).PerformClick();
                });
                Assert.Equal("True 5", Visible("mktprice"));
                Assert.Equal("True 0", Visible("name"));

                Click(form, "miColumnConfig_Click", delegate(Form f)
                {
                    ((Button)Find(f, "btnReset")).PerformClick();
                    ((Button)Find(f, "btnOK")).PerformClick();
                });
                Assert.Equal("False 0", Visible("mktprice"));
                Assert.Equal("True 3", Visible("store"));
            }
        }
    }
}

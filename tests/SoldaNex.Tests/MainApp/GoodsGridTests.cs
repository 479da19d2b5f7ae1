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
        static int ShopWithGoods()
        {
            int shopId = NewShop("表格店");
            DataManager.ADM.InitShopData(shopId);
            ShopDataSet ds = new ShopDataSet();
            ShopDataSet.goods_typeRow type = ds.goods_type.Newgoods_typeRow();
            type.type_guid = "t1";
            type.name = "鞋";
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
            store.UpdateGoods(ds);
            return shopId;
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
                foreach (DataGridColumnStyle column in ((DataGrid)Find(editor, "dtgGoods")).TableStyles[0].GridColumnStyles)
                    columns.Add(column.MappingName + " " + column.HeaderText);
                Assert.Equal(new object[] { "selected 选择", "goods_guid 图片", "name 商品名称", "bn 商品编号", "brand_guid 品牌", "price 销售价",
                    "m_m1 金卡价", "mktprice 市场价", "store 库存", "marketable 上架", "p_1 颜色" }, columns.ToArray());

                DataView goods = editor.GoodsData.goods.DefaultView;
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
                Assert.True(stored.marketable);

                // a picture added in the image column's panel is copied into the shop, and goes when taken out
                File.WriteAllBytes(dir.File("pic.gif"), Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACwAAAAAAQABAAACAkQBADs="));
                MethodInfo getImage = typeof(M_ExcelEditor).GetMethod("M_ExcelEditor_GetImage", BindingFlags.NonPublic | BindingFlags.Instance);
                DataGridImageCellEventArgs cell = new DataGridImageCellEventArgs("goods_guid", 0);
                DataGridImageItem item = new DataGridImageItem();
                item.ImageFile = dir.File("pic.gif");
                cell.ImageItems.Add(item);
                getImage.Invoke(editor, new object[] { editor, cell });
                ShopDataSet.gimagesRow image = store.GetGimagesByGoodsGuid((string)goods[0]["goods_guid"]).gimages[0];
                Assert.True(File.Exists(Path.Combine(DataManager.ADM.GetShopServerTypeDir(ServerBaseType.UploadDir, shopId), image.source)));
                getImage.Invoke(editor, new object[] { editor, new DataGridImageCellEventArgs("goods_guid", 0) });
                Assert.Equal(0, store.GetGimagesByGoodsGuid((string)goods[0]["goods_guid"]).gimages.Count);
            }
        }

        static string Visible(string column)
        {
            dataConfig config = new dataConfig();
            config.ReadXml(SysConfig.DataConfigFile);
            dataConfig.columnConfigRow row = (dataConfig.columnConfigRow)config.columnConfig.Select("columnName='" + column + "'")[0];
            return row.visible + " " + row.sort;
        }

        [Fact]
        public void ColumnSettingsAreChosenSavedAndReset()
        {
            using (MainForm form = new MainForm())
            {
                Click(form, "miColumnConfig_Click", delegate(Form f)
                {
                    ListBox free = (ListBox)Find(f, "lstFree");
                    Assert.Equal("市场价", free.GetItemText(free.Items[0]));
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

using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.TextLib;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The marketplace export tabs of the main window and the export dialog, over a shop's goods.</summary>
    [Collection("MainApp")]
    public class ExportTests
    {
        /// <summary>A shop (category 上衣) with two goods imported from a 4.7.2 file: 红T恤 19.90 x5, 蓝帽 8 x12,
        /// one image each; the shop is open in the window.</summary>
        static string ShopWithGoods(MainForm form, int shopId, TempDir dir)
        {
            string cat = ImportTests.ShopWithCategory(shopId);
            ImportTests.Png(dir.File("a.png"));
            ImportTests.Png(dir.File("b.png"));
            File.WriteAllText(dir.File("goods.csv"), "商品名称,销售价,库存,上架,详细介绍,图片\r\n红T恤,19.90,5,1,纯棉,a.png\r\n蓝帽,8,12,1,,b.png\r\n",
                Encoding.GetEncoding("GB2312"));
            form.Show();
            form.OpenShop(shopId);
            Assert.StartsWith("导入成功", ImportTests.Import(form, "EX_472", "GB2312", cat, dir.File("goods.csv")));
            return cat;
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
                    string img = kind == "Youa" ? "images/" + item.ItemBigImg.Split('|')[0] + ".png" : item.ItemBigImg.Replace('\\', '/');
                    Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), img)), img);
                }
                if (kind == "Taobao")
                    Assert.True(SysConfig.GetLastTBExportGoodsTime(shopId) > DateTime.MinValue);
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
    }
}

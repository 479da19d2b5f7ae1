/*
 * Drives the 商品 menu of the main window from start to finish. Each test seeds a shop's store with
 * SQL rows, opens the shop in a MainForm and runs a menu handler by name. Delegates answer the
 * dialogs it opens, and the test then reads the store's tables back to check what was saved.
 * Handlers and controls are named only by strings (Click, Find, the On helper and the
 * chkTag/txtPrice/lblDelAdjGoods names built from row keys), so renaming one on a form breaks
 * these tests at run time, not at compile time. Each test passes its answers in the order its
 * dialogs are expected to open.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.Tests.WebService;
using SoldaNex.TypeLib;
using Xunit;
using static SoldaNex.Tests.MainApp.MainAppEnv;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The 商品 menu: a goods item created and edited in GoodsForm, its dialogs, and a new specification.</summary>
    [Collection("MainApp")]
    public class GoodsFormTests
    {
        static IShopDataProvider Store(int shopId)
        {
            // Every seeding insert and every read-back goes through this provider, so the forms
            // under test and the assertions see one and the same store.
            return DataManager.SDM(shopId).DataProvider;
        }

        static T[] Rows<T>(int shopId, string table, string condition = "")
        {
            // An empty condition reads the whole table. T must be the typed row class of the named
            // table, or the cast fails when ToArray enumerates. Callers build the condition by
            // concatenation, so a quote inside a value has to be doubled, as in tag_name='kid''s'.
            return Store(shopId).GetTable(table, condition, null).Tables[table].Rows.Cast<T>().ToArray();
        }

        /// <summary>A shop with a category, a goods type with a parameter group and a colour spec (from the shop) of two values, a member level and a tag.</summary>
        static int NewGoodsShop(string name)
        {
            int shopId = NewShop(name);
            DataManager.ADM.InitShopData(shopId);
            // The fixed keys here are what the tests aim at. Basics picks index 0 of the category
            // and type combos, which is c1 and t1 as the only rows. The tag check box is chkTag
            // plus g1, and the member price box is txtPrice plus m1. The spec value ids 51 and 52
            // are the ones expected in goods_spec_index. The type's params are a PHP-serialized
            // group 基本 holding the one parameter 材质, hence the label 材质：. The level's dis_count
            // 0.8 turns a price of 200 into the member price 160 asserted in the edit test.
            foreach (string sql in new string[] {
                "insert into goods_cat (cat_guid, cat_id, cat_name, p_order, disabled, sync_state) values ('c1', 1, '服装', 0, 0, 0)",
                "insert into goods_type (type_guid, type_id, name, params, disabled, sync_state) values ('t1', 1, '衣服', 'a:1:{s:6:\"基本\";a:1:{s:6:\"材质\";s:0:\"\";}}', 0, 0)",
                "insert into specification values ('s1', 5, '颜色', '', 'text', 'flat', 0, 0)",
                "insert into spec_values values ('v1', 51, 's1', 5, '红', '', 0, 0)",
                "insert into spec_values values ('v2', 52, 's1', 5, 'Light Blue', '', 1, 0)",
                "insert into goods_type_spec values ('t1', 1, 's1', 5, 0)",
                "insert into member_lv (member_lv_guid, member_lv_id, name, dis_count, default_lv, point, disabled, sync_state) values ('m1', 1, '金卡', 0.8, 0, 0, 0, 0)",
                "insert into tags values ('g1', 1, '热卖', 'goods', 0, 0)" })
                Store(shopId).Execute(sql);
            return shopId;
        }

        /// <summary>Runs a form's handler with one of its controls (a label laid out at run time) as the sender.</summary>
        class On
        {
            /// <summary>
            /// The form whose private handler is run; it is held as object because handlers are
            /// looked up on its runtime type.
            /// </summary>
            object _form;
            /// <summary>
            /// Passed to the handler as its sender, because the handler reads which run-time label
            /// was clicked from it.
            /// </summary>
            Control _sender;
            string _handler;
            public On(object form, Control sender, string handler)
            {
                _form = form;
                _sender = sender;
                _handler = handler;
            }
            /// <summary>
            /// Has the EventHandler shape, so MainAppEnv.Click can call it like any handler named
            /// Run. GetMethod with NonPublic|Instance finds only non-public instance methods, and a
            /// misspelt handler name gives null, so Invoke then throws NullReferenceException. An
            /// exception thrown inside the handler arrives wrapped in TargetInvocationException.
            /// </summary>
            void Run(object sender, EventArgs e)
            {
                _form.GetType().GetMethod(_handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { _sender, e });
            }
            public static ArrayList Click(object form, Control sender, string handler, params Action<Form>[] answers)
            {
                // Wraps the form and sender in a new On so the generic Click helper, which takes
                // an object and a handler name, can drive a handler that needs a specific sender.
                return MainAppEnv.Click(new On(form, sender, handler), "Run", answers);
            }
        }

        static Control Label(Control parent, string text, int index)
        {
            // index is zero-based over the pre-order walk of Controls, so 1 means the second such
            // label in layout order. ElementAt throws ArgumentOutOfRangeException when fewer
            // labels carry that text.
            return Controls(parent).Where(c => c is Label && c.Text == text).ElementAt(index);
        }

        static Control[] Controls(Control parent)
        {
            // Flattens the whole tree depth-first: each control comes before its own descendants,
            // and leaves add nothing. This is what reaches labels and boxes that forms lay out at
            // run time inside panels such as pnlParams and pnlSpec.
            return parent.Controls.Cast<Control>().SelectMany(c => new Control[] { c }.Concat(Controls(c))).ToArray();
        }

        /// <summary>An answer that ticks the check boxes (or list items) of those texts and confirms.</summary>
        static Action<Form> Check(params string[] texts)
        {
            // Check boxes are only ever ticked, never cleared. Every ListView item is set to
            // whether its text is listed, so unlisted items end up unticked. With no texts, no box
            // is ticked and every list item is cleared.
            return delegate(Form f)
            {
                foreach (Control c in Controls(f))
                {
                    if (c is CheckBox && texts.Contains(c.Text))
                        ((CheckBox)c).Checked = true;
                    if (c is ListView)
                        foreach (ListViewItem item in ((ListView)c).Items)
                            item.Checked = texts.Contains(item.Text);
                }
                // Setting DialogResult on a modal form closes it, and the caller sees OK.
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>Opens the shop in the main window and runs an item of its 商品 menu, its dialogs answered.</summary>
        static void Menu(int shopId, string handler, params Action<Form>[] answers)
        {
            // Each call gets a fresh main window that is shown, opened on the shop and disposed on
            // leaving, so no menu state carries over between tests.
            using (MainForm form = new MainForm())
            {
                form.Show();
                form.OpenShop(shopId);
                Click(form, handler, answers);
            }
        }

        /// <summary>A goods item's name, and the shop's category and goods type.</summary>
        static void Basics(Form f, string name)
        {
            // Choosing the goods type is what lays out the type's parameters in pnlParams
            // (asserted at 125) and makes a spec available. The accessory test shows btnOpenSpec
            // refusing before this runs.
            Find(f, "txtName").Text = name;
            ((ComboBox)Find(f, "cmbCat")).SelectedIndex = 0;
            ((ComboBox)Find(f, "cmbGoodsType")).SelectedIndex = 0;
        }

        [Fact]
        public void ANewGoodsItemIsSavedWithKeywordsASpecOfTwoProductsAMemberPriceAndATag()
        {
            // The shop's one goods type t1 has the colour spec s1 with values 红 (id 51) and Light
            // Blue (id 52).
            int shopId = NewGoodsShop("新商品店");
            Menu(shopId, "miNewGoods_Click", delegate(Form f)
            {
                Basics(f, "T恤");
                Assert.Contains(Controls(Find(f, "pnlParams")), c => c is Label && c.Text == "材质：");
                Find(f, "txtBn").Text = "T100";
                Find(f, "txtPrice").Text = "100";
                // Keywords are split on '|', giving the two goods_keywords rows asserted at 140.
                Find(f, "txtKeywords").Text = "棉|men's";
                ((CheckBox)Find(f, "chkTagg1")).Checked = true;
                // kid's is not in the tags table, so saving has to create a new tags row for it.
                // That row is read back at 148 through a doubled quote.
                Find(f, "txtTags").Text += " kid's";
                // Ticking both spec values makes one product per value. Their bn values are
                // derived from the goods bn, T100 giving T100-1 and T100-2 (asserted at 143).
                Click(f, "btnOpenSpec_Click", Check("红", "Light Blue"));
                Assert.Contains(Controls(Find(f, "pnlSpec")), c => c is Label && c.Text == "Light Blue");
                // The price typed through the second 会员价 label is expected, at 147, on
                // products[1], which is the 红 product in the order fixed at 141 and 142.
                On.Click(f, Label(f, "会员价", 1), "lblPdtSpecPrice_Click", Fill("txtPricem1", "70"));
                Click(f, "btnSave_Click");
            });

            // Single also proves the save wrote exactly one goods row.
            ShopDataSet.goodsRow goods = Rows<ShopDataSet.goodsRow>(shopId, "goods").Single();
            Assert.Equal(new object[] { "T恤", "T100", "c1", "t1", 100m, (int)SyncStates.Added },
                new object[] { goods.name, goods.bn, goods.cat_guid, goods.type_guid, goods.price, goods.sync_state });
            Assert.Equal(new[] { "men's", "棉" }, Rows<ShopDataSet.goods_keywordsRow>(shopId, "goods_keywords").Select(k => k.keyword).OrderBy(k => k));
            ShopDataSet.productsRow[] products = Rows<ShopDataSet.productsRow>(shopId, "products").OrderBy(p => p.pdt_desc).ToArray();
            Assert.Equal(new[] { "Light Blue", "红" }, products.Select(p => p.pdt_desc));
            Assert.Equal(new[] { "T100-1", "T100-2" }, products.Select(p => p.bn).OrderBy(b => b));
            // each product is indexed under its value of the spec
            Assert.Equal(new[] { 52, 51 }, products.Select(p => Rows<ShopDataSet.goods_spec_indexRow>(shopId, "goods_spec_index", "product_guid='" + p.product_guid + "'").Single().spec_value_id));
            ShopDataSet.goods_lv_priceRow lv = Rows<ShopDataSet.goods_lv_priceRow>(shopId, "goods_lv_price").Single();
            Assert.Equal(new object[] { products[1].product_guid, "m1", 70m }, new object[] { lv.product_guid, lv.level_guid, lv.price });
            // The goods is related to g1 from the ticked box and to the guid of the newly created
            // kid's tag. Both lists are sorted because the row order is not fixed.
            Assert.Equal(new[] { "g1", Rows<ShopDataSet.tagsRow>(shopId, "tags", "tag_name='kid''s'").Single().tag_guid }.OrderBy(g => g),
                Rows<ShopDataSet.tag_relRow>(shopId, "tag_rel", "rel_guid='" + goods.goods_guid + "'").Select(r => r.tag_guid).OrderBy(g => g));
        }

        [Fact]
        public void PickedGoodsAreEditedOneAfterAnotherAndAnEmptyNameIsRefused()
        {
            int shopId = NewGoodsShop("编辑店");
            // Goods a gets a seo_info memo whose seo_title is AA and a relation to tag g1, so its
            // form opens with AA and 热卖. Goods b has neither.
            foreach (string sql in new string[] {
                "insert into goods (goods_guid, goods_id, name, bn, cat_guid, cat_id, type_guid, type_id, price, marketable, sync_state) values ('a', 11, 'A', 'A1', 'c1', 1, 't1', 1, 10, 1, 0)",
                "insert into goods (goods_guid, goods_id, name, bn, cat_guid, cat_id, type_guid, type_id, price, marketable, sync_state) values ('b', 12, 'B', 'B1', 'c1', 1, 't1', 1, 20, 1, 0)",
                "insert into goods_memo values ('a', 11, 'seo_info', 'a:3:{s:9:\"seo_title\";s:2:\"AA\";s:13:\"meta_keywords\";s:0:\"\";s:16:\"meta_description\";s:0:\"\";}', 0)",
                "insert into tag_rel values ('a', 11, 0, 'g1', 1)",
                // a related goods whose manual is not set
                "insert into goods_rate (goods_guid1, goods_guid2, goods_1, goods_2, rate, sync_state) values ('a', 'b', 11, 12, 100, 0)" })
                Store(shopId).Execute(sql);
            // The first answer ticks A and B in the goods picker. The second drives the edit form,
            // which then steps through the picked goods.
            Menu(shopId, "miEditGoods_Click", Check("A", "B"), delegate(Form f)
            {
                Assert.Equal(new[] { "A", "AA", "热卖" }, new[] { Find(f, "txtName").Text, Find(f, "txtPageTitle").Text, Find(f, "txtTags").Text });
                Find(f, "txtTags").Text += " 新品";
                Click(f, "btnNext_Click");
                // nothing of A's is left on B
                Assert.Equal(new[] { "B", "", "" }, new[] { Find(f, "txtName").Text, Find(f, "txtPageTitle").Text, Find(f, "txtTags").Text });
                // A single space is refused like an empty name (172), so whitespace-only counts as
                // no name.
                Find(f, "txtName").Text = " ";
                // Answer dismisses the message box, and Texts reads the texts of the boxes that
                // came up during the click.
                Assert.Equal(new object[] { "请输入商品名称！" }, Texts(Click(f, "btnSave_Click", Answer(DialogResult.OK))));
                // After the refusal the edit form stays open on B.
                Assert.True(f.Visible);
                // Goes back to A so that A is the goods saved with the new price.
                Click(f, "btnPrev_Click");
                Find(f, "txtPrice").Text = "200";
                Click(f, "btnSave_Click");
            });

            ShopDataSet.goodsRow a = Rows<ShopDataSet.goodsRow>(shopId, "goods", "goods_guid='a'").Single();
            // a was seeded as Unchanged (0), so an edit through the form moves it to Modified.
            Assert.Equal(new object[] { 200m, (int)SyncStates.Modified }, new object[] { a.price, a.sync_state });
            // the member price follows the new price at the level's discount
            Assert.Equal(160m, Rows<ShopDataSet.goods_lv_priceRow>(shopId, "goods_lv_price").Single().price);
            // B's refused blank name never reached the store.
            Assert.Equal("B", Rows<ShopDataSet.goodsRow>(shopId, "goods", "goods_guid='b'").Single().name);
        }

        [Fact]
        public void AccessoryProductsAreAddedAndRemovedInTheirGroup()
        {
            int shopId = NewGoodsShop("配件店");
            // One goods p with three products whose product_id is "10" plus i, that is 101, 102
            // and 103. The delete labels below are named by these ids.
            Store(shopId).Execute("insert into goods (goods_guid, name, sync_state) values ('p', 'P', 1)");
            for (int i = 1; i <= 3; i++)
                Store(shopId).Execute("insert into products (product_guid, product_id, goods_guid, name, sync_state) values ('p" + i + "', 10" + i + ", 'p', 'P" + i + "', 1)");
            Menu(shopId, "miNewGoods_Click", delegate(Form f)
            {
                // no goods type yet: no spec to open
                Assert.Equal(new object[] { "本商品类型未设置规格！" }, Texts(Click(f, "btnOpenSpec_Click", Answer(DialogResult.OK))));
                Basics(f, "套装");
                // Fill answers the group dialog, creating the accessory group 配件 that the
                // following adds go into.
                Click(f, "btnAddAdjGroup_Click", Fill("txtGroupName", "配件"));
                // Adds P1 (101) and P2 (102).
                Click(f, "lblAddAdjGoods_Click", Check("P1", "P2"));
                // Removes P1 through its delete label lblDelAdjGoods101, leaving 102.
                On.Click(f, Find(f, "lblDelAdjGoods101"), "lblDelAdjGoods_Click");
                Click(f, "lblAddAdjGoods_Click", Check("P3"));
                // Removes P2, so P3 (103) is the only item left in the group.
                On.Click(f, Find(f, "lblDelAdjGoods102"), "lblDelAdjGoods_Click");
                Click(f, "btnSave_Click");
            });

            // The groups are kept in goods_memo under p_key adjunct as a PHP-serialized value,
            // which UnSerialize turns back into nested KeyArrayLists.
            KeyArrayList groups = (KeyArrayList)PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(Rows<ShopDataSet.goods_memoRow>(shopId, "goods_memo", "p_key='adjunct'").Single().p_value), Encoding.UTF8);
            KeyArrayList group = (KeyArrayList)groups.GetValueAt(0);
            Assert.Equal(new object[] { "配件", "goods" }, new object[] { group["name"], group["type"] });
            // The item ids come back as the strings of the product_id values, so 103 is "103".
            Assert.Equal(new object[] { "103" }, ((KeyArrayList)((KeyArrayList)group["items"])["product_id"]).GetValues().ToArray());
        }

        [Fact]
        public void ADeletedDefaultPictureIsNoLongerTheDefault()
        {
            int shopId = NewGoodsShop("图片店");
            using (TempDir dir = new TempDir())
            {
                // A 4×4 bitmap saved as PNG in a temp folder, which is only needed while the form
                // runs.
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(4, 4))
                    bmp.Save(dir.File("a.png"), System.Drawing.Imaging.ImageFormat.Png);
                Menu(shopId, "miNewGoods_Click", delegate(Form f)
                {
                    Basics(f, "杯子");
                    // PickFile answers the open-file dialog with that PNG.
                    Click(f, "btnAddImg_Click", PickFile(dir.File("a.png")));
                    // The picture is made the default and then deleted, so the save must clear
                    // image_default (229) as well as drop its gimages row (230).
                    Click(f, "cmiSetDefaultImg_Click");
                    Click(f, "cmiDelImg_Click");
                    Click(f, "btnSave_Click");
                });
            }
            Assert.True(Rows<ShopDataSet.goodsRow>(shopId, "goods").Single().Isimage_defaultNull());
            Assert.Empty(Rows<ShopDataSet.gimagesRow>(shopId, "gimages"));
        }

        [Fact]
        public void ANewSpecificationIsSavedWithItsValues()
        {
            // No InitShopData and no goods rows are needed: the spec form only writes
            // specification and spec_values.
            int shopId = NewShop("规格店");
            Menu(shopId, "miNewSpec_Click", delegate(Form f)
            {
                Find(f, "txtSpecName").Text = "尺码";
                // Each click adds one value row holding a txtTextValue box.
                Click(f, "btnAddValue_Click");
                Click(f, "btnAddValue_Click");
                // Find with searchAllChildren returns every box of that name. The assertion at 250
                // expects the value typed into the first one found to get the lower p_order.
                Control[] values = f.Controls.Find("txtTextValue", true);
                values[0].Text = "S";
                values[1].Text = "M";
                Click(f, "btnSave_Click");
            });

            ShopDataSet.specificationRow spec = Rows<ShopDataSet.specificationRow>(shopId, "specification").Single();
            // The spec was saved as image and select even though the test never set a type.
            Assert.Equal(new object[] { "尺码", "image", "select", (int)SyncStates.Added }, new object[] { spec.spec_name, spec.spec_type, spec.spec_show_type, spec.sync_state });
            Assert.Equal(new[] { "S", "M" }, Rows<ShopDataSet.spec_valuesRow>(shopId, "spec_values", "spec_guid='" + spec.spec_guid + "'").OrderBy(v => v.p_order).Select(v => v.spec_value));
        }

        [Fact]
        public void TheGoodsPageIsPreviewedAsTheShopRendersIt()
        {
            // A local API server stands in for the shop's site, and disposing it ends it after the
            // test.
            using (ShopApiServer server = new ShopApiServer())
            {
                int shopId = NewGoodsShop("预览店");
                // The shop's config is pointed at the server's Url with client id, salt and login,
                // so the preview request goes there.
                AssisDB db = DataManager.ADM.DataProvider.GetAllShopConfig();
                AssisDB.ShopRow shop = (AssisDB.ShopRow)db.Shop.Select("ShopID=" + shopId)[0];
                shop.ApiURL = server.Url;
                shop.CertClientId = "c1";
                shop.CertSalt = "salt1";
                shop.UserName = "admin";
                shop.Password = "pw";
                shop.LoginAs = 0;
                DataManager.ADM.DataProvider.UpdateShopConfig(db);
                // The goods row has no price, so the 9.5 expected at 275 is not from the store.
                Store(shopId).Execute("insert into goods (goods_guid, goods_id, name, marketable, sync_state) values ('a', 7, '杯子', 1, 0)");
                Menu(shopId, "miEditGoods_Click", Check("杯子"), delegate(Form f)
                {
                    TabControl tabs = (TabControl)Find(f, "tabControl1");
                    // Selecting the last tab is what triggers the preview. Cancel then closes the
                    // form without saving.
                    tabs.SelectedIndex = tabs.TabCount - 1;
                    f.DialogResult = DialogResult.Cancel;
                });
                // The preview is written to tmpgoods.htm in the temp folder under Dir.
                Assert.Contains("<h1>杯子</h1><p>价格: 9.5</p>", File.ReadAllText(Path.Combine(Dir, "temp", "tmpgoods.htm")));
            }
        }
    }
}

/*
 * Fills the goods editing form from the current record and checks the input before saving.
 * InitData copies the plain fields of _gr into the controls. In Edit mode it reads keywords,
 * images, SEO info, accessory groups, tags and related goods through SDM.DataProvider by
 * goods_guid; in other modes it reads them from the in-memory _goodsDB set. Serialized fields are
 * decoded with PHPHelper2.UnSerialize into KeyArrayList objects and normalized. ValidateData stops
 * at the first failed check, and fills blank product codes through GenerateProductBn using the
 * _pdtdescSettings rows that InitData rebuilt.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using SoldaNex.DB;
using SoldaNex.TypeLib;
using SoldaNex.UI;
using SoldaNex.MediaLib;
using SoldaNex.Biz;
using SoldaNex.Plugin;

namespace SoldaNex.MainApp
{
    public partial class GoodsForm : Office2007Form
    {
        /// <summary>
        /// Reads _gr, _editMode, _goodsDB and the combo boxes and tag controls, so these must be
        /// populated before it runs. It also writes brand_id and brand_guid back into _gr, so
        /// opening the form can change the record.
        /// </summary>
        private void InitData()
        {
            // Null columns become empty strings, so every text box is reset even when a value is
            // missing. Stale text from an earlier call is not left behind.
            txtName.Text = _gr.IsnameNull() ? "" : _gr.name;
            txtBn.Text = _gr.IsbnNull() ? "" : _gr.bn;
            txtUnit.Text = _gr.IsunitNull() ? "" : _gr.unit;
            txtWeight.Text = (_gr.IsweightNull()) ? "" : _gr.weight.ToString();
            txtPrice.Text = (_gr.IspriceNull()) ? "" : _gr.price.ToString();
            txtCost.Text = (_gr.IscostNull()) ? "" : _gr.cost.ToString();
            txtStore.Text = (_gr.IsstoreNull()) ? "" : _gr.store.ToString();
            txtMarketPrice.Text = (_gr.IsmktpriceNull()) ? "" : _gr.mktprice.ToString();
            txtScore.Text = (_gr.IsscoreNull()) ? "" : _gr.score.ToString();

            // Only an explicit true counts as published. A null marketable value shows as
            // unpublished, and rbtPubN always takes the opposite state.
            rbtPubY.Checked = (!_gr.IsmarketableNull() && _gr.marketable == true);
            rbtPubN.Checked = !rbtPubY.Checked;

            // 取详细介绍（图片转为本地路径）
            editorControl1.HTML = _goodsBiz.Intro2Local(_gr.IsintroNull() ? "" : _gr.intro, DataManager.ADM.GetShopDataDir(_shopId), _gr.goods_guid, _shopDomain);
            txtBrief.Text = _gr.IsbriefNull() ? "" : _gr.brief;

            // 取关键词信息
            txtKeywords.Text = "";
            // The keyword rows are queried in both modes, but the query result is only displayed
            // in Edit mode. The other branch lists keywords from _goodsDB instead.
            _dsKeywords = SDM.DataProvider.GetTable("goods_keywords", "goods_guid='" + _gr.goods_guid + "'", SyncStates.Incr, SyncStates.New, SyncStates.Modified);
            if (_editMode == EditMode.Edit)
            {
                foreach (ShopDataSet.goods_keywordsRow kr in _dsKeywords.goods_keywords)
                {
                    // Non-empty keywords are joined with "|" and blanks are skipped. For example,
                    // rows "a", "" and "b" give "a|b".
                    if (kr.keyword != "")
                    {
                        if (txtKeywords.Text != "")
                        {
                            txtKeywords.Text += "|";
                        }
                        txtKeywords.Text += kr.keyword;
                    }
                }
            }
            else
            {
                foreach (ShopDataSet.goods_keywordsRow kr in _goodsDB.goods_keywords)
                {
                    if (kr.keyword != "")
                    {
                        if (txtKeywords.Text != "")
                        {
                            txtKeywords.Text += "|";
                        }
                        txtKeywords.Text += kr.keyword;
                    }
                }
            }


            // Fills the brand list for the goods type before a brand is selected below. A null
            // type_guid is passed as "".
            InitBrandList(_gr.Istype_guidNull() ? "" : _gr.type_guid);

            // 读取品牌下拉列表
            if (!_gr.IsbrandNull())
            {
                // Single quotes are doubled so a name such as O'Neil does not break the filter
                // string.
                string brand_name = _gr.brand.Replace("'", "''");
                // Matches either the exact brand_name or a pipe-delimited brand_keywords entry.
                // For example, keywords "|abc|xyz|" match the brand "xyz". Only the first returned
                // row is used.
                ShopDataSet brandDS = SDM.DataProvider.GetTable("brand", "brand_name='" + brand_name + "' or brand_keywords like '%|" + brand_name + "|%'", null);
                if (brandDS.brand.Count > 0)
                {
                    // 从全局数据库中找到对应的brand_id;
                    if (!brandDS.brand[0].Isbrand_idNull())
                    {
                        _gr.brand_id = brandDS.brand[0].brand_id;
                    }
                    // 从全局数据库中找到对应的brand_guid;
                    if (!brandDS.brand[0].IsNull("brand_guid"))
                    {
                        _gr.brand_guid = brandDS.brand[0].brand_guid;
                    }
                }
            }

            // This test sees any brand_guid just copied from the brand lookup, so a brand found
            // only by name is still selected.
            if (!_gr.Isbrand_guidNull())
            {
                FormHelper.SelectItemByGuid(cmbBrands, _gr.brand_guid);
            }

            // Outside Edit mode, the staged images are merged into a new set and then cleared from
            // _goodsDB. After this, _dsGimages owns them, and a second call would find none left
            // in _goodsDB.
            if (_editMode == EditMode.Edit)
            {
                _dsGimages = SDM.DataProvider.GetGimagesByGoodsGuid(_gr.goods_guid);
            }
            else
            {
                _dsGimages = new ShopDataSet();
                _dsGimages.Merge(_goodsDB.gimages);
                _goodsDB.gimages.Clear();
            }

            // Runs only after _dsGimages is assigned in either branch, so the layout always has an
            // image set to show.
            LayoutGoodsImages();

            if (!_gr.Istype_guidNull())
            {
                try
                {
                    // The handler is detached so that selecting the type in code does not fire it.
                    // SwitchGoodsType is then called directly, and the finally block reattaches
                    // the handler even if selection throws. Removing a new delegate works because
                    // delegates with the same target and method compare equal.
                    cmbGoodsType.SelectedIndexChanged -= new EventHandler(cmbGoodsType_SelectedIndexChanged);
                    FormHelper.SelectItemByGuid(cmbGoodsType, _gr.type_guid);
                    SwitchGoodsType();
                }
                finally
                {
                    cmbGoodsType.SelectedIndexChanged += new EventHandler(cmbGoodsType_SelectedIndexChanged);
                }
            }

            if (!_gr.Iscat_guidNull())
            {
                try
                {
                    // Same detach and reattach pattern for the category. Here no follow-up call
                    // replaces the suppressed handler.
                    cmbCat.SelectedIndexChanged -= new EventHandler(cmbCat_SelectedIndexChanged);
                    FormHelper.SelectItemByGuid(cmbCat, _gr.cat_guid);
                }
                finally
                {
                    cmbCat.SelectedIndexChanged += new EventHandler(cmbCat_SelectedIndexChanged);
                }
            }


            // Runs after the type has been selected and SwitchGoodsType has run.
            InitParams();

            // 取得商品对应的产品信息
            _productsDB = SDM.DataProvider.GetTable("products", "goods_guid='" + _gr.goods_guid + "'", null);

            // 取得会员价信息                                                
            _dsGoodsLVPrice = SDM.DataProvider.GetTable("goods_lv_price", "goods_guid='" + _gr.goods_guid + "'", null);

            // An empty filter asks for member_lv rows without a goods condition, limited only by
            // the listed sync states.
            _mvDB = SDM.DataProvider.GetTable("member_lv", "", SyncStates.Incr, SyncStates.New, SyncStates.Modified);


            // 取得商品对应的参数信息
            _dsSpecIndex = SDM.DataProvider.GetTable("goods_spec_index", "goods_guid='" + _gr.goods_guid + "'", SyncStates.Incr, SyncStates.New, SyncStates.Modified);

            // 取得规格值列表
            _spec_desc = null;
            // spec_desc decodes to a nested map: spec id, then spec value id, then a value map.
            // The rebuild turns each inner key and each spec_value_id field into a string, for
            // example 12 becomes "12", so later string lookups match. Outer keys are kept as they
            // are.
            if (!_gr.Isspec_descNull() && _gr.spec_desc != "")
            {
                try
                {
                    // If the decoded value is not a KeyArrayList, the as cast gives null and
                    // GetKeys throws, which is caught and logged. If an exception happens after
                    // this line, _spec_desc keeps the raw decoded list without the normalization.
                    _spec_desc = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(_gr.spec_desc), Encoding.UTF8) as KeyArrayList;
                    KeyArrayList _spec_desc2 = new KeyArrayList();
                    foreach (object _spec_id in _spec_desc.GetKeys())
                    {
                        KeyArrayList _spec_vlist = _spec_desc[_spec_id] as KeyArrayList;
                        KeyArrayList _spec_vlist2 = new KeyArrayList();
                        foreach (object _spec_value_id in _spec_vlist.GetKeys())
                        {
                            KeyArrayList specValue = _spec_vlist[_spec_value_id] as KeyArrayList;
                            if (specValue.ContainsKey("spec_value_id"))
                            {
                                specValue["spec_value_id"] = specValue["spec_value_id"].ToString();
                            }
                            
                            _spec_vlist2.Add(_spec_value_id.ToString(), specValue);
                        }

                        _spec_desc2.Add(_spec_id, _spec_vlist2);
                    }

                    _spec_desc = _spec_desc2;
                }
                catch (Exception ex) { App.LogException(ex); }
            }
            // An empty list replaces null, so later code such as ValidateData can read Count
            // without a null check.
            if (_spec_desc == null)
            {
                _spec_desc = new KeyArrayList();
            }


            // 读取货品规格描述
            _pdtdescList = null;
            if (!_gr.Ispdt_descNull() && _gr.pdt_desc != "")
            {
                try
                {
                    // Each pdt_desc value is turned into a string, and a trailing `";` is cut off
                    // before trimming. For example, `red";` becomes `red`. Keys are copied
                    // unchanged.
                    _pdtdescList = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(_gr.pdt_desc), Encoding.UTF8) as KeyArrayList;
                    KeyArrayList _spec_pdt_desc = new KeyArrayList();
                    foreach (object _pdtdesc in _pdtdescList.GetKeys())
                    {
                        string _pdtdv = _pdtdescList[_pdtdesc].ToString();
                        if(_pdtdv.EndsWith("\";"))
                        {
                            _pdtdv = _pdtdv.Substring(0, _pdtdv.Length - 2).Trim();
                        }

                        _spec_pdt_desc.Add(_pdtdesc, _pdtdv);
                    }

                    _pdtdescList = _spec_pdt_desc;
                }
                catch (Exception ex) { App.LogException(ex); }
            }
            if (_pdtdescList == null)
            {
                _pdtdescList = new KeyArrayList();
            }

            // The settings are cleared before LoadPdtdescSetting(true) refills them. LayoutSpec
            // then runs against the freshly decoded _spec_desc and _pdtdescList.
            _pdtdescSettings.Clear();
            LoadPdtdescSetting(true);            

            LayoutSpec();

            // 取得商品的会员价信息
            _memberPrices.Clear();
            // Goods-level member prices are loaded only when there are no product spec
            // descriptions. The first product's guid is used, or "" when there is none, together
            // with the goods price, or 0 when it is null.
            if (_pdtdescList.Count == 0)
            {
                string product_guid = _productsDB.products.Count > 0 ? _productsDB.products[0].product_guid : "";
                _memberPrices = GetProductMemberPrices(product_guid, _gr.IspriceNull() ? 0 : _gr.price);
            }

            // 取页头信息
            txtPageTitle.Text = "";
            txtMetaKeys.Text = "";
            txtMetaDesc.Text = "";
            _dsGoodsMemo = SDM.DataProvider.GetTable("goods_memo", "goods_guid='" + _gr.goods_guid + "'", null);
            if (_editMode == EditMode.Edit)
            {
                // Only the first seo_info memo row is used. A decode failure is logged, and the
                // three SEO boxes then stay empty.
                ShopDataSet.goods_memoRow[] rows = _dsGoodsMemo.goods_memo.Select("p_key='seo_info'") as ShopDataSet.goods_memoRow[];
                if (rows.Length > 0)
                {
                    KeyArrayList seoInfo = null;
                    try
                    {
                        seoInfo = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rows[0].p_value), Encoding.UTF8) as KeyArrayList;
                    }
                    catch (Exception ex) { App.LogException(ex); }

                    if (seoInfo != null)
                    {
                        // A missing key gives "". A present value is cast to string, so any
                        // non-string value would throw here.
                        txtPageTitle.Text = seoInfo.ContainsKey("seo_title") ? (string)seoInfo["seo_title"] : "";
                        txtMetaKeys.Text = seoInfo.ContainsKey("meta_keywords") ? (string)seoInfo["meta_keywords"] : "";
                        txtMetaDesc.Text = seoInfo.ContainsKey("meta_description") ? (string)seoInfo["meta_description"] : "";
                    }
                }
            }
            else
            {
                ShopDataSet.goods_memoRow[] rows = _goodsDB.goods_memo.Select("p_key='seo_info'") as ShopDataSet.goods_memoRow[];
                if (rows.Length > 0)
                {
                    KeyArrayList seoInfo = null;
                    try
                    {
                        seoInfo = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rows[0].p_value), Encoding.UTF8) as KeyArrayList;
                    }
                    catch (Exception ex) { App.LogException(ex); }
                    if (seoInfo != null)
                    {
                        txtPageTitle.Text = seoInfo.ContainsKey("seo_title") ? (string)seoInfo["seo_title"] : "";
                        txtMetaKeys.Text = seoInfo.ContainsKey("meta_keywords") ? (string)seoInfo["meta_keywords"] : "";
                        txtMetaDesc.Text = seoInfo.ContainsKey("meta_description") ? (string)seoInfo["meta_description"] : "";
                    }
                }
            }

            
            // 加载配件组信息
            _adjGroups.Clear();
            // Clears the accessory layouts with "" first, so an empty layout remains when there is
            // no adjunct memo or it cannot be decoded.
            LayoutAdj("");
            LayoutAdjGoods("");
            lblAddAdjGoods.Visible = false;

            if (_editMode == EditMode.Edit)
            {
                ShopDataSet.goods_memoRow[] rows = _dsGoodsMemo.goods_memo.Select("p_key='adjunct'") as ShopDataSet.goods_memoRow[];
                // The memo row must exist and have a non-empty value before decoding is attempted.
                if (rows.Length > 0 && !rows[0].Isp_valueNull() && rows[0].p_value != "")
                {
                    KeyArrayList adjGroups = null;
                    try
                    {
                        adjGroups = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rows[0].p_value), Encoding.UTF8) as KeyArrayList;
                    }
                    catch (Exception ex) { App.LogException(ex); }

                    if (adjGroups != null)
                    {
                        // Each group takes its "name" value, or a default name numbered by its
                        // position. The counter advances for every group, so an unnamed second
                        // group becomes "配件组2" even when the first group is named.
                        int n = 1; string groupName;
                        foreach (KeyArrayList group in adjGroups.GetValues())
                        {
                            groupName = "配件组" + (n++).ToString();
                            if (group["name"] != null && group["name"].ToString() != "")
                            {
                                groupName = group["name"].ToString();
                            }
                            _adjGroups.Add(groupName, group);
                        }

                        // Laid out again once _adjGroups holds the loaded groups.
                        LayoutAdj("");
                    }
                }
            }
            else
            {
                ShopDataSet.goods_memoRow[] rows = _goodsDB.goods_memo.Select("p_key='adjunct'") as ShopDataSet.goods_memoRow[];
                if (rows.Length > 0 && !rows[0].Isp_valueNull() && rows[0].p_value != "")
                {
                    KeyArrayList adjGroups = null;
                    try
                    {
                        adjGroups = PHPHelper2.UnSerialize(Encoding.UTF8.GetBytes(rows[0].p_value), Encoding.UTF8) as KeyArrayList;
                    }
                    catch (Exception ex) { App.LogException(ex); }

                    if (adjGroups != null)
                    {
                        int n = 1; string groupName;
                        foreach (KeyArrayList group in adjGroups.GetValues())
                        {
                            groupName = "配件组" + (n++).ToString();
                            if (group["name"] != null && group["name"].ToString() != "")
                            {
                                groupName = group["name"].ToString();
                            }
                            _adjGroups.Add(groupName, group);
                        }

                        LayoutAdj("");
                    }
                }
            }

            // 加载标签信息

            // 清除所有选中状态
            txtTags.Text = "";
            // Every tag checkbox is cleared first, so checks left from earlier data do not
            // persist.
            foreach (CheckBoxX chk in _tagControls.GetValues())
            {
                chk.Checked = false;
            }
            _dsTagRel = SDM.DataProvider.GetTable("tag_rel", "rel_guid='" + _gr.goods_guid + "'", null);
            if (_editMode == EditMode.Edit)
            {
                // 选中对应的标签
                foreach (ShopDataSet.tag_relRow tr in _dsTagRel.tag_rel)
                {
                    // A tag is checked only if a control exists for its guid and the relation is
                    // not in the Decr state.
                    if (_tagControls.ContainsKey(tr.tag_guid) && tr.sync_state != (int)SyncStates.Decr)
                    {
                        CheckBoxX chk = (CheckBoxX)_tagControls[tr.tag_guid];
                        chk.Checked = true;
                    }
                }

            }
            else
            {
                // 选中对应的标签
                foreach (ShopDataSet.tag_relRow tr in _goodsDB.tag_rel)
                {
                    if (_tagControls.ContainsKey(tr.tag_guid) && tr.sync_state != (int)SyncStates.Decr)
                    {
                        CheckBoxX chk = (CheckBoxX)_tagControls[tr.tag_guid];
                        chk.Checked = true;
                    }
                }

            }

            // 加载关联商品            
            _relGoodsList.Clear();
            // Fetches links where this goods is goods_guid1, and also links where it is
            // goods_guid2 with manual set to 'both', which counts in either direction.
            _relGoods = SDM.DataProvider.GetTable("goods_rate", "(goods_guid1='" + _gr.goods_guid + "') or (goods_guid2='" + _gr.goods_guid + "' and manual='both')", null);

            if (_editMode == EditMode.Edit)
            {
                foreach (ShopDataSet.goods_rateRow gr in _relGoods.goods_rate)
                {
                    if (gr.sync_state != (int)SyncStates.Decr)
                    {
                        ShopDataSet dsGoods = null;
                        string goods_guid = "";
                        // For a reversed 'both' link, the other goods is goods_guid1. Every other
                        // link, including one where this goods is goods_guid1, takes goods_guid2.
                        if (!gr.IsmanualNull() && gr.manual == "both" && gr.goods_guid2 == _gr.goods_guid)
                        {
                            dsGoods = SDM.DataProvider.GetTable("goods", "goods_guid='" + gr.goods_guid1 + "'", SyncStates.Incr, SyncStates.Decr, SyncStates.New, SyncStates.Modified);
                            goods_guid = gr.goods_guid1;
                        }
                        else
                        {
                            dsGoods = SDM.DataProvider.GetTable("goods", "goods_guid='" + gr.goods_guid2 + "'", SyncStates.Incr, SyncStates.Decr, SyncStates.New, SyncStates.Modified);
                            goods_guid = gr.goods_guid2;
                        }

                        if (dsGoods != null && dsGoods.goods.Count > 0)
                        {
                            // Each entry is {other goods guid, its name or "", manual or ""}.
                            // Links whose target goods row is not found are dropped.
                            _relGoodsList.Add(new string[] { goods_guid, dsGoods.goods[0].IsnameNull() ? "" : dsGoods.goods[0].name, gr.IsmanualNull() ? "" : gr.manual });
                        }
                    }
                }
            }
            else
            {
                // Rows staged in _goodsDB always treat goods_guid2 as the other goods.
                foreach (ShopDataSet.goods_rateRow gr in _goodsDB.goods_rate)
                {
                    if (gr.sync_state != (int)SyncStates.Decr)
                    {
                        ShopDataSet dsGoods = null;
                        string goods_guid = "";

                        dsGoods = SDM.DataProvider.GetTable("goods", "goods_guid='" + gr.goods_guid2 + "'", SyncStates.Incr, SyncStates.Decr, SyncStates.New, SyncStates.Modified);
                        goods_guid = gr.goods_guid2;

                        if (dsGoods != null && dsGoods.goods.Count > 0)
                        {
                            _relGoodsList.Add(new string[] { goods_guid, dsGoods.goods[0].IsnameNull() ? "" : dsGoods.goods[0].name, gr.IsmanualNull() ? "" : gr.manual });
                        }
                        
                    }
                }

            }

            // Lays out the related goods after _relGoodsList has been rebuilt in either branch.
            LayoutRelGoods();
        }

        /// <summary>
        /// 校验输入框
        /// </summary>
        private bool ValidateData()
        {
            // Checks run in this order: name, code, unique code, category, type. The first failure
            // shows a message and returns false, and only the two text checks move focus.
            if (txtName.Text.Trim() == "")
            {
                MessageBoxEx.Show("请输入商品名称！");
                txtName.Focus();
                return false;
            }

            if (txtBn.Text.Trim() == "")
            {
                MessageBoxEx.Show("请输入商品编号！");
                txtBn.Focus();
                return false;
            }

            // Counts other goods with the same code. The record itself is excluded by goods_guid,
            // and quotes in the code are escaped.
            if (SDM.DataProvider.GetTableCount("goods", "goods_guid<>'" + _gr.goods_guid + "' and bn='" + txtBn.Text.Replace("'", "''") + "'", null) > 0)
            {
                MessageBoxEx.Show("商品编号重复，请重新输入！");
                txtBn.Focus();
                return false;
            }

            if (cmbCat.SelectedIndex == -1)
            {
                MessageBoxEx.Show("请选择商品分类！");
                return false;
            }

            if (cmbGoodsType.SelectedIndex == -1)
            {
                MessageBoxEx.Show("请选择商品类型！");
                return false;
            }

            // Runs only when both spec settings and spec values exist. j is the 1-based position
            // in _pdtdescSettings and advances for every setting, filled or blank, so blank codes
            // are numbered by their position.
            if (_pdtdescSettings.Count > 0 && _spec_desc.Count > 0)
            {
                int j = 1;
                foreach (SpecSetting ss in _pdtdescSettings.GetValues())
                {
                    if (ss.BnTextBox.Text.Trim() == "")
                    {
                        ss.BnTextBox.Text = GenerateProductBn(j);
                    }
                    j ++;
                }
            }
            return true;
        }


        /// <summary>
        /// Builds "goods code-index" and raises index until the result differs from every product
        /// code box on the form. For example, with code A100, index 2 and existing boxes A100-2 and
        /// A100-3, it tries A100-2, then A100-3, and returns A100-4.
        /// </summary>
        private string GenerateProductBn(int index)
        {
            string pbn = txtBn.Text + "-" + index.ToString();

            // Without spec settings and values, the first candidate is returned with no duplicate
            // check.
            if (_pdtdescSettings.Count > 0 && _spec_desc.Count > 0)
            {
                bool duplicated = false;
                do
                {
                    pbn = txtBn.Text + "-" + index.ToString();
                    duplicated = false;
                    foreach (SpecSetting ss in _pdtdescSettings.GetValues())
                    {
                        if (ss.BnTextBox.Text.Trim() == pbn)
                        {
                            duplicated = true;
                            break;
                        }
                    }
                    
                    // index rises after each attempt, but pbn keeps the value that was just
                    // checked. The value returned is therefore the last candidate that was not
                    // found.
                    index++;
                } while (duplicated);
            }

            return pbn;
        }

    }
}

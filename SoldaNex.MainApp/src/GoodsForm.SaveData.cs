/*
 * Writes the goods editor's state back into the goods row _gr and the form's related datasets,
 * then passes each dataset to SDM.DataProvider to be saved. Rows carry a sync_state: a null state
 * is treated as Added, a touched row that isn't Added becomes Modified, and a row the form no
 * longer lists is removed outright if still Added or else flagged Deleted. Structured values such
 * as parameters, specs, props, SEO data and adjuncts are serialized with PHPHelper2 into UTF-8
 * strings. A serialization failure is logged and saving continues. The goods dataset is saved
 * last, after the products are merged into it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using SoldaNex.Log;
using SoldaNex.DB;
using SoldaNex.MediaLib;
using SoldaNex.NetLib;
using SoldaNex.NativeLib;
using SoldaNex.UI;
using SoldaNex.TypeLib;
using SoldaNex.FileLib;
using System.Web;

namespace SoldaNex.MainApp
{
    public partial class GoodsForm : Office2007Form
    {
        /// <summary>
        /// Runs its sections in a fixed order: keywords, images, extended properties and
        /// parameters, product variants with member prices, spec index, memo entries, tags, related
        /// goods, and finally the goods row. Each section reads form-level collections such as
        /// _pdtdescList, _spec_desc, _memberPrices and _adjGroups, which are filled elsewhere in
        /// this class.
        /// </summary>
        private void SaveData()
        {
            // A null sync_state counts as a new record (1). A record edited in this form that
            // already has another sync state is flagged as changed (2).
            if (_gr.Issync_stateNull()) _gr.sync_state = (int)SyncStates.Added;
            if (_editMode == EditMode.Edit && _gr.sync_state != (int)SyncStates.Added)
                _gr.sync_state = (int)SyncStates.Modified;

            // The category GUID and ID are both taken from the item currently selected in the
            // category combo.
            _gr.cat_guid = FormHelper.GetSelectedItem(cmbCat).GUID;
            _gr.cat_id = FormHelper.GetSelectedItem(cmbCat).ID;
            _gr.name = txtName.Text;
            _gr.bn = txtBn.Text;
            _gr.unit = txtUnit.Text;
            // Numeric boxes go through the ParseDecimal/ParseInt helpers with 0 as their argument.
            // When variants exist, the price set here is later replaced by the lowest variant
            // price.
            _gr.weight = txtWeight.Text.ParseDecimal(0);
            _gr.price = txtPrice.Text.ParseDecimal(0);
            _gr.cost = txtCost.Text.ParseDecimal(0);
            _gr.store = txtStore.Text.ParseInt(0);
            _gr.mktprice = txtMarketPrice.Text.ParseDecimal(0);
            _gr.score = txtScore.Text.ParseInt(0);
            // Marketable is true exactly when rbtPubY is checked.
            _gr.marketable = rbtPubY.Checked;
            // The current time in seconds, minus the shop server's time-zone offset, which is
            // given in hours. With an offset of 8, 8 * 3600 = 28800 seconds are subtracted.
            _gr.last_modify = DateTime.Now.DateTimeToSeconds() - DataManager.ADM.GetShopServerTimeZone(_shopId) * 3600;

            //搜索关键词
            #region 初始化_dsKeywords
            string sKeywords = txtKeywords.Text;
            // Keywords are separated by '|', and each piece is trimmed before it is matched or
            // stored, so 'red | cotton' yields 'red' and 'cotton'.
            string[] arrKeywords = sKeywords.Split("|".ToCharArray());
            foreach (string keyword in arrKeywords)
            {
                // Quotes are doubled where the value is embedded in a DataTable.Select filter
                // string.
                string _keyword = keyword.Trim();
                ShopDataSet.goods_keywordsRow[] krs =
                    (ShopDataSet.goods_keywordsRow[])_dsKeywords.goods_keywords.Select("keyword='" + _keyword.Replace("'", "''") + "'");
                // Writing the keyword back onto a matched row edits that row. It is then no longer
                // Unchanged, so the sweep below keeps it.
                if (krs.Length > 0)
                    krs[0].keyword = _keyword;
                else
                {
                    // An unmatched keyword gets a new Added row tied to the goods GUID. It is also
                    // tied to goods_id, but only when the goods already has one.
                    ShopDataSet.goods_keywordsRow r = _dsKeywords.goods_keywords.Newgoods_keywordsRow();
                    r.goods_guid = _gr.goods_guid;
                    if (!_gr.Isgoods_idNull())
                        r.goods_id = _gr.goods_id;
                    r.keyword = _keyword;
                    r.sync_state = (int)SyncStates.Added;
                    _dsKeywords.goods_keywords.Addgoods_keywordsRow(r);
                }
            }
            // Sweep: any keyword row still Unchanged was not in the text box this time. A row
            // still Added was never synced and is deleted from the dataset; any other row is
            // flagged Deleted so the removal can be synced.
            foreach (ShopDataSet.goods_keywordsRow r in _dsKeywords.goods_keywords)
            {
                if (r.RowState == DataRowState.Unchanged)
                {
                    if (r.sync_state == (int)SyncStates.Added)
                        r.Delete();
                    else
                        r.sync_state = (int)SyncStates.Deleted;
                }
            }
            #endregion 初始化_dsKeywords
            // Keywords are saved here, separately from the goods row, which is saved at the end.
            SDM.DataProvider.UpdateGoodKeyword(this._dsKeywords);


            // Brand fields change only when a brand is selected. With no selection the row keeps
            // its previous brand.
            IdNameListItem item = FormHelper.GetSelectedItem(cmbBrands);
            if (item != null)
            {
                _gr.brand_id = item.ID;
                _gr.brand = item.Name;
                _gr.brand_guid = item.GUID;
            }

            //简介
            _gr.intro = _goodsBiz.Intro2Normal(editorControl1.HTML, DataManager.ADM.GetShopDataDir(_shopId), _gr.goods_guid, _shopDomain);

            //简要描述
            _gr.brief = this.txtBrief.Text;
            //是否加入相册
            SDM.DataProvider.UpdateGimages(_dsGimages);
            //扩展属性
            #region TYPE扩展属性，修改属性列表，  属性项类型暂时只支持下拉列表、文本框
            if (_propDefine != null)
            {
                // Each extended property id maps to a column named 'p_' plus the id, so id 3 maps
                // to p_3. Properties whose column is absent from the goods table are skipped.
                foreach (object propId in _propDefine.GetKeys())
                {
                    object obj = _propControls[propId];
                    // A combo box stores its selected index, not its text, and only when something
                    // is selected (index above -1). A text box stores its text as entered.
                    if (obj is ComboBoxEx)
                    {
                        ComboBoxEx cbx = obj as ComboBoxEx;
                        if (cbx.SelectedIndex > -1 && _gr.Table.Columns.Contains("p_" + propId.ToString()))
                            _gr["p_" + propId.ToString()] = cbx.SelectedIndex;
                    }
                    else if (obj is TextBoxX)
                    {
                        TextBoxX txt = (TextBoxX)obj;
                        if (_gr.Table.Columns.Contains("p_" + propId.ToString()))
                            _gr["p_" + propId.ToString()] = txt.Text;
                    }
                }
            }
            #endregion

            //更新商品参数
            #region 更新商品参数
            if (_paramsDefine != null)
            {
                // _paramsDefine is two levels deep: a group name maps to a KeyArrayList of item
                // names and their values. The editor for an item is found under group + '_' +
                // item, for example 'Size_Width'. Items without an editor keep their loaded value.
                foreach (string bigGrpName in _paramsDefine.GetKeys())
                {
                    KeyArrayList smkal = (KeyArrayList)_paramsDefine[bigGrpName];
                    foreach (object smGrpName in smkal.GetKeys())
                    {
                        string tbxKeys = bigGrpName + "_" + smGrpName;
                        if (_paramsControls.ContainsKey(tbxKeys))
                        {
                            TextBoxX tbx = (TextBoxX)_paramsControls[tbxKeys];
                            smkal[smGrpName] = tbx.Text;
                        }
                    }
                }
                // The whole tree, including untouched items, is serialized into the params column.
                // If serialization throws, the error is logged and the column keeps its earlier
                // value.
                try
                {
                    _gr["params"] = Encoding.UTF8.GetString(PHPHelper2.Serialize(_paramsDefine, Encoding.UTF8));
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
            }
            #endregion 更新商品参数

            //更新商品规格
            ArrayList products_guids = new ArrayList();
            #region  更新商品规格
            //保存商品规格
            if (_pdtdescList.Count > 0)
            {
                // Called before _pdtdescSettings and the spec maps are read below.
                SavePdtdescSetting();
                //修正_spec_desc
                try
                {
                    // Keys are copied first because entries are removed from _spec_desc in the
                    // next loop. Removing them while enumerating its own keys would change the
                    // collection being walked.
                    ArrayList dlt_keys = new ArrayList();
                    foreach (int spec_id in _spec_desc.GetKeys())
                    {
                        dlt_keys.Add(spec_id);
                    }
                    // A spec is dropped when its entry isn't a KeyArrayList, in which case the
                    // cast throws, is swallowed and leaves null. It is also dropped when it holds
                    // no values.
                    foreach (int spec_id in dlt_keys)
                    {
                        KeyArrayList vals = null;
                        try
                        {
                            vals = (KeyArrayList)_spec_desc[spec_id];
                        }
                        catch { }
                        if (vals == null || vals.Count == 0)
                            _spec_desc.Remove(spec_id);
                    }
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
                //_spec_desc 主键由 string 改为 long
                try
                {
                    // Unless SysConfig.SpecStringPrivateKey is set, _spec_desc is rebuilt with
                    // each spec's inner keys converted to long, so the key "1024" becomes 1024L.
                    // Spec ids and values are carried over unchanged.
                    if (!SysConfig.SpecStringPrivateKey)
                    {
                        KeyArrayList _tmp = new KeyArrayList();
                        foreach (object key in _spec_desc.GetKeys())
                        {
                            KeyArrayList kal = (KeyArrayList)_spec_desc[key];
                            KeyArrayList _tmp_k = new KeyArrayList();
                            foreach (object key_k in kal.GetKeys())
                            {
                                KeyArrayList kal_k = (KeyArrayList)kal[key_k];
                                // A key that isn't a whole number makes long.Parse throw. The
                                // catch below then logs it, _spec_desc stays as it was, and
                                // neither pdt_desc nor spec_desc is written, because both
                                // assignments follow in the same try.
                                _tmp_k.Add(long.Parse(key_k.ToString()), kal_k);
                            }
                            _tmp.Add(key, _tmp_k);
                        }
                        _spec_desc = _tmp;
                    }

                    _gr.pdt_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(_pdtdescList, Encoding.UTF8));
                    // pdt_desc is serialized from the variant list and spec_desc from the cleaned
                    // spec map.
                    _gr.spec_desc = Encoding.UTF8.GetString(PHPHelper2.Serialize(_spec_desc, Encoding.UTF8));
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }


                // The spec column maps each remaining spec id to its name from the data provider.
                // It is rewritten only when at least one spec remains.
                if (_spec_desc.Count > 0)
                {
                    KeyArrayList spec = new KeyArrayList();
                    foreach (int specId in _spec_desc.GetKeys())
                    {
                        spec.Add(specId, SDM.DataProvider.GetSpecNameBySpecId(specId));
                    }
                    try
                    {
                        _gr.spec = Encoding.UTF8.GetString(PHPHelper2.Serialize(spec, Encoding.UTF8));
                    }
                    catch (Exception ex)
                    {
                        App.LogException(ex);
                    }
                }
                // Tracks the lowest variant price, starting from decimal.MaxValue so any real
                // price is smaller. With variants at 12.50 and 9.90, the goods price ends as 9.90.
                decimal minPrice = decimal.MaxValue;
                //开始保存所有的具体规格商品
                foreach (object key in _pdtdescList.GetKeys())
                {
                    string pdtkey = key.ToString();
                    // Variants without a SpecSetting entry are skipped entirely: they get no
                    // product row and no member prices, and their key is not added to
                    // products_guids. An existing product for such a key is therefore removed by
                    // the product sweep further down.
                    SpecSetting spSet = (SpecSetting)_pdtdescSettings[pdtkey];
                    if (spSet != null)
                    {
                        ShopDataSet.productsRow[] products = null;
                        string _productkey = "";
                        // A key of the form 'guid:<guid>' names a product by GUID, with the
                        // 5-character prefix stripped. Any other key is used as a numeric
                        // product_id in the filter.
                        if (pdtkey.StartsWith("guid:"))
                        {
                            _productkey = pdtkey.Substring(5, pdtkey.Length - 5);
                            products = (ShopDataSet.productsRow[])_productsDB.products.Select("product_guid='" + _productkey + "'");
                        }
                        else
                        {
                            products = (ShopDataSet.productsRow[])_productsDB.products.Select("product_id=" + pdtkey);
                        }
                        ShopDataSet.productsRow p = null;

                        // An existing product gets the usual sync-state update and a fresh copy of
                        // goods-level fields. A missing one is created through AddGoodsProducts
                        // and keeps the GUID from its key, or gets a new GUID when the key is an
                        // id.
                        if (products.Length > 0)
                        {
                            p = products[0];
                            if (p.Issync_stateNull())
                                p.sync_state = (int)SyncStates.Added;
                            // A row that is still Added stays Added, so a product never synced
                            // isn't reported as modified.
                            if (p.sync_state != (int)SyncStates.Added)
                                p.sync_state = (int)SyncStates.Modified;
                            _goodsBiz.GoodsRow2ProductsRow(_gr, p);
                        }
                        else
                        {
                            p = _goodsBiz.AddGoodsProducts(_productsDB, _gr);
                            p.product_guid = _productkey == "" ? Guid.NewGuid().ToString() : _productkey;
                        }
                        // Per-variant values are assigned after the goods-level copy so that they
                        // override it.
                        p.bn = spSet.Bn;
                        p.store = spSet.Store;
                        p.price = spSet.Price;
                        p.cost = spSet.Cost;
                        p.weight = spSet.Weight;
                        p.mktprice = spSet.Mktprice;
                        p.marketable = spSet.Marketable;
                        string _pdt_desc = ((object)_pdtdescList[key]).ToString();
                        p.pdt_desc = _pdt_desc;
                        KeyArrayList spec = new KeyArrayList();
                        KeyArrayList spec_value = new KeyArrayList();
                        int j = 1;
                        foreach (string val in _pdt_desc.Split("、 ".ToCharArray()))
                        {
                            spec_value.Add(j, val);
                            j++;
                        }
                        spec["spec"] = spec_value;
                        // products_guids lists every product kept in this save. The product and
                        // member-price sweeps after this branch remove anything not in it.
                        products_guids.Add(p.product_guid);
                        // Member prices are keyed by level GUID, and each is matched against
                        // existing rows by product GUID and level GUID.
                        foreach (string lvGuid in spSet.MemberPrice.GetKeys())
                        {
                            int lv_id = SDM.DataProvider.GetMemberLevelIdByGuid(lvGuid);
                            decimal lvPrice = (decimal)spSet.MemberPrice[lvGuid];
                            ShopDataSet.goods_lv_priceRow[] rs =
                                (ShopDataSet.goods_lv_priceRow[])
                                _dsGoodsLVPrice.goods_lv_price.Select("product_guid='" + p.product_guid + "' and level_guid='" + lvGuid + "'");
                            if (rs.Length > 0)
                            {
                                foreach (ShopDataSet.goods_lv_priceRow _r in rs)
                                {
                                    // A matching row is touched only when its price differs, so
                                    // unchanged prices keep their sync state.
                                    if (_r.price != lvPrice)
                                    {
                                        _r.price = lvPrice;
                                        if (_r.Issync_stateNull())
                                            _r.sync_state = (int)SyncStates.Added;
                                        if (_r.sync_state != (int)SyncStates.Added)
                                            _r.sync_state = (int)SyncStates.Modified;
                                    }
                                }
                            }
                            else
                            {
                                // A new member-price row carries both GUIDs and, where they
                                // already exist, the numeric goods and product ids. Its level id
                                // is looked up from the level GUID.
                                ShopDataSet.goods_lv_priceRow _r = _dsGoodsLVPrice.goods_lv_price.Newgoods_lv_priceRow();
                                _r.goods_guid = _gr.goods_guid;
                                _r.product_guid = p.product_guid;
                                _r.level_guid = lvGuid;
                                _r.price = lvPrice;
                                _r.level_id = lv_id;
                                _r.sync_state = (int)SyncStates.Added;
                                if (!_gr.Isgoods_idNull()) _r.goods_id = _gr.goods_id;
                                if (!p.Isproduct_idNull()) _r.product_id = p.product_id;
                                _dsGoodsLVPrice.goods_lv_price.Addgoods_lv_priceRow(_r);
                            }
                        }
                        if (p.price < minPrice) minPrice = p.price;
                    }
                }
                // The goods price is replaced only when at least one variant had a SpecSetting;
                // otherwise the price parsed from the form stands.
                if (minPrice < decimal.MaxValue)
                    _gr.price = minPrice;
            }
            else
            {
                // Without variants, the spec fields are cleared and the goods is backed by a
                // single product: the first existing product row, or a new one.
                _gr.spec = "";
                _gr.pdt_desc = "";
                _gr.spec_desc = "";
                //更新商品对应的唯一具体商品
                ShopDataSet.productsRow p = null;
                if (_productsDB.products.Count > 0)
                {
                    p = _productsDB.products[0];
                    if (p.Issync_stateNull())
                        p.sync_state = (int)SyncStates.Added;
                    if (p.sync_state != (int)SyncStates.Added)
                        p.sync_state = (int)SyncStates.Modified;
                    _goodsBiz.GoodsRow2ProductsRow(_gr, p);
                }
                else
                {
                    p = _goodsBiz.AddGoodsProducts(_productsDB, _gr);
                }
                // The single product takes the goods store, or 0 when that is null, and has no
                // variant description or props.
                p.disabled = false;
                p.store = _gr.IsstoreNull() ? 0 : _gr.store;
                p.pdt_desc = "";
                p.props = "";
                // Only this product's GUID is listed, so the sweep below deletes or flags every
                // other product row left in _productsDB.
                products_guids.Add(p.product_guid);

                // Uses the same member-price matching as the variant branch, but the prices come
                // from _memberPrices and all apply to the single product.
                foreach (string lvGuid in _memberPrices.GetKeys())
                {
                    int lv_id = SDM.DataProvider.GetMemberLevelIdByGuid(lvGuid);
                    decimal lvPrice = (decimal)_memberPrices[lvGuid];
                    ShopDataSet.goods_lv_priceRow[] rs =
                        (ShopDataSet.goods_lv_priceRow[])
                        _dsGoodsLVPrice.goods_lv_price.Select("product_guid='" + p.product_guid + "' and level_guid='" + lvGuid + "'");
                    if (rs.Length > 0)
                    {
                        foreach (ShopDataSet.goods_lv_priceRow _r in rs)
                        {
                            if (_r.price != lvPrice)
                            {
                                _r.price = lvPrice;
                                if (_r.Issync_stateNull())
                                    _r.sync_state = (int)SyncStates.Added;
                                if (_r.sync_state != (int)SyncStates.Added)
                                    _r.sync_state = (int)SyncStates.Modified;
                            }
                        }
                    }
                    else
                    {
                        ShopDataSet.goods_lv_priceRow _r = _dsGoodsLVPrice.goods_lv_price.Newgoods_lv_priceRow();
                        _r.goods_guid = _gr.goods_guid;
                        _r.product_guid = p.product_guid;
                        _r.level_guid = lvGuid;
                        _r.price = lvPrice;
                        _r.level_id = lv_id;
                        _r.sync_state = (int)SyncStates.Added;
                        if (!_gr.Isgoods_idNull()) _r.goods_id = _gr.goods_id;
                        if (!p.Isproduct_idNull()) _r.product_id = p.product_id;
                        _dsGoodsLVPrice.goods_lv_price.Addgoods_lv_priceRow(_r);
                    }
                }
            }
            // Product sweep: rows not in products_guids are deleted from the dataset when still
            // Added (a null state counts as Added). Any other such row is flagged Deleted for
            // sync.
            foreach (ShopDataSet.productsRow p in _productsDB.products)
            {
                if (!products_guids.Contains(p.product_guid))
                {
                    if (p.Issync_stateNull()) p.sync_state = (int)SyncStates.Added;
                    if (p.sync_state == (int)SyncStates.Added)
                        p.Delete();
                    else
                        p.sync_state = (int)SyncStates.Deleted;
                }
            }
            // Member-price rows are swept by the same rule, using their product GUID, so the
            // prices of removed products are removed too.
            foreach (ShopDataSet.goods_lv_priceRow _r in _dsGoodsLVPrice.goods_lv_price)
            {
                if (!products_guids.Contains(_r.product_guid))
                {
                    if (_r.Issync_stateNull()) _r.sync_state = (int)SyncStates.Added;
                    if (_r.sync_state == (int)SyncStates.Added)
                        _r.Delete();
                    else
                        _r.sync_state = (int)SyncStates.Deleted;
                }
            }
            // Member prices are saved here. The products themselves are saved later, together with
            // the goods dataset.
            SDM.DataProvider.UpdateGoodsLVPrice(_dsGoodsLVPrice);
            #endregion
            //保存对应的规格值
            #region 保存对应的规格值
            int vi = 0;
            //现修改为一个规格只对应一个规格值
            KeyArrayList pdtSpecValue = new KeyArrayList();
            // vi is the position of the current spec within each product's description. It
            // advances once per spec that has values, so the order of _spec_desc must match the
            // order of values in pdt_desc. With specs colour then size and a description 'Red、L',
            // colour values are compared with 'Red' (vi 0) and size values with 'L' (vi 1).
            foreach (int spec_id in _spec_desc.GetKeys())
            {
                KeyArrayList kal = null;
                try
                {
                    kal = (KeyArrayList)_spec_desc[spec_id];
                }
                catch
                {
                }
                if (kal != null)
                {
                    foreach (object gccKey in kal.GetKeys())
                    {
                        KeyArrayList specVal = (KeyArrayList)kal[gccKey];
                        // Only values whose spec_value_id parses to a number above 0 are indexed.
                        int specValId = specVal["spec_value_id"].ParseInt(0);
                        if (specValId > 0)
                        {
                            ArrayList products = new ArrayList();
                            // Collects the GUIDs of products whose description, split on '、' only,
                            // has this value at position vi. Each product is looked up by its
                            // 'guid:' key or by its id, as in the variant loop.
                            foreach (object objKey in _pdtdescList.GetKeys())
                            {
                                string pdtDesc = ((object)_pdtdescList[objKey]).ToString();
                                string[] aryPdtDesc = pdtDesc.Split("、".ToCharArray());
                                if (specVal["spec_value"].ToString().Trim() == aryPdtDesc[vi].Trim())
                                {
                                    ShopDataSet.productsRow[] rs = null;
                                    string pdt_key = objKey.ToString();
                                    if (pdt_key.StartsWith("guid:"))
                                    {
                                        string rel_pdt_key = pdt_key.Substring(5, pdt_key.Length - 5);
                                        rs = (ShopDataSet.productsRow[])_productsDB.products.Select("product_guid='" + rel_pdt_key + "'");
                                    }
                                    else
                                        rs = (ShopDataSet.productsRow[])_productsDB.products.Select("product_id=" + pdt_key);
                                    if (rs.Length > 0) products.Add(rs[0].product_guid);
                                }
                            }
                            foreach (string pdtKey in products)
                            {
                                ShopDataSet.productsRow[] pdtrs = (ShopDataSet.productsRow[])_productsDB.products.Select("product_guid='" + pdtKey + "'");
                                KeyArrayList _pdtSpecValue = null, _pdtSpecValue2 = null;
                                // pdtSpecValue holds two maps per product. Under the product GUID
                                // it maps spec id to spec value id; under the GUID plus '_private'
                                // it maps spec id to the value's key in _spec_desc. Both maps gain
                                // one entry for each spec matched.
                                if (pdtSpecValue.ContainsKey(pdtKey))
                                {
                                    _pdtSpecValue = (KeyArrayList)pdtSpecValue[pdtKey];
                                    _pdtSpecValue2 = (KeyArrayList)pdtSpecValue[pdtKey + "_private"];
                                }
                                else
                                {
                                    _pdtSpecValue = new KeyArrayList();
                                    _pdtSpecValue2 = new KeyArrayList();
                                }
                                // The key used here is the spec id looked up from the value id,
                                // not the loop's spec_id.
                                int key = SDM.DataProvider.GetSpecIdBySpecValueId(specValId);
                                _pdtSpecValue.Add(key, specValId.ToString());
                                pdtSpecValue[pdtKey] = _pdtSpecValue;
                                _pdtSpecValue2.Add(key, gccKey.ToString());
                                pdtSpecValue[pdtKey + "_private"] = _pdtSpecValue2;

                                // Props are written once the product has one value for every spec;
                                // with two specs, this happens when the second value is added.
                                // Props hold value names keyed by spec id, the private keys and
                                // the value ids.
                                if (_pdtSpecValue.Count == _spec_desc.Count)
                                {
                                    KeyArrayList props = new KeyArrayList();
                                    KeyArrayList propsVal = new KeyArrayList();
                                    foreach (object k in _pdtSpecValue.GetKeys())
                                    {
                                        int specValueId = _pdtSpecValue[k].ParseInt(0);
                                        propsVal.Add(SDM.DataProvider.GetSpecIdBySpecValueId(specValueId), SDM.DataProvider.GetSpecValueNameById(specValueId));
                                    }
                                    props.Add("spec", propsVal);
                                    props.Add("spec_private_value_id", _pdtSpecValue2);
                                    props.Add("spec_value_id", _pdtSpecValue);
                                    try
                                    {
                                        pdtrs[0].props = Encoding.UTF8.GetString(PHPHelper2.Serialize(props, Encoding.UTF8));
                                    }
                                    catch (Exception ex)
                                    {
                                        App.LogException(ex);
                                    }
                                }
                                // An existing index row for this product and value is reassigned
                                // its own value id, which marks it edited so the Unchanged sweep
                                // below keeps it. Otherwise a new Added row is built, with numeric
                                // ids where known and spec GUIDs looked up from the data provider.
                                ShopDataSet.goods_spec_indexRow[] spec_indexs =
                                    (ShopDataSet.goods_spec_indexRow[])_dsSpecIndex.goods_spec_index.Select("product_guid='" + pdtKey + "' and spec_value_id=" + specValId);
                                if (spec_indexs.Length > 0)
                                {
                                    spec_indexs[0].spec_value_id = specValId;
                                }
                                else
                                {
                                    ShopDataSet.goods_spec_indexRow _goods_spec_indexRow = _dsSpecIndex.goods_spec_index.Newgoods_spec_indexRow();
                                    _goods_spec_indexRow.sync_state = (int)SyncStates.Added;
                                    if (!_gr.Istype_idNull()) _goods_spec_indexRow.type_id = _gr.type_id;
                                    _goods_spec_indexRow.spec_id = spec_id;
                                    _goods_spec_indexRow.spec_value_id = specValId;
                                    if (!_gr.Isgoods_idNull()) _goods_spec_indexRow.goods_id = _gr.goods_id;
                                    if (!pdtrs[0].Isproduct_idNull()) _goods_spec_indexRow.product_id = pdtrs[0].product_id;
                                    _goods_spec_indexRow.type_guid = _gr.type_guid;
                                    _goods_spec_indexRow.spec_guid = SDM.DataProvider.GetSpecGuidById(spec_id);
                                    _goods_spec_indexRow.spec_value_guid = SDM.DataProvider.GetSpecValueGuidById(specValId);
                                    _goods_spec_indexRow.goods_guid = _gr.goods_guid;
                                    _goods_spec_indexRow.product_guid = pdtrs[0].product_guid;

                                    _dsSpecIndex.goods_spec_index.Addgoods_spec_indexRow(_goods_spec_indexRow);
                                }
                            }
                        }
                    }
                    vi++;
                }
            }
            // Spec index rows left Unchanged matched no current product value, and are removed by
            // the same Added-or-Deleted rule.
            foreach (ShopDataSet.goods_spec_indexRow _r in _dsSpecIndex.goods_spec_index)
            {
                if (_r.RowState == DataRowState.Unchanged)
                {
                    if (_r.sync_state == (int)SyncStates.Added)
                        _r.Delete();
                    else
                        _r.sync_state = (int)SyncStates.Deleted;
                }
            }
            SDM.DataProvider.UpdateGoodsSpecIndex(this._dsSpecIndex);
            #endregion

            //商品备忘录
            if (_dsGoodsMemo != null)
            {

                #region 更新SEO信息
                // The memo table keeps one row per p_key. The 'seo_info' row holds the page title,
                // meta keywords and meta description as a serialized map.
                ShopDataSet.goods_memoRow[] rs = (ShopDataSet.goods_memoRow[])_dsGoodsMemo.goods_memo.Select("p_key='seo_info'");
                ShopDataSet.goods_memoRow r = null;
                if (rs.Length > 0)
                {
                    r = rs[0];
                    if (r.Issync_stateNull())
                        r.sync_state = (int)SyncStates.Added;
                    if (r.sync_state != (int)SyncStates.Added)
                        r.sync_state = (int)SyncStates.Modified;
                }
                else
                {
                    r = this._dsGoodsMemo.goods_memo.Newgoods_memoRow();
                    r.goods_guid = _gr.goods_guid;
                    r.p_key = "seo_info";
                    r.sync_state = (int)SyncStates.Added;
                    if (!_gr.Isgoods_idNull()) r.goods_id = _gr.goods_id;
                    _dsGoodsMemo.goods_memo.Addgoods_memoRow(r);
                }
                KeyArrayList pageMeta = new KeyArrayList();
                pageMeta["seo_title"] = txtPageTitle.Text;
                pageMeta["meta_keywords"] = txtMetaKeys.Text;
                pageMeta["meta_description"] = txtMetaDesc.Text;
                try
                {
                    r.p_value = Encoding.UTF8.GetString(PHPHelper2.Serialize(pageMeta, Encoding.UTF8));
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
                #endregion

                #region 更新商城附件
                ArrayList aryAdjs = new ArrayList();
                // SaveAdjGroup is called for _preSelGroup before _adjGroups is read, and then each
                // group's value is collected into a list.
                if (_adjGroups.Count > 0)
                {
                    SaveAdjGroup(_preSelGroup);
                    foreach (string c in _adjGroups.GetKeys())
                    {
                        aryAdjs.Add(_adjGroups[c]);
                    }
                }

                // The 'adjunct' row is written even when there are no groups, in which case it
                // holds a serialized empty list.
                rs = (ShopDataSet.goods_memoRow[])_dsGoodsMemo.goods_memo.Select("p_key='adjunct'");
                r = null;
                if (rs.Length > 0)
                {
                    r = rs[0];
                    if (r.Issync_stateNull())
                        r.sync_state = (int)SyncStates.Added;
                    if (r.sync_state != (int)SyncStates.Added)
                        r.sync_state = (int)SyncStates.Modified;
                }
                else
                {
                    r = _dsGoodsMemo.goods_memo.Newgoods_memoRow();
                    r.goods_guid = _gr.goods_guid;
                    r.p_key = "adjunct";
                    r.sync_state = (int)SyncStates.Added;
                    if (!_gr.Isgoods_idNull()) r.goods_id = _gr.goods_id;
                    _dsGoodsMemo.goods_memo.Addgoods_memoRow(r);
                }
                try
                {
                    r.p_value = Encoding.UTF8.GetString(PHPHelper2.Serialize(aryAdjs, Encoding.UTF8));
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
                #endregion

                // Both memo rows are saved together. When _dsGoodsMemo is null, the SEO and
                // adjunct fields are not saved at all.
                SDM.DataProvider.UpdateGoodsMemo(this._dsGoodsMemo);
            }
            #region 商品标签
            if (_dsTagRel != null && _dsTags != null)
            {
                //保存标签
                string tagstr = txtTags.Text.Trim().Replace("　", " ");
                // Full-width spaces were turned into ordinary ones above, so tags may be separated
                // by either kind. Empty pieces from repeated spaces are skipped.
                string[] tags = tagstr.Split(' ');
                ArrayList guids = new ArrayList();
                foreach (string t in tags)
                {
                    string _t = t.Trim();
                    if (_t == "") continue;
                    // An existing tag supplies its id and GUID where these are not null. A new tag
                    // gets a fresh GUID, type 'goods' and a count of 0, and keeps tag_id 0.
                    ShopDataSet.tagsRow[] ts = (ShopDataSet.tagsRow[])_dsTags.tags.Select("tag_name='" + _t.Replace("'", "''") + "'");
                    int tag_id = 0;
                    string tag_guid = "";
                    if (ts != null && ts.Length > 0)
                    {
                        if (!ts[0].Istag_idNull()) tag_id = ts[0].tag_id;
                        if (!ts[0].IsNull("tag_guid")) tag_guid = ts[0].tag_guid;
                    }
                    else
                    {
                        ShopDataSet.tagsRow row = _dsTags.tags.NewtagsRow();
                        row.tag_guid = tag_guid = Guid.NewGuid().ToString();
                        row.sync_state = (int)SyncStates.Added;
                        row.tag_type = "goods";
                        row.tag_name = _t;
                        row.rel_count = 0;
                        _dsTags.tags.AddtagsRow(row);
                    }
                    // Relations are matched by goods GUID and tag GUID. An existing one gets the
                    // usual sync-state update; a new one is added with goods_id, or with 0 when
                    // the goods has none.
                    ShopDataSet.tag_relRow[] trow = (ShopDataSet.tag_relRow[])_dsTagRel.tag_rel.Select("rel_guid='" + _gr.goods_guid + "' and tag_guid='" + tag_guid + "'");
                    if (trow != null && trow.Length > 0)
                    {
                        if (trow[0].Issync_stateNull())
                            trow[0].sync_state = (int)SyncStates.Added;
                        if (trow[0].sync_state != (int)SyncStates.Added)
                            trow[0].sync_state = (int)SyncStates.Modified;
                    }
                    else
                    {
                        _dsTagRel.tag_rel.Addtag_relRow(_gr.goods_guid, _gr.Isgoods_idNull() ? 0 : _gr.goods_id, 1, tag_guid, tag_id);
                    }
                    // guids records every tag named in the box, for the relation sweep below.
                    guids.Add(tag_guid);
                }
                // Tags are saved before the relations that refer to their GUIDs.
                SDM.DataProvider.UpdateTags(_dsTags);
                // Relations whose tag is no longer named are deleted when still Added, and
                // otherwise flagged Deleted.
                for (int i = 0; i < _dsTagRel.tag_rel.Count; i++)
                {
                    ShopDataSet.tag_relRow r = _dsTagRel.tag_rel[i];
                    if (!guids.Contains(r.tag_guid))
                    {
                        if (r.Issync_stateNull())
                            r.sync_state = (int)SyncStates.Added;
                        if (r.sync_state == (int)SyncStates.Added)
                            r.Delete();
                        else
                            r.sync_state = (int)SyncStates.Deleted;
                    }
                }
                SDM.DataProvider.UpdateTagRel(this._dsTagRel);
            }
            #endregion
            #region 商品关联
            // First pass: a relation stays only if the other goods is still found by
            // GetGoodsRateByGuid. The other goods is whichever of goods_guid1 and goods_guid2
            // isn't this goods. Otherwise the relation is deleted or flagged Deleted.
            if (_relGoods != null)
            {
                foreach (ShopDataSet.goods_rateRow r in _relGoods.goods_rate)
                {
                    string goods_guid = r.goods_guid2 != _gr.goods_guid ? r.goods_guid2 : r.goods_guid1;
                    string[] row = GetGoodsRateByGuid(goods_guid);
                    if (row == null)
                    {
                        if (r.Issync_stateNull())
                            r.sync_state = (int)SyncStates.Added;
                        if (r.sync_state == (int)SyncStates.Added)
                            r.Delete();
                        else
                            r.sync_state = (int)SyncStates.Deleted;
                    }
                }
                // Second pass, over the list in the form: row[0] is the other goods GUID and
                // row[2] the manual value. A relation is first looked for with that goods as
                // goods_guid2. For 'both', it is also looked for with that goods as goods_guid1,
                // that is, stored from the other goods' side.
                foreach (string[] row in _relGoodsList)
                {
                    string guid2 = row[0];
                    string manual = row[2];
                    ShopDataSet.goods_rateRow[] rs = (ShopDataSet.goods_rateRow[])_relGoods.goods_rate.Select("goods_guid2='" + guid2 + "'");
                    if (rs.Length == 0 && manual == "both")
                    {
                        rs = (ShopDataSet.goods_rateRow[])_relGoods.goods_rate.Select("goods_guid1='" + guid2 + "'");
                    }
                    if (rs.Length > 0)
                    {
                        if (rs[0].Issync_stateNull())
                            rs[0].sync_state = (int)SyncStates.Added;
                        if (rs[0].sync_state != (int)SyncStates.Added)
                            rs[0].sync_state = (int)SyncStates.Modified;
                        rs[0].manual = manual;
                    }
                    else
                    {
                        // A new relation has this goods as goods_guid1, numeric ids looked up by
                        // GUID, rate 100 and state Added.
                        ShopDataSet.goods_rateRow _newRow = _relGoods.goods_rate.Newgoods_rateRow();
                        _newRow.goods_guid1 = _gr.goods_guid;
                        _newRow.goods_1 = SDM.DataProvider.GetGoodsIdByGuid(_gr.goods_guid);
                        _newRow.goods_guid2 = guid2;
                        _newRow.goods_2 = SDM.DataProvider.GetGoodsIdByGuid(guid2);
                        _newRow.rate = 100;
                        _newRow.manual = manual;
                        _newRow.sync_state = (int)SyncStates.Added;
                        _relGoods.goods_rate.Addgoods_rateRow(_newRow);
                    }
                }
                SDM.DataProvider.UpdateGoodsRate(_relGoods);
            }

            #endregion

            // BeforeGoodsUpdate runs on the goods dataset first. The products edited above are
            // then merged into it, so UpdateGoods saves goods and products in one call; the merge
            // must come after all product changes.
            _goodsBiz.BeforeGoodsUpdate(_goodsDB);
            _goodsDB.Merge(_productsDB);
            SDM.DataProvider.UpdateGoods(this._goodsDB);
        }
    }
}

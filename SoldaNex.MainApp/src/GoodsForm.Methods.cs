/*
 * Rebuilds the dynamic rows of the goods form's adjunct panel and related-goods panel, and works
 * out per-member-level prices. Adjunct groups sit in _adjGroups as nested KeyArrayLists (group →
 * "items" → "product_id"). LayoutAdjGoods draws one row per product id. Each row's delete label
 * removes that id from the group named by _preSelGroup and then redraws. SaveAdjGroup writes the
 * quantity and price boxes back into a group. Member prices start from a retail price times each
 * level's dis_count, and a goods_lv_price row can override them. LayoutRelGoods draws related
 * goods from _relGoodsList, whose entries are [guid, name, rate].
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using SoldaNex.UI;
using SoldaNex.DB;
using SoldaNex.TypeLib;
using SoldaNex.Plugin;

namespace SoldaNex.MainApp
{
    public partial class GoodsForm : DevComponents.DotNetBar.Office2007Form
    {
        #region 方法
        /// <summary>
        /// Removes the controls made by the previous call, then builds two labels for each product
        /// id in the selected group: an info label and a blue delete label. If the group is
        /// unknown, or has no "items" or no "product_id" list, the panel is left without rows.
        /// </summary>
        private void LayoutAdjGoods(string selGroup)
        {
            int lefLable = 227;
            int lefDelBtn = 416;
            int topLable = 172;
            int space = 23;

            // Controls are taken off the panel before the two collections are cleared, because
            // afterwards nothing would still reference them for removal.
            foreach (DevComponents.DotNetBar.LabelX lbl in _adjGoodsLabels.GetValues())
            {
                this.pnlAdjunct.Controls.Remove(lbl);
            }
            foreach (DevComponents.DotNetBar.LabelX lbl in _adjGoodsButtons.GetValues())
            {
                this.pnlAdjunct.Controls.Remove(lbl);
            }
            _adjGoodsLabels.Clear();
            _adjGoodsButtons.Clear();

            if (_adjGroups.ContainsKey(selGroup))
            {
                KeyArrayList group = (KeyArrayList)_adjGroups[selGroup];
                if (group.ContainsKey("items"))
                {
                    KeyArrayList items = (KeyArrayList)group["items"];
                    KeyArrayList product_ids = (KeyArrayList)items["product_id"];
                    if (product_ids != null)
                    {
                        foreach (object pd_id in product_ids.GetValues())
                        {
                            string str_pd_id = pd_id.ToString();
                            ShopDataSet ds = null;
                            string pdGuid = "";
                            // An id such as "guid:abc" refers to a product by GUID, so pdGuid
                            // becomes "abc" and the query filters product_guid='abc'. Single
                            // quotes are doubled so the value stays inside the SQL literal.
                            if (str_pd_id.StartsWith("guid:"))
                            {
                                pdGuid = str_pd_id.Substring(5, str_pd_id.Length - 5);
                                ds = SDM.DataProvider.GetTable("products", "product_guid='" + pdGuid.Replace("'", "''") + "'", null);
                            }
                            else
                            {
                                long numId;
                                // An id that does not parse as a long is queried as product_id=0.
                                // For example, "x12" looks up product 0.
                                ds = SDM.DataProvider.GetTable("products", "product_id=" + (long.TryParse(str_pd_id, out numId) ? numId.ToString() : "0"), null);
                            }
                            // This default text stays when no product row matches or the row's
                            // name is null.
                            string infoStr = "商品 ID:" + str_pd_id;
                            if (ds.products.Count > 0)
                            {
                                ShopDataSet.productsRow pdr = ds.products[0];
                                if (!pdr.IsnameNull())
                                {
                                    // Shows the name and the description joined by a space. A null
                                    // description leaves just the name and a trailing space.
                                    infoStr = pdr.name + " " + (pdr.Ispdt_descNull() ? "" : pdr.pdt_desc);
                                }
                                // When a row is found its GUID replaces pdGuid, so even a numeric
                                // id ends up keyed by the product's GUID.
                                pdGuid = pdr.product_guid;
                            }
                            // If there was no "guid:" prefix and no matching row, the raw id
                            // string itself is used as the key.
                            if (pdGuid == "")
                            {
                                pdGuid = str_pd_id;
                            }

                            DevComponents.DotNetBar.LabelX lblGoodsInfo = new DevComponents.DotNetBar.LabelX();
                            lblGoodsInfo.BackColor = Color.Transparent;
                            lblGoodsInfo.Location = new System.Drawing.Point(lefLable, topLable);
                            lblGoodsInfo.Name = "lblAdjGoods" + str_pd_id;
                            lblGoodsInfo.Size = new System.Drawing.Size(173, 23);
                            lblGoodsInfo.Text = infoStr;
                            this.pnlAdjunct.Controls.Add(lblGoodsInfo);
                            // Info labels are keyed by the raw id, while the delete labels further
                            // down are keyed by the resolved GUID.
                            _adjGoodsLabels.Add(str_pd_id, lblGoodsInfo);

                            DevComponents.DotNetBar.LabelX lblDel = new DevComponents.DotNetBar.LabelX();
                            lblDel.BackColor = Color.Transparent;
                            lblDel.Cursor = Cursors.Hand;
                            lblDel.ForeColor = Color.Blue;
                            lblDel.Location = new System.Drawing.Point(lefDelBtn, topLable);
                            lblDel.Name = "lblDelAdjGoods" + str_pd_id;
                            lblDel.Size = new System.Drawing.Size(40, 23);
                            lblDel.Text = "删除";
                            // The Tag keeps the raw id string, because lblDelAdjGoods_Click
                            // compares it against the stored product_id values, not against GUIDs.
                            lblDel.Tag = str_pd_id;
                            lblDel.Click += new EventHandler(lblDelAdjGoods_Click);
                            this.pnlAdjunct.Controls.Add(lblDel);
                            _adjGoodsButtons.Add(pdGuid, lblDel);

                            // Rows stack 23 pixels apart: the first sits at top 172, the second at
                            // 195 and the third at 218.
                            topLable = topLable + space;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the clicked product from the group named by _preSelGroup, not from a group
        /// passed in. It then redraws that group, so _preSelGroup must name the group currently on
        /// screen.
        /// </summary>
        private void lblDelAdjGoods_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.LabelX lbl = (DevComponents.DotNetBar.LabelX)sender;
            string pdId = lbl.Tag.ToString();

            if (_adjGroups.ContainsKey(_preSelGroup))
            {
                KeyArrayList group = (KeyArrayList)_adjGroups[_preSelGroup];
                if (group.ContainsKey("items"))
                {
                    KeyArrayList items = (KeyArrayList)group["items"];
                    KeyArrayList product_ids = (KeyArrayList)items["product_id"];
                    if (product_ids != null)
                    {
                        // Only the first value equal to the Tag is removed. The break also stops
                        // the loop right after the list has changed.
                        for (int i = 0; i < product_ids.Count; i++)
                        {
                            if (product_ids.GetValueAt(i).ToString() == pdId)
                            {
                                // Entries are matched by value, but removal goes by key, so the
                                // key at the same index i is looked up first.
                                product_ids.Remove(product_ids.GetKeys()[i]);
                                break;
                            }
                        }
                        // Writes the changed list back through items and group into _adjGroups
                        // under the same group name.
                        items["product_id"] = product_ids;
                        group["items"] = items;
                        _adjGroups[_preSelGroup] = group;
                    }
                }
            }
            // Redraws even when no matching id was found.
            LayoutAdjGoods(_preSelGroup);
        }
        /// <summary>
        /// Copies the adjunct editor fields into the named group as strings. Min and max are
        /// trimmed, but the price text is stored as entered. set_price is "discount" when the
        /// discount radio is checked and empty otherwise. A name not in _adjGroups is ignored.
        /// </summary>
        private void SaveAdjGroup(string groupname)
        {
            if (_adjGroups.ContainsKey(groupname))
            {
                KeyArrayList group = (KeyArrayList)_adjGroups[groupname];
                group["min_num"] = this.txtMinAdjBuyQtn.Text.Trim();
                group["max_num"] = this.txtMaxAdjBuyQtn.Text.Trim();
                group["set_price"] = rbtAdjProTypeDiscount.Checked ? "discount" : "";
                group["price"] = this.txtAdjProQtn.Text;
            }
        }
        #region 方法 会员价
        /// <summary>
        /// 基于零售价获取商品会员价
        /// </summary>
        /// <param name="product_guid"></param>
        /// <param name="defaultPrice"></param>
        /// <returns></returns>
        private KeyArrayList GetProductMemberPrices(string product_guid, decimal defaultPrice)
        {
            // defaultPrice is used unless _productsDB has a row with this GUID and a non-null
            // price, in which case that stored price wins.
            decimal salesPrice = defaultPrice;
            string safeGuid = product_guid == null ? null : product_guid.Replace("'", "''");
            // DataTable.Select takes a filter expression, so quotes in the GUID are doubled just
            // as in SQL.
            ShopDataSet.productsRow[] pdrs = (ShopDataSet.productsRow[])_productsDB.products.Select("product_guid='" + safeGuid + "'");
            if (pdrs.Length > 0)
            {
                if (!pdrs[0].IspriceNull())
                {
                    salesPrice = pdrs[0].price;
                }
            }

            KeyArrayList ka = new KeyArrayList();
            // Produces one entry per row of _mvDB.member_lv, keyed by member_lv_guid.
            foreach (ShopDataSet.member_lvRow mvr in _mvDB.member_lv.Rows)
            {
                // A null dis_count counts as 0, which makes the computed price 0. With a price of
                // 100 and dis_count 0.9 the level price is 90.
                decimal cnt = mvr.Isdis_countNull() ? 0 : mvr.dis_count;
                decimal mPrice = salesPrice * cnt;
                string safeLevel = mvr.member_lv_guid == null ? null : mvr.member_lv_guid.Replace("'", "''");
                ShopDataSet.goods_lv_priceRow[] lgrs = (ShopDataSet.goods_lv_priceRow[])_dsGoodsLVPrice.goods_lv_price.Select("product_guid='" + safeGuid + "' and level_guid='" + safeLevel + "'");
                // An explicit goods_lv_price row for this product and level replaces the computed
                // value. If that row's price is null, the level price becomes 0.
                if (lgrs.Length > 0)
                {
                    mPrice = lgrs[0].IspriceNull() ? 0 : lgrs[0].price;
                }
                ka.Add(mvr.member_lv_guid, mPrice);
            }
            return ka;
        }
        /// <summary>
        /// 根据价格重新计算会员价格
        /// </summary>
        /// <param name="price"></param>
        /// <param name="memberPrices"></param>
        private void ReCalcMemberPrices(decimal price, KeyArrayList memberPrices)
        {
            // The keys are copied into their own list first, so values are only written after
            // enumeration of GetKeys has finished.
            ArrayList keys = new ArrayList();
            foreach (string key in memberPrices.GetKeys())
            {
                keys.Add(key);
            }
            foreach (string key in keys)
            {
                string safeKey = key == null ? null : key.Replace("'", "''");
                // Keys with no matching member level keep their old value. Unlike
                // GetProductMemberPrices, no goods_lv_price override is checked, so every level
                // that is found is reset to price × dis_count.
                ShopDataSet.member_lvRow[] mvrs = (ShopDataSet.member_lvRow[])_mvDB.member_lv.Select("member_lv_guid='" + safeKey + "'");
                if (mvrs.Length > 0)
                {
                    decimal cnt = mvrs[0].Isdis_countNull() ? 0 : mvrs[0].dis_count;
                    memberPrices[key] = price * cnt;
                }
            }
        }
        #endregion
        /// <summary>
        /// 获取组合销售信息
        /// </summary>
        /// <param name="goods_guid"></param>
        /// <returns></returns>
        private string[] GetGoodsRateByGuid(string goods_guid)
        {
            // Linear search that returns the first entry whose element 0 equals goods_guid, or
            // null if none does.
            foreach (string[] strs in _relGoodsList)
            {
                if (strs[0] == goods_guid)
                    return strs;
            }
            return null;
        }
        /// <summary>
        /// 选择组合商品后刷新
        /// </summary>
        private void LayoutRelGoods()
        {
            // Layout is suspended during the rebuild. Every control is cleared and btnSelRelGoods
            // is added back, so it is the only control that survives a refresh.
            this.pnlRelGoods.SuspendLayout();
            this.pnlRelGoods.Controls.Clear();
            this.pnlRelGoods.Controls.Add(this.btnSelRelGoods);

            int lefLable = 32;
            int lefRbtn = 280;
            int lefDelBtn = 465;
            int topLable = 60;
            int space = 25;
            // Rebuilt alongside the panel with one entry per row, keyed by goods GUID and holding
            // that row's left radio, so the chosen option can be read back later.
            _relGoodsControls.Clear();
            foreach (string[] relGoods in _relGoodsList)
            {
                string goods_guid = relGoods[0];
                string goods_name = relGoods[1];
                string rate = relGoods[2];

                DevComponents.DotNetBar.LabelX lblGoodsInfo = new DevComponents.DotNetBar.LabelX();
                lblGoodsInfo.BackColor = Color.Transparent;
                lblGoodsInfo.Location = new System.Drawing.Point(lefLable, topLable);
                lblGoodsInfo.Name = "lblRelGoodsName" + goods_guid;
                lblGoodsInfo.Size = new System.Drawing.Size(240, 23);
                lblGoodsInfo.TabIndex = 3;
                lblGoodsInfo.Text = goods_name;
                this.pnlRelGoods.Controls.Add(lblGoodsInfo);

                // Each row's pair of radio-style boxes is placed in its own small panel at x 280
                // rather than directly on pnlRelGoods.
                DevComponents.DotNetBar.Controls.CheckBoxX rbtLeftRel = new DevComponents.DotNetBar.Controls.CheckBoxX();
                rbtLeftRel.BackColor = System.Drawing.Color.Transparent;
                rbtLeftRel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                rbtLeftRel.Location = new System.Drawing.Point(0, 0);
                rbtLeftRel.Name = "rbtLeftRel" + goods_guid;
                rbtLeftRel.Size = new System.Drawing.Size(80, 23);
                rbtLeftRel.TabIndex = 21;
                rbtLeftRel.Text = "提升销售";
                rbtLeftRel.Tag = goods_guid;
                // Only the left radio carries a Tag and a CheckedChanged handler; the cross-sell
                // radio has neither.
                rbtLeftRel.CheckedChanged += new EventHandler(rbtLeftRel_CheckedChanged);

                DevComponents.DotNetBar.Controls.CheckBoxX rbtBothRel = new DevComponents.DotNetBar.Controls.CheckBoxX();
                rbtBothRel.BackColor = System.Drawing.Color.Transparent;
                rbtBothRel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                rbtBothRel.Location = new System.Drawing.Point(90, 0);
                rbtBothRel.Name = "rbtBothRel" + goods_guid;
                rbtBothRel.Size = new System.Drawing.Size(80, 23);
                rbtBothRel.TabIndex = 22;
                rbtBothRel.Text = "交叉销售";

                System.Windows.Forms.Panel pnlRbtnRel = new System.Windows.Forms.Panel();
                pnlRbtnRel.BackColor = System.Drawing.Color.Transparent;
                pnlRbtnRel.Controls.Add(rbtLeftRel);
                pnlRbtnRel.Controls.Add(rbtBothRel);
                pnlRbtnRel.Location = new System.Drawing.Point(lefRbtn, topLable);
                pnlRbtnRel.Name = "pnlGroupRel" + goods_guid;
                pnlRbtnRel.Size = new System.Drawing.Size(176, 25);
                pnlRbtnRel.TabIndex = 25;

                this.pnlRelGoods.Controls.Add(pnlRbtnRel);

                DevComponents.DotNetBar.LabelX lblDel = new DevComponents.DotNetBar.LabelX();
                lblDel.BackColor = Color.Transparent;
                lblDel.ForeColor = Color.Blue;
                lblDel.Location = new System.Drawing.Point(lefDelBtn, topLable);
                lblDel.Name = "lblDelRelGoods" + goods_guid;
                lblDel.Size = new System.Drawing.Size(38, 23);
                lblDel.TabIndex = 23;
                lblDel.Text = "删除";
                lblDel.Cursor = Cursors.Hand;
                lblDel.Tag = goods_guid;
                lblDel.Click += new EventHandler(lblDelRelGoods_Click);
                this.pnlRelGoods.Controls.Add(lblDel);

                // Rows are 25 pixels apart starting at top 60, so the second row sits at 85.
                topLable = topLable + space;

                // The check state is set after the handler is attached, so a rate of "left" can
                // raise rbtLeftRel_CheckedChanged during layout. Any other rate, including empty,
                // selects the cross-sell option.
                rbtLeftRel.Checked = (rate == "left");
                rbtBothRel.Checked = !rbtLeftRel.Checked;

                _relGoodsControls.Add(goods_guid, rbtLeftRel);
            }
            this.pnlRelGoods.ResumeLayout();
        }
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only when called from Dispose, not from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

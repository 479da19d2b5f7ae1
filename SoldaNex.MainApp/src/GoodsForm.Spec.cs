/*
 * Builds and maintains the goods form's specification grid. BuildPdtDescList expands the value
 * lists in _spec_desc into every combination, keeps the old key of a combination it has seen
 * before, and records which spec positions had no value. LoadPdtdescSetting gives each key a
 * SpecSetting, filled from a matching products row or from the main price fields. LayoutSpec then
 * draws a header plus one row of editors per setting and hangs those editors on the setting, and
 * SavePdtdescSetting and ReCalcTotalStore read them back. The list must be built before settings
 * are loaded, and settings must be loaded before layout; LayoutAdj separately fills the _adjGroups
 * combo box.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SoldaNex.Data;
using SoldaNex.DB;
using SoldaNex.Plugin;
using SoldaNex.TypeLib;
using SoldaNex.UI;

#endregion

namespace SoldaNex.MainApp
{
    public partial class GoodsForm : DevComponents.DotNetBar.Office2007Form
    {
        #region spec

        /// <summary>
        /// Sets which spec buttons are visible. In open mode the close and add-column buttons show;
        /// otherwise only the open button shows, and the add-product button is hidden in both
        /// modes.
        /// </summary>
        private void SwitchOpenSpec(bool open)
        {
            if (open)
            {
                btnOpenSpec.Visible = false;
                btnCloseSpec.Visible = true;
                btnAddSpecProduct.Visible = false;
                btnAddSpecColumn.Visible = true;
            }
            else
            {
                btnOpenSpec.Visible = true;
                btnCloseSpec.Visible = false;
                btnAddSpecProduct.Visible = false;
                btnAddSpecColumn.Visible = false;
            }
        }

        /// <summary>
        /// Hides lblEditMemberPrice while the spec grid is shown and shows it again otherwise.
        /// </summary>
        private void SwitchSpec(bool show)
        {
            if (show)
            {
                this.lblEditMemberPrice.Visible = false;
            }
            else
            {
                this.lblEditMemberPrice.Visible = true;
            }
        }

 
        /// <summary>
        /// Rebuilds the whole spec panel from _spec_desc, _pdtdescList and _pdtdescSettings. Every
        /// editor is created anew from the stored setting values, so text typed into the previous
        /// editors is lost unless SavePdtdescSetting copied it into the settings first. Each editor
        /// is stored on its SpecSetting, which is how SavePdtdescSetting and ReCalcTotalStore find
        /// them afterward.
        /// </summary>
        private void LayoutSpec()
        {
            // Clearing removes the mode buttons too, so they are added back before any dynamic
            // control.
            pnlSpec.Controls.Clear();
            pnlSpec.Controls.Add(btnAddSpecColumn);
            pnlSpec.Controls.Add(btnOpenSpec);
            pnlSpec.Controls.Add(btnCloseSpec);
            pnlSpec.Controls.Add(btnAddSpecProduct);

            // The grid needs at least one spec and at least one generated combination; otherwise
            // the panel keeps only the buttons and falls back to closed mode.
            if (_spec_desc.Count > 0 && _pdtdescList.Count > 0)
            {
                // enough information to construct spec
                SwitchSpec(true);
                SwitchOpenSpec(true);

        // Header layout: each column advances x by its width plus xInv, 85 pixels for a 75-wide
        // label, so with two specs the spec headers sit at 29 and 114 and the first fixed header
        // at 199.
        int x = 29; // x is defined as the left point of the first control on each row
        // y
        int y = 52;
        // x interval
        int xInv = 10;

                // One header per spec, in the same key order BuildPdtDescList uses to join values,
                // so row values line up under their headers; the text comes from a spec-name
                // lookup by id.
                foreach (int key in _spec_desc.GetKeys())
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = SDM.DataProvider.GetSpecNameBySpecId(key);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }

                {
                    // Fixed headers follow the spec headers in the same order as the per-row
                    // editors below: bn, store, price, cost, market price, marketable, weight,
                    // each with its own click handler.
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "货号";
                    l.TextAlignment = StringAlignment.Center;
                    l.Click += new EventHandler(lblBn_Click);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "库存";
                    l.TextAlignment = StringAlignment.Center;
                    l.Cursor = Cursors.Hand;
                    l.Click += new EventHandler(lblStore_Click);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "销售价";
                    l.TextAlignment = StringAlignment.Center;
                    l.Cursor = Cursors.Hand;
                    l.Click += new EventHandler(lblPrice_Click);
                    pnlSpec.Controls.Add(l);
                    // The price header adds 20 extra pixels, so the cost header starts 105 pixels
                    // after it instead of 85.
                    x += l.Width + xInv + 20;
                }
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "成本价";
                    l.TextAlignment = StringAlignment.Center;
                    l.Cursor = Cursors.Hand;
                    l.Click += new EventHandler(lblCost_Click);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "市场价";
                    l.TextAlignment = StringAlignment.Center;
                    l.Cursor = Cursors.Hand;
                    l.Click += new EventHandler(lblMktprice_Click);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }
                {
                    DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                    l.BackColor = Color.Transparent;
                    l.Location = new Point(x, y);
                    l.Size = new Size(75, 23);
                    l.Text = "上架";
                    l.TextAlignment = StringAlignment.Center;
                    l.Cursor = Cursors.Hand;
                    l.Click += new EventHandler(lblMarketable_Click);
                    pnlSpec.Controls.Add(l);
                    x += l.Width + xInv;
                }
                 {
                     DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                     l.BackColor = Color.Transparent;
                     l.Location = new Point(x, y);
                     l.Size = new Size(75, 23);
                     l.Text = "重量";
                     l.TextAlignment = StringAlignment.Center;
                     l.Cursor = Cursors.Hand;
                     l.Click += new EventHandler(lblWeight_Click);
                     pnlSpec.Controls.Add(l);
                 }

                // Data rows start at y=80 and step by 28 (label height 23 plus row_inv 5).
                int row_y = 60+20;
                int row_inv = 5;
                foreach (object key in _pdtdescList.GetKeys())
                {
                    // A key is either a product id or a "guid:" string from BuildPdtDescList; the
                    // same key is set as Tag on most of the row's controls.
                    string guid_or_product_id = key.ToString();
                    string pdtdesc = _pdtdescList[key].ToString();
                    // create
                    string[] pdtSpecValues = pdtdesc.Split('、');
                    SpecSetting specSetting = (SpecSetting)_pdtdescSettings[guid_or_product_id];
                    // A key with no setting, or a null one, gets no row and does not advance
                    // row_y.
                    if (specSetting != null)
                    {
                        int x_t = 29;
                        int xInv_t = 10;
                        int valuesCount = 0;
                        // i is 1-based to match _lost_spec_index. A lost position still reserves
                        // 85 pixels but consumes no value, so later values stay under their own
                        // headers. For example, if spec 2 of three is empty, values[0] goes to
                        // x=29, x=114 stays blank and values[1] goes to x=199.
                        for (int i = 1; i <= _spec_desc.Count; i++)
                        {
                            if (_lost_spec_index.Contains(i))
                            {
                                // skip
                                x_t += 75 + xInv_t;
                            }
                            else
                            {
                                DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                                l.BackColor = Color.Transparent;
                                l.Location = new Point(x_t, row_y);
                                l.Size = new Size(75, 23);
                                // If fewer values remain than columns, the label is left empty
                                // rather than indexing past the array.
                                l.Text = valuesCount < pdtSpecValues.Length ? pdtSpecValues[valuesCount++] : "";
                                pnlSpec.Controls.Add(l);
                                x_t += l.Width + xInv_t;
                            }
                        }

                        {
                            // The bn box starts 5 pixels left of its column and is 85 wide; x_t
                            // still advances by 95 from the unshifted position.
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t - 5, row_y);
                            o.Size = new Size(85, 21);
                            o.Text = specSetting.Bn;
                            o.TextChanged += new EventHandler(txtBn_TextChanged);
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.BnTextBox = o;
                        }
                        {
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Text = specSetting.Store.ToString();
                            // Stock edits go through txtStore_TextChanged; ReCalcTotalStore sums
                            // these StoreTextBox values.
                            o.TextChanged += new EventHandler(txtStore_TextChanged);
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.StoreTextBox = o;
                        }
                        {
                            // Only the bn, store and price boxes get TextChanged handlers; cost,
                            // market price and weight are read only when SavePdtdescSetting runs.
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Text = specSetting.Price.ToString();
                            o.Tag = key;
                            o.TextChanged += new EventHandler(txtSpecPrice_TextChanged);
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.PriceTextBox = o;
                        }
                        {
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Text = specSetting.Cost.ToString();
                            o.Tag = key;
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.CostTextBox = o;
                        }
                        {
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Text = specSetting.Mktprice.ToString();
                            o.Tag = key;
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.MktpriceTextBox = o;
                        }
                        {
                            // The marketable state is saved from Checked by SavePdtdescSetting.
                            DevComponents.DotNetBar.Controls.CheckBoxX o = new DevComponents.DotNetBar.Controls.CheckBoxX();
                            o.BackColor = Color.Transparent;
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Checked = specSetting.Marketable;
                            o.Text = "上架";
                            o.Tag = key;
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.MarketableCheckBox = o;
                        }
                        {
                            DevComponents.DotNetBar.Controls.TextBoxX o = new DevComponents.DotNetBar.Controls.TextBoxX();
                            o.AutoSize = false;
                            o.Border.Class = "TextBoxBorder";
                            o.Location = new Point(x_t, row_y);
                            o.Size = new Size(80, 21);
                            o.Text = specSetting.Weight.ToString();
                            o.Tag = key;
                            pnlSpec.Controls.Add(o);
                            x_t += o.Width + xInv_t;
                            specSetting.WeightTextBox = o;
                        }
                        {
                            // Per-row member price link; the row key in Tag identifies the
                            // combination for its handler.
                            DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                            l.BackColor = Color.Transparent;
                            l.Location = new Point(x_t, row_y);
                            l.Size = new Size(50, 23);
                            l.Text = "会员价";
                            l.ForeColor = Color.Blue;
                            l.Cursor = Cursors.Hand;
                            l.Tag = key;
                            l.Click += new EventHandler(lblPdtSpecPrice_Click);
                            pnlSpec.Controls.Add(l);
                            x_t += l.Width + 5;
                        }
                        {
                            // Delete link for the row; its handler receives the row key through
                            // Tag.
                            DevComponents.DotNetBar.LabelX l = new DevComponents.DotNetBar.LabelX();
                            l.BackColor = Color.Transparent;
                            l.Location = new Point(x_t, row_y);
                            l.Size = new Size(25, 23);
                            l.Text = "[X]";
                            l.ForeColor = Color.Blue;
                            l.Cursor = Cursors.Hand;
                            l.Tag = key;
                            l.Click += new EventHandler(lblDelRow_Click);
                            pnlSpec.Controls.Add(l);
                        }

                        row_y += 23 + row_inv;
                    }
                }

            }
            else
            {
                // With no spec or no combination, the form returns to its plain layout: the member
                // price label is visible and only the open button is shown.
                SwitchSpec(false);
                SwitchOpenSpec(false);
            }
        }

        /// <summary>
        /// Regenerates _pdtdescList as the cross product of the spec value lists, enumerated like
        /// an odometer with the last spec changing fastest. Colors [red, blue] and sizes [S, M, L]
        /// give red、S, red、M, red、L, blue、S, blue、M, blue、L. A combination already in the old list
        /// keeps its old key, so settings and product rows tied to that key survive; a new one gets
        /// a fresh "guid:" key.
        /// </summary>
        private void BuildPdtDescList(bool addIfNoRowExists)
        {
            KeyArrayList newList = new KeyArrayList();
            // calc total rows
            int total_rows = 0;
            Hashtable indexs = new Hashtable();
            // total_rows is the product of the nonzero value counts: a zero count is skipped, and
            // the first nonempty count replaces a zero start. Counts 2, 0, 3 give 6 and counts 0,
            // 3 give 3; if every spec is empty, no rows are built.
            for (int i = 0; i < _spec_desc.Count; i++)
            {
                int specId = (int)_spec_desc.GetKeyAt(i);
                KeyArrayList values = (KeyArrayList)_spec_desc[specId];
                if (total_rows == 0)
                {
                    total_rows = values.Count;
                }
                else if(values.Count > 0)
                {
                    total_rows *= values.Count;
                }
                // Each spec gets a cursor pair {current value index, carry flag}. Only the last
                // spec has the flag set, so only it advances per row and carries into earlier
                // specs.
                if (i < _spec_desc.Count - 1)
                    indexs.Add(specId, new int[] { 0, 0 });
                else
                    indexs.Add(specId, new int[] { 0, 1 });
            }

            // Cleared so the gaps reflect only the current specs; the loop refills it with the
            // 1-based positions of specs that have no value.
            _lost_spec_index.Clear();
            while (total_rows-- > 0)
            {
                System.Collections.ArrayList row = new System.Collections.ArrayList();
                for (int i = 1; i <= _spec_desc.Count; i++)
                {
                    int specId = (int)_spec_desc.GetKeyAt(i - 1);
                    KeyArrayList values = (KeyArrayList)_spec_desc[specId];
                    int[] ind = (int[])indexs[specId];
                    // An empty spec adds nothing to the row, and its position is recorded once.
                    // This is why rows can hold fewer values than there are specs, and why
                    // LayoutSpec skips those columns.
                    if (values.Count > ind[0])
                    {
                        object key = values.GetKeyAt(ind[0]);
                        string spec_value = ((KeyArrayList)values[key])["spec_value"].ToString();
                        row.Add(spec_value);
                    }
                    else
                    {
                        if (!_lost_spec_index.Contains(i))
                        {
                            _lost_spec_index.Add(i);
                        }
                    }
                   

                    // Advances the odometer after the last spec is read. If the last spec is at
                    // its final value, the walk goes back through earlier specs, resets each one
                    // also at its end, increments the first that is not, and restarts the last
                    // spec at 0. After red、L the size cursor is 2, so colors move from 0 to 1 and
                    // sizes return to 0, giving blue、S next.
                    if (ind[1] != 0)
                    {
                        // An empty last spec gives values.Count - 1 = -1, so it carries on every
                        // row. Empty earlier specs are likewise reset and passed over by the walk,
                        // because 0 is never below -1.
                        if (ind[0] >= values.Count - 1)
                        {
                            for (int j = i; j > 1; j--)
                            {
                                int prevSpecId = (int)_spec_desc.GetKeyAt(j - 2);
                                int[] preInd = (int[])indexs[prevSpecId];
                                KeyArrayList preValues = (KeyArrayList)_spec_desc[prevSpecId];
                                if (preInd[0] < preValues.Count - 1)
                                {
                                    preInd[0]++;
                                    indexs[prevSpecId] = preInd;
                                    break;
                                }
                                else
                                {
                                    preInd[0] = 0;
                                    indexs[prevSpecId] = preInd;
                                }
                            }

                            ind[0] = 0;
                        }
                        else
                        {
                            ind[0]++;
                        }

                        indexs[specId] = ind;
                    }

                }

                // The joined text is the combination's description, which LayoutSpec later splits
                // on the same separator.
                string pdtdesc = string.Join("、", (string[])row.ToArray(typeof(string)));
                // Matching is by description text, and an existing combination reuses the first
                // old key with equal text, so a product id or an earlier guid stays attached.
                if (!_pdtdescList.ContainsValue(pdtdesc))
                {
                    // LoadPdtdescSetting strips this 5-character prefix to look up product_guid.
                    string newGuid = "guid:" + System.Guid.NewGuid().ToString();
                    newList.Add(newGuid, pdtdesc);
                }
                else
                {
                    foreach (Object key in _pdtdescList.GetKeys())
                    {
                        if (_pdtdescList[key].ToString() == pdtdesc)
                        {
                            newList.Add(key, pdtdesc);
                            break;
                        }
                    }
                }
            }
            // The list is swapped in one step, so keys for combinations no longer generated drop
            // out; their entries in _pdtdescSettings are left in place.
            _pdtdescList = newList;
        }

        /// <summary>
        /// Ensures every key in _pdtdescList has a SpecSetting and fills its values. With
        /// resetExistSetting, values come from the matching products row when one exists and from
        /// the form's main price fields otherwise. Without it, only newly created settings get the
        /// form defaults, and existing ones keep what they hold.
        /// </summary>
        private void LoadPdtdescSetting(bool resetExistSetting)
        {
            foreach (object key in _pdtdescList.GetKeys())
            {
                string guid_or_product_id = key.ToString();
                SpecSetting d = null;
                bool isPreAdd = false;
                if (_pdtdescSettings.ContainsKey(guid_or_product_id))
                {
                    d = (SpecSetting)_pdtdescSettings[guid_or_product_id];
                    // A key mapped to null is skipped here, and LayoutSpec, SavePdtdescSetting and
                    // ReCalcTotalStore skip null settings too, so such a key gets no row.
                    if (d == null)
                    {
                        continue;
                    }
                    isPreAdd = true;
                }
                else
                {
                    d = new SpecSetting();
                    _pdtdescSettings.Add(guid_or_product_id, d);
                }

                // find if already exists
                ShopDataSet.productsRow[] rows = null;
                // "guid:" keys are matched on product_guid after removing the 5-character prefix;
                // other keys go unquoted into a product_id filter.
                if (guid_or_product_id.StartsWith("guid:"))
                {
                    string targetGuid = guid_or_product_id.Substring(5, guid_or_product_id.Length - 5);
                    rows = (ShopDataSet.productsRow[])_productsDB.products.Select("product_guid='" + targetGuid + "'");
                }
                else
                {
                    rows = (ShopDataSet.productsRow[])_productsDB.products.Select("product_id=" + guid_or_product_id);
                }
                if (resetExistSetting)
                {
                    // Null columns fall back to an empty bn, zero numbers and not marketable. The
                    // member price is computed from the row's guid and the price just set, so
                    // Price must be assigned before it.
                    if (rows.Length > 0)
                    {
                        d.Bn = rows[0].IsbnNull() ? "" : rows[0].bn;
                        d.Store = rows[0].IsstoreNull() ? 0 : rows[0].store;
                        d.Price = rows[0].IspriceNull() ? 0 : rows[0].price;
                        d.MemberPrice = GetProductMemberPrices(rows[0].product_guid, d.Price);
                        d.Cost = rows[0].IscostNull() ? 0 : rows[0].cost;
                        d.Weight = rows[0].IsweightNull() ? 0 : rows[0].weight;
                        d.Mktprice = rows[0].IsmktpriceNull() ? 0 : rows[0].mktprice;
                        d.Marketable = !rows[0].IsmarketableNull() && rows[0].marketable;
                    }
                    else
                    {
                        // With no product row yet, stock starts at zero and the other fields are
                        // copied from the main form, with unreadable text parsed as 0; Bn is left
                        // as it was.
                        d.Store = 0;
                        d.Price = ConvertHelper.ParseDecimal(txtPrice.Text, 0);
                        d.Cost = ConvertHelper.ParseDecimal(txtCost.Text, 0);
                        d.Weight = ConvertHelper.ParseDecimal(txtWeight.Text, 0);
                        d.Mktprice = ConvertHelper.ParseDecimal(txtMarketPrice.Text, 0);
                        d.Marketable = rbtPubY.Checked;
                    }
                }
                else if (!isPreAdd) // skip predefined settings
                {
                    d.Store = 0;
                    d.Price = ConvertHelper.ParseDecimal(txtPrice.Text, 0);
                    d.Cost = ConvertHelper.ParseDecimal(txtCost.Text, 0);
                    d.Weight = ConvertHelper.ParseDecimal(txtWeight.Text, 0);
                    d.Mktprice = ConvertHelper.ParseDecimal(txtMarketPrice.Text, 0);
                    d.Marketable = rbtPubY.Checked;
                }
            }
        }

        /// <summary>
        /// Sums the stock box of every current combination into txtStore, counting empty or
        /// unparsable text as 0. Settings whose editors LayoutSpec has not built are skipped, so
        /// the total is 0 before the first layout.
        /// </summary>
        private void ReCalcTotalStore()
        {
            decimal store = 0;
            foreach (object key in _pdtdescList.GetKeys())
            {
                string guid_or_product_id = key.ToString();
                SpecSetting d = (SpecSetting)_pdtdescSettings[guid_or_product_id];
                if (d != null && d.StoreTextBox != null)
                {
                    store += ConvertHelper.ParseDecimal(d.StoreTextBox.Text, 0);
                }
            }
            txtStore.Text = store.ToString();
        }
        #endregion

        #region layout controls

        /// <summary>
        /// Fills cmbAdjGroupName with the keys of _adjGroups and selects selGroup if it is present,
        /// otherwise the first item. With no groups, the panel is hidden and _preSelGroup is
        /// cleared.
        /// </summary>
        private void LayoutAdj(string selGroup)
        {
            // load adj
            if (_adjGroups.Count > 0)
            {
                pnlAdjInfo.Visible = true;
                int selIndex = -1;
                int i = 0;
                cmbAdjGroupName.Items.Clear();
                // The handler is detached while the items are cleared and refilled, so those
                // changes do not run it. It is reattached before SelectedIndex is set, so the
                // final selection is handled.
                cmbAdjGroupName.SelectedIndexChanged -= new EventHandler(cmbAdjGroupName_SelectedIndexChanged);
                foreach (string key in _adjGroups.GetKeys())
                {
                    cmbAdjGroupName.Items.Add(key);
                    // An empty selGroup, or one not among the keys, leaves selIndex at -1, which
                    // becomes 0 below.
                    if (selGroup != "")
                    {
                        if (key == selGroup)
                        {
                            selIndex = i;
                        }
                    }
                    i++;
                }
                cmbAdjGroupName.SelectedIndexChanged += new EventHandler(cmbAdjGroupName_SelectedIndexChanged);
                if (selIndex == -1)
                    selIndex = 0;
                cmbAdjGroupName.SelectedIndex = selIndex;
            }
            else
            {
                pnlAdjInfo.Visible = false;
                _preSelGroup = "";
            }
        }

        /// <summary>
        /// Copies the editors built by LayoutSpec back into each SpecSetting, the reverse of
        /// LayoutSpec. Unparsable numbers become 0; stock is parsed as an integer, while prices,
        /// cost and weight are decimals, and member price is not touched here. It must run before
        /// LayoutSpec rebuilds the panel, since the new editors are filled from these stored
        /// values.
        /// </summary>
        private void SavePdtdescSetting()
        {
            foreach (object key in _pdtdescList.GetKeys())
            {
                string guid_or_product_id = key.ToString();
                SpecSetting d = (SpecSetting)_pdtdescSettings[guid_or_product_id];
                // Settings whose editors were not built keep their current values.
                if (d != null && d.ControlCreated())
                {
                    d.Bn = d.BnTextBox.Text.Trim();
                    d.Store = ConvertHelper.ParseInt(d.StoreTextBox.Text, 0);
                    d.Price = ConvertHelper.ParseDecimal(d.PriceTextBox.Text, 0);
                    d.Cost = ConvertHelper.ParseDecimal(d.CostTextBox.Text, 0);
                    d.Weight = ConvertHelper.ParseDecimal(d.WeightTextBox.Text, 0);
                    d.Mktprice = ConvertHelper.ParseDecimal(d.MktpriceTextBox.Text, 0);
                    d.Marketable = d.MarketableCheckBox.Checked;
                }
            }
        }
        #endregion
    }
}

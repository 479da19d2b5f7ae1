/*
 * Applies the rules for normal goods to ShopDataSet rows. The IShopDataProvider supplies category
 * and product lookups, product saves, the shop time zone and post-save time data. New goods come
 * from InitNewGoods, which CreateNewGoods and CopyNewGoods reuse, and GoodsRow2ProductsRow mirrors
 * a goods row into product rows for both BeforeGoodsUpdate and AddGoodsProducts. Intro HTML is
 * rewritten by matching double-quoted img src values: Intro2Normal copies local files into a
 * per-goods intro folder and points them at the shop URL path, and Intro2Local maps such URLs back
 * to files that exist.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SoldaNex.DB;
using System.Data;
using SoldaNex.TextLib;
using System.Xml;
using SoldaNex.TypeLib;
using System.Collections;
using System.IO;

namespace SoldaNex.Biz
{
    /// <summary>
    /// 普通商品的业务规则
    /// </summary>
    public class NormalGoodsBiz: IGoodsBiz
    {
        /// <summary>
        /// Used for every read or write of shop data and for the time zone in InitNewGoods and
        /// GoodsRow2ProductsRow, so it must be set before those calls.
        /// </summary>
        protected IShopDataProvider _shopProvider;

        public NormalGoodsBiz(IShopDataProvider shopProvider)
        {
            _shopProvider = shopProvider;
        }



        #region IGoodsBiz 成员

        public string MakeGoodsBn(ShopDataSet.goodsRow gr)
        {
            // The item number depends only on goods_guid: "BN-" plus the first eight characters of
            // its MD5. So goods_guid must be set first, and the same guid always yields the same
            // number.
            return "BN-" + TextHelper.MD5(gr.goods_guid).Substring(0, 8);
        }

        /// <summary>
        /// 根据gr重置pr
        /// </summary>
        /// <param name="gr"></param>
        /// <param name="pr"></param>
        public void GoodsRow2ProductsRow(ShopDataSet.goodsRow gr, ShopDataSet.productsRow pr)
        {
            // An existing product_guid is kept, so refreshing a product from its goods row does
            // not change its identity.
            if (pr.IsNull("product_guid"))
            {
                pr.product_guid = Guid.NewGuid().ToString();
            }
            pr.goods_guid = gr.goods_guid;
            // When the goods row has no goods_id, the product's goods_id is left as it was.
            if (!gr.Isgoods_idNull())
            {
                pr.goods_id = gr.goods_id;
            }
            // Null goods fields become empty strings or zero; disabled defaults to false and,
            // below, marketable defaults to true.
            pr.bn = gr.IsbnNull() ? "" : gr.bn;
            pr.name = gr.IsnameNull() ? "" : gr.name;
            pr.price = gr.IspriceNull() ? 0 : gr.price;
            pr.unit = gr.IsunitNull() ? "" : gr.unit;
            pr.weight = gr.IsweightNull() ? 0 : gr.weight;
            pr.store = gr.IsstoreNull() ? 0 : gr.store;
            pr.disabled = !gr.IsdisabledNull() && gr.disabled;
            pr.cost = gr.IscostNull() ? 0 : gr.cost;
            pr.marketable = gr.IsmarketableNull() || gr.marketable;
            // Seconds from DateTimeToSeconds for the local clock, shifted back by the shop server
            // time zone in hours; with a zone of 8 this subtracts 28800.
            pr.last_modify = ConvertHelper.DateTimeToSeconds(DateTime.Now) - _shopProvider.ShopInfoProvider.GetShopServerTimeZone(_shopProvider.ShopId) * 3600;
            // The goods sync state is copied unless the product is already ToBeAdded, so a product
            // waiting to be inserted keeps that state. For example, a ToBeAdded product under a
            // ToBeUpdated goods row stays ToBeAdded. A null goods sync state leaves the product's
            // state untouched.
            if (!gr.Issync_stateNull() && (pr.Issync_stateNull() || pr.sync_state != (int)SyncStates.ToBeAdded))
            {
                pr.sync_state = gr.sync_state;
            }
        }


        /// <summary>
        /// Turns a copied template row into new goods: it gets a fresh identity and ToBeAdded
        /// state, while price, type and other template fields stay. Unlike InitNewGoods, cat_guid
        /// and cat_id change only when the category is found, and an empty cat_guid keeps the
        /// template's category. A null cat_guid throws at Replace.
        /// </summary>
        public void InitTemplateGoods(ShopDataSet.goodsRow gr, string cat_guid)
        {
            //处理新建商品信息
            gr["goods_id"] = DBNull.Value;
            gr.goods_guid = Guid.NewGuid().ToString();
            gr.sync_state = (int)SyncStates.ToBeAdded;
            gr.disabled = false;
            gr.marketable = true;
            gr.udfimg = false;
            // Runs after the new goods_guid is assigned, because the item number is derived from
            // it.
            gr.bn = this.MakeGoodsBn(gr);

            //类别
            if (cat_guid != "")
            {
                // The filter is built as text, with single quotes doubled so that a quote in the
                // guid stays inside the literal.
                ShopDataSet ds = _shopProvider.GetTable("goods_cat", "cat_guid='" + cat_guid.Replace("'", "''") + "'", null);

                if (ds.goods_cat.Count > 0)
                {
                    ShopDataSet.goods_catRow catRow = ds.goods_cat[0];
                    gr.cat_guid = cat_guid;
                    if (!catRow.Iscat_idNull()) gr.cat_id = catRow.cat_id;
                }
            }
        }


        /// <summary>
        /// Fills the fields of a new goods row with defaults and links it to a category. cat_guid
        /// is stored even when no category row matches; in that case cat_id and the type fields
        /// keep whatever the row already held, which for CopyNewGoods are the source goods' values.
        /// </summary>
        public void InitNewGoods(ShopDataSet.goodsRow gr, string cat_guid)
        {
            //处理新建商品信息
            gr["goods_id"] = DBNull.Value;
            gr.goods_guid = Guid.NewGuid().ToString();
            gr.sync_state = (int)SyncStates.ToBeAdded;
            gr.cat_guid = cat_guid;
            gr.goods_type = "normal";
            gr.disabled = false;
            gr.marketable = true;
            gr.udfimg = false;
            gr.buy_count = 0;
            gr.p_order = 0;
            gr.d_order = 0;
            gr.notify_num = 0;
            gr.price = 0;
            gr.store = 0;
            gr.cost = 0;
            gr.pdt_desc = "";   //文本字段类似price字段，不允许为null
            gr.bn = this.MakeGoodsBn(gr);
            // Same time formula as in GoodsRow2ProductsRow.
            gr.last_modify = ConvertHelper.DateTimeToSeconds(DateTime.Now) - _shopProvider.ShopInfoProvider.GetShopServerTimeZone(_shopProvider.ShopId) * 3600;

            //类别
            if (cat_guid != "")
            {
                ShopDataSet ds = _shopProvider.GetTable("goods_cat", "cat_guid='" + cat_guid.Replace("'", "''") + "'", null);

                if (ds.goods_cat.Count > 0)
                {
                    ShopDataSet.goods_catRow catRow = ds.goods_cat[0];
                    if (!catRow.Iscat_idNull()) gr.cat_id = catRow.cat_id;
                    if (!catRow.Istype_guidNull()) gr.type_guid = catRow.type_guid;
                    if (!catRow.Istype_idNull()) gr.type_id = catRow.type_id;
                }
            }
            else
            {
                // An empty cat_guid means no category: cat_id and type_id become 0, but type_guid
                // is left unchanged.
                gr.cat_id = 0;
                gr.type_id = 0;
            }
        }


        /// <summary>
        /// The copy keeps descriptive source fields such as name, unit and weight. The three spec
        /// texts are cleared first, then InitNewGoods resets identity, counters, price, store, cost
        /// and goods_type.
        /// </summary>
        public ShopDataSet CopyNewGoods(ShopDataSet.goodsRow srcGoodsRow)
        {
            ShopDataSet copyDs = new ShopDataSet();
            //复制商品信息
            copyDs.goods.ImportRow(srcGoodsRow);

            copyDs.goods[0].pdt_desc = "";
            copyDs.goods[0].spec = "";
            copyDs.goods[0].spec_desc = "";

            //执行InitNewGoods代码
            this.InitNewGoods(copyDs.goods[0], srcGoodsRow.cat_guid);

            // ImportRow keeps the source row's RowState, so the imported row is not Added on its
            // own; this call comes last, after every edit to the copy.
            DBHelper.SetDataSetRowStateAdded(copyDs);

            return copyDs;
        }

        public ShopDataSet CreateNewGoods(string cat_guid)
        {
            ShopDataSet dsTemp = new ShopDataSet();
            ShopDataSet.goodsRow grTemp = dsTemp.goods.NewgoodsRow();
            // The row is initialised before AddgoodsRow, so it enters the table in the Added state
            // with its defaults already set.
            InitNewGoods(grTemp, cat_guid);
            dsTemp.goods.AddgoodsRow(grTemp);
            return dsTemp;
        }

        /// <summary>
        /// Post-save processing is left entirely to the shop provider.
        /// </summary>
        public void AfterGoodsUpdate(ShopDataSet dsGoods)
        {
            _shopProvider.InitGoodsTimeData(dsGoods);
        }

        //商品添加前的数据处理，如果经过该处理后还有为null的字段，则表示数据有问题
        public void BeforeGoodsUpdate(ShopDataSet dsGoods)
        {
            ShopDataSet dsProducts;
            // Only Added or Modified goods rows are touched. For them, null flags and counters get
            // the same defaults InitNewGoods sets, and a blank item number is regenerated from
            // goods_guid.
            foreach (ShopDataSet.goodsRow gr in dsGoods.goods)
            {
                //业务规则处理
                if(gr.RowState==DataRowState.Added || gr.RowState==DataRowState.Modified)
                {
                    if (gr.Isgoods_typeNull() || gr.goods_type == "") gr.goods_type = "normal";
                    if (gr.IsdisabledNull()) gr.disabled = false;
                    if (gr.IsmarketableNull()) gr.marketable = true;
                    if (gr.IsudfimgNull()) gr.udfimg = false;
                    if (gr.Isbuy_countNull()) gr.buy_count = 0;
                    if (gr.Isp_orderNull()) gr.p_order = 0;
                    if (gr.Isd_orderNull()) gr.d_order = 0;
                    if (gr.Isnotify_numNull()) gr.notify_num = 0;

                    //货号为空则产生一个新的货号
                    if (gr.IsbnNull() || gr.bn.Trim() == "")
                    {
                        gr.bn = this.MakeGoodsBn(gr);
                    }
                    // Products are refreshed only for goods with a null or empty pdt_desc; goods
                    // with a non-empty pdt_desc leave their product rows unchanged here.
                    if (gr.Ispdt_descNull() || gr.pdt_desc == "")
                    {
                        dsProducts = _shopProvider.GetTable("products", "goods_guid='" + gr.goods_guid.Replace("'", "''") + "'", null);

                        foreach (ShopDataSet.productsRow pr in dsProducts.products)
                        {
                            // Null becomes ToBeAdded, ToBeAdded stays, and any other state becomes
                            // ToBeUpdated. GoodsRow2ProductsRow then replaces that with the goods
                            // sync state unless the product is ToBeAdded, so a previously synced
                            // product under a goods row in state ToBeAdded ends as ToBeAdded.
                            if (pr.Issync_stateNull()) pr.sync_state = (int)SyncStates.ToBeAdded;
                            else if(pr.sync_state != (int)SyncStates.ToBeAdded) pr.sync_state = (int)SyncStates.ToBeUpdated;
                            this.GoodsRow2ProductsRow(gr, pr);
                            // UpdateProducts receives the whole products data set once for each
                            // product row, so n products mean n saves.
                            _shopProvider.UpdateProducts(dsProducts);
                        }
                    }
                }
            }

        }

        //添加默认的商品规格
        public ShopDataSet.productsRow AddGoodsProducts(ShopDataSet dsGoods, ShopDataSet.goodsRow gr)
        {
            // The new row comes from dsGoods.products, so it belongs to the caller's data set.
            // sync_state is forced to ToBeAdded after the copy, because GoodsRow2ProductsRow would
            // otherwise take the goods row's state.
            ShopDataSet.productsRow pr = dsGoods.products.NewproductsRow();
            this.GoodsRow2ProductsRow(gr, pr);
            pr.sync_state = (int)SyncStates.ToBeAdded;
            pr.pdt_desc = "";
            dsGoods.products.AddproductsRow(pr);
            return pr;
        }

        public ShopDataSet ParseGoodsTypeFromXml(string goodsTypeXmlFile)
        {
            ShopDataSet dsGoodsType = new ShopDataSet();

            XmlDocument xdoc = new XmlDocument();
            // DTD declarations in the file are ignored rather than processed.
            XmlTextReader reader = new XmlTextReader(goodsTypeXmlFile);
            reader.DtdProcessing = DtdProcessing.Ignore;
            xdoc.Load(reader);

            #region 读xml
            XmlNode nodeGoodsType = xdoc.DocumentElement;   //根节点
            // A file whose root is not goodstype produces an empty data set with no goods_type
            // row; unknown child elements and brands are skipped.
            if (nodeGoodsType.Name == "goodstype")      //验证文件是否是类型定义文件
            {
                ShopDataSet.goods_typeRow gtRow = dsGoodsType.goods_type.Newgoods_typeRow();
                gtRow.type_guid = Guid.NewGuid().ToString();
                gtRow.sync_state = (int)SyncStates.ToBeAdded;

                foreach (XmlNode nodeElement in nodeGoodsType.ChildNodes)
                {
                    switch (nodeElement.Name)
                    {
                        case "name":
                            gtRow.name = nodeElement.InnerText;
                            break;
                        case "alias":
                            gtRow.alias = nodeElement.InnerText;
                            break;
                        case "schema_id":
                            gtRow.schema_id = nodeElement.InnerText;
                            break;
                        case "is_physical":
                            // Only the exact text "1" counts as physical.
                            gtRow.is_physical = (nodeElement.InnerText == "1");
                            break;
                        case "props":
                            KeyArrayList kal = new KeyArrayList();
                            int index1 = 1;
                            // Props of type input are keyed from 21 upward and all others from 1
                            // upward, each in document order: items select, input, select get keys
                            // 1, 21 and 2.
                            int index2 = 21;

                            foreach (XmlNode item in nodeElement.ChildNodes)
                            {
                                if (item.Name == "item")
                                {
                                    KeyArrayList al = new KeyArrayList();
                                    foreach (XmlNode itemdetail in item.ChildNodes)
                                    {
                                        switch (itemdetail.Name)
                                        {
                                            case "name":
                                                al.Add("name", itemdetail.InnerText);
                                                break;
                                            case "alias":
                                                al.Add("alias", itemdetail.InnerText);
                                                break;
                                            case "type":
                                                al.Add("type", itemdetail.InnerText);
                                                break;
                                            case "options":
                                                ArrayList options = new ArrayList();
                                                foreach (XmlNode opt in itemdetail.ChildNodes)
                                                {
                                                    if (opt.Name == "item")
                                                    {
                                                        options.Add(opt.InnerText);
                                                    }
                                                }
                                                al.Add("options", options);
                                                break;
                                            default:
                                                break;
                                        }
                                    }

                                    if (al["type"].ToString() == "input")
                                    {
                                        kal.Add(index2++, al);
                                    }
                                    else
                                    {
                                        kal.Add(index1++, al);
                                    }
                                }
                            }

                            // Each structured column holds the PHP-serialized bytes of its
                            // KeyArrayList, decoded back as UTF-8 text.
                            gtRow.props = Encoding.UTF8.GetString(PHPHelper2.Serialize(kal, Encoding.UTF8));
                            break;
                        case "setting":
                            KeyArrayList kal3 = new KeyArrayList();
                            foreach (XmlNode item in nodeElement.ChildNodes)
                            {
                                // Every child element, whatever its name, becomes a pair of its
                                // name and inner text.
                                kal3.Add(item.Name, item.InnerText);
                            }

                            gtRow.setting = Encoding.UTF8.GetString(PHPHelper2.Serialize(kal3, Encoding.UTF8));
                            break;
                        case "brands":
                            break;
                        case "minfo":
                            KeyArrayList kal2 = new KeyArrayList();
                            foreach (XmlNode item in nodeElement.ChildNodes)
                            {
                                if (item.Name == "item")
                                {
                                    KeyArrayList kal1 = new KeyArrayList();
                                    foreach (XmlNode itemdetail in item.ChildNodes)
                                    {
                                        kal1.Add(itemdetail.Name, itemdetail.InnerText);
                                    }

                                    // minfo items are keyed by their integer key attribute; a
                                    // missing or unparsable key becomes 0.
                                    kal2.Add(ConvertHelper.ParseInt(((XmlElement)item).GetAttribute("key"), 0), kal1);
                                }

                            }

                            gtRow.minfo = Encoding.UTF8.GetString(PHPHelper2.Serialize(kal2, Encoding.UTF8));
                            break;
                        case "params":
                            KeyArrayList groups = new KeyArrayList();
                            foreach (XmlNode group in nodeElement.ChildNodes)
                            {
                                if (group.Name == "item")
                                {
                                    KeyArrayList items = new KeyArrayList();
                                    string groupName = "";
                                    foreach (XmlNode groupdetail in group.ChildNodes)
                                    {
                                        switch (groupdetail.Name)
                                        {
                                            case "groupname":
                                                groupName = groupdetail.InnerText;
                                                break;
                                            case "groupitems":
                                                foreach (XmlNode groupitem in groupdetail.ChildNodes)
                                                {
                                                    // A group item counts only if its first child is
                                                    // itemname. Its text becomes a key with an empty
                                                    // value under the group name.
                                                    if (groupitem.Name == "item" && groupitem.ChildNodes.Count > 0 && groupitem.FirstChild.Name == "itemname")
                                                    {
                                                        items.Add(groupitem.FirstChild.InnerText, "");
                                                    }
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    groups.Add(groupName, items);
                                }
                            }

                            gtRow._params = Encoding.UTF8.GetString(PHPHelper2.Serialize(groups, Encoding.UTF8));
                            break;
                        default:
                            break;
                    }
                }

                // The row is added only after every child element has been read.
                dsGoodsType.goods_type.Addgoods_typeRow(gtRow);
            }
            #endregion

            return dsGoodsType;
        }



        /// <summary>
        /// Returns, in document order, the src of each img tag that begins with this goods' intro
        /// URL path; a null or empty intro gives an empty array. Only double-quoted src attributes
        /// match, and Singleline lets a tag span lines.
        /// </summary>
        public string[] GetNormalIntroImages(string intro, string goods_guid, string shopDomain)
        {
            if (intro != null && intro != "")
            {
                ArrayList imgs = new ArrayList();
                string goodsIntroImagesUrlPath = GetNormalIntroImagePath(goods_guid, shopDomain);

                System.Text.RegularExpressions.Regex reImg = new System.Text.RegularExpressions.Regex(@"<img.*?src=""(.*?)""", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match mImg = reImg.Match(intro);
                while (mImg.Success)
                {
                    string imgsrc = mImg.Groups[1].Value;
                    if (imgsrc.StartsWith(goodsIntroImagesUrlPath))
                    {
                        imgs.Add(imgsrc);
                    }

                    mImg = mImg.NextMatch();
                }

                string[] ret = new string[imgs.Count];
                imgs.CopyTo(ret);
                return ret;
            }

            return new string[0];
        }


        /// <summary>
        /// 将数据库内的文本（带路径转换为本地格式）转换为适合本地显示的代码
        /// </summary>
        /// <param name="intro"></param>
        /// <param name="shopDomain"></param>
        /// <param name="goods_guid"></param>
        /// <param name="shopdir"></param>
        /// <returns></returns>
        public string Intro2Local(string intro, string shopdir, string goods_guid, string shopDomain)
        {
            if (intro != null && intro != "")
            {
                // Both prefixes end with a separator, so swapping one for the other yields a file
                // path. With shopDomain "" and guid "ABC", "/images/goods/intro/abc/x.jpg" becomes
                // the intro folder under shopdir plus "x.jpg".
                string goodsIntroImagesPath = GetLocalIntroImagePath(shopdir, goods_guid);
                string goodsIntroImagesUrlPath = GetNormalIntroImagePath(goods_guid, shopDomain);
                System.Text.RegularExpressions.Regex reImg = new System.Text.RegularExpressions.Regex(@"<img.*?src=""(.*?)""", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match mImg = reImg.Match(intro);
                while (mImg.Success)
                {
                    string urlpath = mImg.Groups[1].Value;  //如images/goods/intro/xxxyyyzzz/879ec73e.jpg
                    string localpath = urlpath.Replace(goodsIntroImagesUrlPath, goodsIntroImagesPath);
                    // The src is rewritten only when it starts with the URL prefix and the mapped
                    // file exists; other images keep their source.
                    if (urlpath.StartsWith(goodsIntroImagesUrlPath) && File.Exists(localpath))
                    {
                        // Splicing at the group index changes only this occurrence, unlike a
                        // Replace over the whole intro.
                        intro = intro.Substring(0, mImg.Groups[1].Index) + localpath + intro.Substring((mImg.Groups[1].Index + mImg.Groups[1].Length), intro.Length - mImg.Groups[1].Index - mImg.Groups[1].Length);
                    }
                    // The next search starts at the current src, which lies past this tag's <img,
                    // so it finds the following tag even after the text length has changed.
                    mImg = reImg.Match(intro, mImg.Groups[1].Index);

                }
            }

            return intro;
        }


        /// <summary>
        /// 将本地格式的html转换为适合数据库保存的格式
        /// 如果被替换的图片不在本地图片目录中，则将该图片复制到本地目录中
        /// 并进行路径替换，唯一的文件名并匹配规定的图片类型
        /// </summary>
        /// <param name="intro">intro</param>
        /// <param name="shopdir">shopdir</param>
        /// <returns></returns>
        public string Intro2Normal(string intro, string shopdir, string goods_guid, string shopDomain)
        {
            if (intro != null && intro != "")
            {
                string goodsIntroImagesPath = GetLocalIntroImagePath(shopdir, goods_guid);
                string goodsIntroImagesUrlPath = GetNormalIntroImagePath(goods_guid, shopDomain);
                System.Text.RegularExpressions.Regex reImg = new System.Text.RegularExpressions.Regex(@"<img.*?src=""(.*?)""", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.Match mImg = reImg.Match(intro);
                while (mImg.Success)
                {
                    string text = mImg.Groups[1].Value;
                    if (text.StartsWith("file:///"))
                    {
                        text = text.Substring(8, text.Length - 8);
                    }
                    // Sources that are not existing files, such as web URLs, are left as they are.
                    if (File.Exists(text))
                    {
                        string filename = Path.GetFileName(text);
                        // Files already under the goods' intro folder keep their name. Any other
                        // file is copied in under the lowercased MD5 of its full path plus its
                        // extension, so "C:\pics\A.JPG" always maps to the same name and a
                        // repeated save overwrites it.
                        if (!text.StartsWith(goodsIntroImagesPath))
                        {
                            filename = (TextHelper.MD5(text) + Path.GetExtension(text)).ToLower();
                            string encodefile = Path.Combine(goodsIntroImagesPath, filename);
                            // The copy is skipped when source and target are the same path apart
                            // from case.
                            if (text.ToLower() != encodefile.ToLower())
                            {
                                SoldaNex.FileLib.FileHelper.EnsurePath(Path.GetDirectoryName(encodefile));
                                File.Copy(text, encodefile, true);
                            }
                        }
                        // The src becomes the shop URL path plus the file name.
                        intro = intro.Substring(0, mImg.Groups[1].Index) + goodsIntroImagesUrlPath + filename + intro.Substring((mImg.Groups[1].Index + mImg.Groups[1].Length), intro.Length - mImg.Groups[1].Index - mImg.Groups[1].Length);
                    }
                    mImg = reImg.Match(intro, mImg.Groups[1].Index);
                }
            }
            return intro;
        }

        /// <summary>
        /// 获取本地检视图片路径
        /// </summary>
        /// <param name="shopdir"></param>
        /// <param name="goods_guid"></param>
        /// <returns></returns>
        public string GetLocalIntroImagePath(string shopdir, string goods_guid)
        {
            // The trailing separator lets Intro2Local and Intro2Normal use this as a prefix and
            // append a file name; the guid is lowercased, as in the URL path.
            return Path.Combine(shopdir, "images\\goods\\intro\\" + goods_guid.ToLower() + "\\");
        }


        /// <summary>
        /// 获取普通图片路径
        /// </summary>
        /// <param name="goods_guid"></param>
        /// <param name="shopDomain"></param>
        /// <returns></returns>
        public string GetNormalIntroImagePath(string goods_guid, string shopDomain)
        {
            // A non-empty shopDomain gives an absolute URL via SimpleCombineUrl; an empty one
            // gives the relative path, for example "/images/goods/intro/abc/" for guid "ABC".
            string intropath = "/images/goods/intro/" + goods_guid.ToLower() + "/";
            if (shopDomain != "")
            {
                //采用绝对路径
                string goodsUploadUrl = UrlHelper.SimpleCombineUrl(shopDomain, intropath);
                return goodsUploadUrl;
            }
            //采用相对路径
            return intropath;

        }




        #endregion

        #region 商品图片相关方法
        /// <summary>
        /// Builds a remote image row without adding it to gimageTable. The source and the three
        /// size fields all hold the URL, up_time is set to ten years from now in seconds, and
        /// goods_id is copied only when the goods row has one.
        /// </summary>
        public ShopDataSet.gimagesRow NewGimageRemoteRow(ShopDataSet.goodsRow gr, ShopDataSet.gimagesDataTable gimageTable, string remoteImageUrl)
        {
            ShopDataSet.gimagesRow newGrRow = gimageTable.NewgimagesRow();
            newGrRow.gimage_guid = Guid.NewGuid().ToString();
            newGrRow.sync_state = (int)(SyncStates.ToBeAdded);
            newGrRow.is_remote = true;
            newGrRow.small = newGrRow.big = newGrRow.thumbnail = newGrRow.source = remoteImageUrl;
            newGrRow.up_time = ConvertHelper.DateTimeToSeconds(DateTime.Now.AddYears(10));
            newGrRow.goods_guid = gr.goods_guid;
            if (!gr.Isgoods_idNull()) newGrRow.goods_id = gr.goods_id;

            return newGrRow;
        }

        /// <summary>
        /// Copies a local image into the upload directory and returns a new gimages row pointing at
        /// it, not yet added to the table.
        /// </summary>
        public ShopDataSet.gimagesRow NewGimageLocalRow(ShopDataSet.goodsRow gr, ShopDataSet.gimagesDataTable gimageTable, string localUploadDir, string localImageFile)
        {
            //图片文件命名规则
            //gpic/20060601/b7aa226b165ada6c7d410102c390dc68.jpg
            string relativeUploadPath = "gpic/" + DateTime.Now.ToString("yyyyMMdd") + "/" + TextHelper.MD5(localImageFile + DateTime.Now.Ticks.ToString()) + Path.GetExtension(localImageFile);
            // The name is the MD5 of the source path plus the current ticks, so uploading the same
            // file twice gives two files. The whole relative path, extension included, is
            // lowercased and stored as source.
            relativeUploadPath = relativeUploadPath.ToLower();
            string absoluteUploadPath = Path.Combine(localUploadDir, relativeUploadPath);

            //拷贝文件
            try
            {
                SoldaNex.FileLib.FileHelper.EnsurePath(Path.GetDirectoryName(absoluteUploadPath));
                File.Copy(localImageFile, absoluteUploadPath, true);
                SoldaNex.FileLib.FileHelper.RemoveFileReadOnlyAttribute(absoluteUploadPath);
            }
            catch (Exception error)
            {
                // Copy failures are rethrown with the target path prefixed to the message; the
                // original exception is not attached.
                throw new Exception("[" + absoluteUploadPath + "]" + error.Message);
            }

            //生成RowGimage
            ShopDataSet.gimagesRow grRow = gimageTable.NewgimagesRow();
            grRow.gimage_guid = Guid.NewGuid().ToString();
            grRow.sync_state = (int)(SyncStates.ToBeAdded);
            grRow.is_remote = false;

            //图片属性
            grRow.source = relativeUploadPath;


            //与goods表建立关联
            grRow.goods_guid = gr.goods_guid;
            if (!gr.Isgoods_idNull()) grRow.goods_id = gr.goods_id;

            //获取图片大小
            try
            {
                // Width and height are read from the copied file. If it cannot be loaded as an
                // image, the error is swallowed and both stay unset.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(absoluteUploadPath))
                {
                    grRow.src_size_width = img.Width;
                    grRow.src_size_height = img.Height;
                }
            }
            catch { }
            return grRow;
        }
        #endregion

        public string MakeSpecPrivateKey(int spec_value_id)
        {
            // The literal exceeds int, so the sum is a long. Any non-negative id gives an 11-digit
            // key; for example, 5 becomes "10000000005".
            return (10000000000 + spec_value_id).ToString();
        }



    }
}

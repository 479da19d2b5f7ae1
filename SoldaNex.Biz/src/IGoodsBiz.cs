/*
 * Declares the goods rules handed out by BizFactory: creating, copying and template-initialising
 * goods rows; filling defaults and mirroring goods into product rows around a save; reading a
 * goods type XML file into a goods_type row; rewriting intro image paths between local files and
 * shop URLs; and building gallery image rows, item numbers and spec keys.
 */
using SoldaNex.DB;

namespace SoldaNex.Biz
{
    /// <summary>
    /// 商品相关业务规则接口
    /// </summary>
    public interface IGoodsBiz
    {
        //创建一个新的商品数据记录
        void InitNewGoods(ShopDataSet.goodsRow gr, string cat_guid);
        ShopDataSet CreateNewGoods(string cat_guid);
        ShopDataSet CopyNewGoods(ShopDataSet.goodsRow srcGoodsRow);

        void BeforeGoodsUpdate(ShopDataSet dsGoods);
        void AfterGoodsUpdate(ShopDataSet dsGoods);
        void GoodsRow2ProductsRow(ShopDataSet.goodsRow gr, ShopDataSet.productsRow pr);
        ShopDataSet.productsRow AddGoodsProducts(ShopDataSet dsGoods, ShopDataSet.goodsRow gr);

        ShopDataSet ParseGoodsTypeFromXml(string xmlfile);


        /// <summary>
        /// In NormalGoodsBiz, Intro2Normal points img sources at the URL path from
        /// GetNormalIntroImagePath, and Intro2Local maps them back to files under
        /// GetLocalIntroImagePath.
        /// </summary>
        string Intro2Local(string intro, string shopdir, string goods_guid, string shopDomain);
        string Intro2Normal(string intro, string shopdir, string goods_guid, string shopDomain);
        string GetNormalIntroImagePath(string goods_guid, string shopDomain);
        string GetLocalIntroImagePath(string shopdir, string goods_guid);

        string MakeGoodsBn(ShopDataSet.goodsRow gr);


        ShopDataSet.gimagesRow NewGimageRemoteRow(ShopDataSet.goodsRow gr, ShopDataSet.gimagesDataTable gimageTable, string remoteImageUrl);
        ShopDataSet.gimagesRow NewGimageLocalRow(ShopDataSet.goodsRow gr, ShopDataSet.gimagesDataTable gimageTable, string localUploadDir, string localImageFile);

        string MakeSpecPrivateKey(int spec_value_id);

        void InitTemplateGoods(ShopDataSet.goodsRow gr, string cat_guid);



    }
}

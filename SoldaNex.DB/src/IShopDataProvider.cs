/*
 * Declares the data-access contracts the rest of the program codes against: article sitemaps and
 * articles, the assistant's shop, mail, order and operator records, a string key/value store,
 * reminder messages, and the shop's goods catalogue. The article and shop contracts share a shape:
 * a connection string, a ShopId and an IShopInfoProvider set through properties, reads that return
 * typed DataSets filtered by a condition string and SyncStates, Update methods that take a filled
 * DataSet back, and Sync methods that record a state against a guid and an id.
 */
using System;
using System.Data;

namespace SoldaNex.DB
{
    /// <summary>
    /// Callback shape that receives one DataRow together with its index in the table being walked.
    /// </summary>
    public delegate void CheckConvertDataRowHandler(DataRow row, int rowIndex);
    public interface IArticleDataProvider
    {
        void OpenConnection();
        void CloseConnection();

        /// <summary>
        /// These three properties are settable, so an instance is configured by assigning them
        /// rather than through constructor arguments.
        /// </summary>
        string ConnectionString { get; set; }
        int ShopId { get; set; }
        IShopInfoProvider ShopInfoProvider { get; set; }

        /// <summary>
        /// The states arrive through params, so callers can list any number inline; because
        /// SyncStates has aliases, passing SyncStates.New and SyncStates.Changed sends Added (1)
        /// and Modified (2).
        /// </summary>
        int GetTableCount(string tablename, string condition, params SyncStates[] states);
        ArticleDataSet GetTable(string tablename, string condition, params SyncStates[] states);

        /// <summary>
        /// These three take the sitemaps table as an argument, so they search rows the caller has
        /// already loaded and hand back typed rows from it.
        /// </summary>
        ArticleDataSet.sitemapsRow[] GetSubNodeRowsByGuid(ArticleDataSet.sitemapsDataTable cats, string guid);
        ArticleDataSet.sitemapsRow[] GetAllNodesByIds(ArticleDataSet.sitemapsDataTable cats, int[] nodeid);
        ArticleDataSet.sitemapsRow[] GetAllNodesByGuids(ArticleDataSet.sitemapsDataTable cats, string[] guids);

        /// <summary>
        /// Unlike GetTable, states is a plain array here, so the caller must build it; pageIndex,
        /// pageSize and recordCount describe the page wanted.
        /// </summary>
        ArticleDataSet GetArticles(string condition, SyncStates[] states, int pageIndex, int pageSize, int recordCount);

        void UpdateSitemaps(ArticleDataSet ds);
        void UpdateSitemapsById(ArticleDataSet ds);
        void UpdateArticle(ArticleDataSet ds);
        void UpdateArticleById(ArticleDataSet ds);

        void UpdateSitemapPath(string node_guid);

        void SyncSitemap(string node_guid, int node_id, SyncStates state);
        /// <summary>
        /// SyncArticle alone adds updateState, so a caller can choose whether the stored state
        /// changes along with the sync.
        /// </summary>
        void SyncArticle(string article_guid, int article_id, SyncStates state, bool updateState);

        void DeleteArticleByGuid(string article_guid, SyncStates state);

        void UpdateLocalArticles(ArticleDataSet ds);
    }

    /// <summary>
    /// Has no OpenConnection or CloseConnection, only a connection string, and hands shop, mail,
    /// order and operator data back as AssisDB.
    /// </summary>
    public interface IAssisDataProvider
    {
        string ConnectionString { get; set; }

        void UpdateMailbox(AssisDB db); //更新邮箱设置函数
        AssisDB GetMailByUniqueId(string UniqueId); //根据UniqueId获得邮箱账户信息

        /// <summary>
        /// ShopXP and ShopSys are aliases of Beldevan (0), so passing any of the three asks for the
        /// same shop type.
        /// </summary>
        AssisDB GetShopsByType(ShopTypes shopType);
        AssisDB GetAllShopConfig();

        AssisDB GetAllMailConfig();
        AssisDB GetShopByID(int shopId);
        void UpdateShopConfig(AssisDB db);
        void DeleteShopConfig(int shopId);

        AssisDB GetMailConfigByID(int mcid);
        void UpdateMailConfig(AssisDB db);
        void DeleteMailConfig(int mcid);

        #region 订单相关

        /// <summary>
        /// Returns an int, while UpdateOrderFormItems returns nothing.
        /// </summary>
        int UpdateOrderForm(AssisDB db);
        void UpdateOrderFormItems(AssisDB db);

        int GetOrderCount(string condition);
        System.Data.DataSet GetOrderStats(string condition);
        AssisDB GetOrderList(string condition, int pageSize, int pageIndex);
        AssisDB GetOrderByTradeNO(string tradeNo);
        int GetOrderIDByTradeNO(string tradeNo);
        /// <summary>
        /// status is a plain int, so an OrderStatusType must be cast: (int)OrderStatusType.Payed
        /// passes 3.
        /// </summary>
        bool IsNewStatusOrder(string tradeNo, int status);

        void UpdateOrderInfoByTradeNO(string tradeNo, AssisDB db);
        void DeleteOrderByOrderID(int orderId);

        #endregion

        #region 订单明细

        AssisDB GetOrderItemsByOrderID(int orderId);

        #endregion 


        //操作员
        AssisDB GetAdmins();
        void UpdateAdmins(AssisDB db);

    }

    /// <summary>
    /// Minimal string store: one value read or written per key.
    /// </summary>
    public interface IConfigStorage
    {
        string GetConfig(string key);
        void SetConfig(string key, string value);
    }

    public interface IReminderDataProvider
    {
        void OpenConnection();
        void CloseConnection();

        string ConnectionString { get; set; }

        ReminderDataSet GetConfig();
        ReminderDataSet GetConfigByShop(int shopId);

        void UpdateConfig(ReminderDataSet dsConfig);
        void UpdateMessage(ReminderDataSet dsMsg);

        void SetMessageViewed(int msgId);

        /// <summary>
        /// Returns an int message id, the same type SetMessageViewed takes.
        /// </summary>
        int GetLastInsertMessageId();
    }


    /// <summary>
    /// Covers goods, categories, brands, types, specifications, tags, member levels and images,
    /// each with DataSet-based Update methods and per-row Sync methods.
    /// </summary>
    public interface IShopDataProvider
    {
        void OpenConnection();
        void CloseConnection();

        string ConnectionString { get; set; }

        int ShopId { get; set; }
        IShopInfoProvider ShopInfoProvider { get; set; }

        int GetTableCount(string tablename, string condition, params SyncStates[] states);
        ShopDataSet GetTable(string tablename, string condition, params SyncStates[] states);
        /// <summary>
        /// GetProducts and GetGoods share GetArticles' paging parameters and take states as a plain
        /// array.
        /// </summary>
        ShopDataSet GetProducts(string condition, SyncStates[] states, int pageIndex, int pageSize, int recordCount);
        ShopDataSet GetGoods(string condition, SyncStates[] states, int pageIndex, int pageSize, int recordCount);
        ShopDataSet GetGoodsByCatGuid(string guid, bool getAllSubData);
        int GetGoodsIdByGuid(string goods_guid);
        int GetMemberLevelIdByGuid(string level_guid);

        ShopDataSet.goods_catRow[] GetSubCatRowsByGuid(ShopDataSet.goods_catDataTable cats, string guid);
        ShopDataSet.goods_catRow[] GetAllCatsByIds(ShopDataSet.goods_catDataTable cats, int[] catid);
        ShopDataSet.goods_catRow[] GetAllCatsByGuids(ShopDataSet.goods_catDataTable cats, string[] guids);

        void InitGoodsTimeData(ShopDataSet ds);
        void InitGoodsBrandData(ShopDataSet ds);

        void UpdateGoodsCatPath(string cat_guid);

        void UpdateGoodsType(ShopDataSet ds);
        void UpdateGoods(ShopDataSet ds);
        void UpdateGoodsCat(ShopDataSet ds);
        void UpdateBrand(ShopDataSet ds);
        void UpdateMemberLV(ShopDataSet ds);
        void UpdateGoodsMemo(ShopDataSet dsGoodsMemo);
        void UpdateTags(ShopDataSet ds);
        void UpdateTagRel(ShopDataSet ds);
        void UpdateGoodsRate(ShopDataSet ds);
        void UpdateGoodsLVPrice(ShopDataSet ds);
        void UpdateSpec(ShopDataSet ds);
        void UpdateSpecValues(ShopDataSet ds);
        void UpdateProducts(ShopDataSet ds);

        void UpdateGoodsById(ShopDataSet ds);
        void UpdateGoodsCatById(ShopDataSet ds);
        void UpdateGoodsTypeById(ShopDataSet ds);
        void UpdateBrandById(ShopDataSet ds);
        void UpdateMemberLVById(ShopDataSet ds);
        void UpdateTagsById(ShopDataSet ds);
        void UpdateSpecById(ShopDataSet ds);

        void UpdateGoodsCatByGuid(ShopDataSet ds, bool updateParentCat);
        void UpdateGoodsByGuid(ShopDataSet ds);
        void UpdateLocalGoods(ShopDataSet ds);

        /// <summary>
        /// realDelete selects the kind of delete; RestoreGoodsByGuid takes a guid and state in the
        /// same way.
        /// </summary>
        void DeleteGoodsByGuid(string goods_guid, SyncStates state, bool realDelete);
        void RestoreGoodsByGuid(string goods_guid, SyncStates state);

        void SyncGoodsType(string type_guid, int type_id, SyncStates state);
        void SyncGoodsCat(string cat_guid, int cat_id, SyncStates state);
        void SyncBrand(string brand_guid, int brand_id, SyncStates state);
        void SyncGoods(string goods_guid, int goods_id, SyncStates state, bool updateState);
        void SyncProducts(ShopDataSet dsGoods, string product_guid, int product_id, SyncStates state);
        void SyncGoodsMemberPrice(int product_id, int goods_id, int level_id, SyncStates state);
        void SyncGoodsMemo(string goods_guid, string p_key, SyncStates state);
        void SyncGoodsRate(int goods_1, int goods_2, SyncStates state);
        void SyncSpecification(string spec_guid, int spec_id, SyncStates state);
        void SyncSpecValues(string spec_value_guid, int spec_value_id, SyncStates state);
        void SyncTags(string tag_guid, int tag_id, SyncStates state);
        void SyncMemberLV(string member_lv_guid, int member_lv_id, SyncStates state);
        void SyncTagRel(int tag_id, int rel_id, SyncStates state);
        void SyncGimages(string gimage_guid, int gimage_id, SyncStates state);
        void SyncTypeBrand(int type_id, int brand_id, SyncStates state);
        void SyncTypeSpec(int type_id, int spec_id, SyncStates state);

        void UpdateGoodsSyncState(string goods_guid, SyncStates state);

        void ClearGoodsType();
        void ClearGoodsCat();
        void ClearBrand();
        void ClearMemberLv();

        /// <summary>
        /// Each marketplace gets a Get and Create pair: Get returns a ShopDataSet and Create
        /// returns a string.
        /// </summary>
        ShopDataSet GetAlibabaGoodsType();
        string CreateAlibabaGoodsType();

        ShopDataSet GetTaobaoGoodsType();   //淘宝
        string CreateTaobaoGoodsType();  //商品类型，淘宝
        ShopDataSet GetPaipaiGoodsType();   //拍拍
        string CreatePaipaiGoodsType();  //商品类型，paipai
        ShopDataSet GetEbaycnGoodsType(); //易贝
        string CreateEbaycnGoodsType(); // 商品类型，ebaycn
        ShopDataSet GetAssisCustomGoodsType(); //定制商品类型
        string CreateAssisCustomGoodsType(); //定制商品类型，创建
        ShopDataSet GetYouaGoodsType(); //有啊
        string CreateYouaGoodsType(); //有啊

        void UpdateGoodsPOrder(string goods_guid, int porder);

        void Execute(string sql); //发送一条sql语句

        #region 商品图片

        ShopDataSet GetGimagesByGoodsGuid(string goods_guid);
        void UpdateGimages(ShopDataSet dsGimages);

        #endregion


        #region 关联品牌/规格


        void UpdateGoodsTypeBrands(ShopDataSet ds);

        void UpdateGoodsTypeSpec(ShopDataSet ds);

        void UpdateGoodsTypeBrandsById(ShopDataSet ds);

        void UpdateGoodsTypeSpecById(ShopDataSet ds);

        string GetSpecNameBySpecId(int spec_id);

        #endregion


        void SyncGoodsSpecIndex(int spec_value_id, int product_id, SyncStates state);

        string GetSpecGuidById(int spec_id);
        string GetSpecValueGuidById(int spec_value_id);
        string GetSpecValueNameById(int spec_value_id);
        void UpdateGoodsSpecIndex(ShopDataSet ds);

        void UpdateGoodKeyword(ShopDataSet ds);
        void SyncGoodsKeywords(int goods_id, string keyword, SyncStates state);

        int GetMaxGoodsCatPOrder(string parent_guid);

        /// <summary>
        /// These batch methods act on every goods row the condition string selects instead of
        /// taking a DataSet.
        /// </summary>
        void DeleteGoodsByCondition(string condition, bool realDelete);
        void RestoreGoodsByCondition(string condition);
        void MoveGoodsByCondition(string condition, string cat_guid, int cat_id);
        void BatchUpdateGoods(string update_exp, string condition);
        /// <summary>
        /// Takes an EventHandler alongside the DataSet, so the caller can react each time a goods
        /// row is updated.
        /// </summary>
        void UpdateGoodsOnly(ShopDataSet dsGoods, EventHandler OnGoodsRowUpdated);

        int GetSpecIdBySpecValueId(int spec_value_id);

        void SyncGoodsSpecRemove(ShopDataSet db, string product_guid);
    }

    /// <summary>
    /// Assigned through the ShopInfoProvider property of the article and shop providers, giving a
    /// time zone by shop id and a domain by API URL.
    /// </summary>
    public interface IShopInfoProvider
    {
        int GetShopServerTimeZone(int shopId);
        string GetShopDomainByApiUrl(string apiUrl);
    }
}

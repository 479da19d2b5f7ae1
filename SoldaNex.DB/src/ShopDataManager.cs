/*
 * Builds one ShopAccessDataProvider per shop, setting its id, info source and connection string
 * once, and exposes it only as IShopDataProvider.
 */
namespace SoldaNex.DB {
    /// <summary>
    /// 商店数据访问类。
    /// </summary>
    public class ShopDataManager {
        private ShopAccessDataProvider _dp;

        public ShopDataManager(int shopId,string shopDataFile,AssisDataManager adm) {
            _dp=new ShopAccessDataProvider();
            _dp.ShopId=shopId;
            _dp.ShopInfoProvider=adm;
            _dp.ConnectionString=AccessDataProvider.GetConnectionString(shopDataFile);
        }

        /// <summary>
        /// 获取数据提供者
        /// </summary>
        public IShopDataProvider DataProvider {
            // Returns the same provider on every call; nothing here changes it after construction.
            get {
                return _dp;
            }
        }
    }
}

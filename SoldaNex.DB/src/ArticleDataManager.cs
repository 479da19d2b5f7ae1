/*
 * Builds one article provider bound to a shop and its article file, and hands it out only through
 * the IArticleDataProvider interface.
 */
namespace SoldaNex.DB {
    /// <summary>
    /// 文章数据访问类。
    /// </summary>
    public class ArticleDataManager {
        private ArticleAccessDataProvider _dp;

        public ArticleDataManager(int shopId,string articleFile,AssisDataManager adm) {
            _dp=new ArticleAccessDataProvider();
            _dp.ShopId=shopId;
            _dp.ShopInfoProvider=adm;
            _dp.ConnectionString=AccessDataProvider.GetConnectionString(articleFile);
        }

        /// <summary>
        /// 获取数据提供者
        /// </summary>
        public IArticleDataProvider DataProvider {
            get {
                // Every call returns the same instance that the constructor configured.
                return _dp;
            }
        }
    }
}

/*
 * Exposes to plugins the shop and article data managers for a given shop id, a data manager that
 * takes no shop, logging and config storage.
 */
using SoldaNex.DB;
using SoldaNex.Log;


namespace SoldaNex.Plugin
{
    public interface IPluginSite
    {
        ShopDataManager SDM(int shopId);
        ArticleDataManager ArticleDM(int shopId);

        AssisDataManager ADM();
        IAppLog GetAppLog();
        IConfigStorage GetConfigStorage();
    }
}

/*
 * Declares the entry point that sets up a plugin for one shop, given the site services.
 */
namespace SoldaNex.Plugin
{
    public interface IPluginInit
    {
        void InitShop(IPluginSite site, int shopId);
    }
}

/*
 * Lays out and maintains per-shop database files for the assistant, and reads shop settings from
 * the assistant's own database. Each shop gets a folder named by its ID under the shop data
 * directory, holding shop.mdb and article.mdb copied from the template directory. The constructor
 * points an Access data provider at the assistant database file; the same provider is exposed
 * through DataProvider and serves the time zone lookup. InitShopData must run before the shop
 * files are opened, and DeleteShopData removes the whole shop folder again.
 */
using System;
using System.IO;
using System.Data.OleDb;
using SoldaNex.FileLib;
using SoldaNex.TextLib;

namespace SoldaNex.DB {
    /// <summary>
    /// 智能助手数据访问类。
    /// </summary>
    public class AssisDataManager:IShopInfoProvider {
        private const string SHOPDB="shop.mdb";
        private const string ARTICLEDB="article.mdb";
        private IAssisDataProvider _dp;

        // 商店数据模板目录
        private string _shopDataTemplateDir;
        // 商店数据目录
        private string _shopDataDir;
        // 助手数据目录
        private string _assisDir;

        public AssisDataManager(string assisDataFile,string shopDataTemplateDir,string shopDataDir) {
            _shopDataTemplateDir=shopDataTemplateDir;
            _shopDataDir=shopDataDir;
            // The assistant directory is the folder holding the assistant database file, and the
            // plugin directory is built beneath it.
            _assisDir=Path.GetDirectoryName(assisDataFile);
            _dp=new AssisAccessDataProvider();
            // The file path is wrapped in double quotes inside the connection string so that paths
            // containing spaces or semicolons stay one value; Mode=Share Deny None lets other
            // connections open the same file.
            _dp.ConnectionString=@"Jet OLEDB:Global Partial Bulk Ops=2;"+
                @"Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;"+
                @"Jet OLEDB:Database Password=;Data Source="""+@assisDataFile+@""";"+
                @"Password=;Jet OLEDB:Engine Type=5;Jet OLEDB:Global Bulk Transactions=1;"+
                @"Provider=""Microsoft.Jet.OLEDB.4.0"";Jet OLEDB:System database=;"+
                @"Jet OLEDB:SFP=False;Extended Properties=;Mode=Share Deny None;"+
                @"Jet OLEDB:New Database Password=;Jet OLEDB:Create System Database=False;"+
                @"Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;"+
                @"User ID=Admin;Jet OLEDB:Encrypt Database=False";
        }

        /// <summary>
        /// 获取数据提供者
        /// </summary>
        public IAssisDataProvider DataProvider {
            get {
                return _dp;
            }
        }

        /// <summary>
        /// 初始化商店数据
        /// </summary>
        /// <param name="shopId">商店ID</param>
        public void InitShopData(int shopId) {
            string shopDataFile=GetShopDataFile(shopId);
            // An existing shop.mdb is never overwritten, so calling this again keeps the shop's
            // data; the overwrite flag only matters if the file appears between the check and the
            // copy.
            if (!File.Exists(shopDataFile)) {
                string shopDataDir=GetShopDataDir(shopId);
                FileHelper.EnsurePath(shopDataDir);
                File.Copy(Path.Combine(_shopDataTemplateDir,SHOPDB),shopDataFile,true);
            }
            // 文章数据同样只在缺少时从模板复制
            string articleDataFile=Path.Combine(GetShopDataDir(shopId),ARTICLEDB);
            // The shop folder already exists here, either from EnsurePath above or because
            // shop.mdb was found in it.
            if (!File.Exists(articleDataFile)) {
                File.Copy(Path.Combine(_shopDataTemplateDir,ARTICLEDB),articleDataFile,true);
            }
        }

        /// <summary>
        /// 删除商店数据
        /// </summary>
        /// <param name="shopId">商店ID</param>
        public void DeleteShopData(int shopId) {
            string shopDataDir=GetShopDataDir(shopId);
            if (Directory.Exists(shopDataDir)) {
                // The delete is recursive, so it also removes article.mdb and any server-type
                // subfolders created under the shop folder.
                Directory.Delete(shopDataDir,true);
            }
        }

        /// <summary>
        /// 获取商店数据文件
        /// </summary>
        /// <param name="shopId">商店ID</param>
        public string GetShopDataFile(int shopId) {
            return Path.Combine(GetShopDataDir(shopId),SHOPDB);
        }

        /// <summary>
        /// 获取商店数据目录
        /// </summary>
        /// <param name="shopId">商店ID</param>
        public string GetShopDataDir(int shopId) {
            // For example, shopId 42 maps to the folder 42 under the shop data directory, and
            // GetShopDataFile gives 42/shop.mdb inside it.
            return Path.Combine(_shopDataDir,shopId.ToString());
        }

        /// <summary>
        /// 获取助手数据目录
        /// </summary>
        public string GetAssisDir() {
            return _assisDir;
        }

        /// <summary>
        /// 获取助手插件目录
        /// </summary>
        public string GetAssisPluginDir() {
            return Path.Combine(_assisDir,"plugin");
        }

        /// <summary>
        /// 获取商店对应服务器类型的数据目录
        /// </summary>
        public string GetShopServerTypeDir(ServerBaseType baseType,int shopId) {
            string shopDataDir=GetShopDataDir(shopId);
            string serverBaseTypeDirName=ServerBaseTypeHelper.GetServerBaseTypeDirName(baseType);
            // Backslashes in the stored folder name become the platform separator, so nested names
            // resolve on any OS.
            return Path.Combine(shopDataDir,serverBaseTypeDirName.Replace('\\',Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// 获取商店服务器时区
        /// </summary>
        public int GetShopServerTimeZone(int shopId) {            
            AssisDB shopDB=_dp.GetShopByID(shopId);
            // A missing shop row or a null TimeZone both yield 0.
            if (shopDB.Shop.Count>0 && !shopDB.Shop[0].IsTimeZoneNull()) {
                return shopDB.Shop[0].TimeZone;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// 获取商店域名
        /// </summary>
        public string GetShopDomainByApiUrl(string apiUrl) {
            string domain="";
            apiUrl=apiUrl.Trim();
            string apiUrlLower=apiUrl.ToLower();
            // The suffix is matched case-insensitively, but the cut is made on the trimmed
            // original so the domain keeps its case.
            if (apiUrlLower.EndsWith("/shopadmin/api.php")) {
                domain=apiUrl.Substring(0,apiUrl.Length-18);
            }
            else {				
                domain=UrlHelper.GetDomainUrl(apiUrl);
            }
            return domain;
        }
    }
}

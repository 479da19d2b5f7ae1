/*
 * Keeps process-wide data managers: a lazily made assistant manager, plus per-shop managers for
 * shop data and articles, each cached by shop id in a static table. The first request for a shop
 * prepares its data directory through the assistant manager before opening the file, and later
 * requests return the cached instance.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;

using SoldaNex;
using SoldaNex.DB;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// Summary description for DataManager.
	/// </summary>
	public class DataManager
	{
		private static AssisDataManager _adm = null;
		private static Hashtable _sdmList = new Hashtable();
		private static Hashtable _articleDMList = new Hashtable();


		public DataManager()
		{
		}

		public static AssisDataManager ADM
		{
			get
			{
				// Built on first use from the configured data file and directory paths.
				if (_adm == null)
				{
					_adm = new AssisDataManager(SysConfig.AssisDataFile,
						SysConfig.ShopDataTemplateDir,
						SysConfig.ShopDataDir);
				}

				return _adm;
			}
		}

		public static ShopDataManager SDM(int shopId)
		{
			ShopDataManager sdm = null;

			// Keyed by the boxed int shop id; a miss creates and stores the manager, so each shop
			// gets one instance.
			if (_sdmList.ContainsKey(shopId))
			{
				sdm = (ShopDataManager)_sdmList[shopId];
			}
			else
			{
				// 各模块列出的店铺未必打开过，先从模板建立其数据目录
				ADM.InitShopData(shopId);
				string shopDataFile = ADM.GetShopDataFile(shopId);

				sdm = new ShopDataManager(shopId,shopDataFile,ADM);

				_sdmList.Add(shopId,sdm);
			}

			return sdm;
		}

		public static ArticleDataManager ArticleDM(int shopId)
		{
			ArticleDataManager adm = null;

			if (_articleDMList.ContainsKey(shopId))
			{
				adm = (ArticleDataManager)_articleDMList[shopId];
			}
			else
			{
				// The article store lives as a fixed file inside the data directory of the shop,
				// made from the template with the shop's data.
				ADM.InitShopData(shopId);
				string shopArticleFile = Path.Combine(ADM.GetShopDataDir(shopId),"article.mdb");

				adm = new ArticleDataManager(shopId,shopArticleFile,ADM);

				_articleDMList.Add(shopId,adm);
			}

			return adm;
		}

	}
}

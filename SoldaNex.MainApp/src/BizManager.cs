/*
 * Static helpers build business objects through BizFactory; goods and goods-category objects are
 * bound to one shop's data, certificate objects to none.
 */
using System.Windows.Forms;

using SoldaNex;
using SoldaNex.DB;
using SoldaNex.Data;
using SoldaNex.Biz;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// BizManager 的摘要说明。
	/// </summary>
	public class BizManager
	{		
		public BizManager(){}
	
		public static IGoodsBiz GetGoodsBiz(int shopId)
		{
			// Opens the shop's cached data manager, creating its data directory from the template
			// on first use.
			return BizFactory.CreateGoodsBiz(SysConfig.GoodsBizType,DataManager.SDM(shopId).DataProvider);
		}

		public static IGoodsCatBiz GetGoodsCatBiz(int shopId)
		{
			return BizFactory.CreateGoodsCatBiz(SysConfig.GoodsBizType,DataManager.SDM(shopId).DataProvider);
		}

		public static ICertificate GetCertificateBiz()
		{
			return BizFactory.CreateCertificateBiz();
		}
		
	}
}

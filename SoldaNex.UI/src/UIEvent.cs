/*
 * Sealed holder of string event names, each spelled exactly like its constant, covering
 * configuration deletion and saving, view closing, shop data updates and module loading.
 */
using System.Windows.Forms;

namespace SoldaNex.UI
{
	public sealed class UIEvent
	{
		public const string DeleteBeldevanConfigBegin		= "DeleteBeldevanConfigBegin";
		public const string DeleteBeldevanConfigEnd		= "DeleteBeldevanConfigEnd";

		public const string SaveBeldevanConfigOK			= "SaveBeldevanConfigOK";

		public const string CloseBeldevanView				= "CloseBeldevanView";

		/// <summary>
		/// These names are plain case-sensitive strings, so an exact comparison matches only this
		/// spelling.
		/// </summary>
		public const string ShopGoodsDataUpdated			= "ShopGoodsDataUpdated";
		public const string ShopCatDataUpdated				= "ShopCatDataUpdated";

		public const string LoadBeldevanDownModule			= "LoadBeldevanDownModule";
		public const string LoadBeldevanGoodsManageModule		= "LoadBeldevanGoodsManageModule";
		public const string LoadBeldevanImportGoodsModule		= "LoadBeldevanImportGoodsModule";

		/// <summary>
		/// Later constants follow the same rule that the value equals the constant's name.
		/// </summary>
		public const string ShopBrandDataUpdated = "ShopBrandDataUpdated";
		public const string ShopMemberLVDataUpdated = "ShopMemberLVDataUpdated";
		public const string ShopGoodsTypeDataUpdated = "ShopGoodsTypeDataUpdated";
		public const string ShopArticleDataUpdated = "ShopArticleDataUpdated";
		public const string ShopSitemapDataUpdated = "ShopSitemapDataUpdated";
		public const string ShopSpecificationDataUpdated = "ShopSpecificationDataUpdated";
	}
}

/*
 * Static factory methods for the business-rule objects: the goods and category creators both
 * ignore their type string and wrap the given shop provider in the normal implementation, and
 * certificates always come from a new BeldeVanCertificate.
 */
using SoldaNex.DB;

namespace SoldaNex.Biz
{
    public class BizFactory
    {
        public BizFactory()
        {
        }


        public static IGoodsBiz CreateGoodsBiz(string goodsBizType, IShopDataProvider shopProvider)
        {
            IGoodsBiz biz = null;

            //此处根据商店类型或其他条件判断，此处简便行事
            biz = new NormalGoodsBiz(shopProvider);

            return biz;
        }


        public static ICertificate CreateCertificateBiz()
        {
            return new BeldeVanCertificate();

        }


        public static IGoodsCatBiz CreateGoodsCatBiz(string goodsBizType, IShopDataProvider shopProvider)
        {
            IGoodsCatBiz biz = null;

            //此处根据商店类型或其他条件判断，此处简便行事
            biz = new NormalGoodsCatBiz(shopProvider);

            return biz;
        }



    }
}

/*
 * Declares the one operation that builds a new goods category row.
 */
using SoldaNex.DB;

namespace SoldaNex.Biz
{
    public interface IGoodsCatBiz
    {

        ShopDataSet.goods_catRow CreateNewGoodsCatRow(ShopDataSet dsCat, string catname, string type_guid, string parent_guid);

    }
}

/*
 * Builds a new goods category as a leaf with a fresh guid, ToBeAdded state and a p_order value
 * obtained from the shop provider for the parent. The row is returned without being added to
 * dsCat, so the caller must add it.
 */
using System;
using SoldaNex.DB;

namespace SoldaNex.Biz
{
    public class NormalGoodsCatBiz : IGoodsCatBiz
    {

        private IShopDataProvider _shopProvider;

        public NormalGoodsCatBiz(IShopDataProvider shopProvider)
        {
            _shopProvider = shopProvider;
        }

        public ShopDataSet.goods_catRow CreateNewGoodsCatRow(ShopDataSet dsCat, string catname, string type_guid, string parent_guid)
        {
            ShopDataSet.goods_catRow catRow = dsCat.goods_cat.Newgoods_catRow();
            catRow.cat_guid = Guid.NewGuid().ToString();
            catRow.sync_state = (int)SyncStates.ToBeAdded;
            catRow.cat_name = catname;
            catRow.is_leaf = true;
            catRow.type_guid = type_guid;
            catRow.parent_guid = parent_guid;
            catRow.p_order = _shopProvider.GetMaxGoodsCatPOrder(parent_guid);

            // 在本地数据集合中查找父分类，如果存在，则获取父分类的ID
            ShopDataSet.goods_catRow[] parentCatRows = (ShopDataSet.goods_catRow[])dsCat.goods_cat.Select("cat_guid='" + (parent_guid == null ? parent_guid : parent_guid.Replace("'", "''")) + "'");
            if (parentCatRows != null && parentCatRows.Length > 0)
            {
                if (!parentCatRows[0].Iscat_idNull()) catRow.parent_id = parentCatRows[0].cat_id;
            }           
            return catRow;
        }
    }
}

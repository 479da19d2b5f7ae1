/*
 * Fills a list with a category tree taken from goods_cat rows, depth first. The children of each
 * category, ordered by p_order, follow it directly, and each row's name carries a prefix for its
 * level. The upload modules call this through thin wrappers that pass their ListBox items.
 */
using System.Collections;
using System.Windows.Forms;

using SoldaNex.DB;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// 上传、下载模块的分类列表：分类按 p_order 逐层加入，子分类紧跟在父分类之后，名称前加层级前缀，
    /// 列表项为 IdNameListItem（cat_id，cat_guid，名称），模块按 GUID 取所选分类
    /// </summary>
    public class CatListHelper
    {
        public static void FillCatList(ShopDataSet.goods_catDataTable cats, IList items, string catguid, int level)
        {
            // Single quotes are doubled so a GUID cannot break the Select expression.
            string filter = "parent_guid='" + catguid.Replace("'", "''") + "'";
            // An empty GUID means the root: rows whose parent_guid is null or empty.
            if (catguid == "")
            {
                filter = "parent_guid is null or parent_guid=''";
            }
            // Each row recurses before its next sibling is added. For example, A (order 1) with
            // child A1, then B (order 2), gives A, A1 at level 1, then B.
            foreach (ShopDataSet.goods_catRow r in cats.Select(filter, "p_order"))
            {
                // A null cat_id becomes 0 and a null name becomes empty text.
                items.Add(new IdNameListItem(r.Iscat_idNull() ? 0 : r.cat_id, r.cat_guid,
                    FormHelper.GetLevelPrefix(level) + (r.Iscat_nameNull() ? "" : r.cat_name)));
                // Recursion stops at categories that have no children.
                FillCatList(cats, items, r.cat_guid, level + 1);
            }
        }
    }

    public partial class M_TB_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            CatListHelper.FillCatList(cats, lst.Items, catguid, level);
        }
    }

    public partial class M_PP_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            CatListHelper.FillCatList(cats, lst.Items, catguid, level);
        }
    }

    public partial class M_Ebaycn_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            CatListHelper.FillCatList(cats, lst.Items, catguid, level);
        }
    }

    public partial class M_YOUA_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            CatListHelper.FillCatList(cats, lst.Items, catguid, level);
        }
    }
}

using System.Windows.Forms;

using SoldaNex.DB;
using SoldaNex.UI;

namespace SoldaNex.MainApp
{
    /// <summary>
    /// 上传模块的分类列表：分类按 p_order 逐层加入，名称前加层级前缀，
    /// 列表项为 IdNameListItem（cat_id，cat_guid，名称），导出时按 GUID 取所选分类
    /// </summary>
    public class UploadCatList
    {
        public static void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            string filter = "parent_guid='" + catguid.Replace("'", "''") + "'";
            if (catguid == "")
            {
                filter = "parent_guid is null or parent_guid=''";
            }
            foreach (ShopDataSet.goods_catRow r in cats.Select(filter, "p_order"))
            {
                lst.Items.Add(new IdNameListItem(r.Iscat_idNull() ? 0 : r.cat_id, r.cat_guid,
                    FormHelper.GetLevelPrefix(level) + (r.Iscat_nameNull() ? "" : r.cat_name)));
                FillCatList(cats, lst, r.cat_guid, level + 1);
            }
        }
    }

    public partial class M_TB_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            UploadCatList.FillCatList(cats, lst, catguid, level);
        }
    }

    public partial class M_PP_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            UploadCatList.FillCatList(cats, lst, catguid, level);
        }
    }

    public partial class M_Ebaycn_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            UploadCatList.FillCatList(cats, lst, catguid, level);
        }
    }

    public partial class M_YOUA_Upload
    {
        private void FillCatList(ShopDataSet.goods_catDataTable cats, ListBox lst, string catguid, int level)
        {
            UploadCatList.FillCatList(cats, lst, catguid, level);
        }
    }
}

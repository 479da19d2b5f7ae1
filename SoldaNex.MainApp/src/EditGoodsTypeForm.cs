/*
 * Edits the first goods_type row, binding name, alias and is_physical through AddField. The
 * checkbox label is empty because the checkbox shows its own text.
 */
using DevComponents.DotNetBar.Controls;
using SoldaNex.DB;
using SoldaNex.TypeLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 商品类型新增、编辑
	/// </summary>
	public class EditGoodsTypeForm : EditRowForm
	{
		public EditGoodsTypeForm(int shopId, ShopDataSet dsType, EditMode editMode)
			: base(dsType.goods_type[0], editMode == EditMode.Add ? "商品类型新增" : "商品类型编辑")
		{
			CheckBoxX chkPhysical = new CheckBoxX();
			chkPhysical.Text = "实体商品";
			AddField("name", "类型名称", new TextBoxX());
			AddField("alias", "类型别名", new TextBoxX());
			AddField("is_physical", "", chkPhysical);
		}
	}
}

/*
 * Edits the first brand row of the given dataset, binding four brand columns to text boxes through
 * AddField. The dataset must hold at least one brand row.
 */
using DevComponents.DotNetBar.Controls;
using SoldaNex.DB;
using SoldaNex.TypeLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 品牌新增、编辑
	/// </summary>
	public class EditBrandForm : EditRowForm
	{
		public EditBrandForm(int shopId, ShopDataSet dsBrand, EditMode editMode)
			: base(dsBrand.brand[0], editMode == EditMode.Add ? "品牌新增" : "品牌编辑")
		{
			TextBoxX txtDesc = new TextBoxX();
			txtDesc.Multiline = true;
			AddField("brand_name", "品牌名称", new TextBoxX());
			AddField("brand_url", "品牌网址", new TextBoxX());
			AddField("brand_keywords", "别名", new TextBoxX());
			AddField("brand_desc", "品牌描述", txtDesc);
		}
	}
}

/*
 * Edits the first member_lv row of the given data set with EditRowForm's fields for name, discount
 * rate, required points and default level.
 */
using DevComponents.DotNetBar.Controls;
using SoldaNex.DB;
using SoldaNex.TypeLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 会员等级新增、编辑
	/// </summary>
	public class EditMemberLVForm : EditRowForm
	{
		public EditMemberLVForm(int shopId, ShopDataSet dsMemberLV, EditMode editMode)
			: base(dsMemberLV.member_lv[0], editMode == EditMode.Add ? "会员等级新增" : "会员等级编辑")
		{
			// The checkbox shows its own text, so its field caption is empty.
			CheckBoxX chkDefault = new CheckBoxX();
			chkDefault.Text = "默认等级";
			AddField("name", "等级名称", new TextBoxX());
			AddField("dis_count", "优惠折扣率", new TextBoxX());
			AddField("point", "所需积分", new TextBoxX());
			AddField("default_lv", "", chkDefault);
		}
	}
}

/*
 * Builds one price box per member level of the shop that is not pending deletion. Each box is
 * prefilled with the saved member price or, if none is saved, the sale price times the level's
 * discount. GetMemberPrices then reads every box back as a decimal price keyed by level guid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using SoldaNex.DB;
using SoldaNex.TypeLib;

namespace SoldaNex.MainApp
{
	/// <summary>
	/// 编辑一个商品（货品）的会员价：每个会员等级一个价格，没有设置过的等级按销售价乘等级折扣
	/// </summary>
	public class GoodsMemberPriceForm : DialogForm
	{
		// 会员等级guid→价格输入框
		private KeyArrayList _priceControls = new KeyArrayList();

		public GoodsMemberPriceForm(int shopId, decimal price, KeyArrayList memberPrices) : base("会员价")
		{
			int top = 12;
			// Levels in the Deleted state are not loaded, so a level pending deletion gets no box
			// and is absent from the returned prices.
			ShopDataSet ds = DataManager.SDM(shopId).DataProvider.GetTable("member_lv", "", SyncStates.Added, SyncStates.Modified, SyncStates.Unchanged);
			foreach (ShopDataSet.member_lvRow r in ds.member_lv)
			{
				LabelX lbl = new LabelX();
				lbl.Location = new Point(12, top);
				lbl.Size = new Size(120, 21);
				lbl.Text = (r.IsNull("name") ? "" : r["name"].ToString()) + "：";
				TextBoxX txt = new TextBoxX();
				txt.Location = new Point(136, top);
				txt.Name = "txtPrice" + r.member_lv_guid;
				txt.Size = new Size(120, 21);
				// With no saved price the default is price times dis_count: a price of 100 and a
				// discount of 0.9 give 90, and a null discount gives 0.
				txt.Text = (memberPrices.ContainsKey(r.member_lv_guid) ? memberPrices[r.member_lv_guid] : price * (r.Isdis_countNull() ? 0 : r.dis_count)).ToString();
				this.Controls.Add(lbl);
				this.Controls.Add(txt);
				_priceControls.Add(r.member_lv_guid, txt);
				top += 28;
			}
			SetBodySize(270, top);
		}

		/// <summary>
		/// 会员等级guid→会员价（decimal）
		/// </summary>
		public KeyArrayList GetMemberPrices()
		{
			KeyArrayList prices = new KeyArrayList();
			foreach (object guid in _priceControls.GetKeys())
			{
				// Every level is returned, including untouched defaults, so they become explicit
				// prices. Text that does not parse becomes 0.
				prices.Add(guid, ConvertHelper.ParseDecimal(((TextBoxX)_priceControls[guid]).Text, 0));
			}
			return prices;
		}
	}
}

/*
 * Checks one shop for the earliest unconfirmed, active, unpaid and unshipped order created after
 * the stored watermark, and turns it into a new-order message. It builds five AND-joined
 * conditions and an ascending createtime sort, then calls DownloadRecord on the orders table. It
 * reads the first DIME attachment as CSV and fills a NewOrderMessageItem from the first row. The
 * message is saved through the store, which supplies its ID, and is then pushed onto the queue.
 */
using System;
using SoldaNex.DB;
using SoldaNex.WebService.beldevan;
using SoldaNex.TextLib;
using System.IO;
using Microsoft.Web.Services2.Dime;
using System.Data;
using System.Web;
using SoldaNex.TypeLib;

namespace SoldaNex.Reminder
{
	/// <summary>
	/// NewOrderInspector 的摘要说明。
	/// 具体的消息类型检查策略 - 新订单消息检查器 - 检测有没有新的订单
	/// </summary>
	public class NewOrderInspector : IMessageCheck
	{
		public NewOrderInspector()
		{
		}

		#region IMessageCheck 成员

		public void Check(ReminderDataSet.ConfigRow configRow, AssisDB.ShopRow shopRow, WebService.beldevan.shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store)
		{
			ConditionItem[] conds = new ConditionItem[5];
			conds[0] = new ConditionItem();
			conds[0].fieldname = "createtime";
			conds[0].comparesign = ">";
			// The bound is exclusive: with no LastNewOrderTime it is "0", otherwise it is the
			// stored time converted to seconds.
			conds[0].fieldvalue = configRow.IsLastNewOrderTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastNewOrderTime).ToString();
			conds[1] = new ConditionItem();
			conds[1].joinflag = "and";
			conds[1].fieldname = "confirm";
			conds[1].comparesign = "=";
			conds[1].fieldvalue = "N";
			conds[2] = new ConditionItem();
			conds[2].joinflag = "and";
			conds[2].fieldname = "status";
			conds[2].comparesign = "=";
			conds[2].fieldvalue = "active";
			conds[3] = new ConditionItem();
			conds[3].joinflag = "and";
			conds[3].fieldname = "pay_status";
			conds[3].comparesign = "=";
			conds[3].fieldvalue = "0";
			conds[4] = new ConditionItem();
			conds[4].joinflag = "and";
			conds[4].fieldname = "ship_status";
			conds[4].comparesign = "=";
			conds[4].fieldvalue = "0";
			OrderByItem ob = new OrderByItem();
			ob.fieldname = "createtime";
			ob.orderby = "asc";
			// Sorting ascending makes row 0 the oldest matching order, and only row 0 is used, so
			// each Check call yields at most one message, oldest first.
			if (service.DownloadRecord("orders", new string[] { "*" }, conds, new OrderByItem[] { ob }, true, 0, 1, ",", "\"") > 0)
			{
				if (service.ResponseSoapContext.Attachments.Count > 0)
				{
					DimeAttachment da = service.ResponseSoapContext.Attachments[0];
					using (StreamReader sr = new System.IO.StreamReader(da.Stream))
					{
						DataTable tbl = CSVHelper.CSV2DataTable(sr, ',', '"', null);
						if (tbl.Rows.Count > 0)
						{
							NewOrderMessageItem msg = new NewOrderMessageItem(shopRow.ShopID, MessageType.NewOrder, configRow);

							msg.Link = shopRow.ApiURL + "?redirect=" + HttpUtility.UrlEncode("index.php#ctl=order/order&act=index");
							msg.Content = shopRow.ShopName + "【您有一个新订单】\r\n"
								+ "[" + tbl.Rows[0]["order_id"].ToString() + "] 总额："
								+ tbl.Rows[0]["total_amount"].ToString() + " \r\n"
								+ TextHelper.FixLengthString(tbl.Rows[0]["tostr"].ToString(), 50, 100, true)
								;
							msg.OrderCreateTime = SoldaNex.TypeLib.ConvertHelper.SecondsToDateTime(ConvertHelper.ParseInt(tbl.Rows[0]["createtime"], 0));
							msg.Config = configRow;
							// Writes the order's createtime back into the shared config row, which
							// advances the watermark so the next Check asks only for later orders.
							msg.Config.LastNewOrderTime = msg.OrderCreateTime;
							msg.ShopName = shopRow.ShopName;
							msg.ReceiveTime = DateTime.Now;
							msg.MsgId = store.SaveMessage(msg);
							msgQueue.Push(msg);
						}
					}
				}
			}
		}

		#endregion
	}
}

/*
 * Checks one shop for the earliest active, paid order whose action time is after the stored
 * watermark, and turns it into an order-payment message. It builds three AND-joined conditions and
 * an ascending acttime sort, then downloads from the orders table through the web service. It
 * parses the first DIME attachment as CSV and builds the message from the first row only. The
 * message is saved to the store for its ID and then pushed onto the queue.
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
	/// OrderPaymentInspector 的摘要说明。
	/// 具体的消息类型检查策略 - 订单付款消息检查器 - 检测有没有新的已付款订单
	/// </summary>
	public class OrderPaymentInspector : IMessageCheck
	{
		public OrderPaymentInspector()
		{
		}

		#region IMessageCheck 成员

		public void Check(ReminderDataSet.ConfigRow configRow, AssisDB.ShopRow shopRow, WebService.beldevan.shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store)
		{
			ConditionItem[] conds = new ConditionItem[3];
			conds[0] = new ConditionItem();
			conds[0].fieldname = "acttime";
			conds[0].comparesign = ">";
			// This is an exclusive lower bound on acttime: "0" when no LastOrderActTime is stored,
			// otherwise the stored time converted to seconds.
			conds[0].fieldvalue = configRow.IsLastOrderActTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastOrderActTime).ToString();
			conds[1] = new ConditionItem();
			conds[1].joinflag = "and";
			conds[1].fieldname = "status";
			conds[1].comparesign = "=";
			conds[1].fieldvalue = "active";
			conds[2] = new ConditionItem();
			conds[2].joinflag = "and";
			conds[2].fieldname = "pay_status";
			conds[2].comparesign = "=";
			conds[2].fieldvalue = "1";
			OrderByItem ob = new OrderByItem();
			ob.fieldname = "acttime";
			ob.orderby = "asc";
			// The ascending acttime sort puts the oldest qualifying order in row 0, the only row
			// read.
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
							OrderPaymentMessageItem msg = new OrderPaymentMessageItem(shopRow.ShopID, MessageType.NewOrder, configRow);

							msg.Link = shopRow.ApiURL + "?redirect=" + HttpUtility.UrlEncode("index.php#ctl=order/order&act=index");
							msg.Content = shopRow.ShopName + "【"
								+ tbl.Rows[0]["order_id"].ToString() + "订单已支付】\r\n"
								+ "总额："
								+ tbl.Rows[0]["total_amount"].ToString() + " \r\n"
								+ TextHelper.FixLengthString(tbl.Rows[0]["tostr"].ToString(), 50, 100, true)
								;
							msg.OrderActTime = SoldaNex.TypeLib.ConvertHelper.SecondsToDateTime(ConvertHelper.ParseInt(tbl.Rows[0]["acttime"], 0));
							msg.Config = configRow;
							// Advances LastOrderActTime on the shared config row to this order's
							// acttime, so the next Check asks only for later acttime values and
							// this order is not reported again.
							msg.Config.LastOrderActTime = msg.OrderActTime;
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

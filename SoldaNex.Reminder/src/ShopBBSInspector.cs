/*
 * Polls the shop's remote service for new unread shop-board messages with rel_order 1, and turns
 * the oldest one into a reminder. The filters come from the config row. The attachment in the
 * response is parsed as CSV, and the first row becomes an item that is saved to the store and then
 * pushed onto the queue.
 */
namespace SoldaNex.Reminder
{
	using System;
	using System.Data;
	using System.IO;
	using System.Web;
	using Microsoft.Web.Services2.Dime;
	using SoldaNex.DB;
	using SoldaNex.TextLib;
	using SoldaNex.TypeLib;
	using SoldaNex.Biz;
	using SoldaNex.WebService.beldevan;

	public class ShopBBSInspector : IMessageCheck
	{
		public ShopBBSInspector() {
		}

		#region IMessageCheck 成员

		public void Check(SoldaNex.DB.ReminderDataSet.ConfigRow configRow, SoldaNex.DB.AssisDB.ShopRow shopRow, shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store) {
			//准备查询所有新的留言
			ConditionItem[] cis = new ConditionItem[3];
			cis[0] = new ConditionItem();
			cis[0].fieldname = "date_line";
			cis[0].comparesign = ">";
			// A null last time becomes "0", so the first check matches every record with a later
			// date_line. Otherwise the stored time is sent as seconds.
			cis[0].fieldvalue = (configRow.IsLastShopBBSTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastShopBBSTime).ToString());
			cis[1] = new ConditionItem();
			cis[1].joinflag = "and";
			cis[1].fieldname = "rel_order";
			cis[1].comparesign = "=";
			cis[1].fieldvalue = "1";
			cis[2] = new ConditionItem();
			cis[2].joinflag = "and";
			cis[2].fieldname = "unread";
			cis[2].comparesign = "=";
			cis[2].fieldvalue = "0";
			OrderByItem obi = new OrderByItem();
			obi.fieldname = "date_line";
			// Ascending order makes row 0 the oldest unseen message, so only that one is turned
			// into a reminder on each call.
			obi.orderby = "asc";

			int nRet = service.DownloadRecord("message", new string[]{"*"}, cis, new OrderByItem[]{obi}, true, 0, 1, "," , "\"");
			// Nothing is saved or queued unless the call returns a positive value and the response
			// carries an attachment.
			if (nRet > 0 && service.ResponseSoapContext.Attachments.Count > 0) {
				DimeAttachment dimeattach = (DimeAttachment)service.ResponseSoapContext.Attachments[0];
				using (StreamReader sr = new StreamReader(dimeattach.Stream)) {
					DataTable dt = CSVHelper.CSV2DataTable(sr, ',', '\"', null);
					if (dt.Rows.Count > 0) {
						//有新的留言
						ShopBBSMessageItem msgItem = new ShopBBSMessageItem(shopRow.ShopID, MessageType.ShopBBS, configRow);

                        msgItem.Link = shopRow.ApiURL + "?redirect=" + HttpUtility.UrlEncode("index.php#ctl=member/shopbbs&act=index");
						msgItem.Content = shopRow.ShopName + "【您有一个新留言】\r\n" + dt.Rows[0]["msg_from"].ToString() + "：" + TextHelper.FixLengthString(dt.Rows[0]["message"].ToString(), 200, 200, true);
						msgItem.DateLine = ConvertHelper.SecondsToDateTime(ConvertHelper.ParseInt(dt.Rows[0]["date_line"], 0));
						msgItem.Config = configRow;	//冗余, 凑够表的字段
						// Moving the last-seen time to this message's date makes the next query's
						// date_line filter start after it.
						msgItem.Config.LastShopBBSTime = msgItem.DateLine;
						msgItem.ShopName = shopRow.ShopName;
						msgItem.ReceiveTime = DateTime.Now;
						// Saving before pushing gives the queued item the store's key in MsgId.
						msgItem.MsgId = store.SaveMessage(msgItem);

						msgQueue.Push(msgItem);
					}
				}
			}
		}

		#endregion
	}
}

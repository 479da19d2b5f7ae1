/*
 * Polls the shop's remote service for new unread site messages and turns the oldest one into a
 * reminder. The query keeps records with rel_order 0 and to_type 1 that are dated after the stored
 * last site-message time. The first CSV row of the response attachment becomes an item that is
 * saved to the store, queued, and used to move that time forward.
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
	using SoldaNex.WebService.beldevan;
	

	public class SiteMsgInspector : IMessageCheck
	{
		public SiteMsgInspector() {
		}

		#region IMessageCheck 成员

		public void Check(SoldaNex.DB.ReminderDataSet.ConfigRow configRow, SoldaNex.DB.AssisDB.ShopRow shopRow, shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store) {
			//准备查询所有新的留言
			ConditionItem[] cis = new ConditionItem[4];
			cis[0] = new ConditionItem();
			cis[0].fieldname = "date_line";
			cis[0].comparesign = ">";
			// With no saved time the filter value is "0", so the first check matches every record
			// with a later date_line. Otherwise the time is sent in seconds.
			cis[0].fieldvalue = (configRow.IsLastSiteMsgTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastSiteMsgTime).ToString());
			cis[1] = new ConditionItem();
			cis[1].joinflag = "and";
			cis[1].fieldname = "rel_order";
			cis[1].comparesign = "=";
			// rel_order 0 here, against 1 in the shop-board check, keeps the two inspectors from
			// matching the same records.
			cis[1].fieldvalue = "0";
			cis[2] = new ConditionItem();
			cis[2].joinflag = "and";
			cis[2].fieldname = "unread";
			cis[2].comparesign = "=";
			cis[2].fieldvalue = "0";
			cis[3] = new ConditionItem();
			cis[3].joinflag = "and";
			cis[3].fieldname = "to_type";
			cis[3].comparesign = "=";
			cis[3].fieldvalue = "1";
			OrderByItem obi = new OrderByItem();
			obi.fieldname = "date_line";
			obi.orderby = "asc";

			// The request asks for all columns and uses the same separator and quote characters
			// that the CSV parser below is given.
			int nRet = service.DownloadRecord("message", new string[]{"*"}, cis, new OrderByItem[]{obi}, true, 0, 1, "," , "\"");
			if (nRet > 0 && service.ResponseSoapContext.Attachments.Count > 0) {
				DimeAttachment dimeattach = (DimeAttachment)service.ResponseSoapContext.Attachments[0];
				using (StreamReader sr = new StreamReader(dimeattach.Stream)) {
					DataTable dt = CSVHelper.CSV2DataTable(sr, ',', '\"', null);
					if (dt.Rows.Count > 0) {
						//有新的留言
						SiteMsgMessageItem msgItem = new SiteMsgMessageItem(shopRow.ShopID, MessageType.SiteMsg, configRow);
                        msgItem.Link = shopRow.ApiURL + "?redirect=" + HttpUtility.UrlEncode("index.php#ctl=member/msgbox&act=index"); 
						msgItem.Content = shopRow.ShopName + "【您有一个新信息】\r\n" + dt.Rows[0]["msg_from"].ToString() + "：" + TextHelper.FixLengthString(dt.Rows[0]["message"].ToString(), 200, 200, true);
						// If date_line does not parse as an integer, ParseInt's fallback of 0 is
						// used for the date.
						msgItem.DateLine = ConvertHelper.SecondsToDateTime(ConvertHelper.ParseInt(dt.Rows[0]["date_line"], 0));
						msgItem.Config = configRow;	//冗余, 凑够表的字段
						// Because of the ascending order, the next check starts after this
						// message. Later messages from the same batch are then picked up one per
						// call.
						msgItem.Config.LastSiteMsgTime = msgItem.DateLine;
						msgItem.ShopName = shopRow.ShopName;
						msgItem.ReceiveTime = DateTime.Now;
						// Storing first fills MsgId before the item reaches the queue.
						msgItem.MsgId = store.SaveMessage(msgItem);
						
						msgQueue.Push(msgItem);
					}
				}
			}
		}

		#endregion
	}

}

/*
 * Polls the shop's web service for the oldest unread, top-level buy inquiry newer than the last
 * recorded inquiry time, and turns it into a reminder message. Check ANDs four filter conditions
 * and downloads matching comments, sorted by time ascending, as a CSV DIME attachment. It parses
 * that into a DataTable and builds a message from the first row only. That row's time is written
 * into configRow.LastBuyAskTime, which raises the lower bound for the next call.
 */
using System;
using SoldaNex.DB;
using SoldaNex.WebService.beldevan;
using System.Data;
using SoldaNex.TypeLib;
using SoldaNex.TextLib;
using System.Web;
using System.IO;

namespace SoldaNex.Reminder
{
    /// <summary>
    /// 购买咨询巡检器
    /// </summary>
    public class BuyAskInspector : IMessageCheck
    {
        public void Check(ReminderDataSet.ConfigRow configRow, AssisDB.ShopRow shopRow, WebService.beldevan.shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store)
        {
            #region 查找满足条件的新购买咨询
            //查找条件
            ConditionItem[] conditions = new ConditionItem[4];

            //查找创建时间大于LastCheckTime的购买咨询
            conditions[0] = new ConditionItem();
            conditions[0].fieldname = "time";
            conditions[0].comparesign = ">";
            // With no recorded time the bound is "0", so any record with a time above 0 matches;
            // otherwise, a stored time converting to 1000 seconds selects time > 1000.
            conditions[0].fieldvalue = configRow.IsLastBuyAskTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastBuyAskTime).ToString();

            //查找是类型是购买咨询
            conditions[1] = new ConditionItem();
            conditions[1].joinflag = "and";
            conditions[1].fieldname = "object_type";
            conditions[1].comparesign = "=";
            conditions[1].fieldvalue = "ask";

            //查找未被审核的咨询
            conditions[2] = new ConditionItem();
            conditions[2].joinflag = "and";
            conditions[2].fieldname = "adm_read_status";
            conditions[2].comparesign = "=";
            conditions[2].fieldvalue = "false";

            //查找顶层咨询
            conditions[3] = new ConditionItem();
            conditions[3].joinflag = "and";
            conditions[3].fieldname = "comment_id";
            conditions[3].comparesign = "in";
            // Reuses the first condition's bound, so the subquery picks top-level comments (null
            // for_comment_id) from the same time window.
            conditions[3].fieldvalue = "select comment_id from sdb_comments where for_comment_id is null and time > " + conditions[0].fieldvalue;

            //排序条件
            OrderByItem orderBy = new OrderByItem();
            orderBy.fieldname = "time";
            // Ascending order puts the earliest new inquiry in row 0, the only row read below.
            orderBy.orderby = "asc";

            //查找
            int count = service.DownloadRecord(
                "comments",
                new string[] { "*" }, 
                conditions,
                new SoldaNex.WebService.beldevan.OrderByItem[] {orderBy},
                true,
                0, 1, ",", "\"");
            // Both counts must be positive before Attachments[0] is indexed; if no attachment
            // arrives, no message is made.
            if (count > 0 && service.ResponseSoapContext.Attachments.Count > 0)
            {
                Microsoft.Web.Services2.Dime.DimeAttachment dime = (Microsoft.Web.Services2.Dime.DimeAttachment)service.ResponseSoapContext.Attachments[0];
                StreamReader reader = new StreamReader(dime.Stream);
                try
                {
                    // These separator and quote characters match the "," and "\"" passed to
                    // DownloadRecord.
                    DataTable dt = SoldaNex.TextLib.CSVHelper.CSV2DataTable(reader, ',', '"', null);
                    if (dt.Rows.Count > 0)
                    {
                        #region 对于找到的每个满足条件的新购买咨询
                        BuyAskMessageItem msg = new BuyAskMessageItem(
                            shopRow.ShopID,
                            MessageType.BuyAsk,
                            configRow
                            );
                        // UrlEncode keeps the '#', '&' and '=' of the admin path inside the
                        // redirect value rather than splitting the outer query string.
                        msg.Link = shopRow.ApiURL + "?redirect=" + HttpUtility.UrlEncode("index.php#ctl=member/gask&act=index");
                        msg.Content = shopRow.ShopName + "【您有一个新购买咨询】\r\n" +Convert.ToString(dt.Rows[0]["title"]) + "\r\n" + TextHelper.FixLengthString(Convert.ToString(dt.Rows[0]["comment"]),200,200,true);
                        msg.CreateTime = ConvertHelper.SecondsToDateTime(ConvertHelper.ParseInt(dt.Rows[0]["time"],0));
                        msg.Config = configRow;
                        // msg.Config is the caller's configRow, so this moves the bound used by
                        // the next check.
                        msg.Config.LastBuyAskTime = msg.CreateTime;
                        msg.ShopName = shopRow.ShopName;
                        msg.ReceiveTime = DateTime.Now;

                        // Saving before Push means the queued message already carries its stored
                        // id.
                        msg.MsgId = store.SaveMessage(msg);
                        msgQueue.Push(msg);
                        #endregion
                    }
                }
                finally
                {
                    // Disposing the StreamReader also closes the attachment stream.
                    if (reader != null) reader.Dispose();
                }
            }
            #endregion
        }
    }
}

/*
 * Checks a shop for new product comments and queues one reminder for the earliest unread,
 * top-level comment after the stored time. Check sends four ANDed conditions and a time-ascending
 * sort to DownloadRecord. It reads the CSV DIME attachment in the response into a DataTable and
 * uses row 0 for the message content and time. Writing that time to configRow.LastGoodsDiscussTime
 * makes the next call look only past it. Each message is saved to the store to get its id and then
 * pushed onto the queue.
 */
using System;
using SoldaNex.WebService.beldevan;
using SoldaNex.DB;
using SoldaNex.TypeLib;
using System.IO;

namespace SoldaNex.Reminder
{
    /// <summary>
    /// 商品评论巡检器
    /// </summary>
    public class GoodsCommentInspector : IMessageCheck
    {
        public void Check(ReminderDataSet.ConfigRow configRow, AssisDB.ShopRow shopRow, WebService.beldevan.shopexapiwsdlWse service, MessageQueue msgQueue, IDataStore store)
        {
            #region 查找满足条件的新商品评论
            //查找条件
            ConditionItem[] conditions = new ConditionItem[4];

            //查找创建时间大于LastCheckTime的商品评论
            conditions[0] = new ConditionItem();
            conditions[0].fieldname = "time";
            conditions[0].comparesign = ">";
            // A null stored time gives the bound "0", so every comment with a time above 0
            // qualifies; a stored time of 1000 seconds gives time > 1000.
            conditions[0].fieldvalue = configRow.IsLastGoodsDiscussTimeNull() ? "0" : ConvertHelper.DateTimeToSeconds(configRow.LastGoodsDiscussTime).ToString();

            //查找类型是商品评论
            conditions[1] = new ConditionItem();
            conditions[1].joinflag = "and";
            conditions[1].fieldname = "object_type";
            conditions[1].comparesign = "=";
            conditions[1].fieldvalue = "discuss";

            //查找未被审核的评论
            conditions[2] = new ConditionItem();
            conditions[2].joinflag = "and";
            conditions[2].fieldname = "adm_read_status";
            conditions[2].comparesign = "=";
            conditions[2].fieldvalue = "false";

            //查找顶层评论
            conditions[3] = new ConditionItem();
            conditions[3].joinflag = "and";
            conditions[3].fieldname = "comment_id";
            conditions[3].comparesign = "in";
            // Shares the first condition's bound, so the subquery limits results to comments with
            // a null for_comment_id in the same time range.
            conditions[3].fieldvalue = "select comment_id from sdb_comments where for_comment_id is null and time > " + conditions[0].fieldvalue;

            //排序条件
            OrderByItem orderBy = new OrderByItem();
            orderBy.fieldname = "time";
            // Sorting oldest first makes row 0 the earliest new comment, and only row 0 is used.
            orderBy.orderby = "asc";

            //查找
            int count = service.DownloadRecord(
                "comments",
                new string[] { "*" }, 
                conditions,
                new SoldaNex.WebService.beldevan.OrderByItem[] {orderBy},
                true,
                0, 1, ",", "\"");
            // Attachments[0] is indexed only after both counts are positive; otherwise nothing is
            // queued.
            if (count > 0 && service.ResponseSoapContext.Attachments.Count > 0)
            {
                Microsoft.Web.Services2.Dime.DimeAttachment dime = (Microsoft.Web.Services2.Dime.DimeAttachment)service.ResponseSoapContext.Attachments[0];
                StreamReader reader = new StreamReader(dime.Stream);
                try
                {
                    // The ',' and '"' characters mirror the separator and quote sent to
                    // DownloadRecord.
                    System.Data.DataTable dt = SoldaNex.TextLib.CSVHelper.CSV2DataTable(reader, ',', '"', null);
                    if (dt.Rows.Count > 0)
                    {
                        #region 对于找到的每个满足条件的新商品评论
                        GoodsCommentMessageItem msg = new GoodsCommentMessageItem(
                            shopRow.ShopID,
                            MessageType.GoodsComment,
                            configRow
                            );
                        // Encoding keeps the '#', '&' and '=' of the admin path inside the single
                        // redirect parameter.
                        msg.Link = shopRow.ApiURL + "?redirect=" + System.Web.HttpUtility.UrlEncode("index.php#ctl=goods/discuss&act=index");
                        msg.Content = shopRow.ShopName + "【您有一个新商品评论】\r\n"+ Convert.ToString(dt.Rows[0]["title"]) + "\r\n" + SoldaNex.TextLib.TextHelper.FixLengthString(Convert.ToString(dt.Rows[0]["comment"]), 200, 200, true);
                        msg.CreateTime = SoldaNex.TypeLib.ConvertHelper.SecondsToDateTime(SoldaNex.TypeLib.ConvertHelper.ParseInt(dt.Rows[0]["time"], 0));
                        msg.Config = configRow;
                        // configRow is the same row object as msg.Config, so the caller's bound
                        // advances to this comment's time.
                        msg.Config.LastGoodsDiscussTime = msg.CreateTime;
                        msg.ShopName = shopRow.ShopName;
                        msg.ReceiveTime = DateTime.Now;

                        // The store assigns MsgId before Push, so queue consumers see the saved
                        // id.
                        msg.MsgId = store.SaveMessage(msg);
                        msgQueue.Push(msg);
                        #endregion
                    }
                }
                finally
                {
                    // Disposing the reader also closes the underlying attachment stream.
                    if (reader != null)reader.Dispose();
                }
            }
            #endregion
        }
    }
}

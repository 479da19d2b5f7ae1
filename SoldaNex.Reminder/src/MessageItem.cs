/*
 * Holds one reminder message: the shop it belongs to, its type, that shop's config row, its
 * display text and link, plus an optional id, shop name and receive time. The constructor sets
 * only the shop id, type and config; the other fields keep their defaults until assigned. The
 * subclasses add the timestamp that MainForm.OnlineProcessMessage saves as the read point for
 * their kind of message.
 */
using System;
using SoldaNex.DB;

namespace SoldaNex.Reminder
{
    public class MessageItem
    {
        private string _content;
        private string _link;
        /// <summary>
        /// MainForm reads the notify sound and the ShopId from this row.
        /// </summary>
        private ReminderDataSet.ConfigRow _config;
        
        private int _msgId;
        private int _shopId;
        private MessageType _msgType;
        private DateTime _receiveTime;
        private string _shopName;

        public MessageItem(int shopId, MessageType msgType, ReminderDataSet.ConfigRow config)
        {
            this._shopId = shopId;
            this._msgType = msgType;
            this._config = config;
        }

        #region properties

        public ReminderDataSet.ConfigRow Config
        {
            get
            {
                return _config;
            }
            set
            {
                _config = value;
            }
        }

        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        /// <summary>
        /// MainForm appends "&amp;token=…" to this value, so it is expected to already contain a
        /// query string.
        /// </summary>
        public string Link
        {
            get
            {
                return _link;
            }
            set
            {
                _link = value;
            }
        }

        public int MsgId
        {
            get
            {
                return _msgId;
            }
            set
            {
                _msgId = value;
            }
        }

        public int ShopId
        {
            get
            {
                return _shopId;
            }
            set
            {
                _shopId = value;
            }
        }

        public string ShopName
        {
            get
            {
                return _shopName;
            }
            set
            {
                _shopName = value;
            }
        }

        public MessageType MsgType
        {
            get
            {
                return _msgType;
            }
            set
            {
                _msgType = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime ReceiveTime
        {
            get
            {
                return _receiveTime;
            }
            set
            {
                _receiveTime = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Its OrderCreateTime is saved as LastNewOrderTime when the message is opened.
    /// </summary>
    public class NewOrderMessageItem : MessageItem
    {
        private DateTime _orderCreateTime;

        public NewOrderMessageItem(int shopId, MessageType msgType, ReminderDataSet.ConfigRow config):base(shopId,msgType,config)
        {}

        #region properties

        public DateTime OrderCreateTime
        {
            get
            {
                return _orderCreateTime;
            }
            set
            {
                _orderCreateTime = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Its OrderActTime is saved as LastOrderActTime when the message is opened.
    /// </summary>
    public class OrderPaymentMessageItem : MessageItem
    {
        private DateTime _orderActTime;

        public OrderPaymentMessageItem(int shopId, MessageType msgType, ReminderDataSet.ConfigRow config)
            : base(shopId, msgType, config)
        {}

        #region properties

        public DateTime OrderActTime
        {
            get
            {
                return _orderActTime;
            }
            set
            {
                _orderActTime = value;
            }
        }

        #endregion
    }
}

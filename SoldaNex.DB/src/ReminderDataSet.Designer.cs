namespace SoldaNex.DB {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ReminderDataSet : global::System.Data.DataSet {

        private ConfigDataTable tableConfig;

        public ReminderDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public ConfigDataTable Config {
            get {
                return this.tableConfig;
            }
        }

        private void InitClass() {
            this.DataSetName = "ReminderDataSet";
            this.tableConfig = new ConfigDataTable();
            base.Tables.Add(this.tableConfig);
            base.Tables.Add(new MessageDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MessageDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnMsgId;

            public MessageDataTable() {
                this.TableName = "Message";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnMsgId = new global::System.Data.DataColumn("MsgId", typeof(int));
                base.Columns.Add(this.columnMsgId);
                base.Columns.Add(new global::System.Data.DataColumn("ShopId", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ShopName", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("MsgType", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Content", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Link", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ReceiveTime", typeof(global::System.DateTime)));
                base.Columns.Add(new global::System.Data.DataColumn("Viewed", typeof(bool)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnMsgId}, true));
                this.columnMsgId.AutoIncrement = true;
                this.columnMsgId.AutoIncrementSeed = -1;
                this.columnMsgId.AutoIncrementStep = -1;
                this.columnMsgId.AllowDBNull = false;
                this.columnMsgId.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MessageRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(MessageRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MessageRow : global::System.Data.DataRow {

            internal MessageRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnShopId;

            private global::System.Data.DataColumn columnDisabled;

            private global::System.Data.DataColumn columnRecNewOrder;

            private global::System.Data.DataColumn columnRecOrderAct;

            private global::System.Data.DataColumn columnRecBuyAsk;

            private global::System.Data.DataColumn columnRecShopBBS;

            private global::System.Data.DataColumn columnRecGoodsDiscuss;

            private global::System.Data.DataColumn columnRecSiteMsg;

            private global::System.Data.DataColumn columnCheckIntervalSeconds;

            private global::System.Data.DataColumn columnCheckTimeoutSeconds;

            private global::System.Data.DataColumn columnNotifySound;

            private global::System.Data.DataColumn columnLastNewOrderTime;

            private global::System.Data.DataColumn columnLastOrderActTime;

            private global::System.Data.DataColumn columnLastBuyAskTime;

            private global::System.Data.DataColumn columnLastShopBBSTime;

            private global::System.Data.DataColumn columnLastGoodsDiscussTime;

            private global::System.Data.DataColumn columnLastSiteMsgTime;

            public ConfigDataTable() {
                this.TableName = "Config";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn ShopIdColumn {
                get { return this.columnShopId; }
            }

            public global::System.Data.DataColumn DisabledColumn {
                get { return this.columnDisabled; }
            }

            public global::System.Data.DataColumn RecNewOrderColumn {
                get { return this.columnRecNewOrder; }
            }

            public global::System.Data.DataColumn RecOrderActColumn {
                get { return this.columnRecOrderAct; }
            }

            public global::System.Data.DataColumn RecBuyAskColumn {
                get { return this.columnRecBuyAsk; }
            }

            public global::System.Data.DataColumn RecShopBBSColumn {
                get { return this.columnRecShopBBS; }
            }

            public global::System.Data.DataColumn RecGoodsDiscussColumn {
                get { return this.columnRecGoodsDiscuss; }
            }

            public global::System.Data.DataColumn RecSiteMsgColumn {
                get { return this.columnRecSiteMsg; }
            }

            public global::System.Data.DataColumn CheckIntervalSecondsColumn {
                get { return this.columnCheckIntervalSeconds; }
            }

            public global::System.Data.DataColumn CheckTimeoutSecondsColumn {
                get { return this.columnCheckTimeoutSeconds; }
            }

            public global::System.Data.DataColumn NotifySoundColumn {
                get { return this.columnNotifySound; }
            }

            public global::System.Data.DataColumn LastNewOrderTimeColumn {
                get { return this.columnLastNewOrderTime; }
            }

            public global::System.Data.DataColumn LastOrderActTimeColumn {
                get { return this.columnLastOrderActTime; }
            }

            public global::System.Data.DataColumn LastBuyAskTimeColumn {
                get { return this.columnLastBuyAskTime; }
            }

            public global::System.Data.DataColumn LastShopBBSTimeColumn {
                get { return this.columnLastShopBBSTime; }
            }

            public global::System.Data.DataColumn LastGoodsDiscussTimeColumn {
                get { return this.columnLastGoodsDiscussTime; }
            }

            public global::System.Data.DataColumn LastSiteMsgTimeColumn {
                get { return this.columnLastSiteMsgTime; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ConfigRow this[int index] {
                get {
                    return ((ConfigRow)(this.Rows[index]));
                }
            }

            public void AddConfigRow(ConfigRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnShopId = new global::System.Data.DataColumn("ShopId", typeof(int));
                base.Columns.Add(this.columnShopId);
                this.columnDisabled = new global::System.Data.DataColumn("Disabled", typeof(bool));
                base.Columns.Add(this.columnDisabled);
                this.columnRecNewOrder = new global::System.Data.DataColumn("RecNewOrder", typeof(bool));
                base.Columns.Add(this.columnRecNewOrder);
                this.columnRecOrderAct = new global::System.Data.DataColumn("RecOrderAct", typeof(bool));
                base.Columns.Add(this.columnRecOrderAct);
                this.columnRecBuyAsk = new global::System.Data.DataColumn("RecBuyAsk", typeof(bool));
                base.Columns.Add(this.columnRecBuyAsk);
                this.columnRecShopBBS = new global::System.Data.DataColumn("RecShopBBS", typeof(bool));
                base.Columns.Add(this.columnRecShopBBS);
                this.columnRecGoodsDiscuss = new global::System.Data.DataColumn("RecGoodsDiscuss", typeof(bool));
                base.Columns.Add(this.columnRecGoodsDiscuss);
                this.columnRecSiteMsg = new global::System.Data.DataColumn("RecSiteMsg", typeof(bool));
                base.Columns.Add(this.columnRecSiteMsg);
                this.columnCheckIntervalSeconds = new global::System.Data.DataColumn("CheckIntervalSeconds", typeof(int));
                base.Columns.Add(this.columnCheckIntervalSeconds);
                this.columnCheckTimeoutSeconds = new global::System.Data.DataColumn("CheckTimeoutSeconds", typeof(int));
                base.Columns.Add(this.columnCheckTimeoutSeconds);
                this.columnNotifySound = new global::System.Data.DataColumn("NotifySound", typeof(string));
                base.Columns.Add(this.columnNotifySound);
                this.columnLastNewOrderTime = new global::System.Data.DataColumn("LastNewOrderTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastNewOrderTime);
                this.columnLastOrderActTime = new global::System.Data.DataColumn("LastOrderActTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastOrderActTime);
                this.columnLastBuyAskTime = new global::System.Data.DataColumn("LastBuyAskTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastBuyAskTime);
                this.columnLastShopBBSTime = new global::System.Data.DataColumn("LastShopBBSTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastShopBBSTime);
                this.columnLastGoodsDiscussTime = new global::System.Data.DataColumn("LastGoodsDiscussTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastGoodsDiscussTime);
                this.columnLastSiteMsgTime = new global::System.Data.DataColumn("LastSiteMsgTime", typeof(global::System.DateTime));
                base.Columns.Add(this.columnLastSiteMsgTime);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnShopId}, true));
                this.columnShopId.AllowDBNull = false;
                this.columnShopId.Unique = true;
            }

            public ConfigRow NewConfigRow() {
                return ((ConfigRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ConfigRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ConfigRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ConfigRow : global::System.Data.DataRow {

            private ConfigDataTable tableConfig;

            internal ConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableConfig = ((ConfigDataTable)(this.Table));
            }

            public int ShopId {
                get { return ((int)(this[this.tableConfig.ShopIdColumn])); }
                set { this[this.tableConfig.ShopIdColumn] = value; }
            }

            public bool Disabled {
                get {
                    try { return ((bool)(this[this.tableConfig.DisabledColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.DisabledColumn] = value; }
            }

            public bool RecNewOrder {
                get {
                    try { return ((bool)(this[this.tableConfig.RecNewOrderColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecNewOrderColumn] = value; }
            }

            public bool RecOrderAct {
                get {
                    try { return ((bool)(this[this.tableConfig.RecOrderActColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecOrderActColumn] = value; }
            }

            public bool RecBuyAsk {
                get {
                    try { return ((bool)(this[this.tableConfig.RecBuyAskColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecBuyAskColumn] = value; }
            }

            public bool RecShopBBS {
                get {
                    try { return ((bool)(this[this.tableConfig.RecShopBBSColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecShopBBSColumn] = value; }
            }

            public bool RecGoodsDiscuss {
                get {
                    try { return ((bool)(this[this.tableConfig.RecGoodsDiscussColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecGoodsDiscussColumn] = value; }
            }

            public bool RecSiteMsg {
                get {
                    try { return ((bool)(this[this.tableConfig.RecSiteMsgColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.RecSiteMsgColumn] = value; }
            }

            public int CheckIntervalSeconds {
                get {
                    try { return ((int)(this[this.tableConfig.CheckIntervalSecondsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.CheckIntervalSecondsColumn] = value; }
            }

            public int CheckTimeoutSeconds {
                get {
                    try { return ((int)(this[this.tableConfig.CheckTimeoutSecondsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.CheckTimeoutSecondsColumn] = value; }
            }

            public string NotifySound {
                get {
                    try { return ((string)(this[this.tableConfig.NotifySoundColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.NotifySoundColumn] = value; }
            }

            public global::System.DateTime LastNewOrderTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastNewOrderTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastNewOrderTimeColumn] = value; }
            }

            public global::System.DateTime LastOrderActTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastOrderActTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastOrderActTimeColumn] = value; }
            }

            public global::System.DateTime LastBuyAskTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastBuyAskTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastBuyAskTimeColumn] = value; }
            }

            public global::System.DateTime LastShopBBSTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastShopBBSTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastShopBBSTimeColumn] = value; }
            }

            public global::System.DateTime LastGoodsDiscussTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastGoodsDiscussTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastGoodsDiscussTimeColumn] = value; }
            }

            public global::System.DateTime LastSiteMsgTime {
                get {
                    try { return ((global::System.DateTime)(this[this.tableConfig.LastSiteMsgTimeColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableConfig.LastSiteMsgTimeColumn] = value; }
            }

            public bool IsCheckIntervalSecondsNull() {
                return this.IsNull(this.tableConfig.CheckIntervalSecondsColumn);
            }

            public bool IsCheckTimeoutSecondsNull() {
                return this.IsNull(this.tableConfig.CheckTimeoutSecondsColumn);
            }

            public bool IsNotifySoundNull() {
                return this.IsNull(this.tableConfig.NotifySoundColumn);
            }

            public bool IsLastNewOrderTimeNull() {
                return this.IsNull(this.tableConfig.LastNewOrderTimeColumn);
            }

            public bool IsLastOrderActTimeNull() {
                return this.IsNull(this.tableConfig.LastOrderActTimeColumn);
            }

            public bool IsLastBuyAskTimeNull() {
                return this.IsNull(this.tableConfig.LastBuyAskTimeColumn);
            }

            public bool IsLastShopBBSTimeNull() {
                return this.IsNull(this.tableConfig.LastShopBBSTimeColumn);
            }

            public bool IsLastGoodsDiscussTimeNull() {
                return this.IsNull(this.tableConfig.LastGoodsDiscussTimeColumn);
            }

            public bool IsLastSiteMsgTimeNull() {
                return this.IsNull(this.tableConfig.LastSiteMsgTimeColumn);
            }
        }
    }
}

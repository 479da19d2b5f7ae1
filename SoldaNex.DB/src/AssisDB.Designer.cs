namespace SoldaNex.DB {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class AssisDB : global::System.Data.DataSet {

        private ShopDataTable tableShop;

        private OrderFormDataTable tableOrderForm;

        public AssisDB() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public ShopDataTable Shop {
            get {
                return this.tableShop;
            }
        }

        public OrderFormDataTable OrderForm {
            get {
                return this.tableOrderForm;
            }
        }

        private void InitClass() {
            this.DataSetName = "AssisDB";
            this.tableShop = new ShopDataTable();
            base.Tables.Add(this.tableShop);
            base.Tables.Add(new MailConfigDataTable());
            base.Tables.Add(new MailboxDataTable());
            this.tableOrderForm = new OrderFormDataTable();
            base.Tables.Add(this.tableOrderForm);
            base.Tables.Add(new OrderFormItemsDataTable());
            base.Tables.Add(new AdminDataTable());
            base.Tables.Add(new AdminPermsDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ShopDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnApiURL;

            private global::System.Data.DataColumn columnCertClientId;

            private global::System.Data.DataColumn columnCertSalt;

            private global::System.Data.DataColumn columnLoginAs;

            private global::System.Data.DataColumn columnPassword;

            private global::System.Data.DataColumn columnProxyAddr;

            private global::System.Data.DataColumn columnProxyLoginName;

            private global::System.Data.DataColumn columnProxyLoginPassword;

            private global::System.Data.DataColumn columnProxyNeedLogin;

            private global::System.Data.DataColumn columnProxyPort;

            private global::System.Data.DataColumn columnShopID;

            private global::System.Data.DataColumn columnShopName;

            private global::System.Data.DataColumn columnTimeZone;

            private global::System.Data.DataColumn columnUseProxy;

            private global::System.Data.DataColumn columnUserName;

            public ShopDataTable() {
                this.TableName = "Shop";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn ApiURLColumn {
                get { return this.columnApiURL; }
            }

            public global::System.Data.DataColumn CertClientIdColumn {
                get { return this.columnCertClientId; }
            }

            public global::System.Data.DataColumn CertSaltColumn {
                get { return this.columnCertSalt; }
            }

            public global::System.Data.DataColumn LoginAsColumn {
                get { return this.columnLoginAs; }
            }

            public global::System.Data.DataColumn PasswordColumn {
                get { return this.columnPassword; }
            }

            public global::System.Data.DataColumn ProxyAddrColumn {
                get { return this.columnProxyAddr; }
            }

            public global::System.Data.DataColumn ProxyLoginNameColumn {
                get { return this.columnProxyLoginName; }
            }

            public global::System.Data.DataColumn ProxyLoginPasswordColumn {
                get { return this.columnProxyLoginPassword; }
            }

            public global::System.Data.DataColumn ProxyNeedLoginColumn {
                get { return this.columnProxyNeedLogin; }
            }

            public global::System.Data.DataColumn ProxyPortColumn {
                get { return this.columnProxyPort; }
            }

            public global::System.Data.DataColumn ShopIDColumn {
                get { return this.columnShopID; }
            }

            public global::System.Data.DataColumn ShopNameColumn {
                get { return this.columnShopName; }
            }

            public global::System.Data.DataColumn TimeZoneColumn {
                get { return this.columnTimeZone; }
            }

            public global::System.Data.DataColumn UseProxyColumn {
                get { return this.columnUseProxy; }
            }

            public global::System.Data.DataColumn UserNameColumn {
                get { return this.columnUserName; }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ShopRow this[int index] {
                get {
                    return ((ShopRow)(this.Rows[index]));
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnApiURL = new global::System.Data.DataColumn("ApiURL", typeof(string));
                base.Columns.Add(this.columnApiURL);
                this.columnCertClientId = new global::System.Data.DataColumn("CertClientId", typeof(string));
                base.Columns.Add(this.columnCertClientId);
                this.columnCertSalt = new global::System.Data.DataColumn("CertSalt", typeof(string));
                base.Columns.Add(this.columnCertSalt);
                this.columnLoginAs = new global::System.Data.DataColumn("LoginAs", typeof(int));
                base.Columns.Add(this.columnLoginAs);
                this.columnPassword = new global::System.Data.DataColumn("Password", typeof(string));
                base.Columns.Add(this.columnPassword);
                this.columnProxyAddr = new global::System.Data.DataColumn("ProxyAddr", typeof(string));
                base.Columns.Add(this.columnProxyAddr);
                this.columnProxyLoginName = new global::System.Data.DataColumn("ProxyLoginName", typeof(string));
                base.Columns.Add(this.columnProxyLoginName);
                this.columnProxyLoginPassword = new global::System.Data.DataColumn("ProxyLoginPassword", typeof(string));
                base.Columns.Add(this.columnProxyLoginPassword);
                this.columnProxyNeedLogin = new global::System.Data.DataColumn("ProxyNeedLogin", typeof(bool));
                base.Columns.Add(this.columnProxyNeedLogin);
                this.columnProxyPort = new global::System.Data.DataColumn("ProxyPort", typeof(int));
                base.Columns.Add(this.columnProxyPort);
                base.Columns.Add(new global::System.Data.DataColumn("ServerShopId", typeof(int)));
                this.columnShopID = new global::System.Data.DataColumn("ShopID", typeof(int));
                base.Columns.Add(this.columnShopID);
                this.columnShopName = new global::System.Data.DataColumn("ShopName", typeof(string));
                base.Columns.Add(this.columnShopName);
                base.Columns.Add(new global::System.Data.DataColumn("ShopType", typeof(short)));
                base.Columns.Add(new global::System.Data.DataColumn("ShopURL", typeof(string)));
                this.columnTimeZone = new global::System.Data.DataColumn("TimeZone", typeof(int));
                base.Columns.Add(this.columnTimeZone);
                this.columnUseProxy = new global::System.Data.DataColumn("UseProxy", typeof(bool));
                base.Columns.Add(this.columnUseProxy);
                this.columnUserName = new global::System.Data.DataColumn("UserName", typeof(string));
                base.Columns.Add(this.columnUserName);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnShopID}, true));
                this.columnShopID.AutoIncrement = true;
                this.columnShopID.AutoIncrementSeed = -1;
                this.columnShopID.AutoIncrementStep = -1;
                this.columnShopID.AllowDBNull = false;
                this.columnShopID.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ShopRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ShopRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MailConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnMCID;

            public MailConfigDataTable() {
                this.TableName = "MailConfig";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("MailAddr", typeof(string)));
                this.columnMCID = new global::System.Data.DataColumn("MCID", typeof(int));
                base.Columns.Add(this.columnMCID);
                base.Columns.Add(new global::System.Data.DataColumn("Password", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("PopHost", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ReserveMailOnServer", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("ShopID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("SmtpHost", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("SmtpNeedAuth", typeof(bool)));
                base.Columns.Add(new global::System.Data.DataColumn("UserName", typeof(string)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnMCID}, true));
                this.columnMCID.AutoIncrement = true;
                this.columnMCID.AutoIncrementSeed = -1;
                this.columnMCID.AutoIncrementStep = -1;
                this.columnMCID.AllowDBNull = false;
                this.columnMCID.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MailConfigRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(MailConfigRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MailboxDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnMailID;

            public MailboxDataTable() {
                this.TableName = "Mailbox";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Body", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("DateReceived", typeof(global::System.DateTime)));
                this.columnMailID = new global::System.Data.DataColumn("MailID", typeof(int));
                base.Columns.Add(this.columnMailID);
                base.Columns.Add(new global::System.Data.DataColumn("MailType", typeof(short)));
                base.Columns.Add(new global::System.Data.DataColumn("MCID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("OrderID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Sender", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Subject", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("UniqueId", typeof(string)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnMailID}, true));
                this.columnMailID.AutoIncrement = true;
                this.columnMailID.AutoIncrementSeed = -1;
                this.columnMailID.AutoIncrementStep = -1;
                this.columnMailID.AllowDBNull = false;
                this.columnMailID.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MailboxRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(MailboxRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OrderFormDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnOrderID;

            public OrderFormDataTable() {
                this.TableName = "OrderForm";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("Buyer", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("BuyerAddr", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("Consignee", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ConsigneeAddr", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ConsigneeMobile", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ConsigneePotalcode", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("ConsigneeTel", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("DateCreated", typeof(global::System.DateTime)));
                base.Columns.Add(new global::System.Data.DataColumn("DateUpdated", typeof(global::System.DateTime)));
                base.Columns.Add(new global::System.Data.DataColumn("FreightFee", typeof(decimal)));
                base.Columns.Add(new global::System.Data.DataColumn("FreightType", typeof(string)));
                this.columnOrderID = new global::System.Data.DataColumn("OrderID", typeof(int));
                base.Columns.Add(this.columnOrderID);
                base.Columns.Add(new global::System.Data.DataColumn("OrderStatus", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("ShopID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("TotalPrices", typeof(decimal)));
                base.Columns.Add(new global::System.Data.DataColumn("TradeNO", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("UserID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("UserName", typeof(string)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOrderID}, true));
                this.columnOrderID.AutoIncrement = true;
                this.columnOrderID.AutoIncrementSeed = -1;
                this.columnOrderID.AutoIncrementStep = -1;
                this.columnOrderID.AllowDBNull = false;
                this.columnOrderID.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OrderFormRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(OrderFormRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OrderFormItemsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnItemID;

            public OrderFormItemsDataTable() {
                this.TableName = "OrderFormItems";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("GoodsID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("GoodsName", typeof(string)));
                this.columnItemID = new global::System.Data.DataColumn("ItemID", typeof(int));
                base.Columns.Add(this.columnItemID);
                base.Columns.Add(new global::System.Data.DataColumn("ItemLink", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("OrderID", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("Quantity", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("SubtotalPrices", typeof(decimal)));
                base.Columns.Add(new global::System.Data.DataColumn("UnitPrice", typeof(decimal)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnItemID}, true));
                this.columnItemID.AutoIncrement = true;
                this.columnItemID.AutoIncrementSeed = -1;
                this.columnItemID.AutoIncrementStep = -1;
                this.columnItemID.AllowDBNull = false;
                this.columnItemID.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OrderFormItemsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(OrderFormItemsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AdminDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnAdminId;

            public AdminDataTable() {
                this.TableName = "Admin";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnAdminId = new global::System.Data.DataColumn("AdminId", typeof(int));
                base.Columns.Add(this.columnAdminId);
                base.Columns.Add(new global::System.Data.DataColumn("AdminName", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("AdminPass", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("IsSuperAdmin", typeof(bool)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAdminId}, true));
                this.columnAdminId.AutoIncrement = true;
                this.columnAdminId.AutoIncrementSeed = -1;
                this.columnAdminId.AutoIncrementStep = -1;
                this.columnAdminId.AllowDBNull = false;
                this.columnAdminId.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AdminRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AdminRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AdminPermsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnAdminId;

            private global::System.Data.DataColumn columnPermId;

            public AdminPermsDataTable() {
                this.TableName = "AdminPerms";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnAdminId = new global::System.Data.DataColumn("AdminId", typeof(int));
                base.Columns.Add(this.columnAdminId);
                this.columnPermId = new global::System.Data.DataColumn("PermId", typeof(int));
                base.Columns.Add(this.columnPermId);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAdminId, this.columnPermId}, true));
                this.columnAdminId.AllowDBNull = false;
                this.columnPermId.AllowDBNull = false;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AdminPermsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AdminPermsRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ShopRow : global::System.Data.DataRow {

            private ShopDataTable tableShop;

            internal ShopRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableShop = ((ShopDataTable)(this.Table));
            }

            public string ApiURL {
                get {
                    try { return ((string)(this[this.tableShop.ApiURLColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ApiURLColumn] = value; }
            }

            public string CertClientId {
                get {
                    try { return ((string)(this[this.tableShop.CertClientIdColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.CertClientIdColumn] = value; }
            }

            public string CertSalt {
                get {
                    try { return ((string)(this[this.tableShop.CertSaltColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.CertSaltColumn] = value; }
            }

            public int LoginAs {
                get {
                    try { return ((int)(this[this.tableShop.LoginAsColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.LoginAsColumn] = value; }
            }

            public string Password {
                get {
                    try { return ((string)(this[this.tableShop.PasswordColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.PasswordColumn] = value; }
            }

            public string ProxyAddr {
                get {
                    try { return ((string)(this[this.tableShop.ProxyAddrColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ProxyAddrColumn] = value; }
            }

            public string ProxyLoginName {
                get {
                    try { return ((string)(this[this.tableShop.ProxyLoginNameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ProxyLoginNameColumn] = value; }
            }

            public string ProxyLoginPassword {
                get {
                    try { return ((string)(this[this.tableShop.ProxyLoginPasswordColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ProxyLoginPasswordColumn] = value; }
            }

            public bool ProxyNeedLogin {
                get {
                    try { return ((bool)(this[this.tableShop.ProxyNeedLoginColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ProxyNeedLoginColumn] = value; }
            }

            public int ProxyPort {
                get {
                    try { return ((int)(this[this.tableShop.ProxyPortColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ProxyPortColumn] = value; }
            }

            public int ShopID {
                get { return ((int)(this[this.tableShop.ShopIDColumn])); }
                set { this[this.tableShop.ShopIDColumn] = value; }
            }

            public string ShopName {
                get {
                    try { return ((string)(this[this.tableShop.ShopNameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.ShopNameColumn] = value; }
            }

            public int TimeZone {
                get {
                    try { return ((int)(this[this.tableShop.TimeZoneColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.TimeZoneColumn] = value; }
            }

            public bool UseProxy {
                get {
                    try { return ((bool)(this[this.tableShop.UseProxyColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.UseProxyColumn] = value; }
            }

            public string UserName {
                get {
                    try { return ((string)(this[this.tableShop.UserNameColumn])); }
                    catch (global::System.InvalidCastException e) { throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e); }
                }
                set { this[this.tableShop.UserNameColumn] = value; }
            }

            public bool IsProxyAddrNull() {
                return this.IsNull(this.tableShop.ProxyAddrColumn);
            }

            public bool IsProxyLoginNameNull() {
                return this.IsNull(this.tableShop.ProxyLoginNameColumn);
            }

            public bool IsProxyLoginPasswordNull() {
                return this.IsNull(this.tableShop.ProxyLoginPasswordColumn);
            }

            public bool IsProxyNeedLoginNull() {
                return this.IsNull(this.tableShop.ProxyNeedLoginColumn);
            }

            public bool IsProxyPortNull() {
                return this.IsNull(this.tableShop.ProxyPortColumn);
            }

            public bool IsTimeZoneNull() {
                return this.IsNull(this.tableShop.TimeZoneColumn);
            }

            public bool IsUseProxyNull() {
                return this.IsNull(this.tableShop.UseProxyColumn);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MailConfigRow : global::System.Data.DataRow {

            internal MailConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MailboxRow : global::System.Data.DataRow {

            internal MailboxRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OrderFormRow : global::System.Data.DataRow {

            internal OrderFormRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OrderFormItemsRow : global::System.Data.DataRow {

            internal OrderFormItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AdminRow : global::System.Data.DataRow {

            internal AdminRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AdminPermsRow : global::System.Data.DataRow {

            internal AdminPermsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
    }
}

/*
 * Keeps product records in memory as a typed table: a fixed set of typed columns, plus row objects
 * that read and write each field through those columns. InitClass builds the schema once and makes
 * goods_guid the required, unique key. The base table creates every row through the overridden row
 * factory, so each row it holds is a goodsRow. Each goodsRow property looks up its column through
 * the owning table cached at construction, and most of them turn a DBNull read into a
 * StrongTypingException. Row change and delete notifications go to the base handlers first and are
 * then raised again as typed events that carry the goodsRow and the action.
 */
namespace SoldaNex.DB {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ShopDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class goodsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Columns are created and appended one after another, and that order sets each
            /// column's ordinal: big_pic is 0, bn is 1, brand is 2, and so on. The p_ columns
            /// follow text order rather than numeric order. So p_1 sits at 30, p_10 through p_19 at
            /// 31 to 40, p_2 at 41, p_20 through p_28 at 42 to 50 and p_3 through p_9 at 51 to 57.
            /// Code that reads by position must use these ordinals. Every column uses
            /// MappingType.Element, so XML written from the dataset carries each value as a child
            /// element.
            /// </summary>
            private void InitClass() {
                // Each column is built with a null expression, so it holds a stored value rather
                // than a computed one. None of the constructor calls sets a default, so in a fresh
                // row each of these fields starts as DBNull until it is assigned.
                this.columnbig_pic = new global::System.Data.DataColumn("big_pic", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbig_pic);
                this.columnbn = new global::System.Data.DataColumn("bn", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbn);
                this.columnbrand = new global::System.Data.DataColumn("brand", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrand);
                this.columnbrand_guid = new global::System.Data.DataColumn("brand_guid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrand_guid);
                // Integer columns such as brand_id convert values assigned through the untyped
                // indexer. The string "12" is stored as 12, while "abc" cannot be converted and
                // the assignment throws an ArgumentException.
                this.columnbrand_id = new global::System.Data.DataColumn("brand_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrand_id);
                this.columnbrief = new global::System.Data.DataColumn("brief", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbrief);
                this.columnbuy_count = new global::System.Data.DataColumn("buy_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbuy_count);
                this.columnbuy_w_count = new global::System.Data.DataColumn("buy_w_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbuy_w_count);
                this.columncat_guid = new global::System.Data.DataColumn("cat_guid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncat_guid);
                this.columncat_id = new global::System.Data.DataColumn("cat_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncat_id);
                this.columncomments_count = new global::System.Data.DataColumn("comments_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncomments_count);
                // The decimal columns are cost, mktprice, price, rank and weight. A decimal keeps
                // a value like 19.99 exact, and nothing in this schema limits its sign or scale.
                this.columncost = new global::System.Data.DataColumn("cost", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncost);
                this.columncount_stat = new global::System.Data.DataColumn("count_stat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncount_stat);
                this.columnd_order = new global::System.Data.DataColumn("d_order", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnd_order);
                // Boolean columns such as disabled start as DBNull in a new row, not false. Only
                // selected receives a default, further down.
                this.columndisabled = new global::System.Data.DataColumn("disabled", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndisabled);
                this.columndowntime = new global::System.Data.DataColumn("downtime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndowntime);
                // goods_guid is an ordinary string column at this point. The null rule, the
                // uniqueness and the primary key role are all applied after every column exists,
                // below.
                this.columngoods_guid = new global::System.Data.DataColumn("goods_guid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngoods_guid);
                this.columngoods_id = new global::System.Data.DataColumn("goods_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngoods_id);
                this.columngoods_info_update_status = new global::System.Data.DataColumn("goods_info_update_status", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngoods_info_update_status);
                this.columngoods_type = new global::System.Data.DataColumn("goods_type", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngoods_type);
                this.columnimage_default = new global::System.Data.DataColumn("image_default", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnimage_default);
                this.columnimage_file = new global::System.Data.DataColumn("image_file", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnimage_file);
                this.columnimg_update_status = new global::System.Data.DataColumn("img_update_status", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnimg_update_status);
                this.columnintro = new global::System.Data.DataColumn("intro", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnintro);
                this.columnlast_modify = new global::System.Data.DataColumn("last_modify", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlast_modify);
                this.columnmarketable = new global::System.Data.DataColumn("marketable", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmarketable);
                this.columnmarketable_update_status = new global::System.Data.DataColumn("marketable_update_status", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmarketable_update_status);
                this.columnmktprice = new global::System.Data.DataColumn("mktprice", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmktprice);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columnnotify_num = new global::System.Data.DataColumn("notify_num", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnotify_num);
                // p_1 opens the p_ block at ordinal 30. Because of text ordering, p_10 comes
                // directly after it, not p_2.
                this.columnp_1 = new global::System.Data.DataColumn("p_1", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_1);
                this.columnp_10 = new global::System.Data.DataColumn("p_10", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_10);
                this.columnp_11 = new global::System.Data.DataColumn("p_11", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_11);
                this.columnp_12 = new global::System.Data.DataColumn("p_12", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_12);
                this.columnp_13 = new global::System.Data.DataColumn("p_13", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_13);
                this.columnp_14 = new global::System.Data.DataColumn("p_14", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_14);
                this.columnp_15 = new global::System.Data.DataColumn("p_15", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_15);
                this.columnp_16 = new global::System.Data.DataColumn("p_16", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_16);
                this.columnp_17 = new global::System.Data.DataColumn("p_17", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_17);
                this.columnp_18 = new global::System.Data.DataColumn("p_18", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_18);
                this.columnp_19 = new global::System.Data.DataColumn("p_19", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_19);
                this.columnp_2 = new global::System.Data.DataColumn("p_2", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_2);
                this.columnp_20 = new global::System.Data.DataColumn("p_20", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_20);
                // p_21 through p_28 are string columns, while p_1 to p_20 and p_3 to p_9 are
                // integers. Code that treats the whole p_ block as a single type will fail on
                // these eight.
                this.columnp_21 = new global::System.Data.DataColumn("p_21", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_21);
                this.columnp_22 = new global::System.Data.DataColumn("p_22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_22);
                this.columnp_23 = new global::System.Data.DataColumn("p_23", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_23);
                this.columnp_24 = new global::System.Data.DataColumn("p_24", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_24);
                this.columnp_25 = new global::System.Data.DataColumn("p_25", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_25);
                this.columnp_26 = new global::System.Data.DataColumn("p_26", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_26);
                this.columnp_27 = new global::System.Data.DataColumn("p_27", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_27);
                this.columnp_28 = new global::System.Data.DataColumn("p_28", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_28);
                this.columnp_3 = new global::System.Data.DataColumn("p_3", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_3);
                this.columnp_4 = new global::System.Data.DataColumn("p_4", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_4);
                this.columnp_5 = new global::System.Data.DataColumn("p_5", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_5);
                this.columnp_6 = new global::System.Data.DataColumn("p_6", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_6);
                this.columnp_7 = new global::System.Data.DataColumn("p_7", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_7);
                this.columnp_8 = new global::System.Data.DataColumn("p_8", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_8);
                this.columnp_9 = new global::System.Data.DataColumn("p_9", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_9);
                this.columnp_order = new global::System.Data.DataColumn("p_order", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnp_order);
                // The column is named "params", and it is reached through the field column_params.
                this.column_params = new global::System.Data.DataColumn("params", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_params);
                this.columnpdt_desc = new global::System.Data.DataColumn("pdt_desc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpdt_desc);
                this.columnprice = new global::System.Data.DataColumn("price", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnprice);
                this.columnrank = new global::System.Data.DataColumn("rank", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrank);
                this.columnrank_count = new global::System.Data.DataColumn("rank_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnrank_count);
                this.columnscore = new global::System.Data.DataColumn("score", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnscore);
                this.columnscore_setting = new global::System.Data.DataColumn("score_setting", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnscore_setting);
                this.columnsmall_pic = new global::System.Data.DataColumn("small_pic", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsmall_pic);
                this.columnspec = new global::System.Data.DataColumn("spec", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnspec);
                this.columnspec_desc = new global::System.Data.DataColumn("spec_desc", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnspec_desc);
                this.columnstock_update_status = new global::System.Data.DataColumn("stock_update_status", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnstock_update_status);
                this.columnstore = new global::System.Data.DataColumn("store", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnstore);
                this.columnsupplier_goods_id = new global::System.Data.DataColumn("supplier_goods_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupplier_goods_id);
                this.columnsupplier_id = new global::System.Data.DataColumn("supplier_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupplier_id);
                this.columnsync_state = new global::System.Data.DataColumn("sync_state", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsync_state);
                this.columnthumbnail_pic = new global::System.Data.DataColumn("thumbnail_pic", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnthumbnail_pic);
                this.columntype_guid = new global::System.Data.DataColumn("type_guid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_guid);
                this.columntype_id = new global::System.Data.DataColumn("type_id", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype_id);
                this.columnudfimg = new global::System.Data.DataColumn("udfimg", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnudfimg);
                this.columnunit = new global::System.Data.DataColumn("unit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnunit);
                this.columnuptime = new global::System.Data.DataColumn("uptime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuptime);
                this.columnview_count = new global::System.Data.DataColumn("view_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnview_count);
                this.columnview_w_count = new global::System.Data.DataColumn("view_w_count", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnview_w_count);
                this.columnweight = new global::System.Data.DataColumn("weight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnweight);
                this.columnws_params = new global::System.Data.DataColumn("ws_params", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnws_params);
                this.columnws_policy = new global::System.Data.DataColumn("ws_policy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnws_policy);
                // selected and goods_type_name are appended after ws_policy, outside the
                // alphabetical run. They take the last two ordinals, 85 and 86.
                this.columnselected = new global::System.Data.DataColumn("selected", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnselected);
                this.columngoods_type_name = new global::System.Data.DataColumn("goods_type_name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngoods_type_name);
                // Passing true as the last argument makes this constraint the table's primary key,
                // so Rows.Find can look a row up by its goods_guid string. While constraints are
                // enforced, adding a second row with the same goods_guid throws a
                // ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columngoods_guid}, true));
                // A row whose goods_guid is still DBNull cannot be added to the table; Rows.Add
                // throws a NoNullAllowedException. Setting Unique repeats the rule that the
                // constraint above already imposes.
                this.columngoods_guid.AllowDBNull = false;
                this.columngoods_guid.Unique = true;
                // selected is the only column given a default. NewRow fills it with false, so a
                // fresh row holds false there, while every other column except goods_guid's key
                // rules starts as plain DBNull.
                this.columnselected.DefaultValue = false;
            }
            
            /// <summary>
            /// NewRow builds the row through NewRowFromBuilder below, so the cast to goodsRow
            /// always succeeds. The row comes back detached and is not in Rows until it is added.
            /// goods_guid must be set before that, or the add fails.
            /// </summary>
            public goodsRow NewgoodsRow() {
                return ((goodsRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base table calls this for each row object it creates. This is why every DataRow
            /// in Rows can be cast to goodsRow, both here and in the event overrides.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new goodsRow(builder);
            }
            
            /// <summary>
            /// The base table uses this type when it builds row arrays. Arrays it returns, such as
            /// the result of Select, then hold goodsRow elements and can be cast to goodsRow[].
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(goodsRow);
            }
            
            /// <summary>
            /// The base call runs first, so handlers on the untyped RowChanged event see the change
            /// before goodsRowChanged handlers do. e.Action tells the two apart, for example Add
            /// for a newly added row and Change for an edited field. The null check skips building
            /// the event object when nothing is subscribed.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.goodsRowChanged != null)) {
                    this.goodsRowChanged(this, new goodsRowChangeEvent(((goodsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the change or addition takes effect. The base handlers run first, and
            /// the typed goodsRowChanging event follows with the same row and action.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.goodsRowChanging != null)) {
                    this.goodsRowChanging(this, new goodsRowChangeEvent(((goodsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a delete has run. Once a row that had original values is deleted, its
            /// current values can no longer be read. A typed property read inside a goodsRowDeleted
            /// handler would then throw DeletedRowInaccessibleException, which the getters below do
            /// not catch.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.goodsRowDeleted != null)) {
                    this.goodsRowDeleted(this, new goodsRowChangeEvent(((goodsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the delete takes effect, so the row's values can still be read through
            /// the typed properties in a goodsRowDeleting handler.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.goodsRowDeleting != null)) {
                    this.goodsRowDeleting(this, new goodsRowChangeEvent(((goodsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the collection, and the row ends up Detached.
            /// Unlike Delete, it leaves no row in the Deleted state behind, so no pending delete
            /// remains to send to the database later.
            /// </summary>
            public void RemovegoodsRow(goodsRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class goodsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table is cast once and kept here, so each property reaches its column
            /// object without casting this.Table again. A DataRow belongs to one table for its
            /// whole life, so the cached value stays valid.
            /// </summary>
            private goodsDataTable tablegoods;
            
            /// <summary>
            /// Internal, and called only from goodsDataTable.NewRowFromBuilder. The builder comes
            /// from the base table and binds the row to that table's record storage.
            /// </summary>
            internal goodsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast succeeds because the only caller is goodsDataTable's own row factory,
                // whose Table is always a goodsDataTable.
                this.tablegoods = ((goodsDataTable)(this.Table));
            }
            
            /// <summary>
            /// A string getter returns the stored text unchanged, including the empty string "". An
            /// unset field holds DBNull.Value, and casting that to string throws
            /// InvalidCastException. The catch turns it into a StrongTypingException, so callers
            /// must treat an unset big_pic as an exception, never as null.
            /// </summary>
            public string big_pic {
                get {
                    try {
                        return ((string)(this[this.tablegoods.big_picColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message says the value cannot be read because it is DBNull, and the
                        // original cast failure is kept as the inner exception. Every wrapped
                        // property below uses the same message.
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                // Assigning through the column indexer checks the value against the column type.
                // If the row is attached and not inside BeginEdit, the assignment also raises the
                // row change events, which reach OnRowChanging and OnRowChanged above with the
                // action Change.
                set {
                    this[this.tablegoods.big_picColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read rule as big_pic: once bn has been set, the stored string comes back, and
            /// an unset bn throws StrongTypingException instead of returning null.
            /// </summary>
            public string bn {
                get {
                    try {
                        return ((string)(this[this.tablegoods.bnColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.bnColumn] = value;
                }
            }
            
            /// <summary>
            /// An empty string stored in brand reads back as "", which is different from DBNull;
            /// only DBNull makes this getter throw.
            /// </summary>
            public string brand {
                get {
                    try {
                        return ((string)(this[this.tablegoods.brandColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.brandColumn] = value;
                }
            }
            
            /// <summary>
            /// brand_guid and brand_id are separate columns. Nothing in this table checks that they
            /// refer to the same thing, so they can disagree.
            /// </summary>
            public string brand_guid {
                get {
                    try {
                        return ((string)(this[this.tablegoods.brand_guidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.brand_guidColumn] = value;
                }
            }
            
            /// <summary>
            /// The indexer returns a boxed Int32, and the cast unboxes it. Unboxing DBNull.Value
            /// also raises InvalidCastException, so an unset integer ends in the same
            /// StrongTypingException as an unset string.
            /// </summary>
            public int brand_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.brand_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                // This setter cannot store DBNull, because an int value is never null. Clearing
                // the field means assigning DBNull.Value through the row's indexer.
                set {
                    this[this.tablegoods.brand_idColumn] = value;
                }
            }
            
            /// <summary>
            /// brief follows the string pattern: any stored text, including "", reads back, and
            /// DBNull throws.
            /// </summary>
            public string brief {
                get {
                    try {
                        return ((string)(this[this.tablegoods.briefColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.briefColumn] = value;
                }
            }
            
            /// <summary>
            /// A stored 0 in buy_count reads back as 0. Only a field that was never assigned, or
            /// was cleared to DBNull, throws, so 0 and unset stay distinct.
            /// </summary>
            public int buy_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.buy_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.buy_countColumn] = value;
                }
            }
            
            /// <summary>
            /// buy_w_count has its own column and is not computed from buy_count. Each must be
            /// assigned separately.
            /// </summary>
            public int buy_w_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.buy_w_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.buy_w_countColumn] = value;
                }
            }
            
            /// <summary>
            /// cat_guid is stored beside cat_id with no link enforced between them, the same as the
            /// brand pair.
            /// </summary>
            public string cat_guid {
                get {
                    try {
                        return ((string)(this[this.tablegoods.cat_guidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.cat_guidColumn] = value;
                }
            }
            
            /// <summary>
            /// cat_id unboxes an Int32 like the other integer fields and throws
            /// StrongTypingException when the field is DBNull.
            /// </summary>
            public int cat_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.cat_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.cat_idColumn] = value;
                }
            }
            
            /// <summary>
            /// No range rule applies to comments_count. A negative number is accepted by the setter
            /// and reads back unchanged.
            /// </summary>
            public int comments_count {
                get {
                    try {
                        return ((int)(this[this.tablegoods.comments_countColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.comments_countColumn] = value;
                }
            }
            
            /// <summary>
            /// The decimal is unboxed exactly, so a stored 10.50m reads back as 10.50m with no
            /// rounding. An unset cost throws.
            /// </summary>
            public decimal cost {
                get {
                    try {
                        return ((decimal)(this[this.tablegoods.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.costColumn] = value;
                }
            }
            
            /// <summary>
            /// count_stat is a plain string column. Its content is whatever text was stored, and
            /// the table applies no format check.
            /// </summary>
            public string count_stat {
                get {
                    try {
                        return ((string)(this[this.tablegoods.count_statColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.count_statColumn] = value;
                }
            }
            
            /// <summary>
            /// d_order is an integer and takes part in no sort here. Its value only affects
            /// ordering where other code chooses to sort by it.
            /// </summary>
            public int d_order {
                get {
                    try {
                        return ((int)(this[this.tablegoods.d_orderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.d_orderColumn] = value;
                }
            }
            
            /// <summary>
            /// A fresh row has no default for disabled, so reading it before assignment throws
            /// rather than returning false. This differs from selected, which starts at false.
            /// </summary>
            public bool disabled {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.disabledColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.disabledColumn] = value;
                }
            }
            
            /// <summary>
            /// downtime and uptime are independent integer columns. No rule here makes one precede
            /// or exceed the other.
            /// </summary>
            public int downtime {
                get {
                    try {
                        return ((int)(this[this.tablegoods.downtimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.downtimeColumn] = value;
                }
            }
            
            /// <summary>
            /// This getter has no try block, because the key column cannot hold DBNull once the row
            /// is in the table. On a fresh row before goods_guid is assigned, the cast of DBNull
            /// surfaces as a plain InvalidCastException, not a StrongTypingException.
            /// </summary>
            public string goods_guid {
                get {
                    return ((string)(this[this.tablegoods.goods_guidColumn]));
                }
                set {
                    // Setting an attached row's goods_guid to a value another row already holds
                    // throws a ConstraintException while constraints are enforced. A successful
                    // change updates the key, so Rows.Find then finds the row under its new value.
                    this[this.tablegoods.goods_guidColumn] = value;
                }
            }
            
            /// <summary>
            /// goods_id has no uniqueness rule, unlike goods_guid, so two rows may share the same
            /// goods_id.
            /// </summary>
            public int goods_id {
                get {
                    try {
                        return ((int)(this[this.tablegoods.goods_idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.goods_idColumn] = value;
                }
            }
            
            /// <summary>
            /// goods_info_update_status is a bool that starts as DBNull, so reading it from a row
            /// that never set it throws.
            /// </summary>
            public bool goods_info_update_status {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.goods_info_update_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.goods_info_update_statusColumn] = value;
                }
            }
            
            /// <summary>
            /// goods_type is a string here. goods_type_name, appended last in InitClass, is a
            /// separate column that this property does not touch.
            /// </summary>
            public string goods_type {
                get {
                    try {
                        return ((string)(this[this.tablegoods.goods_typeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.goods_typeColumn] = value;
                }
            }
            
            /// <summary>
            /// image_default follows the string pattern: stored text reads back as is, and DBNull
            /// throws StrongTypingException.
            /// </summary>
            public string image_default {
                get {
                    try {
                        return ((string)(this[this.tablegoods.image_defaultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.image_defaultColumn] = value;
                }
            }
            
            /// <summary>
            /// image_file reads the same way. Empty text is valid, and only DBNull throws.
            /// </summary>
            public string image_file {
                get {
                    try {
                        return ((string)(this[this.tablegoods.image_fileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.image_fileColumn] = value;
                }
            }
            
            /// <summary>
            /// img_update_status is a boolean column with no default, so a fresh row throws on this
            /// read until the field is set.
            /// </summary>
            public bool img_update_status {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.img_update_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.img_update_statusColumn] = value;
                }
            }
            
            /// <summary>
            /// intro returns the stored text unchanged. The column type is string with no length
            /// limit, and long text is accepted.
            /// </summary>
            public string intro {
                get {
                    try {
                        return ((string)(this[this.tablegoods.introColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.introColumn] = value;
                }
            }
            
            /// <summary>
            /// last_modify is held as an Int32. Any value outside the Int32 range is rejected when
            /// it is assigned through the indexer, before this getter ever sees it.
            /// </summary>
            public int last_modify {
                get {
                    try {
                        return ((int)(this[this.tablegoods.last_modifyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.last_modifyColumn] = value;
                }
            }
            
            /// <summary>
            /// marketable and marketable_update_status are separate bool columns. Setting one does
            /// not change the other.
            /// </summary>
            public bool marketable {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.marketableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.marketableColumn] = value;
                }
            }
            
            /// <summary>
            /// marketable_update_status throws on read while unset, like every other bool column
            /// except selected.
            /// </summary>
            public bool marketable_update_status {
                get {
                    try {
                        return ((bool)(this[this.tablegoods.marketable_update_statusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.marketable_update_statusColumn] = value;
                }
            }
            
            /// <summary>
            /// mktprice and price are separate decimals with no rule relating them. Either may be
            /// larger, and both are stored exactly.
            /// </summary>
            public decimal mktprice {
                get {
                    try {
                        return ((decimal)(this[this.tablegoods.mktpriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.mktpriceColumn] = value;
                }
            }
            
            /// <summary>
            /// name is an ordinary string column with no uniqueness, so two rows may carry the same
            /// name.
            /// </summary>
            public string name {
                get {
                    try {
                        return ((string)(this[this.tablegoods.nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.nameColumn] = value;
                }
            }
            
            /// <summary>
            /// notify_num unboxes an Int32. A stored 0 is returned as 0, and DBNull throws
            /// StrongTypingException.
            /// </summary>
            public int notify_num {
                get {
                    try {
                        return ((int)(this[this.tablegoods.notify_numColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.notify_numColumn] = value;
                }
            }
            
            /// <summary>
            /// p_1 is an integer column at ordinal 30. The property looks the column up by its
            /// object, so its position in the table does not matter here.
            /// </summary>
            public int p_1 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_1Column] = value;
                }
            }
            
            /// <summary>
            /// p_10 comes right after p_1 in column order because of text sorting, but this
            /// property does not depend on that order.
            /// </summary>
            public int p_10 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_10Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_10Column] = value;
                }
            }
            
            /// <summary>
            /// p_11 reads an Int32 the same way as p_1 and throws on DBNull.
            /// </summary>
            public int p_11 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_11Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_11Column] = value;
                }
            }
            
            /// <summary>
            /// p_12 is an integer like the rest of p_1 to p_20. The string-typed p_ fields begin at
            /// p_21.
            /// </summary>
            public int p_12 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_12Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_12Column] = value;
                }
            }
            
            /// <summary>
            /// p_13 unboxes an Int32, and an unset value ends in the shared StrongTypingException.
            /// </summary>
            public int p_13 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_13Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_13Column] = value;
                }
            }
            
            /// <summary>
            /// p_14 follows the integer pattern. Its setter cannot store DBNull.
            /// </summary>
            public int p_14 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_14Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_14Column] = value;
                }
            }
            
            /// <summary>
            /// p_15 follows the same integer read: a stored number is returned, and DBNull throws.
            /// </summary>
            public int p_15 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_15Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_15Column] = value;
                }
            }
            
            /// <summary>
            /// p_16 is an integer column with no default, so it must be set before it is read.
            /// </summary>
            public int p_16 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_16Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_16Column] = value;
                }
            }
            
            /// <summary>
            /// p_17 is read by column object, the same as the other p_ fields.
            /// </summary>
            public int p_17 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_17Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_17Column] = value;
                }
            }
            
            /// <summary>
            /// p_18 unboxes an Int32 and wraps a failed cast in StrongTypingException.
            /// </summary>
            public int p_18 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_18Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_18Column] = value;
                }
            }
            
            /// <summary>
            /// p_19 is the last of the p_1x group and sits at ordinal 40.
            /// </summary>
            public int p_19 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_19Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_19Column] = value;
                }
            }
            
            /// <summary>
            /// p_2 sits at ordinal 41, after p_19, but it is read through its column object, so
            /// that position does not change what this property returns.
            /// </summary>
            public int p_2 {
                get {
                    try {
                        return ((int)(this[this.tablegoods.p_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablegoods.p_2Column] = value;
                }
            }
        }
    }
}

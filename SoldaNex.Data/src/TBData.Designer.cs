namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TBData : global::System.Data.DataSet {

        private ItemsDataTable tableItems;

        public TBData() {
            this.InitClass();
        }

        public ItemsDataTable Items {
            get {
                return this.tableItems;
            }
        }

        private void InitClass() {
            this.DataSetName = "TBData";
            this.tableItems = new ItemsDataTable();
            base.Tables.Add(this.tableItems);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ItemsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnItemName;

            private global::System.Data.DataColumn columnItemPrice;

            private global::System.Data.DataColumn columnItemQuantity;

            private global::System.Data.DataColumn columnItemDesc;

            private global::System.Data.DataColumn columnItemBigImg;

            private global::System.Data.DataColumn columnItemBigImgCount;

            private global::System.Data.DataColumn columnItemSmallImg;

            public ItemsDataTable() {
                this.TableName = "Items";
                this.InitClass();
            }

            internal global::System.Data.DataColumn ItemNameColumn {
                get {
                    return this.columnItemName;
                }
            }

            internal global::System.Data.DataColumn ItemPriceColumn {
                get {
                    return this.columnItemPrice;
                }
            }

            internal global::System.Data.DataColumn ItemQuantityColumn {
                get {
                    return this.columnItemQuantity;
                }
            }

            internal global::System.Data.DataColumn ItemDescColumn {
                get {
                    return this.columnItemDesc;
                }
            }

            internal global::System.Data.DataColumn ItemBigImgColumn {
                get {
                    return this.columnItemBigImg;
                }
            }

            internal global::System.Data.DataColumn ItemBigImgCountColumn {
                get {
                    return this.columnItemBigImgCount;
                }
            }

            internal global::System.Data.DataColumn ItemSmallImgColumn {
                get {
                    return this.columnItemSmallImg;
                }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public void AddItemsRow(ItemsRow row) {
                this.Rows.Add(row);
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnItemName = new global::System.Data.DataColumn("ItemName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemName);
                this.columnItemPrice = new global::System.Data.DataColumn("ItemPrice", typeof(decimal), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemPrice);
                this.columnItemQuantity = new global::System.Data.DataColumn("ItemQuantity", typeof(decimal), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemQuantity);
                this.columnItemDesc = new global::System.Data.DataColumn("ItemDesc", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemDesc);
                this.columnItemBigImg = new global::System.Data.DataColumn("ItemBigImg", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemBigImg);
                this.columnItemBigImgCount = new global::System.Data.DataColumn("ItemBigImgCount", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemBigImgCount);
                this.columnItemSmallImg = new global::System.Data.DataColumn("ItemSmallImg", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnItemSmallImg);
            }

            public ItemsRow NewItemsRow() {
                return ((ItemsRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ItemsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ItemsRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ItemsRow : global::System.Data.DataRow {

            private ItemsDataTable tableItems;

            internal ItemsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableItems = ((ItemsDataTable)(this.Table));
            }

            public string ItemName {
                get {
                    try {
                        return ((string)(this[this.tableItems.ItemNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemNameColumn] = value;
                }
            }

            public decimal ItemPrice {
                get {
                    try {
                        return ((decimal)(this[this.tableItems.ItemPriceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemPriceColumn] = value;
                }
            }

            public decimal ItemQuantity {
                get {
                    try {
                        return ((decimal)(this[this.tableItems.ItemQuantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemQuantityColumn] = value;
                }
            }

            public string ItemDesc {
                get {
                    try {
                        return ((string)(this[this.tableItems.ItemDescColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemDescColumn] = value;
                }
            }

            public string ItemBigImg {
                get {
                    try {
                        return ((string)(this[this.tableItems.ItemBigImgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemBigImgColumn] = value;
                }
            }

            public int ItemBigImgCount {
                get {
                    try {
                        return ((int)(this[this.tableItems.ItemBigImgCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemBigImgCountColumn] = value;
                }
            }

            public string ItemSmallImg {
                get {
                    try {
                        return ((string)(this[this.tableItems.ItemSmallImgColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableItems.ItemSmallImgColumn] = value;
                }
            }

            public bool IsItemNameNull() {
                return this.IsNull(this.tableItems.ItemNameColumn);
            }

            public bool IsItemPriceNull() {
                return this.IsNull(this.tableItems.ItemPriceColumn);
            }

            public bool IsItemQuantityNull() {
                return this.IsNull(this.tableItems.ItemQuantityColumn);
            }

            public bool IsItemDescNull() {
                return this.IsNull(this.tableItems.ItemDescColumn);
            }

            public bool IsItemBigImgNull() {
                return this.IsNull(this.tableItems.ItemBigImgColumn);
            }

            public bool IsItemSmallImgNull() {
                return this.IsNull(this.tableItems.ItemSmallImgColumn);
            }
        }
    }
}

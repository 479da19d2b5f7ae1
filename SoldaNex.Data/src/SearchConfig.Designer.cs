namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class SearchConfig : global::System.Data.DataSet {

        private SearchFieldDataTable tableSearchField;

        private EnumsDataTable tableEnums;

        private EnumDataTable tableEnum;

        public SearchConfig() {
            this.InitClass();
        }

        public SearchFieldDataTable SearchField {
            get {
                return this.tableSearchField;
            }
        }

        private void InitClass() {
            this.DataSetName = "SearchConfig";
            this.tableSearchField = new SearchFieldDataTable();
            base.Tables.Add(this.tableSearchField);
            this.tableEnums = new EnumsDataTable();
            base.Tables.Add(this.tableEnums);
            this.tableEnum = new EnumDataTable();
            base.Tables.Add(this.tableEnum);
            global::System.Data.DataRelation relationSearchField_Enums = new global::System.Data.DataRelation("SearchField_Enums", new global::System.Data.DataColumn[] {
                        this.tableSearchField.SearchField_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableEnums.SearchField_IdColumn}, false);
            relationSearchField_Enums.Nested = true;
            this.Relations.Add(relationSearchField_Enums);
            global::System.Data.DataRelation relationEnums_Enum = new global::System.Data.DataRelation("Enums_Enum", new global::System.Data.DataColumn[] {
                        this.tableEnums.Enums_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableEnum.Enums_IdColumn}, false);
            relationEnums_Enum.Nested = true;
            this.Relations.Add(relationEnums_Enum);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SearchFieldDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnFieldName;

            private global::System.Data.DataColumn columnField;

            private global::System.Data.DataColumn columnFieldType;

            private global::System.Data.DataColumn columnSearchField_Id;

            public SearchFieldDataTable() {
                this.TableName = "SearchField";
                this.InitClass();
            }

            internal global::System.Data.DataColumn FieldColumn {
                get {
                    return this.columnField;
                }
            }

            internal global::System.Data.DataColumn FieldTypeColumn {
                get {
                    return this.columnFieldType;
                }
            }

            internal global::System.Data.DataColumn SearchField_IdColumn {
                get {
                    return this.columnSearchField_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnFieldName = new global::System.Data.DataColumn("FieldName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFieldName);
                this.columnField = new global::System.Data.DataColumn("Field", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnField);
                this.columnFieldType = new global::System.Data.DataColumn("FieldType", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFieldType);
                this.columnSearchField_Id = new global::System.Data.DataColumn("SearchField_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnSearchField_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSearchField_Id}, true));
                this.columnSearchField_Id.AutoIncrement = true;
                this.columnSearchField_Id.AllowDBNull = false;
                this.columnSearchField_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SearchFieldRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SearchFieldRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SearchFieldRow : global::System.Data.DataRow {

            private SearchFieldDataTable tableSearchField;

            internal SearchFieldRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSearchField = ((SearchFieldDataTable)(this.Table));
            }

            public string Field {
                get {
                    try {
                        return ((string)(this[this.tableSearchField.FieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSearchField.FieldColumn] = value;
                }
            }

            public string FieldType {
                get {
                    try {
                        return ((string)(this[this.tableSearchField.FieldTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSearchField.FieldTypeColumn] = value;
                }
            }

            public EnumsRow[] GetEnumsRows() {
                return ((EnumsRow[])(base.GetChildRows(this.Table.ChildRelations["SearchField_Enums"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class EnumsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnSearchField_Id;

            private global::System.Data.DataColumn columnEnums_Id;

            public EnumsDataTable() {
                this.TableName = "Enums";
                this.InitClass();
            }

            internal global::System.Data.DataColumn SearchField_IdColumn {
                get {
                    return this.columnSearchField_Id;
                }
            }

            internal global::System.Data.DataColumn Enums_IdColumn {
                get {
                    return this.columnEnums_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnSearchField_Id = new global::System.Data.DataColumn("SearchField_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnSearchField_Id);
                this.columnEnums_Id = new global::System.Data.DataColumn("Enums_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnEnums_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnEnums_Id}, true));
                this.columnEnums_Id.AutoIncrement = true;
                this.columnEnums_Id.AllowDBNull = false;
                this.columnEnums_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EnumsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(EnumsRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EnumsRow : global::System.Data.DataRow {

            private EnumsDataTable tableEnums;

            internal EnumsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEnums = ((EnumsDataTable)(this.Table));
            }

            public EnumRow[] GetEnumRows() {
                return ((EnumRow[])(base.GetChildRows(this.Table.ChildRelations["Enums_Enum"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class EnumDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnValue;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnEnums_Id;

            public EnumDataTable() {
                this.TableName = "Enum";
                this.InitClass();
            }

            internal global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }

            internal global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            internal global::System.Data.DataColumn Enums_IdColumn {
                get {
                    return this.columnEnums_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnEnums_Id = new global::System.Data.DataColumn("Enums_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnEnums_Id);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EnumRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(EnumRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class EnumRow : global::System.Data.DataRow {

            private EnumDataTable tableEnum;

            internal EnumRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEnum = ((EnumDataTable)(this.Table));
            }

            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableEnum.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableEnum.ValueColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableEnum.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableEnum.NameColumn] = value;
                }
            }
        }
    }
}

namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dataConfig : global::System.Data.DataSet {

        private tableConfigDataTable tabletableConfig;

        private columnConfigDataTable tablecolumnConfig;

        public dataConfig() {
            this.InitClass();
        }

        public tableConfigDataTable tableConfig {
            get {
                return this.tabletableConfig;
            }
        }

        public columnConfigDataTable columnConfig {
            get {
                return this.tablecolumnConfig;
            }
        }

        private void InitClass() {
            this.DataSetName = "dataConfig";
            this.tabletableConfig = new tableConfigDataTable();
            base.Tables.Add(this.tabletableConfig);
            this.tablecolumnConfig = new columnConfigDataTable();
            base.Tables.Add(this.tablecolumnConfig);
            global::System.Data.DataRelation relationtableConfig_columnConfig = new global::System.Data.DataRelation("tableConfig_columnConfig", new global::System.Data.DataColumn[] {
                        this.tabletableConfig.tableConfig_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablecolumnConfig.tableConfig_IdColumn}, false);
            relationtableConfig_columnConfig.Nested = true;
            this.Relations.Add(relationtableConfig_columnConfig);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class tableConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columntableName;

            private global::System.Data.DataColumn columntableConfig_Id;

            public tableConfigDataTable() {
                this.TableName = "tableConfig";
                this.InitClass();
            }

            internal global::System.Data.DataColumn tableNameColumn {
                get {
                    return this.columntableName;
                }
            }

            internal global::System.Data.DataColumn tableConfig_IdColumn {
                get {
                    return this.columntableConfig_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columntableName = new global::System.Data.DataColumn("tableName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columntableName);
                this.columntableConfig_Id = new global::System.Data.DataColumn("tableConfig_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columntableConfig_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columntableConfig_Id}, true));
                this.columntableConfig_Id.AutoIncrement = true;
                this.columntableConfig_Id.AllowDBNull = false;
                this.columntableConfig_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tableConfigRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(tableConfigRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tableConfigRow : global::System.Data.DataRow {

            private tableConfigDataTable tabletableConfig;

            internal tableConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletableConfig = ((tableConfigDataTable)(this.Table));
            }

            public string tableName {
                get {
                    try {
                        return ((string)(this[this.tabletableConfig.tableNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tabletableConfig.tableNameColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class columnConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columncolumnName;

            private global::System.Data.DataColumn columndisplayName;

            private global::System.Data.DataColumn columncolumnType;

            private global::System.Data.DataColumn columnwidth;

            private global::System.Data.DataColumn columnformat;

            private global::System.Data.DataColumn columnvisible;

            private global::System.Data.DataColumn columnsort;

            private global::System.Data.DataColumn columnuse;

            private global::System.Data.DataColumn columntableConfig_Id;

            public columnConfigDataTable() {
                this.TableName = "columnConfig";
                this.InitClass();
            }

            internal global::System.Data.DataColumn columnNameColumn {
                get {
                    return this.columncolumnName;
                }
            }

            internal global::System.Data.DataColumn displayNameColumn {
                get {
                    return this.columndisplayName;
                }
            }

            internal global::System.Data.DataColumn columnTypeColumn {
                get {
                    return this.columncolumnType;
                }
            }

            internal global::System.Data.DataColumn widthColumn {
                get {
                    return this.columnwidth;
                }
            }

            internal global::System.Data.DataColumn formatColumn {
                get {
                    return this.columnformat;
                }
            }

            internal global::System.Data.DataColumn visibleColumn {
                get {
                    return this.columnvisible;
                }
            }

            internal global::System.Data.DataColumn sortColumn {
                get {
                    return this.columnsort;
                }
            }

            internal global::System.Data.DataColumn tableConfig_IdColumn {
                get {
                    return this.columntableConfig_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columncolumnName = new global::System.Data.DataColumn("columnName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columncolumnName);
                this.columndisplayName = new global::System.Data.DataColumn("displayName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columndisplayName);
                this.columncolumnType = new global::System.Data.DataColumn("columnType", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columncolumnType);
                this.columnwidth = new global::System.Data.DataColumn("width", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnwidth);
                this.columnformat = new global::System.Data.DataColumn("format", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnformat);
                this.columnvisible = new global::System.Data.DataColumn("visible", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnvisible);
                this.columnsort = new global::System.Data.DataColumn("sort", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnsort);
                this.columnuse = new global::System.Data.DataColumn("use", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnuse);
                this.columntableConfig_Id = new global::System.Data.DataColumn("tableConfig_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columntableConfig_Id);
                this.columnwidth.AllowDBNull = false;
                this.columnwidth.DefaultValue = ((int)(0));
                this.columnformat.AllowDBNull = false;
                this.columnformat.DefaultValue = ((string)(""));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new columnConfigRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(columnConfigRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class columnConfigRow : global::System.Data.DataRow {

            private columnConfigDataTable tablecolumnConfig;

            internal columnConfigRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablecolumnConfig = ((columnConfigDataTable)(this.Table));
            }

            public string columnName {
                get {
                    try {
                        return ((string)(this[this.tablecolumnConfig.columnNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.columnNameColumn] = value;
                }
            }

            public string displayName {
                get {
                    try {
                        return ((string)(this[this.tablecolumnConfig.displayNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.displayNameColumn] = value;
                }
            }

            public string columnType {
                get {
                    try {
                        return ((string)(this[this.tablecolumnConfig.columnTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.columnTypeColumn] = value;
                }
            }

            public int width {
                get {
                    try {
                        return ((int)(this[this.tablecolumnConfig.widthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.widthColumn] = value;
                }
            }

            public string format {
                get {
                    try {
                        return ((string)(this[this.tablecolumnConfig.formatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.formatColumn] = value;
                }
            }

            public bool visible {
                get {
                    try {
                        return ((bool)(this[this.tablecolumnConfig.visibleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.visibleColumn] = value;
                }
            }

            public int sort {
                get {
                    try {
                        return ((int)(this[this.tablecolumnConfig.sortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tablecolumnConfig.sortColumn] = value;
                }
            }

            public bool IscolumnTypeNull() {
                return this.IsNull(this.tablecolumnConfig.columnTypeColumn);
            }

            public bool IsvisibleNull() {
                return this.IsNull(this.tablecolumnConfig.visibleColumn);
            }

            public bool IssortNull() {
                return this.IsNull(this.tablecolumnConfig.sortColumn);
            }
        }
    }
}

namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CSVRule : global::System.Data.DataSet {

        private ConfigDataTable tableConfig;

        private DomainDataTable tableDomain;

        private ColumnDataTable tableColumn;

        public CSVRule() {
            this.InitClass();
        }

        public ConfigDataTable Config {
            get {
                return this.tableConfig;
            }
        }

        public DomainDataTable Domain {
            get {
                return this.tableDomain;
            }
        }

        private void InitClass() {
            this.DataSetName = "CSVRule";
            this.tableConfig = new ConfigDataTable();
            base.Tables.Add(this.tableConfig);
            this.tableDomain = new DomainDataTable();
            base.Tables.Add(this.tableDomain);
            this.tableColumn = new ColumnDataTable();
            base.Tables.Add(this.tableColumn);
            global::System.Data.DataRelation relationDomain_Column = new global::System.Data.DataRelation("Domain_Column", new global::System.Data.DataColumn[] {
                        this.tableDomain.Domain_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableColumn.Domain_IdColumn}, false);
            relationDomain_Column.Nested = true;
            this.Relations.Add(relationDomain_Column);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnDelimiter;

            private global::System.Data.DataColumn columnQuote;

            public ConfigDataTable() {
                this.TableName = "Config";
                this.InitClass();
            }

            internal global::System.Data.DataColumn DelimiterColumn {
                get {
                    return this.columnDelimiter;
                }
            }

            internal global::System.Data.DataColumn QuoteColumn {
                get {
                    return this.columnQuote;
                }
            }

            public ConfigRow this[int index] {
                get {
                    return ((ConfigRow)(this.Rows[index]));
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnDelimiter = new global::System.Data.DataColumn("Delimiter", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnDelimiter);
                this.columnQuote = new global::System.Data.DataColumn("Quote", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnQuote);
                this.columnQuote.AllowDBNull = false;
                this.columnQuote.DefaultValue = ((string)(""));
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

            public string Delimiter {
                get {
                    try {
                        return ((string)(this[this.tableConfig.DelimiterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableConfig.DelimiterColumn] = value;
                }
            }

            public string Quote {
                get {
                    try {
                        return ((string)(this[this.tableConfig.QuoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableConfig.QuoteColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DomainDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnSign;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnDomain_Id;

            public DomainDataTable() {
                this.TableName = "Domain";
                this.InitClass();
            }

            internal global::System.Data.DataColumn SignColumn {
                get {
                    return this.columnSign;
                }
            }

            internal global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            internal global::System.Data.DataColumn Domain_IdColumn {
                get {
                    return this.columnDomain_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnSign = new global::System.Data.DataColumn("Sign", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSign);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnDomain_Id = new global::System.Data.DataColumn("Domain_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnDomain_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDomain_Id}, true));
                this.columnDomain_Id.AutoIncrement = true;
                this.columnDomain_Id.AllowDBNull = false;
                this.columnDomain_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DomainRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(DomainRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DomainRow : global::System.Data.DataRow {

            private DomainDataTable tableDomain;

            internal DomainRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDomain = ((DomainDataTable)(this.Table));
            }

            public string Sign {
                get {
                    try {
                        return ((string)(this[this.tableDomain.SignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableDomain.SignColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDomain.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableDomain.NameColumn] = value;
                }
            }

            public ColumnRow[] GetColumnRows() {
                return ((ColumnRow[])(base.GetChildRows(this.Table.ChildRelations["Domain_Column"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ColumnDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnSign;

            private global::System.Data.DataColumn columnPattern;

            private global::System.Data.DataColumn columnValueField;

            private global::System.Data.DataColumn columnFormat;

            private global::System.Data.DataColumn columnEmptyValue;

            private global::System.Data.DataColumn columnKeyField;

            private global::System.Data.DataColumn columnMapKeyField;

            private global::System.Data.DataColumn columnSpecialProcess;

            private global::System.Data.DataColumn columnDomain_Id;

            public ColumnDataTable() {
                this.TableName = "Column";
                this.InitClass();
            }

            internal global::System.Data.DataColumn SignColumn {
                get {
                    return this.columnSign;
                }
            }

            internal global::System.Data.DataColumn PatternColumn {
                get {
                    return this.columnPattern;
                }
            }

            internal global::System.Data.DataColumn ValueFieldColumn {
                get {
                    return this.columnValueField;
                }
            }

            internal global::System.Data.DataColumn FormatColumn {
                get {
                    return this.columnFormat;
                }
            }

            internal global::System.Data.DataColumn EmptyValueColumn {
                get {
                    return this.columnEmptyValue;
                }
            }

            internal global::System.Data.DataColumn KeyFieldColumn {
                get {
                    return this.columnKeyField;
                }
            }

            internal global::System.Data.DataColumn MapKeyFieldColumn {
                get {
                    return this.columnMapKeyField;
                }
            }

            internal global::System.Data.DataColumn SpecialProcessColumn {
                get {
                    return this.columnSpecialProcess;
                }
            }

            internal global::System.Data.DataColumn Domain_IdColumn {
                get {
                    return this.columnDomain_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnSign = new global::System.Data.DataColumn("Sign", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSign);
                this.columnPattern = new global::System.Data.DataColumn("Pattern", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPattern);
                this.columnValueField = new global::System.Data.DataColumn("ValueField", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValueField);
                this.columnFormat = new global::System.Data.DataColumn("Format", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFormat);
                this.columnEmptyValue = new global::System.Data.DataColumn("EmptyValue", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnEmptyValue);
                this.columnKeyField = new global::System.Data.DataColumn("KeyField", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnKeyField);
                this.columnMapKeyField = new global::System.Data.DataColumn("MapKeyField", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMapKeyField);
                this.columnSpecialProcess = new global::System.Data.DataColumn("SpecialProcess", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSpecialProcess);
                this.columnDomain_Id = new global::System.Data.DataColumn("Domain_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnDomain_Id);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ColumnRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ColumnRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ColumnRow : global::System.Data.DataRow {

            private ColumnDataTable tableColumn;

            internal ColumnRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableColumn = ((ColumnDataTable)(this.Table));
            }

            public string Sign {
                get {
                    try {
                        return ((string)(this[this.tableColumn.SignColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.SignColumn] = value;
                }
            }

            public string Pattern {
                get {
                    try {
                        return ((string)(this[this.tableColumn.PatternColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.PatternColumn] = value;
                }
            }

            public string ValueField {
                get {
                    try {
                        return ((string)(this[this.tableColumn.ValueFieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.ValueFieldColumn] = value;
                }
            }

            public string Format {
                get {
                    try {
                        return ((string)(this[this.tableColumn.FormatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.FormatColumn] = value;
                }
            }

            public string EmptyValue {
                get {
                    try {
                        return ((string)(this[this.tableColumn.EmptyValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.EmptyValueColumn] = value;
                }
            }

            public string KeyField {
                get {
                    try {
                        return ((string)(this[this.tableColumn.KeyFieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.KeyFieldColumn] = value;
                }
            }

            public string MapKeyField {
                get {
                    try {
                        return ((string)(this[this.tableColumn.MapKeyFieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.MapKeyFieldColumn] = value;
                }
            }

            public string SpecialProcess {
                get {
                    try {
                        return ((string)(this[this.tableColumn.SpecialProcessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableColumn.SpecialProcessColumn] = value;
                }
            }

            public bool IsSignNull() {
                return this.IsNull(this.tableColumn.SignColumn);
            }

            public bool IsPatternNull() {
                return this.IsNull(this.tableColumn.PatternColumn);
            }

            public bool IsValueFieldNull() {
                return this.IsNull(this.tableColumn.ValueFieldColumn);
            }

            public bool IsFormatNull() {
                return this.IsNull(this.tableColumn.FormatColumn);
            }

            public bool IsEmptyValueNull() {
                return this.IsNull(this.tableColumn.EmptyValueColumn);
            }

            public bool IsKeyFieldNull() {
                return this.IsNull(this.tableColumn.KeyFieldColumn);
            }

            public bool IsMapKeyFieldNull() {
                return this.IsNull(this.tableColumn.MapKeyFieldColumn);
            }

            public bool IsSpecialProcessNull() {
                return this.IsNull(this.tableColumn.SpecialProcessColumn);
            }
        }
    }
}

namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class CSVConfig : global::System.Data.DataSet {

        private CSVDataTable tableCSV;

        public CSVConfig() {
            this.InitClass();
        }

        public CSVDataTable CSV {
            get {
                return this.tableCSV;
            }
        }

        private void InitClass() {
            this.DataSetName = "CSVConfig";
            this.tableCSV = new CSVDataTable();
            base.Tables.Add(this.tableCSV);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CSVDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnField;

            private global::System.Data.DataColumn columnFix;

            public CSVDataTable() {
                this.TableName = "CSV";
                this.InitClass();
            }

            internal global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }

            internal global::System.Data.DataColumn FieldColumn {
                get {
                    return this.columnField;
                }
            }

            internal global::System.Data.DataColumn FixColumn {
                get {
                    return this.columnFix;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnField = new global::System.Data.DataColumn("Field", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnField);
                this.columnFix = new global::System.Data.DataColumn("Fix", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFix);
                this.columnName.AllowDBNull = false;
                this.columnName.DefaultValue = ((string)(""));
                this.columnField.AllowDBNull = false;
                this.columnField.DefaultValue = ((string)(""));
                this.columnFix.AllowDBNull = false;
                this.columnFix.DefaultValue = ((string)(""));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CSVRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(CSVRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CSVRow : global::System.Data.DataRow {

            private CSVDataTable tableCSV;

            internal CSVRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCSV = ((CSVDataTable)(this.Table));
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableCSV.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableCSV.NameColumn] = value;
                }
            }

            public string Field {
                get {
                    try {
                        return ((string)(this[this.tableCSV.FieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableCSV.FieldColumn] = value;
                }
            }

            public string Fix {
                get {
                    try {
                        return ((string)(this[this.tableCSV.FixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableCSV.FixColumn] = value;
                }
            }
        }
    }
}

namespace SoldaNex.DB {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class ArticleDataSet : global::System.Data.DataSet {

        public ArticleDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        private void InitClass() {
            this.DataSetName = "ArticleDataSet";
            base.Tables.Add(new sitemapsDataTable());
            base.Tables.Add(new articlesDataTable());
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class sitemapsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnnode_guid;

            public sitemapsDataTable() {
                this.TableName = "sitemaps";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnnode_guid = new global::System.Data.DataColumn("node_guid", typeof(string));
                base.Columns.Add(this.columnnode_guid);
                base.Columns.Add(new global::System.Data.DataColumn("node_id", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("parent_guid", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("path", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("sync_state", typeof(int)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnnode_guid}, true));
                this.columnnode_guid.AllowDBNull = false;
                this.columnnode_guid.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new sitemapsRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(sitemapsRow);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class articlesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnarticle_guid;

            public articlesDataTable() {
                this.TableName = "articles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnarticle_guid = new global::System.Data.DataColumn("article_guid", typeof(string));
                base.Columns.Add(this.columnarticle_guid);
                base.Columns.Add(new global::System.Data.DataColumn("article_id", typeof(int)));
                base.Columns.Add(new global::System.Data.DataColumn("node_guid", typeof(string)));
                base.Columns.Add(new global::System.Data.DataColumn("sync_state", typeof(int)));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnarticle_guid}, true));
                this.columnarticle_guid.AllowDBNull = false;
                this.columnarticle_guid.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new articlesRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(articlesRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class sitemapsRow : global::System.Data.DataRow {

            internal sitemapsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class articlesRow : global::System.Data.DataRow {

            internal articlesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
    }
}

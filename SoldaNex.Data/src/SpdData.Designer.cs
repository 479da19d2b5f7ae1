namespace SoldaNex.Data {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class SpdData : global::System.Data.DataSet {

        private ConfigDataTable tableConfig;

        private TaskDataTable tableTask;

        private StepDataTable tableStep;

        private ParamDataTable tableParam;

        private InDataTable tableIn;

        private OutDataTable tableOut;

        private TemplateDataTable tableTemplate;

        public SpdData() {
            this.InitClass();
        }

        public ConfigDataTable Config {
            get {
                return this.tableConfig;
            }
        }

        public TaskDataTable Task {
            get {
                return this.tableTask;
            }
        }

        public TemplateDataTable Template {
            get {
                return this.tableTemplate;
            }
        }

        private void InitClass() {
            this.DataSetName = "SpdData";
            this.tableConfig = new ConfigDataTable();
            base.Tables.Add(this.tableConfig);
            this.tableTask = new TaskDataTable();
            base.Tables.Add(this.tableTask);
            this.tableStep = new StepDataTable();
            base.Tables.Add(this.tableStep);
            this.tableParam = new ParamDataTable();
            base.Tables.Add(this.tableParam);
            this.tableIn = new InDataTable();
            base.Tables.Add(this.tableIn);
            this.tableOut = new OutDataTable();
            base.Tables.Add(this.tableOut);
            this.tableTemplate = new TemplateDataTable();
            base.Tables.Add(this.tableTemplate);
            global::System.Data.DataRelation relationTask_Step = new global::System.Data.DataRelation("Task_Step", new global::System.Data.DataColumn[] {
                        this.tableTask.Task_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableStep.Task_IdColumn}, false);
            relationTask_Step.Nested = true;
            this.Relations.Add(relationTask_Step);
            global::System.Data.DataRelation relationStep_Param = new global::System.Data.DataRelation("Step_Param", new global::System.Data.DataColumn[] {
                        this.tableStep.Step_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableParam.Step_IdColumn}, false);
            relationStep_Param.Nested = true;
            this.Relations.Add(relationStep_Param);
            global::System.Data.DataRelation relationStep_In = new global::System.Data.DataRelation("Step_In", new global::System.Data.DataColumn[] {
                        this.tableStep.Step_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableIn.Step_IdColumn}, false);
            relationStep_In.Nested = true;
            this.Relations.Add(relationStep_In);
            global::System.Data.DataRelation relationStep_Out = new global::System.Data.DataRelation("Step_Out", new global::System.Data.DataColumn[] {
                        this.tableStep.Step_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOut.Step_IdColumn}, false);
            relationStep_Out.Nested = true;
            this.Relations.Add(relationStep_Out);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ConfigDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnkey;

            private global::System.Data.DataColumn columnvalue;

            public ConfigDataTable() {
                this.TableName = "Config";
                this.InitClass();
            }

            internal global::System.Data.DataColumn keyColumn {
                get {
                    return this.columnkey;
                }
            }

            internal global::System.Data.DataColumn valueColumn {
                get {
                    return this.columnvalue;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnkey = new global::System.Data.DataColumn("key", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnkey);
                this.columnvalue = new global::System.Data.DataColumn("value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnvalue);
                this.columnkey.AllowDBNull = false;
                this.columnkey.DefaultValue = ((string)(""));
                this.columnvalue.AllowDBNull = false;
                this.columnvalue.DefaultValue = ((string)(""));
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

            public string key {
                get {
                    try {
                        return ((string)(this[this.tableConfig.keyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableConfig.keyColumn] = value;
                }
            }

            public string value {
                get {
                    try {
                        return ((string)(this[this.tableConfig.valueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableConfig.valueColumn] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TaskDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnTask_Id;

            public TaskDataTable() {
                this.TableName = "Task";
                this.InitClass();
            }

            internal global::System.Data.DataColumn Task_IdColumn {
                get {
                    return this.columnTask_Id;
                }
            }

            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public TaskRow this[int index] {
                get {
                    return ((TaskRow)(this.Rows[index]));
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnid = new global::System.Data.DataColumn("id", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnid);
                this.columnTask_Id = new global::System.Data.DataColumn("Task_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnTask_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTask_Id}, true));
                this.columnTask_Id.AutoIncrement = true;
                this.columnTask_Id.AllowDBNull = false;
                this.columnTask_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TaskRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TaskRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TaskRow : global::System.Data.DataRow {

            private TaskDataTable tableTask;

            internal TaskRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTask = ((TaskDataTable)(this.Table));
            }

            public StepRow[] GetStepRows() {
                return ((StepRow[])(base.GetChildRows(this.Table.ChildRelations["Task_Step"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class StepDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnaction;

            private global::System.Data.DataColumn columnskip;

            private global::System.Data.DataColumn columngo;

            private global::System.Data.DataColumn columnsuccess;

            private global::System.Data.DataColumn columnfailure;

            private global::System.Data.DataColumn columnTask_Id;

            private global::System.Data.DataColumn columnStep_Id;

            public StepDataTable() {
                this.TableName = "Step";
                this.InitClass();
            }

            internal global::System.Data.DataColumn idColumn {
                get {
                    return this.columnid;
                }
            }

            internal global::System.Data.DataColumn actionColumn {
                get {
                    return this.columnaction;
                }
            }

            internal global::System.Data.DataColumn skipColumn {
                get {
                    return this.columnskip;
                }
            }

            internal global::System.Data.DataColumn goColumn {
                get {
                    return this.columngo;
                }
            }

            internal global::System.Data.DataColumn successColumn {
                get {
                    return this.columnsuccess;
                }
            }

            internal global::System.Data.DataColumn failureColumn {
                get {
                    return this.columnfailure;
                }
            }

            internal global::System.Data.DataColumn Task_IdColumn {
                get {
                    return this.columnTask_Id;
                }
            }

            internal global::System.Data.DataColumn Step_IdColumn {
                get {
                    return this.columnStep_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnid = new global::System.Data.DataColumn("id", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnid);
                this.columnaction = new global::System.Data.DataColumn("action", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnaction);
                this.columnskip = new global::System.Data.DataColumn("skip", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnskip);
                this.columngo = new global::System.Data.DataColumn("go", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columngo);
                this.columnsuccess = new global::System.Data.DataColumn("success", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnsuccess);
                this.columnfailure = new global::System.Data.DataColumn("failure", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnfailure);
                this.columnTask_Id = new global::System.Data.DataColumn("Task_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnTask_Id);
                this.columnStep_Id = new global::System.Data.DataColumn("Step_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnStep_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnStep_Id}, true));
                this.columnStep_Id.AutoIncrement = true;
                this.columnStep_Id.AllowDBNull = false;
                this.columnStep_Id.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StepRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(StepRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class StepRow : global::System.Data.DataRow {

            private StepDataTable tableStep;

            internal StepRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableStep = ((StepDataTable)(this.Table));
            }

            public string id {
                get {
                    try {
                        return ((string)(this[this.tableStep.idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.idColumn] = value;
                }
            }

            public string action {
                get {
                    try {
                        return ((string)(this[this.tableStep.actionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.actionColumn] = value;
                }
            }

            public string skip {
                get {
                    try {
                        return ((string)(this[this.tableStep.skipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.skipColumn] = value;
                }
            }

            public string go {
                get {
                    try {
                        return ((string)(this[this.tableStep.goColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.goColumn] = value;
                }
            }

            public string success {
                get {
                    try {
                        return ((string)(this[this.tableStep.successColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.successColumn] = value;
                }
            }

            public string failure {
                get {
                    try {
                        return ((string)(this[this.tableStep.failureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableStep.failureColumn] = value;
                }
            }

            public bool IsidNull() {
                return this.IsNull(this.tableStep.idColumn);
            }

            public bool IsactionNull() {
                return this.IsNull(this.tableStep.actionColumn);
            }

            public bool IsskipNull() {
                return this.IsNull(this.tableStep.skipColumn);
            }

            public bool IsgoNull() {
                return this.IsNull(this.tableStep.goColumn);
            }

            public bool IssuccessNull() {
                return this.IsNull(this.tableStep.successColumn);
            }

            public bool IsfailureNull() {
                return this.IsNull(this.tableStep.failureColumn);
            }

            public ParamRow[] GetParamRows() {
                return ((ParamRow[])(base.GetChildRows(this.Table.ChildRelations["Step_Param"])));
            }

            public InRow[] GetInRows() {
                return ((InRow[])(base.GetChildRows(this.Table.ChildRelations["Step_In"])));
            }

            public OutRow[] GetOutRows() {
                return ((OutRow[])(base.GetChildRows(this.Table.ChildRelations["Step_Out"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ParamDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columnParam_Text;

            private global::System.Data.DataColumn columnStep_Id;

            public ParamDataTable() {
                this.TableName = "Param";
                this.InitClass();
            }

            internal global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }

            internal global::System.Data.DataColumn Param_TextColumn {
                get {
                    return this.columnParam_Text;
                }
            }

            internal global::System.Data.DataColumn Step_IdColumn {
                get {
                    return this.columnStep_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnname);
                this.columnParam_Text = new global::System.Data.DataColumn("Param_Text", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnParam_Text);
                this.columnStep_Id = new global::System.Data.DataColumn("Step_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnStep_Id);
                this.columnname.AllowDBNull = false;
                this.columnname.DefaultValue = ((string)(""));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ParamRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ParamRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ParamRow : global::System.Data.DataRow {

            private ParamDataTable tableParam;

            internal ParamRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableParam = ((ParamDataTable)(this.Table));
            }

            public string name {
                get {
                    try {
                        return ((string)(this[this.tableParam.nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableParam.nameColumn] = value;
                }
            }

            public string Param_Text {
                get {
                    try {
                        return ((string)(this[this.tableParam.Param_TextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableParam.Param_TextColumn] = value;
                }
            }

            public bool IsParam_TextNull() {
                return this.IsNull(this.tableParam.Param_TextColumn);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class InDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columnsource;

            private global::System.Data.DataColumn columnIn_Text;

            private global::System.Data.DataColumn columnStep_Id;

            public InDataTable() {
                this.TableName = "In";
                this.InitClass();
            }

            internal global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }

            internal global::System.Data.DataColumn sourceColumn {
                get {
                    return this.columnsource;
                }
            }

            internal global::System.Data.DataColumn In_TextColumn {
                get {
                    return this.columnIn_Text;
                }
            }

            internal global::System.Data.DataColumn Step_IdColumn {
                get {
                    return this.columnStep_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnname);
                this.columnsource = new global::System.Data.DataColumn("source", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnsource);
                this.columnIn_Text = new global::System.Data.DataColumn("In_Text", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnIn_Text);
                this.columnStep_Id = new global::System.Data.DataColumn("Step_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnStep_Id);
                this.columnname.AllowDBNull = false;
                this.columnname.DefaultValue = ((string)(""));
                this.columnsource.AllowDBNull = false;
                this.columnsource.DefaultValue = ((string)(""));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(InRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class InRow : global::System.Data.DataRow {

            private InDataTable tableIn;

            internal InRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableIn = ((InDataTable)(this.Table));
            }

            public string name {
                get {
                    try {
                        return ((string)(this[this.tableIn.nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableIn.nameColumn] = value;
                }
            }

            public string source {
                get {
                    try {
                        return ((string)(this[this.tableIn.sourceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableIn.sourceColumn] = value;
                }
            }

            public string In_Text {
                get {
                    try {
                        return ((string)(this[this.tableIn.In_TextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableIn.In_TextColumn] = value;
                }
            }

            public bool IsIn_TextNull() {
                return this.IsNull(this.tableIn.In_TextColumn);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OutDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnname;

            private global::System.Data.DataColumn columnfrom;

            private global::System.Data.DataColumn columnfix;

            private global::System.Data.DataColumn columnstore;

            private global::System.Data.DataColumn columnStep_Id;

            public OutDataTable() {
                this.TableName = "Out";
                this.InitClass();
            }

            internal global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }

            internal global::System.Data.DataColumn fromColumn {
                get {
                    return this.columnfrom;
                }
            }

            internal global::System.Data.DataColumn fixColumn {
                get {
                    return this.columnfix;
                }
            }

            internal global::System.Data.DataColumn storeColumn {
                get {
                    return this.columnstore;
                }
            }

            internal global::System.Data.DataColumn Step_IdColumn {
                get {
                    return this.columnStep_Id;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnname);
                this.columnfrom = new global::System.Data.DataColumn("from", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnfrom);
                this.columnfix = new global::System.Data.DataColumn("fix", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnfix);
                this.columnstore = new global::System.Data.DataColumn("store", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnstore);
                this.columnStep_Id = new global::System.Data.DataColumn("Step_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnStep_Id);
                this.columnname.AllowDBNull = false;
                this.columnname.DefaultValue = ((string)(""));
                this.columnstore.AllowDBNull = false;
                this.columnstore.DefaultValue = ((string)(""));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OutRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(OutRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OutRow : global::System.Data.DataRow {

            private OutDataTable tableOut;

            internal OutRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableOut = ((OutDataTable)(this.Table));
            }

            public string name {
                get {
                    try {
                        return ((string)(this[this.tableOut.nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableOut.nameColumn] = value;
                }
            }

            public string from {
                get {
                    try {
                        return ((string)(this[this.tableOut.fromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableOut.fromColumn] = value;
                }
            }

            public string fix {
                get {
                    try {
                        return ((string)(this[this.tableOut.fixColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableOut.fixColumn] = value;
                }
            }

            public string store {
                get {
                    try {
                        return ((string)(this[this.tableOut.storeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableOut.storeColumn] = value;
                }
            }

            public bool IsfromNull() {
                return this.IsNull(this.tableOut.fromColumn);
            }

            public bool IsfixNull() {
                return this.IsNull(this.tableOut.fixColumn);
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TemplateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            private global::System.Data.DataColumn columnid;

            private global::System.Data.DataColumn columnclass;

            private global::System.Data.DataColumn columnTemplate_Text;

            public TemplateDataTable() {
                this.TableName = "Template";
                this.InitClass();
            }

            internal global::System.Data.DataColumn Template_TextColumn {
                get {
                    return this.columnTemplate_Text;
                }
            }

            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            private void InitClass() {
                this.columnid = new global::System.Data.DataColumn("id", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnid);
                this.columnclass = new global::System.Data.DataColumn("class", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnclass);
                this.columnTemplate_Text = new global::System.Data.DataColumn("Template_Text", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnTemplate_Text);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TemplateRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TemplateRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TemplateRow : global::System.Data.DataRow {

            private TemplateDataTable tableTemplate;

            internal TemplateRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTemplate = ((TemplateDataTable)(this.Table));
            }

            public string Template_Text {
                get {
                    try {
                        return ((string)(this[this.tableTemplate.Template_TextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("无法获取值，因为它是 DBNull。", e);
                    }
                }
                set {
                    this[this.tableTemplate.Template_TextColumn] = value;
                }
            }
        }
    }
}

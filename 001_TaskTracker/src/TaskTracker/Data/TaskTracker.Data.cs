/*
 * Holds the time-entry table of a typed in-memory dataset. tbl_timeentryDataTable defines eleven
 * columns, a primary key on tey_ID and typed row events, and tbl_timeentryRow exposes each column
 * of one row as a typed property. Rows are created through the table's NewRow path, which calls
 * NewRowFromBuilder, and each row keeps a reference to its table so its accessors reach the column
 * objects without name lookups. InitClass fills the column fields for a brand-new table, and
 * InitVars refills them by name whenever the columns already exist, as after deserialization or
 * Clone. GetTypedTableSchema supplies the XML schema type for the table and registers the dataset
 * schema in the caller's schema set.
 */
namespace TaskTracker.Data {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TaskTrackerDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_timeentryDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// The column fields are cached references into base.Columns, set by InitClass or
            /// InitVars. Every typed accessor on the table and its rows reads through them, so they
            /// must refer to the columns the table really holds.
            /// </summary>
            private global::System.Data.DataColumn columntey_ID;
            
            private global::System.Data.DataColumn columntey_Description;
            
            private global::System.Data.DataColumn columntey_StartTime;
            
            private global::System.Data.DataColumn columntey_EndTime;
            
            private global::System.Data.DataColumn columntey_TaskType;
            
            private global::System.Data.DataColumn columntey_TaskID;
            
            private global::System.Data.DataColumn columntey_RelatedFiles;
            
            private global::System.Data.DataColumn columntey_PerformedBy;
            
            private global::System.Data.DataColumn columntey_UDF1;
            
            private global::System.Data.DataColumn columntey_UDF2;
            
            private global::System.Data.DataColumn columntey_UDF3;

            /// <summary>
            /// One typed handler list per row event. Each stays null until something subscribes,
            /// and the On... overrides check for null before invoking it.
            /// </summary>
            private tbl_timeentryRowChangeEventHandler rowChangingHandler;

            private tbl_timeentryRowChangeEventHandler rowChangedHandler;

            private tbl_timeentryRowChangeEventHandler rowDeletingHandler;

            private tbl_timeentryRowChangeEventHandler rowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_timeentryDataTable() {
                // The table name is set before the columns are built. BeginInit and EndInit
                // bracket the column and constraint setup so that the table treats it as a single
                // initialization.
                this.TableName = "tbl_timeentry";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_timeentryDataTable(global::System.Data.DataTable table) {
                // Copies table-level settings from another table but none of its columns. Case
                // sensitivity, locale and namespace are copied only when they differ from the
                // source's dataset, so a matching value is left for the containing dataset to
                // supply.
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names rather than by reference.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tbl_timeentryDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // The base constructor restores the columns from the serialized data, so the
                // fields are bound to those columns by name instead of being rebuilt through
                // InitClass.
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_IDColumn {
                get {
                    return this.columntey_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_DescriptionColumn {
                get {
                    return this.columntey_Description;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_StartTimeColumn {
                get {
                    return this.columntey_StartTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_EndTimeColumn {
                get {
                    return this.columntey_EndTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_TaskTypeColumn {
                get {
                    return this.columntey_TaskType;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_TaskIDColumn {
                get {
                    return this.columntey_TaskID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_RelatedFilesColumn {
                get {
                    return this.columntey_RelatedFiles;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_PerformedByColumn {
                get {
                    return this.columntey_PerformedBy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_UDF1Column {
                get {
                    return this.columntey_UDF1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_UDF2Column {
                get {
                    return this.columntey_UDF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn tey_UDF3Column {
                get {
                    return this.columntey_UDF3;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_timeentryRow this[int index] {
                get {
                    return ((tbl_timeentryRow)(this.Rows[index]));
                }
            }

            public event tbl_timeentryRowChangeEventHandler tbl_timeentryRowChanging {
                // Add and remove are synchronized on the table instance, so concurrent
                // subscriptions do not lose handlers. Calling Delegate.Remove with a handler that
                // was never added leaves the list unchanged.
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangingHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Combine(this.rowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangingHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Remove(this.rowChangingHandler, value)));
                }
            }

            /// <summary>
            /// Raised after a row is added or changed, through OnRowChanged.
            /// </summary>
            public event tbl_timeentryRowChangeEventHandler tbl_timeentryRowChanged {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangedHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Combine(this.rowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangedHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Remove(this.rowChangedHandler, value)));
                }
            }

            /// <summary>
            /// Raised through OnRowDeleting before a row is deleted, while the row's current values
            /// can still be read.
            /// </summary>
            public event tbl_timeentryRowChangeEventHandler tbl_timeentryRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletingHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Combine(this.rowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletingHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Remove(this.rowDeletingHandler, value)));
                }
            }

            /// <summary>
            /// Raised through OnRowDeleted after deletion. The row is then in the Deleted state, so
            /// reading its current values throws.
            /// </summary>
            public event tbl_timeentryRowChangeEventHandler tbl_timeentryRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletedHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Combine(this.rowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletedHandler = ((tbl_timeentryRowChangeEventHandler)(global::System.Delegate.Remove(this.rowDeletedHandler, value)));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addtbl_timeentryRow(tbl_timeentryRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_timeentryRow Addtbl_timeentryRow(string tey_Description, System.DateTime tey_StartTime, System.DateTime tey_EndTime, tbl_tasktypeRow parenttbl_tasktypeRowBytbl_tasktypetbl_timeentry, tbl_taskRow parenttbl_taskRowBytbl_tasktbl_timeentry, string tey_RelatedFiles, int tey_PerformedBy, string tey_UDF1, string tey_UDF2, string tey_UDF3) {
                tbl_timeentryRow rowtbl_timeentryRow = ((tbl_timeentryRow)(this.NewRow()));
                // The array order must match the column order set by InitClass. Slot 0 (tey_ID),
                // slot 4 (tey_TaskType) and slot 5 (tey_TaskID) start as null, and the null in
                // tey_ID's slot lets its AutoIncrement number be used.
                object[] columnValuesArray = new object[] {
                        null,
                        tey_Description,
                        tey_StartTime,
                        tey_EndTime,
                        null,
                        null,
                        tey_RelatedFiles,
                        tey_PerformedBy,
                        tey_UDF1,
                        tey_UDF2,
                        tey_UDF3};
                // The parent's first column, index 0, is taken as the key value. For example, a
                // task-type row whose first column holds 3 sets tey_TaskType to 3, while a null
                // parent leaves the slot null.
                if ((parenttbl_tasktypeRowBytbl_tasktypetbl_timeentry != null)) {
                    columnValuesArray[4] = parenttbl_tasktypeRowBytbl_tasktypetbl_timeentry[0];
                }
                if ((parenttbl_taskRowBytbl_tasktbl_timeentry != null)) {
                    columnValuesArray[5] = parenttbl_taskRowBytbl_tasktbl_timeentry[0];
                }
                // Setting ItemArray writes every column in one step. Rows.Add then enforces the
                // primary-key constraint and raises the changing and changed events with the Add
                // action.
                rowtbl_timeentryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbl_timeentryRow);
                return rowtbl_timeentryRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_timeentryRow FindBytey_ID(int tey_ID) {
                return ((tbl_timeentryRow)(this.Rows.Find(new object[] {
                            tey_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // base.Clone copies the schema into a new instance obtained from CreateInstance.
                // InitVars then binds the clone's column fields by name to the columns the clone
                // actually holds, so its typed accessors never refer to another table's columns.
                tbl_timeentryDataTable cln = ((tbl_timeentryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                // Lets base methods such as Clone create this typed table instead of a plain
                // DataTable.
                return new tbl_timeentryDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columntey_ID = base.Columns["tey_ID"];
                this.columntey_Description = base.Columns["tey_Description"];
                this.columntey_StartTime = base.Columns["tey_StartTime"];
                this.columntey_EndTime = base.Columns["tey_EndTime"];
                this.columntey_TaskType = base.Columns["tey_TaskType"];
                this.columntey_TaskID = base.Columns["tey_TaskID"];
                this.columntey_RelatedFiles = base.Columns["tey_RelatedFiles"];
                this.columntey_PerformedBy = base.Columns["tey_PerformedBy"];
                this.columntey_UDF1 = base.Columns["tey_UDF1"];
                this.columntey_UDF2 = base.Columns["tey_UDF2"];
                this.columntey_UDF3 = base.Columns["tey_UDF3"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columntey_ID = new global::System.Data.DataColumn("tey_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_ID);
                this.columntey_Description = new global::System.Data.DataColumn("tey_Description", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_Description);
                this.columntey_StartTime = new global::System.Data.DataColumn("tey_StartTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_StartTime);
                this.columntey_EndTime = new global::System.Data.DataColumn("tey_EndTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_EndTime);
                this.columntey_TaskType = new global::System.Data.DataColumn("tey_TaskType", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_TaskType);
                this.columntey_TaskID = new global::System.Data.DataColumn("tey_TaskID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_TaskID);
                this.columntey_RelatedFiles = new global::System.Data.DataColumn("tey_RelatedFiles", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_RelatedFiles);
                this.columntey_PerformedBy = new global::System.Data.DataColumn("tey_PerformedBy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_PerformedBy);
                this.columntey_UDF1 = new global::System.Data.DataColumn("tey_UDF1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_UDF1);
                this.columntey_UDF2 = new global::System.Data.DataColumn("tey_UDF2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_UDF2);
                this.columntey_UDF3 = new global::System.Data.DataColumn("tey_UDF3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntey_UDF3);
                // The true argument makes tey_ID the table's primary key, which FindBytey_ID
                // needs; without a primary key, Rows.Find throws MissingPrimaryKeyException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("tbl_timeentryPK", new global::System.Data.DataColumn[] {
                                this.columntey_ID}, true));
                // tey_ID numbers itself, must hold a value and may not repeat. With the default
                // seed of 0 and step of 1, the first new row gets 0, the next gets 1, and so on.
                this.columntey_ID.AutoIncrement = true;
                this.columntey_ID.AllowDBNull = false;
                this.columntey_ID.Unique = true;
                // Most string columns are capped at 255 characters, and tey_RelatedFiles at a much
                // larger limit. Assigning a longer string to one of these columns throws.
                this.columntey_Description.MaxLength = 255;
                this.columntey_RelatedFiles.MaxLength = 536870910;
                this.columntey_UDF1.MaxLength = 255;
                this.columntey_UDF2.MaxLength = 255;
                this.columntey_UDF3.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_timeentryRow Newtbl_timeentryRow() {
                return ((tbl_timeentryRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbl_timeentryRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbl_timeentryRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new tbl_timeentryRowChangeEvent(((tbl_timeentryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Changing fires before the change is committed, so a handler that throws stops
                // the change.
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new tbl_timeentryRowChangeEvent(((tbl_timeentryRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new tbl_timeentryRowChangeEvent(((tbl_timeentryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new tbl_timeentryRowChangeEvent(((tbl_timeentryRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removetbl_timeentryRow(tbl_timeentryRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                TaskTrackerDataSet ds = new TaskTrackerDataSet();
                // The first wildcard allows zero or more elements from the XML Schema namespace,
                // processed laxly, so an inline schema can precede the data.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard requires at least one element from the diffgram namespace,
                // which carries the row data.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Fixed attributes tie the type to the dataset's namespace and to the name of this
                // table type.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbl_timeentryDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The dataset schema is added to xs unless a schema already registered there under
                // the same target namespace writes out the same bytes. This keeps repeated calls
                // for several tables from registering the dataset schema twice.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        // Each stored schema for that namespace is written into s2, which is
                        // emptied first. It is compared with s1 only when both streams have the
                        // same length.
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams in step until a byte differs or s1 ends. If
                                // s1's position has reached its length, the schema counts as
                                // already present and the type is returned without adding
                                // anything.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both streams are closed on every exit path, including the early return
                        // inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs holds nothing for that target namespace, or when none of the
                // stored schemas matched.
                xs.Add(dsSchema);
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tbl_timeentryRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cached once in the constructor. Every property uses it to reach
            /// the column objects.
            /// </summary>
            private tbl_timeentryDataTable parentTable;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_timeentryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Runs when the table builds the row through NewRowFromBuilder, so this.Table is a
                // tbl_timeentryDataTable and the cast holds.
                this.parentTable = ((tbl_timeentryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Id {
                get {
                    return ((int)(this[this.parentTable.tey_IDColumn]));
                }
                set {
                    this[this.parentTable.tey_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tey_Description {
                get {
                    try {
                        return ((string)(this[this.parentTable.tey_DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_Description in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tey_StartTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.parentTable.tey_StartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_StartTime in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_StartTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tey_EndTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.parentTable.tey_EndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_EndTime in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_EndTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tey_TaskType {
                get {
                    try {
                        return ((int)(this[this.parentTable.tey_TaskTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_TaskType in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_TaskTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tey_TaskID {
                get {
                    try {
                        return ((int)(this[this.parentTable.tey_TaskIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_TaskID in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_TaskIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tey_RelatedFiles {
                get {
                    try {
                        return ((string)(this[this.parentTable.tey_RelatedFilesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_RelatedFiles in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_RelatedFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tey_PerformedBy {
                get {
                    try {
                        return ((int)(this[this.parentTable.tey_PerformedByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_PerformedBy in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_PerformedByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Udf1 {
                get {
                    try {
                        return ((string)(this[this.parentTable.tey_UDF1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_UDF1 in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_UDF1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Udf2 {
                get {
                    try {
                        return ((string)(this[this.parentTable.tey_UDF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_UDF2 in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_UDF2Column] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Udf3 {
                get {
                    try {
                        return ((string)(this[this.parentTable.tey_UDF3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Error value tey_UDF3 in table tbl_timeentry is DBNull.", e);
                    }
                }
                set {
                    this[this.parentTable.tey_UDF3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_taskRow tbl_taskRow {
                get {
                    return ((tbl_taskRow)(this.GetParentRow(this.Table.ParentRelations["tbl_taskTimeEntries"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tbl_taskTimeEntries"]);
                }
            }
        }
    }
}

/*
 * Holds typed pieces of the TaskTrackerDataSet: null test and null set helpers for address rows,
 * an event argument type for address row changes, and a company table with its typed row. The
 * company table creates its seven columns and its primary key in InitClass and keeps them in
 * private fields. InitVars rebinds those fields by column name whenever the table is rebuilt by
 * deserialization or Clone. Rows reach the column fields through a table reference taken when the
 * row is built, so typed property access depends on those fields being bound. Row change
 * notifications reach the base DataTable first and then any typed handlers.
 */
namespace TaskTracker.Data {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TaskTrackerDataSet : global::System.Data.DataSet {
        public partial class tbl_addressRow : global::System.Data.DataRow {
            /// <summary>
            /// Each Is...Null and Set...Null pair below works on one column, reached through the
            /// row's addressTable reference; IsNull reports true when the stored value is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_CustomerIDNull() {
                return this.IsNull(this.addressTable.add_CustomerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_CustomerIDNull() {
                // Writing Convert.DBNull rather than C# null stores the ADO.NET missing-value
                // marker, so a later Isadd_CustomerIDNull on this row returns true.
                this[this.addressTable.add_CustomerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_Address1Null() {
                return this.IsNull(this.addressTable.add_Address1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_Address1Null() {
                this[this.addressTable.add_Address1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_Address2Null() {
                return this.IsNull(this.addressTable.add_Address2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_Address2Null() {
                this[this.addressTable.add_Address2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_CityNull() {
                return this.IsNull(this.addressTable.add_CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_CityNull() {
                this[this.addressTable.add_CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_StateNull() {
                return this.IsNull(this.addressTable.add_StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_StateNull() {
                this[this.addressTable.add_StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_ZIPNull() {
                return this.IsNull(this.addressTable.add_ZIPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_ZIPNull() {
                this[this.addressTable.add_ZIPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_UDF1Null() {
                return this.IsNull(this.addressTable.add_UDF1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_UDF1Null() {
                this[this.addressTable.add_UDF1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_UDf2Null() {
                return this.IsNull(this.addressTable.add_UDf2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_UDf2Null() {
                this[this.addressTable.add_UDf2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isadd_UDF3Null() {
                return this.IsNull(this.addressTable.add_UDF3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setadd_UDF3Null() {
                this[this.addressTable.add_UDF3Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_addressRowChangeEvent : global::System.EventArgs {
            /// <summary>
            /// Both fields are set only by the constructor and exposed through get-only properties,
            /// so a handler sees the row and the action that were current when the event was
            /// raised.
            /// </summary>
            private tbl_addressRow row;
            private global::System.Data.DataRowAction action;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_addressRowChangeEvent(tbl_addressRow row, global::System.Data.DataRowAction action) {
                this.row = row;
                this.action = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_addressRow Row {
                get {
                    return this.row;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.action;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public class tbl_companyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column fields are assigned by InitClass for a newly built table and by InitVars for
            /// a table rebuilt from serialized data or cloned. The typed row properties read them
            /// through companyTable, so a field left null here makes those properties throw when
            /// they index the row.
            /// </summary>
            private global::System.Data.DataColumn columncom_ID;
            
            private global::System.Data.DataColumn columncom_Name;
            
            private global::System.Data.DataColumn columncom_Color;
            
            private global::System.Data.DataColumn columncom_RelatedFiles;
            
            private global::System.Data.DataColumn columncom_UDF1;
            
            private global::System.Data.DataColumn columncom_UDF2;
            
            private global::System.Data.DataColumn columncom_UDf3;
            
            /// <summary>
            /// One delegate per typed event; each stays null until a handler subscribes, and the
            /// On... overrides skip the typed call while it is null.
            /// </summary>
            private tbl_companyRowChangeEventHandler rowChangingHandler;
            
            private tbl_companyRowChangeEventHandler rowChangedHandler;
            
            private tbl_companyRowChangeEventHandler rowDeletingHandler;
            
            private tbl_companyRowChangeEventHandler rowDeletedHandler;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_companyDataTable() {
                this.TableName = "tbl_company";
                // BeginInit and EndInit bracket InitClass so the columns and the primary-key
                // constraint are added as one initialization step.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_companyDataTable(global::System.Data.DataTable table) {
                // Copies name and settings from an existing untyped table but creates no columns,
                // since InitClass is not called here; the column fields stay null until InitVars
                // binds them. Reading table.DataSet below means the source table must belong to a
                // DataSet, or a NullReferenceException is thrown.
                this.TableName = table.TableName;
                // Case sensitivity, locale and namespace are copied only where the source table
                // overrides its DataSet's setting; otherwise they are left unset here.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString names, so two separate culture objects
                // for the same culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected tbl_companyDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // The base constructor restores the columns from the serialized data; InitVars
                // then looks them up by name so the typed column properties return them.
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_IDColumn {
                get {
                    return this.columncom_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_NameColumn {
                get {
                    return this.columncom_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_ColorColumn {
                get {
                    return this.columncom_Color;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_RelatedFilesColumn {
                get {
                    return this.columncom_RelatedFiles;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_UDF1Column {
                get {
                    return this.columncom_UDF1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_UDF2Column {
                get {
                    return this.columncom_UDF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn com_UDf3Column {
                get {
                    return this.columncom_UDf3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    // Count mirrors Rows.Count, which still includes rows marked Deleted until
                    // changes are accepted.
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_companyRow this[int index] {
                get {
                    // The cast succeeds for rows this table creates, because NewRowFromBuilder
                    // makes them tbl_companyRow objects; an index outside 0 to Count-1 throws from
                    // the Rows indexer.
                    return ((tbl_companyRow)(this.Rows[index]));
                }
            }
            
            public event tbl_companyRowChangeEventHandler tbl_companyRowChanging {
                // Synchronized makes add and remove run under a lock on this table instance, one
                // at a time; raising the event in the overrides reads the field without that lock.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangingHandler -= value;
                }
            }
            
            public event tbl_companyRowChangeEventHandler tbl_companyRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowChangedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowChangedHandler -= value;
                }
            }
            
            /// <summary>
            /// Deleting handlers run before the base table marks the row deleted, deleted handlers
            /// after; both are raised from the OnRowDeleting and OnRowDeleted overrides below.
            /// </summary>
            public event tbl_companyRowChangeEventHandler tbl_companyRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletingHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletingHandler -= value;
                }
            }
            
            public event tbl_companyRowChangeEventHandler tbl_companyRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.rowDeletedHandler += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.rowDeletedHandler -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addtbl_companyRow(tbl_companyRow row) {
                // Rows.Add throws if the row already belongs to a table or was made by another
                // table's NewRow, and it checks the com_ID primary key for duplicates.
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_companyRow Addtbl_companyRow(string com_Name, int com_Color, string com_RelatedFiles, string com_UDF1, string com_UDF2, string com_UDf3) {
                tbl_companyRow rowtbl_companyRow = ((tbl_companyRow)(this.NewRow()));
                // Values are placed by position in the column order set by InitClass, so this
                // array must keep that order. The null in slot 0 leaves com_ID to its
                // AutoIncrement counter: in a fresh table with the default seed 0 and step 1, the
                // first two rows added get com_ID 0 and 1.
                object[] columnValuesArray = new object[] {
                        null,
                        com_Name,
                        com_Color,
                        com_RelatedFiles,
                        com_UDF1,
                        com_UDF2,
                        com_UDf3};
                // Assigning ItemArray checks each value against its column's type and MaxLength,
                // so a com_Name longer than 255 characters throws here before the row is added.
                rowtbl_companyRow.ItemArray = columnValuesArray;
                // Adding raises the changing and changed events with action Add, so typed handlers
                // see the new row.
                this.Rows.Add(rowtbl_companyRow);
                return rowtbl_companyRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_companyRow FindBycom_ID(int com_ID) {
                // Find searches the primary key declared in InitClass and returns null when no row
                // has that com_ID; the key is the single int column, so the array holds exactly
                // one value.
                return ((tbl_companyRow)(this.Rows.Find(new object[] {
                            com_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                // Enumeration yields rows typed as object, so callers cast each item to
                // tbl_companyRow; the typed indexer avoids that cast.
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // base.Clone builds the new table through CreateInstance and gives it this table's
                // schema; InitVars then rebinds the column fields by name to the columns the clone
                // actually holds.
                tbl_companyDataTable cln = ((tbl_companyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                // Overriding CreateInstance makes base methods such as Clone produce a
                // tbl_companyDataTable rather than a plain DataTable.
                return new tbl_companyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // A lookup by a name that is not in Columns returns null and leaves the matching
                // field null, so these names must match those given in InitClass, including
                // com_UDF3 for the columncom_UDf3 field.
                this.columncom_ID = base.Columns["com_ID"];
                this.columncom_Name = base.Columns["com_Name"];
                this.columncom_Color = base.Columns["com_Color"];
                this.columncom_RelatedFiles = base.Columns["com_RelatedFiles"];
                this.columncom_UDF1 = base.Columns["com_UDF1"];
                this.columncom_UDF2 = base.Columns["com_UDF2"];
                this.columncom_UDf3 = base.Columns["com_UDF3"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Columns are added in this order, which fixes their ordinal positions and the
                // slot order that Addtbl_companyRow relies on.
                this.columncom_ID = new global::System.Data.DataColumn("com_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_ID);
                this.columncom_Name = new global::System.Data.DataColumn("com_Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_Name);
                this.columncom_Color = new global::System.Data.DataColumn("com_Color", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_Color);
                this.columncom_RelatedFiles = new global::System.Data.DataColumn("com_RelatedFiles", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_RelatedFiles);
                this.columncom_UDF1 = new global::System.Data.DataColumn("com_UDF1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_UDF1);
                this.columncom_UDF2 = new global::System.Data.DataColumn("com_UDF2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_UDF2);
                this.columncom_UDf3 = new global::System.Data.DataColumn("com_UDF3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncom_UDf3);
                // The final true argument makes this constraint the table's primary key on com_ID,
                // which FindBycom_ID searches and Rows.Add checks for duplicates.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint2", new global::System.Data.DataColumn[] {
                                this.columncom_ID}, true));
                // com_ID is filled from the AutoIncrement counter, rejects DBNull and must be
                // unique, so a row added to the table holds a distinct int there.
                this.columncom_ID.AutoIncrement = true;
                this.columncom_ID.AllowDBNull = false;
                this.columncom_ID.Unique = true;
                // Length limits apply only to the string columns: com_RelatedFiles gets 536870910
                // and the other text columns get 255, while com_Color, an int column, has none.
                this.columncom_Name.MaxLength = 255;
                this.columncom_RelatedFiles.MaxLength = 536870910;
                this.columncom_UDF1.MaxLength = 255;
                this.columncom_UDF2.MaxLength = 255;
                this.columncom_UDf3.MaxLength = 255;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_companyRow Newtbl_companyRow() {
                // The row returned is detached, with this table's schema and its com_ID already
                // drawn from the counter; it joins the table only when passed to
                // Addtbl_companyRow(row).
                return ((tbl_companyRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The base table calls this whenever it builds a row, so rows this table creates
                // are tbl_companyRow objects, which the casts in the indexer and the event
                // overrides depend on.
                return new tbl_companyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbl_companyRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base event runs first, so untyped RowChanged subscribers are notified before
                // the typed handler.
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new tbl_companyRowChangeEvent(((tbl_companyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // RowChanging is raised before the change takes effect, so a typed handler that
                // throws here stops the change from being applied.
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new tbl_companyRowChangeEvent(((tbl_companyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new tbl_companyRowChangeEvent(((tbl_companyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new tbl_companyRowChangeEvent(((tbl_companyRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removetbl_companyRow(tbl_companyRow row) {
                // Rows.Remove takes the row out at once instead of marking it Deleted, so no
                // pending deletion remains for the row afterwards.
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A separate dataset instance supplies the namespace value and the full schema
                // used below.
                TaskTrackerDataSet ds = new TaskTrackerDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // At least one diffgram element is required, since MinOccurs is 1 and MaxOccurs
                // keeps its default of 1.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbl_companyDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // A duplicate check is needed only when xs already holds schemas for the dataset's
                // target namespace; otherwise the schema is added directly below.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is written once to s1; each existing schema in that
                        // namespace is written to s2, which is emptied with SetLength(0) before
                        // each write.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Only serializations of equal length are compared byte by byte.
                            // Example: both 100 bytes long and differing at the 40th byte, the
                            // loop stops with s1.Position at 40, not 100, so that schema does not
                            // match and the next one is tried.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    // An identical schema is already in xs, so the type is
                                    // returned without adding a second copy.
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // The streams are closed on every exit from the try block, including the
                        // early return above.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for the namespace or none that matched byte for
                // byte.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tbl_companyRow : global::System.Data.DataRow {
            private tbl_companyDataTable companyTable;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_companyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Cast once here so every accessor reaches the typed column fields without casting
                // Table again.
                this.companyTable = ((tbl_companyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ComId {
                get {
                    // Cast directly with no DBNull handling, since the column rejects DBNull for
                    // rows in the table. Setting a com_ID that another row already holds breaks
                    // the primary key and throws.
                    return ((int)(this[this.companyTable.com_IDColumn]));
                }
                set {
                    this[this.companyTable.com_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string com_Name {
                get {
                    try {
                        // When the column holds DBNull the string cast throws
                        // InvalidCastException, which is rethrown as StrongTypingException with a
                        // message naming the column; call Iscom_NameNull first when the value may
                        // be absent.
                        return ((string)(this[this.companyTable.com_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_Name\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int com_Color {
                get {
                    try {
                        // Same rule as com_Name, but the cast is to int, so a DBNull com_Color
                        // throws instead of returning 0.
                        return ((int)(this[this.companyTable.com_ColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_Color\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_ColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string com_RelatedFiles {
                get {
                    try {
                        return ((string)(this[this.companyTable.com_RelatedFilesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_RelatedFiles\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_RelatedFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComUdf1 {
                get {
                    try {
                        // ComUdf1, ComUdf2 and ComUdf3 follow the same DBNull rule on the
                        // com_UDF1, com_UDF2 and com_UDF3 columns.
                        return ((string)(this[this.companyTable.com_UDF1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_UDF1\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_UDF1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComUdf2 {
                get {
                    try {
                        return ((string)(this[this.companyTable.com_UDF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_UDF2\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_UDF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComUdf3 {
                get {
                    try {
                        // ComUdf3 reads through the com_UDf3Column property, whose field holds the
                        // column named com_UDF3.
                        return ((string)(this[this.companyTable.com_UDf3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Die Daten im \'com_UDF3\'-Spalte sind mit \'System.DBNull\' nicht vereinbar.", e);
                    }
                }
                set {
                    this[this.companyTable.com_UDf3Column] = value;
                }
            }
            
            /// <summary>
            /// These pairs mirror the address row helpers: IsNull tests for DBNull, and the setter
            /// writes Convert.DBNull, after which the matching typed getter throws until a real
            /// value is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscom_NameNull() {
                return this.IsNull(this.companyTable.com_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcom_NameNull() {
                this[this.companyTable.com_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscom_ColorNull() {
                return this.IsNull(this.companyTable.com_ColorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcom_ColorNull() {
                // DBNull is accepted here because com_Color keeps the default AllowDBNull of true,
                // unlike com_ID, which rejects it.
                this[this.companyTable.com_ColorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscom_RelatedFilesNull() {
                return this.IsNull(this.companyTable.com_RelatedFilesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcom_RelatedFilesNull() {
                this[this.companyTable.com_RelatedFilesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscom_UDF1Null() {
                return this.IsNull(this.companyTable.com_UDF1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcom_UDF1Null() {
                this[this.companyTable.com_UDF1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscom_UDF2Null() {
                return this.IsNull(this.companyTable.com_UDF2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcom_UDF2Null() {
                this[this.companyTable.com_UDF2Column] = global::System.Convert.DBNull;
            }
        }
    }
}
#pragma warning restore 1591

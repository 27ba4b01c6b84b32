namespace TaskTracker.Data {
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TaskTrackerDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class tbl_companyRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscom_UDf3Null() {
                return this.IsNull(this.companyTable.com_UDf3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcom_UDf3Null() {
                this[this.companyTable.com_UDf3Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRowChangeEvent.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_companyRowChangeEvent : global::System.EventArgs {
            private tbl_companyRow changedRow;
            
            private global::System.Data.DataRowAction rowAction;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_companyRowChangeEvent(tbl_companyRow row, global::System.Data.DataRowAction action) {
                this.changedRow = row;
                this.rowAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_companyRow Row {
                get {
                    return this.changedRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.rowAction;
                }
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_customerDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columncus_ID;
            
            private global::System.Data.DataColumn columncus_CompanyID;
            
            private global::System.Data.DataColumn columncus_PersonID;
            
            private global::System.Data.DataColumn columncus_UDF1;
            
            private global::System.Data.DataColumn columncus_UDF2;
            
            private global::System.Data.DataColumn columncus_UDF3;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_customerDataTable() {
                this.TableName = "tbl_customer";
                this.BeginInit();
                this.InitSchema();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tbl_customerDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected tbl_customerDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_IDColumn {
                get {
                    return this.columncus_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_CompanyIDColumn {
                get {
                    return this.columncus_CompanyID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_PersonIDColumn {
                get {
                    return this.columncus_PersonID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_UDF1Column {
                get {
                    return this.columncus_UDF1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_UDF2Column {
                get {
                    return this.columncus_UDF2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn cus_UDF3Column {
                get {
                    return this.columncus_UDF3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_customerRow this[int index] {
                get {
                    return ((tbl_customerRow)(this.Rows[index]));
                }
            }
            
            public event tbl_customerRowChangeEventHandler tbl_customerRowChanging;
            
            public event tbl_customerRowChangeEventHandler tbl_customerRowChanged;
            
            public event tbl_customerRowChangeEventHandler tbl_customerRowDeleting;
            
            public event tbl_customerRowChangeEventHandler tbl_customerRowDeleted;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Addtbl_customerRow(tbl_customerRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_customerRow Addtbl_customerRow(int cus_CompanyID, int cus_PersonID, string cus_UDF1, string cus_UDF2, string cus_UDF3) {
                tbl_customerRow rowtbl_customerRow = ((tbl_customerRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        cus_CompanyID,
                        cus_PersonID,
                        cus_UDF1,
                        cus_UDF2,
                        cus_UDF3};
                rowtbl_customerRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowtbl_customerRow);
                return rowtbl_customerRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_customerRow FindBycus_ID(int cus_ID) {
                return ((tbl_customerRow)(this.Rows.Find(new object[] {
                            cus_ID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                tbl_customerDataTable cln = ((tbl_customerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new tbl_customerDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columncus_ID = base.Columns["cus_ID"];
                this.columncus_CompanyID = base.Columns["cus_CompanyID"];
                this.columncus_PersonID = base.Columns["cus_PersonID"];
                this.columncus_UDF1 = base.Columns["cus_UDF1"];
                this.columncus_UDF2 = base.Columns["cus_UDF2"];
                this.columncus_UDF3 = base.Columns["cus_UDF3"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitSchema() {
                this.columncus_ID = new global::System.Data.DataColumn("cus_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_ID);
                this.columncus_CompanyID = new global::System.Data.DataColumn("cus_CompanyID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_CompanyID);
                this.columncus_PersonID = new global::System.Data.DataColumn("cus_PersonID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_PersonID);
                this.columncus_UDF1 = new global::System.Data.DataColumn("cus_UDF1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_UDF1);
                this.columncus_UDF2 = new global::System.Data.DataColumn("cus_UDF2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_UDF2);
                this.columncus_UDF3 = new global::System.Data.DataColumn("cus_UDF3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncus_UDF3);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columncus_ID}, true));
                this.columncus_ID.AutoIncrement = true;
                this.columncus_ID.AllowDBNull = false;
                this.columncus_ID.Unique = true;
                this.columncus_UDF1.MaxLength = 255;
                this.columncus_UDF2.MaxLength = 255;
                this.columncus_UDF3.MaxLength = 255;
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_customerRow Newtbl_customerRow() {
                return ((tbl_customerRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbl_customerRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(tbl_customerRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.tbl_customerRowChanged != null)) {
                    this.tbl_customerRowChanged(this, new tbl_customerRowChangeEvent(((tbl_customerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.tbl_customerRowChanging != null)) {
                    this.tbl_customerRowChanging(this, new tbl_customerRowChangeEvent(((tbl_customerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.tbl_customerRowDeleted != null)) {
                    this.tbl_customerRowDeleted(this, new tbl_customerRowChangeEvent(((tbl_customerRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.tbl_customerRowDeleting != null)) {
                    this.tbl_customerRowDeleting(this, new tbl_customerRowChangeEvent(((tbl_customerRow)(e.Row)), e.Action));
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Removetbl_customerRow(tbl_customerRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                TaskTrackerDataSet ds = new TaskTrackerDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "tbl_customerDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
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
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_customerRow : global::System.Data.DataRow {
            
            private tbl_customerDataTable tableCustomer;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tbl_customerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCustomer = ((tbl_customerDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int cus_ID {
                get {
                    return ((int)(this[this.tableCustomer.cus_IDColumn]));
                }
                set {
                    this[this.tableCustomer.cus_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int cus_CompanyID {
                get {
                    try {
                        return ((int)(this[this.tableCustomer.cus_CompanyIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for the column \'cus_CompanyID\' in table \'tbl_customer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomer.cus_CompanyIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int cus_PersonID {
                get {
                    try {
                        return ((int)(this[this.tableCustomer.cus_PersonIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for the column \'cus_PersonID\' in table \'tbl_customer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomer.cus_PersonIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string cus_UDF1 {
                get {
                    try {
                        return ((string)(this[this.tableCustomer.cus_UDF1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for the column \'cus_UDF1\' in table \'tbl_customer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomer.cus_UDF1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string cus_UDF2 {
                get {
                    try {
                        return ((string)(this[this.tableCustomer.cus_UDF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for the column \'cus_UDF2\' in table \'tbl_customer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomer.cus_UDF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string cus_UDF3 {
                get {
                    try {
                        return ((string)(this[this.tableCustomer.cus_UDF3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Value for the column \'cus_UDF3\' in table \'tbl_customer\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCustomer.cus_UDF3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscus_CompanyIDNull() {
                return this.IsNull(this.tableCustomer.cus_CompanyIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcus_CompanyIDNull() {
                this[this.tableCustomer.cus_CompanyIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscus_PersonIDNull() {
                return this.IsNull(this.tableCustomer.cus_PersonIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcus_PersonIDNull() {
                this[this.tableCustomer.cus_PersonIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscus_UDF1Null() {
                return this.IsNull(this.tableCustomer.cus_UDF1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcus_UDF1Null() {
                this[this.tableCustomer.cus_UDF1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscus_UDF2Null() {
                return this.IsNull(this.tableCustomer.cus_UDF2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcus_UDF2Null() {
                this[this.tableCustomer.cus_UDF2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Iscus_UDF3Null() {
                return this.IsNull(this.tableCustomer.cus_UDF3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setcus_UDF3Null() {
                this[this.tableCustomer.cus_UDF3Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class tbl_levelnamesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnlvn_ID;
            
            private global::System.Data.DataColumn columnlvn_Level;
            
            private global::System.Data.DataColumn columnlvn_LevelName;
            
            private tbl_levelnamesRowChangeEventHandler levelNameRowChangingHandler;
            
            private tbl_levelnamesRowChangeEventHandler levelNameRowChangedHandler;
            
            private tbl_levelnamesRowChangeEventHandler levelNameRowDeletingHandler;
            
            private tbl_levelnamesRowChangeEventHandler levelNameRowDeletedHandler;
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public tbl_levelnamesDataTable() {
                this.TableName = "tbl_levelnames";
                this.BeginInit();
                this.CreateColumns();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal tbl_levelnamesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected tbl_levelnamesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.BindColumns();
            }
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn lvn_IDColumn {
                get {
                    return this.columnlvn_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn lvn_LevelColumn {
                get {
                    return this.columnlvn_Level;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn lvn_LevelNameColumn {
                get {
                    return this.columnlvn_LevelName;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace TaskTracker.Data {
    using System;
    
    
    public partial class TaskTrackerDataSet : global::System.Data.DataSet {

        public partial class tbl_taskDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitializeColumns() {
                this.columntsk_ID = new global::System.Data.DataColumn(global::App.StringTable.GetString(19745), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_ID);
                this.columntsk_Name = new global::System.Data.DataColumn(global::App.StringTable.GetString(20072), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Name);
                this.columntsk_Description = new global::System.Data.DataColumn(global::App.StringTable.GetString(19979), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Description);
                this.columntsk_Status = new global::System.Data.DataColumn(global::App.StringTable.GetString(20172), typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Status);
                this.columntsk_LastStatusChange = new global::System.Data.DataColumn(global::App.StringTable.GetString(20031), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_LastStatusChange);
                this.columntsk_TimeEstimateMinutes = new global::System.Data.DataColumn(global::App.StringTable.GetString(20218), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_TimeEstimateMinutes);
                this.columntsk_CustomerID = new global::System.Data.DataColumn(global::App.StringTable.GetString(19859), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_CustomerID);
                this.columntsk_DateCreated = new global::System.Data.DataColumn(global::App.StringTable.GetString(19923), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_DateCreated);
                this.columntsk_ParentID = new global::System.Data.DataColumn(global::App.StringTable.GetString(20089), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_ParentID);
                this.columntsk_TaskType = new global::System.Data.DataColumn(global::App.StringTable.GetString(20193), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_TaskType);
                this.columntsk_Color = new global::System.Data.DataColumn(global::App.StringTable.GetString(19840), typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Color);
                this.columntsk_Reminder = new global::System.Data.DataColumn(global::App.StringTable.GetString(20147), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Reminder);
                this.columntsk_DeadLine = new global::System.Data.DataColumn(global::App.StringTable.GetString(19954), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_DeadLine);
                this.columntsk_DateCompleted = new global::System.Data.DataColumn(global::App.StringTable.GetString(19888), typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_DateCompleted);
                this.columntsk_RelatedFiles = new global::System.Data.DataColumn(global::App.StringTable.GetString(20114), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_RelatedFiles);
                this.columntsk_AssignedTo = new global::System.Data.DataColumn(global::App.StringTable.GetString(19811), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_AssignedTo);
                this.columntsk_UDF1 = new global::System.Data.DataColumn(global::App.StringTable.GetString(20265), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_UDF1);
                this.columntsk_UDF2 = new global::System.Data.DataColumn(global::App.StringTable.GetString(20282), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_UDF2);
                this.columntsk_UDF3 = new global::System.Data.DataColumn(global::App.StringTable.GetString(20299), typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_UDF3);
                this.columntsk_Color1 = new global::System.Data.DataColumn(global::App.StringTable.GetString(48679), typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntsk_Color1);
                this.Constraints.Add(new global::System.Data.UniqueConstraint(global::App.StringTable.GetString(48357), new global::System.Data.DataColumn[] {
                                this.columntsk_ID}, true));
                this.columntsk_ID.AutoIncrement = true;
                this.columntsk_ID.AllowDBNull = false;
                this.columntsk_ID.Unique = true;
                this.columntsk_Name.MaxLength = 100;
                this.columntsk_Description.MaxLength = 50;
                this.columntsk_RelatedFiles.MaxLength = 536870910;
                this.columntsk_UDF1.MaxLength = 255;
                this.columntsk_UDF2.MaxLength = 255;
                this.columntsk_UDF3.MaxLength = 255;
                this.columntsk_Color1.Caption = global::App.StringTable.GetString(19840);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tbl_taskRow Newtbl_taskRow() {
                return ((tbl_taskRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new tbl_taskRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(tbl_taskRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.rowChangedHandler != null)) {
                    this.rowChangedHandler(this, new tbl_taskRowChangeEvent(((tbl_taskRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.rowChangingHandler != null)) {
                    this.rowChangingHandler(this, new tbl_taskRowChangeEvent(((tbl_taskRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.rowDeletedHandler != null)) {
                    this.rowDeletedHandler(this, new tbl_taskRowChangeEvent(((tbl_taskRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.rowDeletingHandler != null)) {
                    this.rowDeletingHandler(this, new tbl_taskRowChangeEvent(((tbl_taskRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removetbl_taskRow(tbl_taskRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                TaskTrackerDataSet ds = new TaskTrackerDataSet();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = global::App.StringTable.GetString(15159);
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = global::App.StringTable.GetString(15224);
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = global::App.StringTable.GetString(15307);
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = global::App.StringTable.GetString(15326);
                attribute2.FixedValue = global::App.StringTable.GetString(48700);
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
        public partial class tbl_taskRow : global::System.Data.DataRow {
            
            private tbl_taskDataTable taskTable;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_taskRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.taskTable = ((tbl_taskDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_ID {
                get {
                    return ((int)(this[this.taskTable.tsk_IDColumn]));
                }
                set {
                    this[this.taskTable.tsk_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_Name {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(54441), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_Description {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(54566), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte tsk_Status {
                get {
                    try {
                        return ((byte)(this[this.taskTable.tsk_StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(54706), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_StatusColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tsk_LastStatusChange {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.taskTable.tsk_LastStatusChangeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(54836), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_LastStatusChangeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_TimeEstimateMinutes {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_TimeEstimateMinutesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(54986), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_TimeEstimateMinutesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_CustomerID {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_CustomerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55142), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_CustomerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tsk_DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.taskTable.tsk_DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55280), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_ParentID {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_ParentIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55420), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_ParentIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_TaskType {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_TaskTypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55554), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_TaskTypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short tsk_Color {
                get {
                    try {
                        return ((short)(this[this.taskTable.tsk_ColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55688), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_ColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tsk_Reminder {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.taskTable.tsk_ReminderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55815), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_ReminderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tsk_DeadLine {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.taskTable.tsk_DeadLineColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(55949), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_DeadLineColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime tsk_DateCompleted {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.taskTable.tsk_DateCompletedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56083), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_DateCompletedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_RelatedFiles {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_RelatedFilesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56227), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_RelatedFilesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_AssignedTo {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_AssignedToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56369), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_AssignedToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_UDF1 {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_UDF1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56507), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_UDF1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_UDF2 {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_UDF2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56632), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_UDF2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tsk_UDF3 {
                get {
                    try {
                        return ((string)(this[this.taskTable.tsk_UDF3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56757), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_UDF3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int tsk_Color1 {
                get {
                    try {
                        return ((int)(this[this.taskTable.tsk_Color1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException(global::App.StringTable.GetString(56882), e);
                    }
                }
                set {
                    this[this.taskTable.tsk_Color1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_NameNull() {
                return this.IsNull(this.taskTable.tsk_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_NameNull() {
                this[this.taskTable.tsk_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_DescriptionNull() {
                return this.IsNull(this.taskTable.tsk_DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_DescriptionNull() {
                this[this.taskTable.tsk_DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_StatusNull() {
                return this.IsNull(this.taskTable.tsk_StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_StatusNull() {
                this[this.taskTable.tsk_StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_LastStatusChangeNull() {
                return this.IsNull(this.taskTable.tsk_LastStatusChangeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_LastStatusChangeNull() {
                this[this.taskTable.tsk_LastStatusChangeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_TimeEstimateMinutesNull() {
                return this.IsNull(this.taskTable.tsk_TimeEstimateMinutesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_TimeEstimateMinutesNull() {
                this[this.taskTable.tsk_TimeEstimateMinutesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_CustomerIDNull() {
                return this.IsNull(this.taskTable.tsk_CustomerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_CustomerIDNull() {
                this[this.taskTable.tsk_CustomerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_DateCreatedNull() {
                return this.IsNull(this.taskTable.tsk_DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_DateCreatedNull() {
                this[this.taskTable.tsk_DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istsk_ParentIDNull() {
                return this.IsNull(this.taskTable.tsk_ParentIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settsk_ParentIDNull() {
                this[this.taskTable.tsk_ParentIDColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning disable 1591

namespace TaskTracker.Data {
	
	
	/// <summary>
	///Represents a strongly typed in-memory cache of data.
	///</summary>
	public partial class TaskTrackerDataSet : global::System.Data.DataSet {
		/// <summary>
		///Represents strongly named DataRow class.
		///</summary>
		public partial class tbl_timeentryRow : global::System.Data.DataRow {
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public TaskTracker.Data.TaskTrackerDataSet.tbl_tasktypeRow tbl_tasktypeRow {
				get {
					return
						((TaskTracker.Data.TaskTrackerDataSet.tbl_tasktypeRow)(this.GetParentRow(this.Table.ParentRelations[global::App.StringTable.GetString(48186)])));
				}
				set {
					this.SetParentRow(value, this.Table.ParentRelations[global::App.StringTable.GetString(48186)]);
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_DescriptionNull() {
				return this.IsNull(this.parentTable.tey_DescriptionColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_DescriptionNull() {
				this[this.parentTable.tey_DescriptionColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_StartTimeNull() {
				return this.IsNull(this.parentTable.tey_StartTimeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_StartTimeNull() {
				this[this.parentTable.tey_StartTimeColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_EndTimeNull() {
				return this.IsNull(this.parentTable.tey_EndTimeColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_EndTimeNull() {
				this[this.parentTable.tey_EndTimeColumn] = global::System.Convert.DBNull;
			}

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Istey_TaskTypeNull() {
                return this.IsNull(this.parentTable.tey_TaskTypeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Settey_TaskTypeNull() {
                this[this.parentTable.tey_TaskTypeColumn] = global::System.Convert.DBNull;
            }
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_TaskIDNull() {
				return this.IsNull(this.parentTable.tey_TaskIDColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_TaskIDNull() {
				this[this.parentTable.tey_TaskIDColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_RelatedFilesNull() {
				return this.IsNull(this.parentTable.tey_RelatedFilesColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_RelatedFilesNull() {
				this[this.parentTable.tey_RelatedFilesColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_PerformedByNull() {
				return this.IsNull(this.parentTable.tey_PerformedByColumn);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_PerformedByNull() {
				this[this.parentTable.tey_PerformedByColumn] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_UDF1Null() {
				return this.IsNull(this.parentTable.tey_UDF1Column);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_UDF1Null() {
				this[this.parentTable.tey_UDF1Column] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_UDF2Null() {
				return this.IsNull(this.parentTable.tey_UDF2Column);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_UDF2Null() {
				this[this.parentTable.tey_UDF2Column] = global::System.Convert.DBNull;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public bool Istey_UDF3Null() {
				return this.IsNull(this.parentTable.tey_UDF3Column);
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public void Settey_UDF3Null() {
				this[this.parentTable.tey_UDF3Column] = global::System.Convert.DBNull;
			}
		}
		
		/// <summary>
		///Row event argument class
		///</summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
		public class tbl_timeentryRowChangeEvent : global::System.EventArgs {
			
			private tbl_timeentryRow changedRow;
			
			private global::System.Data.DataRowAction rowAction;
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public tbl_timeentryRowChangeEvent(tbl_timeentryRow row, global::System.Data.DataRowAction action) {
				this.changedRow = row;
				this.rowAction = action;
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public tbl_timeentryRow Row {
				get {
					return this.changedRow;
				}
			}
			
			[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
			public global::System.Data.DataRowAction Action {
				get {
					return this.rowAction;
				}
			}
		}
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_addressRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_addressRowChangeEventHandler(object sender, tbl_addressRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_companyRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_companyRowChangeEventHandler(object sender, tbl_companyRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_customerRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_customerRowChangeEventHandler(object sender, tbl_customerRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_levelnamesRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_levelnamesRowChangeEventHandler(object sender, tbl_levelnamesRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_personRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_personRowChangeEventHandler(object sender, tbl_personRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_phoneRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_phoneRowChangeEventHandler(object sender, tbl_phoneRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_specialtimesRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_specialtimesRowChangeEventHandler(object sender, tbl_specialtimesRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_taskRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_taskRowChangeEventHandler(object sender, tbl_taskRowChangeEvent e);
		
		/// <summary>
		///Represents the delegate used for notifications about changes to <see cref="tbl_tasktypeRowChangeEvent"/> rows. 
		///</summary>
		public delegate void tbl_tasktypeRowChangeEventHandler(object sender, tbl_tasktypeRowChangeEvent e);

        /// <summary>
        ///Represents the delegate used for notifications about changes to <see cref="tbl_timeentryRowChangeEvent"/> rows. 
        ///</summary>
		public delegate void tbl_timeentryRowChangeEventHandler(object sender, tbl_timeentryRowChangeEvent e);
	}
}

#pragma warning restore 1591

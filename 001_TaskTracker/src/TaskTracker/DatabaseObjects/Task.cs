/*
 * Task holds one row of tbl_task in memory and writes it back through DataAccess. Unset values use
 * sentinels: int.MinValue for IDs and references, and DateTime.MaxValue for "no deadline" or "no
 * reminder". Save pairs a list of column names with a list of SQL literal values. It inserts when
 * the ID is below 1 and updates otherwise. An update that leaves the task in a non-open status
 * also removes it from all future lists through App.ListBoxSynchronizer. Equals compares field by
 * field, and the Has* properties read the sentinel values.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataAccess;

namespace TaskTracker.DatabaseObjects
{
		public class Task
		{
				public const string TABLE_NAME = "tbl_task";
				public const string OBJECT_ID_FIELDNAME = "tsk_ID";
				private const int cCOLUMNS = 20;

				public static char FileDelimiter = '|';

				private bool bBasic = false;
				/// <summary>
				/// Save writes this flag to the tsk_Repeat column as an unquoted "True" or "False".
				/// </summary>
				public virtual bool Basic
				{
						get { return bBasic; }
						set { bBasic = value; }
				}

				/// <summary>
				/// int.MinValue means no assignee. Save still writes the number, wrapped in quotes.
				/// </summary>
				private int iAssignedTo = int.MinValue;
				public virtual int AssignedTo
				{
						get { return iAssignedTo; }
						set { iAssignedTo = value; }
				}

				/// <summary>
				/// Use Color.ToArgb(), Color.FromArgb()
				/// </summary>
				private int iTaskColor = Color.White.ToArgb();
				/// <summary>
				/// Holds an ARGB value, so white is -1. Save writes it unquoted.
				/// </summary>
				public virtual int TaskColor
				{
						get { return iTaskColor; }
						set { iTaskColor = value; }
				}

				private int iCustomerID = int.MinValue;
				public virtual int CustomerID
				{
						get { return iCustomerID; }
						set { iCustomerID = value; }
				}

				/// <summary>
				/// Saves an instance of this class to the database.
				/// </summary>
				/// <returns>Returns the value given back by the insert or the update. After an insert it becomes the ID of the task.</returns>
				public virtual int Save()
				{
						int iReturnValue = -1;
						string sKeyField = OBJECT_ID_FIELDNAME;

						// The key for the UPDATE's WHERE clause is the ID as it was on entry.
						int iOldID = iID;

						// Only a new task gets a creation stamp, and it is set before the values
						// are built so the INSERT carries it. Existing tasks keep their stored
						// DateCreated.
						if (iID < 1)
								dCreated = DateTime.Now;

						// The two arrays are parallel: name i pairs with value i. There are 19
						// columns, and the key column tsk_ID is not among them.
						string[] sFieldList = new string[19];
						string[] sFieldValues = new string[19];
						sFieldList[0] = FieldNames.tsk_AssignedTo;
						sFieldList[1] = FieldNames.tsk_Color;
						sFieldList[2] = FieldNames.tsk_CustomerID;
						sFieldList[3] = FieldNames.tsk_DateCompleted;
						sFieldList[4] = FieldNames.tsk_DateCreated;
						sFieldList[5] = FieldNames.tsk_DeadLine;
						sFieldList[6] = FieldNames.tsk_Description;
						sFieldList[7] = FieldNames.tsk_Repeat;
						sFieldList[8] = FieldNames.tsk_LastStatusChange;
						sFieldList[9] = FieldNames.tsk_Name;
						sFieldList[10] = FieldNames.tsk_ParentID;
						sFieldList[11] = FieldNames.tsk_RelatedFiles;
						sFieldList[12] = FieldNames.tsk_Reminder;
						sFieldList[13] = FieldNames.tsk_Status;
						sFieldList[14] = FieldNames.tsk_TaskType;
						sFieldList[15] = FieldNames.tsk_TimeEstimateMinutes;
						sFieldList[16] = FieldNames.tsk_UDF1;
						sFieldList[17] = FieldNames.tsk_UDF2;
						sFieldList[18] = FieldNames.tsk_UDF3;

						// Text and dates are wrapped in single quotes, and most numbers are left
						// bare. Text fields double any embedded quote, so it's becomes 'it''s'.
						sFieldValues[0] = "'" + AssignedTo + "'";
						sFieldValues[1] = TaskColor.ToString();
						sFieldValues[2] = iCustomerID.ToString();
						// Dates use DateTime.ToString() in the current culture, so the database
						// must accept that format. Unset dates are sent as MinValue or MaxValue.
						sFieldValues[3] = "'" + dCompleted + "'";
						sFieldValues[4] = "'" + dCreated + "'";
						sFieldValues[5] = "'" + dDeadLine + "'";
						// Replace is called on each text field, so Description, Name, RelatedFiles
						// and UDF1-3 must not be null. Their defaults are "".
						sFieldValues[6] = "'" + sDescription.Replace("'", "''") + "'";
						sFieldValues[7] = bBasic.ToString();
						sFieldValues[8] = "'" + dLastStatusChange + "'";
						sFieldValues[9] = "'" + sName.Replace("'", "''") + "'";
						sFieldValues[10] = iParentID.ToString();
						sFieldValues[11] = "'" + sRelatedFiles.Replace("'", "''") + "'";
						sFieldValues[12] = "'" + dReminder + "'";
						sFieldValues[13] = iStatus.ToString();
						sFieldValues[14] = iTaskType.ToString();
						sFieldValues[15] = iTimeEstimateMinutes.ToString();
						sFieldValues[16] = "'" + sUDF1.Replace("'", "''") + "'";
						sFieldValues[17] = "'" + sUDF2.Replace("'", "''") + "'";
						sFieldValues[18] = "'" + sUDF3.Replace("'", "''") + "'";

						// Any ID below 1 counts as new, including both int.MinValue and 0.
						if (iID < 1)
						{
								// Insert's return value becomes the task's ID, so a second Save on
								// the same object updates instead of inserting.
								iReturnValue = DataAccess.DataAccess.Insert(TABLE_NAME, sFieldList, sFieldValues);
								iID = iReturnValue;
						}
						else
						{
								iReturnValue = DataAccess.DataAccess.Update(TABLE_NAME, sKeyField, iOldID.ToString(), sFieldList, sFieldValues);

								// Only updates reach this step. Finished, cancelled and other
								// non-open statuses drop the task from all future lists, while
								// inserts never do.
								if (Status != TaskStatus.Open && Status != TaskStatus.OpenPartiallyCompleted)
								{
										App.ListBoxSynchronizer.DeleteTaskFromAllFutureLists(iID);
								}
						}

						return iReturnValue;
				}

				/// <summary>
				/// When the query throws, the message is shown in a box and null is returned, so
				/// callers must handle null.
				/// </summary>
				public DataSet GetTimeSpent()
				{
						DataSet ds = null;
						try
						{
								ds = DataAccess.DataAccess.GetTaskTimeSpent(iID);
						}
						catch (Exception excErr)
						{
								DialogResult drButtonPressed = MessageBox.Show(excErr.Message);
						}

						return ds;
				}

				/// <summary>
				/// Returns a string with the given status in human readable form.
				/// </summary>
				public static string StatusToString(TaskStatus statusValue)
				{
						// Partial and inherited variants collapse to their base word. Any value
						// not listed also reads as "Cancelled".
						switch (statusValue)
						{
								case TaskStatus.Open:
										return "Open";
								case TaskStatus.OpenPartiallyCompleted:
										return "Open";
								case TaskStatus.Finished:
										return "Finished";
								case TaskStatus.FinishedByInheritance:
										return "Finished";
								case TaskStatus.Cancelled:
										return "Cancelled";
								case TaskStatus.CancelledByInheritance:
										return "Cancelled";
								default:
										return "Cancelled";
						}

				}

				/// <summary>
				/// A non-Task argument makes the cast throw, which yields false. A null argument
				/// casts to null and fails the null check. TimeEstimateMinutes and LastStatusChange
				/// are not compared, so tasks differing only there are equal.
				/// </summary>
				public override bool Equals(object obj)
				{
						Task compa;
						try
						{
								compa = (Task)obj;
						}
						catch (Exception)
						{
								return false;
						}

						if (compa == null)
								return false;

						if (compa.AssignedTo != AssignedTo)
								return false;
						if (compa.Basic != Basic)
								return false;
						if (compa.CustomerID != CustomerID)
								return false;
						if (compa.DateCompleted != DateCompleted)
								return false;
						if (compa.DateCreated != DateCreated)
								return false;
						if (compa.Deadline != Deadline)
								return false;
						// String != compares values ordinally, not references.
						if (compa.Description != Description)
								return false;
						if (compa.ID != ID)
								return false;
						if (compa.Name != Name)
								return false;
						if (compa.ParentID != ParentID)
								return false;
						if (compa.RelatedFiles != RelatedFiles)
								return false;
						if (compa.Reminder != Reminder)
								return false;
						if (compa.Status != Status)
								return false;
						if (compa.TaskColor != TaskColor)
								return false;
						if (compa.TaskType != TaskType)
								return false;
						if (compa.UDF1 != UDF1)
								return false;
						if (compa.UDF2 != UDF2)
								return false;
						if (compa.UDF3 != UDF3)
								return false;

						//really equal
						return true;
				}

				private DateTime dCompleted = DateTime.MinValue;
				public virtual DateTime DateCompleted
				{
						get { return dCompleted; }
						set { dCompleted = value; }
				}

				private DateTime dCreated = DateTime.MinValue;
				public virtual DateTime DateCreated
				{
						get { return dCreated; }
						set { dCreated = value; }
				}

				/// <summary>
				/// DateTime.MaxValue marks "no deadline"; HasDeadLine tests for it.
				/// </summary>
				private DateTime dDeadLine = DateTime.MaxValue;
				public virtual DateTime Deadline
				{
						get { return dDeadLine; }
						set { dDeadLine = value; }
				}

				private string sDescription = "";
				public virtual string Description
				{
						get { return sDescription; }
						set { sDescription = value; }
				}

				/// <summary>
				/// int.MinValue marks an unsaved task. IsNew checks for exactly that value, while
				/// Save treats any ID below 1 as new.
				/// </summary>
				private int iID = int.MinValue;
				public virtual int ID
				{
						get { return iID; }
						set { iID = value; }
				}
				public bool IsNew
				{
						get
						{
								if (iID == int.MinValue)
										return true;
								else
										return false;
						}
				}

				public bool HasDeadLine
				{
						get
						{
								// A one-minute tolerance applies, so a deadline 30 seconds before
								// MaxValue still reads as none.
								if (Math.Abs(Deadline.Subtract(DateTime.MaxValue).TotalMinutes) < 1) //at most one minute difference
										return false;
								else
										return true;
						}
						// Assigning true changes nothing; only false clears Deadline to MaxValue.
						// A real deadline must be set through Deadline itself.
						set
						{
								if (!value)
										Deadline = DateTime.MaxValue;
						}
				}
				public bool HasReminder
				{
						get
						{
								// Uses the same one-minute tolerance against MaxValue as
								// HasDeadLine.
								if (Math.Abs(Reminder.Subtract(DateTime.MaxValue).TotalMinutes) < 1) //at most one minute difference
										return false;
								else
										return true;
						}
						set
						{
								if (!value)
										Reminder = DateTime.MaxValue;
						}
				}
				public bool HasParent
				{
						get
						{
								// int.MinValue is the "no parent" sentinel, so ParentID 0 counts
								// as having a parent.
								if (ParentID != int.MinValue)
										return true;
								return false;
						}
				}
				public bool IsOpen
				{
						get
						{
								// Uses the same two open states that Save checks before removing a
								// task from future lists.
								if (Status != TaskStatus.Open && Status != TaskStatus.OpenPartiallyCompleted)
										return false;
								return true;
						}
				}
				private DateTime dLastStatusChange = DateTime.MinValue;
				public virtual DateTime LastStatusChange
				{
						get { return dLastStatusChange; }
						set { dLastStatusChange = value; }
				}


				private string sName = "";
				public virtual string Name
				{
						get { return sName; }
						set { sName = value; }
				}

				private int iParentID = int.MinValue;
				public virtual int ParentID
				{
						get { return iParentID; }
						set { iParentID = value; }
				}

				private string sRelatedFiles = "";
				public virtual string RelatedFiles
				{
						get { return sRelatedFiles; }
						set { sRelatedFiles = value; }
				}

				/// <summary>
				/// Defaults to MaxValue, so a new task has no reminder until one is set.
				/// </summary>
				private DateTime dReminder = DateTime.MaxValue;//default value of maximat date on the task generates no reminders
				public virtual DateTime Reminder
				{
						get { return dReminder; }
						set { dReminder = value; }
				}

				/// <summary>
				/// Stored as a byte, so every TaskStatus value must fit in 0-255. Save writes the
				/// numeric value.
				/// </summary>
				private byte iStatus = (byte)TaskStatus.Open;
				public virtual TaskStatus Status
				{
						get { return (TaskStatus)iStatus; }
						set { iStatus = (byte)value; }
				}

				private int iTaskType = int.MinValue;
				public virtual int TaskType
				{
						get { return iTaskType; }
						set { iTaskType = value; }
				}

				/// <summary>
				/// Unlike the other int fields, this starts at 0 rather than int.MinValue.
				/// </summary>
				private int iTimeEstimateMinutes;
				public virtual int TimeEstimateMinutes
				{
						get { return iTimeEstimateMinutes; }
						set { iTimeEstimateMinutes = value; }
				}

				private string sUDF1 = "";
				public virtual string UDF1
				{
						get { return sUDF1; }
						set { sUDF1 = value; }
				}

				private string sUDF2 = "";
				public virtual string UDF2
				{
						get { return sUDF2; }
						set { sUDF2 = value; }
				}

				private string sUDF3 = "";
				public virtual string UDF3
				{
						get { return sUDF3; }
						set { sUDF3 = value; }
				}

				public virtual bool HasKeyField
				{
						get
						{
								// Compares a non-empty constant, so it is always true.
								return OBJECT_ID_FIELDNAME != string.Empty;
						}
				}
				/// <summary>
				/// Column names of tbl_task. Save reads them by index order, and tsk_ID doubles as
				/// OBJECT_ID_FIELDNAME for updates.
				/// </summary>
				public struct FieldNames
				{
						public const string tsk_AssignedTo = "tsk_AssignedTo";
						public const string tsk_Color = "tsk_Color";
						public const string tsk_CustomerID = "tsk_CustomerID";
						public const string tsk_DateCompleted = "tsk_DateCompleted";
						public const string tsk_DateCreated = "tsk_DateCreated";
						public const string tsk_DeadLine = "tsk_DeadLine";
						public const string tsk_Description = "tsk_Description";
						public const string tsk_Repeat = "tsk_Repeat";
						public const string tsk_ID = "tsk_ID";
						public const string tsk_LastStatusChange = "tsk_LastStatusChange";
						public const string tsk_Name = "tsk_Name";
						public const string tsk_ParentID = "tsk_ParentID";
						public const string tsk_RelatedFiles = "tsk_RelatedFiles";
						public const string tsk_Reminder = "tsk_Reminder";
						public const string tsk_Status = "tsk_Status";
						public const string tsk_TaskType = "tsk_TaskType";
						public const string tsk_TimeEstimateMinutes = "tsk_TimeEstimateMinutes";
						public const string tsk_UDF1 = "tsk_UDF1";
						public const string tsk_UDF2 = "tsk_UDF2";
						public const string tsk_UDF3 = "tsk_UDF3";
				}

		}
}

/*
 * Maps one row of the time entry table to an object and writes it back through DataAccess. Save
 * validates the times, builds two parallel arrays of column names and quoted values, then inserts
 * when the ID is below 1 and stores the returned value as the ID, or otherwise updates the row
 * keyed on tey_ID. Delete removes the row by ID, and Copy clones every value but the ID so the
 * copy saves as a new row. Failures found before any database call are reported through LastError.
 */
using System;
using TaskTracker;
using DataAccess;
using App;
namespace TaskTracker.DatabaseObjects
{
    ///<summary>
    ///This class is designed to map the time entry table of the NORRELIX schema 
    ///to a C# object.
    ///</summary>
    public class TimeEntry
    {
        /// <summary>
        /// Column names of the table; Save and Delete build their statements from these constants.
        /// </summary>
        public struct FieldNames{
            public const string tey_Description = "tey_Description";
            public const string tey_EndTime = "tey_EndTime";
            public const string tey_ID = "tey_ID";
            public const string tey_PerformedBy = "tey_PerformedBy";
            public const string tey_RelatedFiles = "tey_RelatedFiles";
            public const string tey_StartTime = "tey_StartTime";
            public const string tey_TaskID = "tey_TaskID";
            public const string tey_TaskType = "tey_TaskType";
            public const string tey_UDF1 = "tey_UDF1";
            public const string tey_UDF2 = "tey_UDF2";
            public const string tey_UDF3 = "tey_UDF3";
        }		
        //arbitrarily set the max length of strings based upon database
        private const int MAX_TITLE_LENGTH = 11; 
        
        public const string TABLE_NAME = "tbl_timeentry";
        private const string KEY_FIELD_NAME = "tey_ID";
        
        private string strDescription = "";
        private DateTime dtEndTime = DateTime.MinValue;
        /// <summary>
        /// int.MinValue marks an ID that was never set; Save treats any ID below 1 as a new row and
        /// inserts it.
        /// </summary>
        private int iID = int.MinValue;
        private int iPerformedBy = int.MinValue;
        private string strRelatedFiles = "";
        /// <summary>
        /// Both times default to DateTime.MinValue, and Save rejects an entry whose end is not
        /// after its start, so each time must be set before saving.
        /// </summary>
        private DateTime dtStartTime = DateTime.MinValue;
        private int iTaskID = int.MinValue;        
        private int iTypeID = int.MinValue;
        private string strUDF1 = "";
        private string strUDF2 = "";
        private string strUDF3 = "";
        private string strLastError = string.Empty;
        
        public TimeEntry()
        {
                 
        }
        
        //////////////////// properties /////////////////////
        
        public virtual string Description
        {
            get { return strDescription; }
            set { strDescription = value; }
        }
        
        public virtual DateTime EndTime
        {
            get { return dtEndTime; }
            set { dtEndTime = value; }
        }
        
        public virtual int ID
        {
            get { return iID; }
            set { iID = value; }
        }
        
        public virtual int PerformedBy
        {
            get { return iPerformedBy; }
            set { iPerformedBy = value; }
        }
        
        public virtual string RelatedFiles
        {
            get { return strRelatedFiles; }
            set { strRelatedFiles = value; }
        }
        
        public virtual DateTime StartTime
        {
            get { return dtStartTime; }
            set { dtStartTime = value; }
        }
        
        public virtual int TaskID
        {
            get { return iTaskID; }
            set { iTaskID = value; }
        }
        
        public virtual int TaskType
        {
            get { return iTypeID; }
            set { iTypeID = value; }
        }
        
        public virtual string UDF1
        {
            get { return strUDF1; }
            set { strUDF1 = value; }
        }
        
        public virtual string UDF2
        {
            get { return strUDF2; }
            set { strUDF2 = value; }
        }
        
        public virtual string UDF3
        {
            get { return strUDF3; }
            set { strUDF3 = value; }
        }

        public virtual bool HasKeyField
        {
            // Always true here, since the key field name is a fixed non-empty constant.
            get {return KEY_FIELD_NAME != string.Empty;}
        }
        
        public string LastError
        {
            get { return strLastError;}
        }

        //////////////////////// methods /////////////////////////////
        
        /**
         * Wrap a value in the statement's value delimiter, doubling any
         * delimiter inside the value.
         *@return string
         */
        private static string QuoteValue(string strValue)
        {
            string strQuote = "'";
            if (string.IsNullOrEmpty(strQuote))
            {
                return strValue;
            }
            // Doubles each quote inside the value, so O'Brien becomes 'O''Brien'.
            return strQuote + strValue.Replace(strQuote, strQuote + strQuote) + strQuote;
        }

        /**
         * Return an arrary with the order-matched array of instance variable 
         * values for the insert statement.
         *@return string[]
         */
        private string[] getValuesAsStringArray()
        {
            // Order must stay index-for-index with getColumnsAsStringArray; numbers go in bare
            // while strings and dates are quoted.
            string[] strArray = new string[10];
            
            // A null string field throws here, because ToString is called on it, so string
            // properties must not be set to null before Save.
            strArray[0] = QuoteValue(strDescription.ToString());
            // Dates are written with DateTime.ToString, which uses the current culture's format.
            strArray[1] = QuoteValue(dtEndTime.ToString());
            strArray[2] = iPerformedBy.ToString();
            strArray[3] = QuoteValue(strRelatedFiles.ToString());
            strArray[4] = QuoteValue(dtStartTime.ToString());
            strArray[5] = iTypeID.ToString();
            strArray[6] = iTaskID.ToString();
            strArray[7] = QuoteValue(strUDF1.ToString());
            strArray[8] = QuoteValue(strUDF2.ToString());
            strArray[9] = QuoteValue(strUDF3.ToString());            
            return strArray;
        }	

        /**
         *Return an array that is the DB field names of the fields in the insert
         *statement and in the same order as the field values returned by
         *getValuesAsStringArray().
         *@return string[]
         */
        private string[] getColumnsAsStringArray()
        {
            // Ten columns, matching the ten values; the key column is left out since Update
            // receives it as a separate argument.
            string[] strArray = new string[10];
            
            strArray[0] = TimeEntry.FieldNames.tey_Description;
            strArray[1] = TimeEntry.FieldNames.tey_EndTime;
            strArray[2] = TimeEntry.FieldNames.tey_PerformedBy;
            strArray[3] =  TimeEntry.FieldNames.tey_RelatedFiles;
            strArray[4] = TimeEntry.FieldNames.tey_StartTime;
            strArray[5] = TimeEntry.FieldNames.tey_TaskType;
            strArray[6] = TimeEntry.FieldNames.tey_TaskID;
            strArray[7] = TimeEntry.FieldNames.tey_UDF1;
            strArray[8] = TimeEntry.FieldNames.tey_UDF2;
            strArray[9] = TimeEntry.FieldNames.tey_UDF3;
            return strArray;
        }
        public virtual int Save()
        {
            int iRetVal = -1; 
            string strKey = FieldNames.tey_ID;
            int iPrimaryKey = iID;

            // Rejects an entry whose end is at or before its start, returning -1 and recording the
            // reason in LastError without touching the database.
            if (dtEndTime <= dtStartTime)
            {
                strLastError = "The Modified Date/Time MUST be after the Start Date/Time";
                return iRetVal;
            }
            // An end time on a whole minute is moved back one second, so 10:30:00 is saved as
            // 10:29:59; this runs after the ordering check.
            if (dtEndTime.Second == 0)
            { // Adjust to 59 seconds
                dtEndTime = dtEndTime.AddSeconds(-1);
                EndTime = dtEndTime;
            }

            string[] strColumnArray = getColumnsAsStringArray();
            string[] strValueArray = getValuesAsStringArray();
            
            // New rows are inserted and the returned value becomes the ID, so if it is 1 or more a
            // later Save updates that row instead of inserting again.
            if (iID < 1) 
            {
                iRetVal =  DataAccess.DataAccess.Insert(TABLE_NAME,strColumnArray,strValueArray);		
                iID = iRetVal;
            } 
            else 
            {
                // Updates the row whose tey_ID equals the current ID, using the same column and
                // value arrays as the insert.
                iRetVal =  DataAccess.DataAccess.Update(TABLE_NAME, strKey, Convert.ToString(iPrimaryKey), strColumnArray, strValueArray);
            }

            return iRetVal;
        }
            
        public virtual int Delete()
        {
            int intRC = 0; 

            // Deletes by the current ID; on an entry never saved this is the int.MinValue default.
            intRC = DataAccess.DataAccess.Delete(TABLE_NAME, KEY_FIELD_NAME, iID);
            return intRC;
        }

        /// <summary>
        /// A shallow copy of the value part of an object instance. This copy does not copy the ID/PrimaryKey.
        /// </summary>
        /// <returns>A copy of this objetc without the primary key</returns>
        public virtual TimeEntry Copy()
        {
            // iID and strLastError keep the new instance's defaults, so saving the copy inserts a
            // new row rather than overwriting the original.
            TimeEntry copyInstance = new TimeEntry();

            copyInstance.Description = this.strDescription;
            copyInstance.dtEndTime = this.dtEndTime;
            copyInstance.iPerformedBy = this.iPerformedBy;
            copyInstance.strRelatedFiles = this.strRelatedFiles;
            copyInstance.dtStartTime = this.dtStartTime;
            copyInstance.iTaskID = this.iTaskID;
            copyInstance.iTypeID = this.iTypeID;
            copyInstance.strUDF1 = this.strUDF1;
            copyInstance.strUDF2 = this.strUDF2;
            copyInstance.strUDF3 = this.strUDF3;            

            return copyInstance;
        }
    }	
}

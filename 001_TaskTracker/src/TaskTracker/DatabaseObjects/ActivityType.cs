using System;
using System.Drawing;
using DataAccess;

namespace TaskTracker.DatabaseObjects
{
    /// <summary>
    /// One row of tbl_tasktype. ID is the key column, and the other three properties map to columns
    /// through GetFieldNames and GetFieldValues.
    /// </summary>
    public class ActivityType
    {      
        public ActivityType()
		{
		}
        
        #region "Properties"
        // ActivityTypeColor Property
        public virtual int ActivityTypeColor
        {
            get
            {
                return mintActivityTypeColor;
            }

            set
            {
                mintActivityTypeColor = value;
            }
        }

        // Description Property
        public virtual string Description
        {
            get
            {
                return mstrDescription;
            }

            set
            {
                mstrDescription = value;
            }
        }


        // ID Property
        public virtual int ID
        {
            get
            {
                return mintID;
            }

            set
            {
                mintID = value;
            }
        }


        // ActivityTypeName Property
        public virtual string ActivityTypeName
        {
            get
            {
                return mstrActivityTypeName;
            }

            set
            {
                mstrActivityTypeName = value;
            }
        }
        // Flag for if this object has a db key field

        public virtual bool HasKeyField
        {
            get
            {

                if (KEY_FIELD != string.Empty)
                    return true;

                else
                    return false;
            }
        }
        #endregion

        #region "Methods"
        // Needed to save the current object to the database
        public virtual int Save()
        {
            int retValue = -1;

            string keyField = KEY_FIELD;
            // ID is copied before the insert branch can overwrite mintID. Only the update branch
            // uses it, as the key value.
            int ID = mintID;
            string[] fieldNames = GetFieldNames();
            string[] fieldValues = GetFieldValues();

            // Create a table row if the key does not exist
            if (mintID < 1)
            {
                retValue = DataAccess.DataAccess.Insert(
                    TABLE_NAME,
                    fieldNames,
                    fieldValues);

                // A new object starts with ID int.MinValue, so any ID below 1 means "not stored
                // yet". Keeping the value Insert returns makes the next Save update this row
                // instead of inserting another.
                mintID = retValue;
            }

            // Otherwise, update the row
            else
            {
                retValue = DataAccess.DataAccess.Update(
                    TABLE_NAME,
                    keyField,
                    ID.ToString(),
                    fieldNames,
                    fieldValues);
            }

            return retValue;

        }

        // Needed to delete the current object from the database
        public virtual int Delete()
        {
            int retValue = 0;

            // Removes the row whose key column equals this ID and passes back whatever
            // DataAccess.Delete returns.
            retValue = DataAccess.DataAccess.Delete(
                TABLE_NAME,
                KEY_FIELD,
                mintID);


            return retValue;
        }

        // Needed to get the names of the database fields in the corresponding database table
        private string[] GetFieldNames()
        {
            // Order matters: index i here names the column for index i in GetFieldValues, so both
            // methods must change together.
            string[] fieldNames = new string[3];

            fieldNames[0] = FieldNames.ttp_Color;
            fieldNames[1] = FieldNames.ttp_Description;
            fieldNames[2] = FieldNames.ttp_Name;

            return fieldNames;
        }

        // Needed to get the field variables of the class to put them in their corresponding database table fields
        private string[] GetFieldValues()
        {
            string[] fieldValues = new string[3];

            fieldValues[0] = mintActivityTypeColor.ToString();
            // Text values go in as SQL literals: wrapped in single quotes with each embedded quote
            // doubled, e.g. it's becomes 'it''s'. The colour is a plain integer and is left
            // unquoted.
            fieldValues[1] = "'" + mstrDescription.ToString().Replace("'", "''") + "'";
            fieldValues[2] = "'" + mstrActivityTypeName.ToString().Replace("'", "''") + "'";

            return fieldValues;
        }
        #endregion

        #region "Fields"
        private const string KEY_FIELD = FieldNames.ttp_ID;
        public const string TABLE_NAME = "tbl_tasktype";

        /// <summary>
        /// Colour is kept as a 32-bit ARGB integer. The white default is -1 as a signed int.
        /// </summary>
        int mintActivityTypeColor = Color.White.ToArgb();

        // Description field
        string mstrDescription = "";

        // ID field
        int mintID = int.MinValue;

        // Name field
        string mstrActivityTypeName = "";
        #endregion

        #region "Structs"
        /// <summary>
        /// These names must match the table's columns exactly; ActivityTypes also reads loaded rows
        /// by them.
        /// </summary>
        public struct FieldNames
        {
            public const string ttp_Color = "ttp_Color";
            public const string ttp_Description = "ttp_Description";
            public const string ttp_ID = "ttp_ID";
            public const string ttp_Name = "ttp_Name";
        }
        #endregion
        private const int AVAILABLE_FIELDS = 4;
    }

}

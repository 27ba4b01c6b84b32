/*
 * Three record classes each map one row of a phone, special-times or working-hours table to typed
 * fields, and write it back through the static DataAccess.DataAccess helpers. Every class follows
 * the same pattern. GetFieldNames and GetFieldValues build two parallel string arrays whose
 * indexes must match, Save chooses insert or update from the current id, and Delete removes the
 * row by id. An id below 1, including the int.MinValue that a new object starts with, marks a row
 * not yet in the database. After an insert the object keeps the returned value as its id, so a
 * second Save updates instead of inserting again. Every value is passed as the text its ToString
 * gives.
 */
namespace DatabaseObjects
{
    using System;
    using System.Linq;

    /// <summary>
    /// Integer fields start at int.MinValue and strings at empty, so fields never set are still
    /// sent on Save; for example, an unset CompanyID goes out as "-2147483648".
    /// </summary>
    public class Phone
    {
        /// <summary>
        /// Save and Delete both use this as the key column, and it must equal the name at index 2
        /// of GetFieldNames, or the insert filter in Save would keep the id column.
        /// </summary>
        private const string KeyFieldName = "phn_ID";
        /// <summary>
        /// Sizes both arrays and must equal the number of entries assigned in GetFieldNames and
        /// GetFieldValues, here 7; a smaller count makes those assignments throw
        /// IndexOutOfRangeException, and a larger one leaves null entries.
        /// </summary>
        private const int FieldCount = 7;
        private const string TableName = "tbl_phone";
        private byte orderPreferenceField;
        private byte typeField;
        private int companyIDField = int.MinValue;
        private string descriptionField = "";
        private int idField = int.MinValue;
        private string numberField = "";
        private int personIDField = int.MinValue;

        public Phone()
        {
        }

        public virtual int CompanyID
        {
            get
            {
                return this.companyIDField;
            }
            set
            {
                this.companyIDField = value;
            }
        }
        public virtual string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        public virtual int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        public virtual string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }
        public virtual byte OrderPreference
        {
            get
            {
                return this.orderPreferenceField;
            }
            set
            {
                this.orderPreferenceField = value;
            }
        }
        public virtual int PersonID
        {
            get
            {
                return this.personIDField;
            }
            set
            {
                this.personIDField = value;
            }
        }
        public virtual byte Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// Compares the constant key column name against empty; since the constant is "phn_ID",
        /// this returns true.
        /// </summary>
        public virtual bool HasKeyField
        {
            get
            {
                return (KeyFieldName != string.Empty);
            }
        }

        /// <summary>
        /// Index i here names the column for index i of GetFieldValues, and Save pairs the two
        /// arrays only by position, so both methods must list the columns in the same order.
        /// </summary>
        private string[] GetFieldNames()
        {
            string[] fieldNames = new string[FieldCount];
            fieldNames[0] = "phn_CompanyID";
            fieldNames[1] = "phn_Description";
            fieldNames[2] = "phn_ID";
            fieldNames[3] = "phn_Number";
            fieldNames[4] = "phn_OrderPreference";
            fieldNames[5] = "phn_PersonID";
            fieldNames[6] = "phn_Type";
            return fieldNames;
        }

        /// <summary>
        /// Each value is the field's ToString text, so the byte fields go out as decimal digits;
        /// for example, OrderPreference 3 is sent as "3".
        /// </summary>
        private string[] GetFieldValues()
        {
            string[] fieldValues = new string[FieldCount];
            fieldValues[0] = this.companyIDField.ToString();
            // If Description or Number has been set to null, these ToString calls throw
            // NullReferenceException.
            fieldValues[1] = this.descriptionField.ToString();
            // The id is among the values; Save leaves it out when it inserts.
            fieldValues[2] = this.idField.ToString();
            fieldValues[3] = this.numberField.ToString();
            fieldValues[4] = this.orderPreferenceField.ToString();
            fieldValues[5] = this.personIDField.ToString();
            fieldValues[6] = this.typeField.ToString();
            return fieldValues;
        }

        public virtual int Save()
        {
            int result = -1;

            string keyFieldName = KeyFieldName;
            int keyFieldValue = this.idField;
            string[] fieldNames = this.GetFieldNames();
            string[] fieldValues = this.GetFieldValues();

            // An id of 0, any negative id or the initial int.MinValue takes the insert branch, and
            // only ids of 1 or more are treated as existing rows; for Phone the insert gets 6
            // names and 6 values, with phn_ID and its value dropped from index 2.
            if (this.idField < 1)
            {
                // The key column is left out, so the database gives the new row its key.
                result = DataAccess.DataAccess.Insert(TableName, fieldNames.Where(n => n != KeyFieldName).ToArray(),
                    fieldValues.Where((v, i) => fieldNames[i] != KeyFieldName).ToArray());
                // Storing the returned value as the id makes the next Save on this object an
                // update; no check happens here, so a returned value below 1 would send the next
                // Save down the insert branch again.
                this.idField = result;
            }
            else
            {
                // The update sends all seven columns, the key included, plus the key name and
                // value to find the row; idField stays the same, and the method returns Update's
                // result rather than an id.
                result = DataAccess.DataAccess.Update(TableName, keyFieldName, keyFieldValue.ToString(), fieldNames, fieldValues);
            }

            return result;
        }

        public virtual int Delete()
        {
            int result = 0;
            // An object that was never saved sends "-2147483648" as the key value; the result
            // comes straight from DataAccess.Delete.
            result = DataAccess.DataAccess.Delete(TableName, KeyFieldName, this.idField.ToString());
            return result;
        }

        /// <summary>
        /// These constants repeat the column names spelled out in GetFieldNames; renaming a
        /// column means changing both places.
        /// </summary>
        public class FieldNames
        {
            public const string phn_CompanyID = "phn_CompanyID";
            public const string phn_Description = "phn_Description";
            public const string phn_ID = "phn_ID";
            public const string phn_Number = "phn_Number";
            public const string phn_OrderPreference = "phn_OrderPreference";
            public const string phn_PersonID = "phn_PersonID";
            public const string phn_Type = "phn_Type";

            public FieldNames()
            {
            }
        }
    }

    /// <summary>
    /// Same save pattern for tbl_specialtimes with six columns; Start and End begin at
    /// DateTime.MinValue, so times that were never set are still written on Save.
    /// </summary>
    public class Specialtimes
    {
        private const string KeyFieldName = "spt_ID";
        private const int FieldCount = 6;
        private const string TableName = "tbl_specialtimes";
        private bool fullDayField;
        private byte treatmentField;
        private byte typeField;
        private System.DateTime endField = System.DateTime.MinValue;
        private int idField = int.MinValue;
        private System.DateTime startField = System.DateTime.MinValue;

        public Specialtimes()
        {
        }

        public virtual System.DateTime End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
        public virtual bool FullDay
        {
            get
            {
                return this.fullDayField;
            }
            set
            {
                this.fullDayField = value;
            }
        }
        public virtual int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        public virtual System.DateTime Start
        {
            get
            {
                return this.startField;
            }
            set
            {
                this.startField = value;
            }
        }
        public virtual byte Treatment
        {
            get
            {
                return this.treatmentField;
            }
            set
            {
                this.treatmentField = value;
            }
        }
        public virtual byte Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public virtual bool HasKeyField
        {
            get
            {
                return (KeyFieldName != string.Empty);
            }
        }

        private string[] GetFieldNames()
        {
            string[] fieldNames = new string[FieldCount];
            fieldNames[0] = "spt_End";
            fieldNames[1] = "spt_FullDay";
            fieldNames[2] = "spt_ID";
            fieldNames[3] = "spt_Start";
            fieldNames[4] = "spt_Treatment";
            fieldNames[5] = "spt_Type";
            return fieldNames;
        }

        /// <summary>
        /// DateTime.ToString() formats with the current thread culture, so the text sent for Start
        /// and End depends on the machine's culture settings, while bool.ToString() sends "True" or
        /// "False".
        /// </summary>
        private string[] GetFieldValues()
        {
            string[] fieldValues = new string[FieldCount];
            fieldValues[0] = this.endField.ToString();
            fieldValues[1] = this.fullDayField.ToString();
            fieldValues[2] = this.idField.ToString();
            fieldValues[3] = this.startField.ToString();
            fieldValues[4] = this.treatmentField.ToString();
            fieldValues[5] = this.typeField.ToString();
            return fieldValues;
        }

        public virtual int Save()
        {
            int result = -1;

            string keyFieldName = KeyFieldName;
            int keyFieldValue = this.idField;
            string[] fieldNames = this.GetFieldNames();
            string[] fieldValues = this.GetFieldValues();

            // As in Phone.Save, the insert receives five names and five values with spt_ID
            // removed, while an update sends all six.
            if (this.idField < 1)
            {
                // The key column is left out, so the database gives the new row its key.
                result = DataAccess.DataAccess.Insert(TableName, fieldNames.Where(n => n != KeyFieldName).ToArray(),
                    fieldValues.Where((v, i) => fieldNames[i] != KeyFieldName).ToArray());
                // The object now holds the value Insert returned, so later calls to Save and
                // Delete use it as the key.
                this.idField = result;
            }
            else
            {
                result = DataAccess.DataAccess.Update(TableName, keyFieldName, keyFieldValue.ToString(), fieldNames, fieldValues);
            }

            return result;
        }

        public virtual int Delete()
        {
            int result = 0;
            // As in Phone.Delete, an unsaved object sends int.MinValue's text as the key value.
            result = DataAccess.DataAccess.Delete(TableName, KeyFieldName, this.idField.ToString());
            return result;
        }

        public class FieldNames
        {
            public const string spt_End = "spt_End";
            public const string spt_FullDay = "spt_FullDay";
            public const string spt_ID = "spt_ID";
            public const string spt_Start = "spt_Start";
            public const string spt_Treatment = "spt_Treatment";
            public const string spt_Type = "spt_Type";

            public FieldNames()
            {
            }
        }
    }

    /// <summary>
    /// Same pattern for tbl_workinghours; StartMinute and EndMinute start at int.MinValue, so a row
    /// saved without setting them stores "-2147483648" in both, and DOW defaults to 0.
    /// </summary>
    public class Workinghours
    {
        private const string KeyFieldName = "whv_ID";
        /// <summary>
        /// Must stay equal to the four entries filled in by GetFieldNames and GetFieldValues.
        /// </summary>
        private const int FieldCount = 4;
        private const string TableName = "tbl_workinghours";
        private byte dOWField;
        private int endMinuteField = int.MinValue;
        private int idField = int.MinValue;
        private int startMinuteField = int.MinValue;

        public Workinghours()
        {
        }

        public virtual byte DOW
        {
            get
            {
                return this.dOWField;
            }
            set
            {
                this.dOWField = value;
            }
        }
        public virtual int EndMinute
        {
            get
            {
                return this.endMinuteField;
            }
            set
            {
                this.endMinuteField = value;
            }
        }
        public virtual int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        public virtual int StartMinute
        {
            get
            {
                return this.startMinuteField;
            }
            set
            {
                this.startMinuteField = value;
            }
        }

        public virtual bool HasKeyField
        {
            get
            {
                return (KeyFieldName != string.Empty);
            }
        }

        /// <summary>
        /// With whv_ID at index 2, an insert sends whv_DOW, whv_EndMinute and whv_StartMinute with
        /// their three values in that order.
        /// </summary>
        private string[] GetFieldNames()
        {
            string[] fieldNames = new string[FieldCount];
            fieldNames[0] = "whv_DOW";
            fieldNames[1] = "whv_EndMinute";
            fieldNames[2] = "whv_ID";
            fieldNames[3] = "whv_StartMinute";
            return fieldNames;
        }

        private string[] GetFieldValues()
        {
            string[] fieldValues = new string[FieldCount];
            fieldValues[0] = this.dOWField.ToString();
            fieldValues[1] = this.endMinuteField.ToString();
            fieldValues[2] = this.idField.ToString();
            fieldValues[3] = this.startMinuteField.ToString();
            return fieldValues;
        }

        public virtual int Save()
        {
            int result = -1;

            string keyFieldName = KeyFieldName;
            int keyFieldValue = this.idField;
            string[] fieldNames = this.GetFieldNames();
            string[] fieldValues = this.GetFieldValues();

            // Only an id of 1 or more is updated in place; any other value inserts a new row and
            // replaces idField with the result.
            if (this.idField < 1)
            {
                // The key column is left out, so the database gives the new row its key.
                result = DataAccess.DataAccess.Insert(TableName, fieldNames.Where(n => n != KeyFieldName).ToArray(),
                    fieldValues.Where((v, i) => fieldNames[i] != KeyFieldName).ToArray());
                this.idField = result;
            }
            else
            {
                // The key value is captured before the call, and this branch leaves idField as it
                // was.
                result = DataAccess.DataAccess.Update(TableName, keyFieldName, keyFieldValue.ToString(), fieldNames, fieldValues);
            }

            return result;
        }

        public virtual int Delete()
        {
            int result = 0;
            // The return value is whatever DataAccess.Delete reports; idField keeps its value
            // after the delete, so a later Save would take the update branch for that id.
            result = DataAccess.DataAccess.Delete(TableName, KeyFieldName, this.idField.ToString());
            return result;
        }

        /// <summary>
        /// Constants for callers to refer to columns by name; as with Phone.FieldNames, they repeat
        /// the strings in GetFieldNames and must change with them.
        /// </summary>
        public class FieldNames
        {
            public const string whv_DOW = "whv_DOW";
            public const string whv_EndMinute = "whv_EndMinute";
            public const string whv_ID = "whv_ID";
            public const string whv_StartMinute = "whv_StartMinute";

            public FieldNames()
            {
            }
        }
    }
}

/*
 * Maps one row of tbl_person onto an object with a company number, name parts, a title and three
 * text fields. Save turns the fields into parallel name and value arrays for
 * DataAccess.DataAccess. It updates when per_ID is 1 or more, and otherwise it inserts and keeps
 * the returned value as per_ID. Delete removes the row that matches per_ID.
 */
using System.Linq;
namespace DatabaseObjects
{
    public class Person
    {
        /// <summary>
        /// An unset company number stays int.MinValue and is saved as the text -2147483648.
        /// </summary>
        private int per_CompanyID = int.MinValue;
        private string per_FirstName = "";
        private int per_ID = int.MinValue;
        private string per_LastName = "";
        private string per_MI = "";
        private string per_Title = "";
        private string per_UDF1 = "";
        private string per_UDF2 = "";
        private string per_UDF3 = "";
        /// <summary>
        /// Must equal the number of slots filled in both array builders; adding a column means
        /// changing this count, FieldNames and both builders together.
        /// </summary>
        private int TheFieldCount = 9;
        public class FieldNames
        {
            public const string per_CompanyID = "per_CompanyID";
            public const string per_FirstName = "per_FirstName";
            public const string per_ID = "per_ID";
            public const string per_LastName = "per_LastName";
            public const string per_MI = "per_MI";
            public const string per_Title = "per_Title";
            public const string per_UDF1 = "per_UDF1";
            public const string per_UDF2 = "per_UDF2";
            public const string per_UDF3 = "per_UDF3";
        }
        private const string TheKeyFieldName = "per_ID";
        private const string TheTableName = "tbl_person";
        public Person()
        {
        }
        public virtual int CompanyID
        {
            get { return per_CompanyID; }
            set { per_CompanyID = value; }
        }
        public virtual string FirstName
        {
            get { return per_FirstName; }
            set { per_FirstName = value; }
        }
        public virtual int ID
        {
            get { return per_ID; }
            set { per_ID = value; }
        }
        public virtual string LastName
        {
            get { return per_LastName; }
            set { per_LastName = value; }
        }
        public virtual string MI
        {
            get { return per_MI; }
            set { per_MI = value; }
        }
        public virtual string Title
        {
            get { return per_Title; }
            set { per_Title = value; }
        }
        public virtual string UDF1
        {
            get { return per_UDF1; }
            set { per_UDF1 = value; }
        }
        public virtual string UDF2
        {
            get { return per_UDF2; }
            set { per_UDF2 = value; }
        }
        public virtual string UDF3
        {
            get { return per_UDF3; }
            set { per_UDF3 = value; }
        }
        public virtual bool HasKeyField
        {
            get { return TheKeyFieldName != string.Empty; }
        }

        private string[] GetFieldNamesArray()
        {
            // Save pairs names with values by index, so this order must match GetFieldValuesArray;
            // the key is at index 2, between the first and last name.
            string[] TheNames = new string[TheFieldCount];
            TheNames[0] = FieldNames.per_CompanyID;
            TheNames[1] = FieldNames.per_FirstName;
            TheNames[2] = FieldNames.per_ID;
            TheNames[3] = FieldNames.per_LastName;
            TheNames[4] = FieldNames.per_MI;
            TheNames[5] = FieldNames.per_Title;
            TheNames[6] = FieldNames.per_UDF1;
            TheNames[7] = FieldNames.per_UDF2;
            TheNames[8] = FieldNames.per_UDF3;
            return TheNames;
        }
        private string[] GetFieldValuesArray()
        {
            string[] TheValues = new string[TheFieldCount];
            TheValues[0] = per_CompanyID.ToString();
            // Each string field goes through ToString, which throws NullReferenceException if that
            // property was set to null.
            TheValues[1] = per_FirstName.ToString();
            TheValues[2] = per_ID.ToString();
            TheValues[3] = per_LastName.ToString();
            TheValues[4] = per_MI.ToString();
            TheValues[5] = per_Title.ToString();
            TheValues[6] = per_UDF1.ToString();
            TheValues[7] = per_UDF2.ToString();
            TheValues[8] = per_UDF3.ToString();
            return TheValues;
        }
        public virtual int Save()
        {
            int RetVal = -1;
            int TheKeyValue = per_ID;
            string[] TheFieldNames = GetFieldNamesArray();
            string[] TheFieldValues = GetFieldValuesArray();
            // The default int.MinValue, or any key below 1, fails this test and leads to an
            // insert.
            if (per_ID >= 1)
            {
                RetVal = DataAccess.DataAccess.Update(TheTableName, TheKeyFieldName, TheKeyValue.ToString(), TheFieldNames, TheFieldValues);
            }
            else
            {
                // The key column is left out, so the database gives the new row its key.
                RetVal = DataAccess.DataAccess.Insert(TheTableName, TheFieldNames.Where(n => n != TheKeyFieldName).ToArray(),
                    TheFieldValues.Where((v, i) => TheFieldNames[i] != TheKeyFieldName).ToArray());
                // Example: index 2 is removed from both arrays, so 8 of the 9 columns are
                // inserted, and Insert's result becomes per_ID for later Save and Delete calls.
                per_ID = RetVal;
            }
            return RetVal;
        }
        public virtual int Delete()
        {
            int RetVal = 0;
            // For an object that was never saved, the key text passed is -2147483648.
            RetVal = DataAccess.DataAccess.Delete(TheTableName, TheKeyFieldName, per_ID.ToString());
            return RetVal;
        }

    }
}

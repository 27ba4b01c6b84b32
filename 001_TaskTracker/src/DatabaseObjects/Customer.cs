/*
 * Maps one row of tbl_customer onto an object whose columns hold a company number, a person number
 * and three text fields. Save turns the fields into parallel name and value arrays for
 * DataAccess.DataAccess. It updates when cus_ID is 1 or more, and otherwise it inserts and stores
 * the returned value as cus_ID. Delete removes the row that matches cus_ID.
 */
using System.Linq;
namespace DatabaseObjects
{
    public class Customer
    {
        /// <summary>
        /// An unset company or person number stays int.MinValue and is written as the text
        /// -2147483648.
        /// </summary>
        private int cus_CompanyID = int.MinValue;
        private int cus_ID = int.MinValue;
        private int cus_PersonID = int.MinValue;
        private string cus_UDF1 = "";
        private string cus_UDF2 = "";
        private string cus_UDF3 = "";
        /// <summary>
        /// Must equal the number of slots filled in both array builders.
        /// </summary>
        private int TheFieldCount = 6;
        public class FieldNames
        {
            public const string cus_CompanyID = "cus_CompanyID";
            public const string cus_ID = "cus_ID";
            public const string cus_PersonID = "cus_PersonID";
            public const string cus_UDF1 = "cus_UDF1";
            public const string cus_UDF2 = "cus_UDF2";
            public const string cus_UDF3 = "cus_UDF3";
        }
        private const string TheKeyFieldName = "cus_ID";
        private const string TheTableName = "tbl_customer";
        public Customer()
        {
        }
        public virtual int CompanyID
        {
            get { return cus_CompanyID; }
            set { cus_CompanyID = value; }
        }
        public virtual int ID
        {
            get { return cus_ID; }
            set { cus_ID = value; }
        }
        public virtual int PersonID
        {
            get { return cus_PersonID; }
            set { cus_PersonID = value; }
        }
        public virtual string UDF1
        {
            get { return cus_UDF1; }
            set { cus_UDF1 = value; }
        }
        public virtual string UDF2
        {
            get { return cus_UDF2; }
            set { cus_UDF2 = value; }
        }
        public virtual string UDF3
        {
            get { return cus_UDF3; }
            set { cus_UDF3 = value; }
        }
        public virtual bool HasKeyField
        {
            get { return TheKeyFieldName != string.Empty; }
        }

        private string[] GetFieldNamesArray()
        {
            // The order must match GetFieldValuesArray, since Save pairs the two arrays by index;
            // the key is at index 1.
            string[] TheNames = new string[TheFieldCount];
            TheNames[0] = FieldNames.cus_CompanyID;
            TheNames[1] = FieldNames.cus_ID;
            TheNames[2] = FieldNames.cus_PersonID;
            TheNames[3] = FieldNames.cus_UDF1;
            TheNames[4] = FieldNames.cus_UDF2;
            TheNames[5] = FieldNames.cus_UDF3;
            return TheNames;
        }
        private string[] GetFieldValuesArray()
        {
            string[] TheValues = new string[TheFieldCount];
            TheValues[0] = cus_CompanyID.ToString();
            TheValues[1] = cus_ID.ToString();
            TheValues[2] = cus_PersonID.ToString();
            // A string property set to null makes ToString throw NullReferenceException at this
            // point.
            TheValues[3] = cus_UDF1.ToString();
            TheValues[4] = cus_UDF2.ToString();
            TheValues[5] = cus_UDF3.ToString();
            return TheValues;
        }
        public virtual int Save()
        {
            int RetVal = -1;
            int TheKeyValue = cus_ID;
            string[] TheFieldNames = GetFieldNamesArray();
            string[] TheFieldValues = GetFieldValuesArray();
            // Any value below 1, including the default int.MinValue, takes the insert path.
            if (cus_ID >= 1)
            {
                RetVal = DataAccess.DataAccess.Update(TheTableName, TheKeyFieldName, TheKeyValue.ToString(), TheFieldNames, TheFieldValues);
            }
            else
            {
                // The key column is left out, so the database gives the new row its key.
                RetVal = DataAccess.DataAccess.Insert(TheTableName, TheFieldNames.Where(n => n != TheKeyFieldName).ToArray(),
                    TheFieldValues.Where((v, i) => TheFieldNames[i] != TheKeyFieldName).ToArray());
                // Example: index 1 is filtered out, so 5 names and 5 values are inserted, and
                // Insert's result becomes cus_ID.
                cus_ID = RetVal;
            }
            return RetVal;
        }
        public virtual int Delete()
        {
            int RetVal = 0;
            // Passes the key as text; for an unsaved object this is -2147483648.
            RetVal = DataAccess.DataAccess.Delete(TheTableName, TheKeyFieldName, cus_ID.ToString());
            return RetVal;
        }

    }
}

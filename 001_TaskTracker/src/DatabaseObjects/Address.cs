/*
 * Maps one row of tbl_address onto an object: each column has a private field with a default
 * value, a property that wraps it, and a name constant in FieldNames. Save builds two parallel
 * arrays, one of column names and one of the field values as text, and passes them to
 * DataAccess.DataAccess. It inserts when the key is below 1 and otherwise updates the row with
 * that key. After an insert, the returned value is stored as the key, so a second Save on the same
 * object updates instead of inserting if that value is 1 or more. Delete removes the row that
 * matches the current key.
 */
using System.Linq;
namespace DatabaseObjects
{
    public class Address
    {
        private string add_Address1 = "";
        private string add_Address2 = "";
        private string add_City = "";
        /// <summary>
        /// An unset customer number stays int.MinValue and is sent to the database as the text
        /// -2147483648.
        /// </summary>
        private int add_CustomerID = int.MinValue;
        /// <summary>
        /// The key starts at int.MinValue; any value below 1 makes Save insert rather than update.
        /// </summary>
        private int add_ID = int.MinValue;
        private string add_State = "";
        private string add_UDF1 = "";
        private string add_UDf2 = "";
        private string add_UDF3 = "";
        private string add_ZIP = "";
        /// <summary>
        /// Must equal the number of slots both array builders fill. Adding a column means raising
        /// this count and adding the same index to FieldNames, GetFieldNamesArray and
        /// GetFieldValuesArray.
        /// </summary>
        private int TheFieldCount = 10;
        public class FieldNames
        {
            public const string add_Address1 = "add_Address1";
            public const string add_Address2 = "add_Address2";
            public const string add_City = "add_City";
            public const string add_CustomerID = "add_CustomerID";
            public const string add_ID = "add_ID";
            public const string add_State = "add_State";
            public const string add_UDF1 = "add_UDF1";
            public const string add_UDf2 = "add_UDf2";
            public const string add_UDF3 = "add_UDF3";
            public const string add_ZIP = "add_ZIP";
        }
        private const string TheKeyFieldName = "add_ID";
        private const string TheTableName = "tbl_address";
        public Address()
        {
        }
        public virtual string Address1
        {
            get { return add_Address1; }
            set { add_Address1 = value; }
        }
        public virtual string Address2
        {
            get { return add_Address2; }
            set { add_Address2 = value; }
        }
        public virtual string City
        {
            get { return add_City; }
            set { add_City = value; }
        }
        public virtual int CustomerID
        {
            get { return add_CustomerID; }
            set { add_CustomerID = value; }
        }
        public virtual int ID
        {
            get { return add_ID; }
            set { add_ID = value; }
        }
        public virtual string State
        {
            get { return add_State; }
            set { add_State = value; }
        }
        public virtual string UDF1
        {
            get { return add_UDF1; }
            set { add_UDF1 = value; }
        }
        public virtual string UDf2
        {
            get { return add_UDf2; }
            set { add_UDf2 = value; }
        }
        public virtual string UDF3
        {
            get { return add_UDF3; }
            set { add_UDF3 = value; }
        }
        public virtual string ZIP
        {
            get { return add_ZIP; }
            set { add_ZIP = value; }
        }
        public virtual bool HasKeyField
        {
            // TheKeyFieldName is a non-empty constant, so this always returns true.
            get { return TheKeyFieldName != string.Empty; }
        }

        /// <summary>
        /// The index order here must match GetFieldValuesArray, because Save pairs names with
        /// values by position; the key is at index 4.
        /// </summary>
        private string[] GetFieldNamesArray()
        {
            string[] TheNames = new string[TheFieldCount];
            TheNames[0] = FieldNames.add_Address1;
            TheNames[1] = FieldNames.add_Address2;
            TheNames[2] = FieldNames.add_City;
            TheNames[3] = FieldNames.add_CustomerID;
            TheNames[4] = FieldNames.add_ID;
            TheNames[5] = FieldNames.add_State;
            TheNames[6] = FieldNames.add_UDF1;
            TheNames[7] = FieldNames.add_UDf2;
            TheNames[8] = FieldNames.add_UDF3;
            TheNames[9] = FieldNames.add_ZIP;
            return TheNames;
        }
        private string[] GetFieldValuesArray()
        {
            string[] TheValues = new string[TheFieldCount];
            // ToString on a string field returns the same text, but it throws
            // NullReferenceException if the property was set to null.
            TheValues[0] = add_Address1.ToString();
            TheValues[1] = add_Address2.ToString();
            TheValues[2] = add_City.ToString();
            TheValues[3] = add_CustomerID.ToString();
            TheValues[4] = add_ID.ToString();
            TheValues[5] = add_State.ToString();
            TheValues[6] = add_UDF1.ToString();
            TheValues[7] = add_UDf2.ToString();
            TheValues[8] = add_UDF3.ToString();
            TheValues[9] = add_ZIP.ToString();
            return TheValues;
        }
        public virtual int Save()
        {
            int RetVal = -1;
            int TheKeyValue = add_ID;
            string[] TheFieldNames = GetFieldNamesArray();
            string[] TheFieldValues = GetFieldValuesArray();
            // Example: a new Address has add_ID int.MinValue, so it inserts. Index 4 is dropped
            // from both arrays, so 9 names and 9 values are sent. They stay aligned because the
            // value filter checks the name at the same index.
            if (add_ID < 1)
            {
                // The key column is left out, so the database gives the new row its key.
                RetVal = DataAccess.DataAccess.Insert(TheTableName, TheFieldNames.Where(n => n != TheKeyFieldName).ToArray(),
                    TheFieldValues.Where((v, i) => TheFieldNames[i] != TheKeyFieldName).ToArray());
                // Whatever Insert returns becomes the key, and later Save or Delete calls use it.
                add_ID = RetVal;
            }
            else
            {
                // Update sends every column, including the key with its unchanged value, and
                // matches the row by the key's text.
                RetVal = DataAccess.DataAccess.Update(TheTableName, TheKeyFieldName, TheKeyValue.ToString(), TheFieldNames, TheFieldValues);
            }
            return RetVal;
        }
        public virtual int Delete()
        {
            int RetVal = 0;
            // For an object that was never saved, the key text is -2147483648.
            RetVal = DataAccess.DataAccess.Delete(TheTableName, TheKeyFieldName, add_ID.ToString());
            return RetVal;
        }

    }
}

/*
 * Maps one row of tbl_company onto an object, with a field, a property and a FieldNames constant
 * for each column. Save turns the fields into parallel name and value arrays for
 * DataAccess.DataAccess. It updates when com_ID is 1 or more, and otherwise it inserts and keeps
 * the returned value as com_ID. Delete removes the row that matches com_ID.
 */
using System.Linq;
namespace DatabaseObjects
{
    public class Company
    {
        /// <summary>
        /// Color is held as an int; if unset it stays int.MinValue and is saved as the text
        /// -2147483648.
        /// </summary>
        private int com_Color = int.MinValue;
        private int com_ID = int.MinValue;
        private string com_Name = "";
        private string com_RelatedFiles = "";
        private string com_UDF1 = "";
        private string com_UDF2 = "";
        private string com_UDf3 = "";
        /// <summary>
        /// Must equal the number of slots both array builders fill, and must be kept in step with
        /// FieldNames when a column is added.
        /// </summary>
        private int TheFieldCount = 7;
        public class FieldNames
        {
            public const string com_Color = "com_Color";
            public const string com_ID = "com_ID";
            public const string com_Name = "com_Name";
            public const string com_RelatedFiles = "com_RelatedFiles";
            public const string com_UDF1 = "com_UDF1";
            public const string com_UDF2 = "com_UDF2";
            public const string com_UDf3 = "com_UDf3";
        }
        private const string TheKeyFieldName = "com_ID";
        private const string TheTableName = "tbl_company";
        public Company()
        {
        }
        public virtual int Color
        {
            get { return com_Color; }
            set { com_Color = value; }
        }
        public virtual int ID
        {
            get { return com_ID; }
            set { com_ID = value; }
        }
        public virtual string Name
        {
            get { return com_Name; }
            set { com_Name = value; }
        }
        public virtual string RelatedFiles
        {
            get { return com_RelatedFiles; }
            set { com_RelatedFiles = value; }
        }
        public virtual string UDF1
        {
            get { return com_UDF1; }
            set { com_UDF1 = value; }
        }
        public virtual string UDF2
        {
            get { return com_UDF2; }
            set { com_UDF2 = value; }
        }
        public virtual string UDf3
        {
            get { return com_UDf3; }
            set { com_UDf3 = value; }
        }
        public virtual bool HasKeyField
        {
            // TheKeyFieldName is a non-empty constant, so this is always true.
            get { return TheKeyFieldName != string.Empty; }
        }

        private string[] GetFieldNamesArray()
        {
            // Names and values are paired by index in Save, so this order must match
            // GetFieldValuesArray; the key is at index 1.
            string[] TheNames = new string[TheFieldCount];
            TheNames[0] = FieldNames.com_Color;
            TheNames[1] = FieldNames.com_ID;
            TheNames[2] = FieldNames.com_Name;
            TheNames[3] = FieldNames.com_RelatedFiles;
            TheNames[4] = FieldNames.com_UDF1;
            TheNames[5] = FieldNames.com_UDF2;
            TheNames[6] = FieldNames.com_UDf3;
            return TheNames;
        }
        private string[] GetFieldValuesArray()
        {
            string[] TheValues = new string[TheFieldCount];
            TheValues[0] = com_Color.ToString();
            TheValues[1] = com_ID.ToString();
            // Throws NullReferenceException if Name was set to null; the other string fields
            // behave the same way.
            TheValues[2] = com_Name.ToString();
            TheValues[3] = com_RelatedFiles.ToString();
            TheValues[4] = com_UDF1.ToString();
            TheValues[5] = com_UDF2.ToString();
            TheValues[6] = com_UDf3.ToString();
            return TheValues;
        }
        public virtual int Save()
        {
            int RetVal = -1;
            int TheKeyValue = com_ID;
            string[] TheFieldNames = GetFieldNamesArray();
            string[] TheFieldValues = GetFieldValuesArray();
            // A new object holds int.MinValue, which fails this test and so takes the insert path.
            if (com_ID >= 1)
            {
                RetVal = DataAccess.DataAccess.Update(TheTableName, TheKeyFieldName, TheKeyValue.ToString(), TheFieldNames, TheFieldValues);
            }
            else
            {
                // The key column is left out, so the database gives the new row its key.
                RetVal = DataAccess.DataAccess.Insert(TheTableName, TheFieldNames.Where(n => n != TheKeyFieldName).ToArray(),
                    TheFieldValues.Where((v, i) => TheFieldNames[i] != TheKeyFieldName).ToArray());
                // Example: with index 1 dropped, 6 of the 7 columns are inserted, and Insert's
                // result becomes com_ID for later calls.
                com_ID = RetVal;
            }
            return RetVal;
        }
        public virtual int Delete()
        {
            int RetVal = 0;
            // If com_ID was never set, -2147483648 is passed as the key text.
            RetVal = DataAccess.DataAccess.Delete(TheTableName, TheKeyFieldName, com_ID.ToString());
            return RetVal;
        }

    }
}

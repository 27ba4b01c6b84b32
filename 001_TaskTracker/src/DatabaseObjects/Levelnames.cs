/*
 * Maps one row of tbl_levelnames, which holds a key, a byte level and its name. Save sends the
 * fields as parallel name and value arrays to DataAccess.DataAccess. It updates when lvn_ID is 1
 * or more, and otherwise it inserts and keeps the returned value as lvn_ID. Delete removes the row
 * that matches lvn_ID.
 */
using System.Linq;
namespace DatabaseObjects
{
    public class Levelnames
    {
        private int lvn_ID = int.MinValue;
        /// <summary>
        /// Level is a byte, so it holds 0 to 255; an unset level is sent as "0".
        /// </summary>
        private byte lvn_Level = 0x00;
        private string lvn_LevelName = "";
        /// <summary>
        /// Must equal the number of slots both array builders fill.
        /// </summary>
        private int TheFieldCount = 3;
        public class FieldNames
        {
            public const string lvn_ID = "lvn_ID";
            public const string lvn_Level = "lvn_Level";
            public const string lvn_LevelName = "lvn_LevelName";
        }
        private const string TheKeyFieldName = "lvn_ID";
        private const string TheTableName = "tbl_levelnames";
        public Levelnames()
        {
        }
        public virtual int ID
        {
            get { return lvn_ID; }
            set { lvn_ID = value; }
        }
        public virtual byte Level
        {
            get { return lvn_Level; }
            set { lvn_Level = value; }
        }
        public virtual string LevelName
        {
            get { return lvn_LevelName; }
            set { lvn_LevelName = value; }
        }
        public virtual bool HasKeyField
        {
            get { return TheKeyFieldName != string.Empty; }
        }

        private string[] GetFieldNamesArray()
        {
            // The key comes first at index 0, and GetFieldValuesArray must keep the same order.
            string[] TheNames = new string[TheFieldCount];
            TheNames[0] = FieldNames.lvn_ID;
            TheNames[1] = FieldNames.lvn_Level;
            TheNames[2] = FieldNames.lvn_LevelName;
            return TheNames;
        }
        private string[] GetFieldValuesArray()
        {
            string[] TheValues = new string[TheFieldCount];
            TheValues[0] = lvn_ID.ToString();
            TheValues[1] = lvn_Level.ToString();
            TheValues[2] = lvn_LevelName.ToString();
            return TheValues;
        }
        public virtual int Save()
        {
            int RetVal = -1;
            int TheKeyValue = lvn_ID;
            string[] TheFieldNames = GetFieldNamesArray();
            string[] TheFieldValues = GetFieldValuesArray();
            // A fresh object with int.MinValue, or any key below 1, is inserted.
            if (lvn_ID >= 1)
            {
                RetVal = DataAccess.DataAccess.Update(TheTableName, TheKeyFieldName, TheKeyValue.ToString(), TheFieldNames, TheFieldValues);
            }
            else
            {
                // The key column is left out, so the database gives the new row its key.
                RetVal = DataAccess.DataAccess.Insert(TheTableName, TheFieldNames.Where(n => n != TheKeyFieldName).ToArray(),
                    TheFieldValues.Where((v, i) => TheFieldNames[i] != TheKeyFieldName).ToArray());
                // Example: index 0 is filtered out, so only Level and LevelName are inserted, and
                // Insert's result becomes lvn_ID.
                lvn_ID = RetVal;
            }
            return RetVal;
        }
        public virtual int Delete()
        {
            int RetVal = 0;
            // If lvn_ID was never set, -2147483648 is passed as the key text.
            RetVal = DataAccess.DataAccess.Delete(TheTableName, TheKeyFieldName, lvn_ID.ToString());
            return RetVal;
        }
    }
}

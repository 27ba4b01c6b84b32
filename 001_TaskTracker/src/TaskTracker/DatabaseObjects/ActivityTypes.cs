using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataAccess;

namespace TaskTracker.DatabaseObjects
{
	/// <summary>
	/// In-memory activity types keyed by ID, with at most one entry per ID.
	/// </summary>
	public class ActivityTypes : IEnumerable<ActivityType>
	{
        public ActivityTypes()
		{
		}

        public int Count
        {
            get
            {
                return mdictTaskTypes.Count;
            }
        }

		#region IEnumerator<ActivityType> Members

		public IEnumerator<ActivityType> GetEnumerator()
		{
            foreach (ActivityType activityType in mdictTaskTypes.Values)
                yield return activityType;
        }

        #endregion

		#region IEnumerator Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}


		#endregion

        public void Add(ActivityType activityType)
        {
            // Dictionary.Add throws ArgumentException on a duplicate ID. Unsaved objects all share
            // ID int.MinValue, so only one of them can be held at a time.
            mdictTaskTypes.Add(activityType.ID, activityType);
        }

        public void Delete(int activityTypeID)
        {
            // Removing an absent ID just returns false; no error is raised.
            bool blnResult = mdictTaskTypes.Remove(activityTypeID);
        }

        public ActivityType GetTaskType(int activityTypeID)
        {
            // Throws KeyNotFoundException for an unknown ID, so check ContainsKey first when the
            // ID may be absent.
            return mdictTaskTypes[activityTypeID];
        }

        public void LoadActivityTypesFromDB()
        {
            // Clearing first makes a reload replace the contents; without it the Adds below would
            // throw on IDs already held.
            mdictTaskTypes.Clear();

            DataSet dsActivityTypes = GetActivityTypesFromDB();
            InstantiateActivityTypesFromGrid(dsActivityTypes);
        }

        public bool Contains(ActivityType activityType)
        {
            return mdictTaskTypes.ContainsKey(activityType.ID);
        }

        public bool ContainsKey(int activityTypeID)
        {
            return mdictTaskTypes.ContainsKey(activityTypeID);
        }

        public void FillActivityTypeCombo(ComboBox ActivityCombo)
        {
            ActivityCombo.Items.Clear();
            ActivityCombo.DisplayMember = "ActivityTypeName";

            foreach (ActivityType activityType in mdictTaskTypes.Values)
                ActivityCombo.Items.Add(activityType);
        }

        public void SelectComboActivityType(ComboBox ActivityCombo, ActivityType activity)
        {
            // Items are cast to ActivityType, so the combo must hold only those. If no ID matches,
            // the current selection is left as it is.
            for (int i = 0; i < ActivityCombo.Items.Count; i++)
            {
                if (((ActivityType)ActivityCombo.Items[i]).ID == activity.ID)
                {
                    ActivityCombo.SelectedIndex = i;
                    return;
                }
            }
        }

        public void SelectComboActivityType(ComboBox ActivityCombo, int activityID)
        {
            for (int i = 0; i < ActivityCombo.Items.Count; i++)
            {
                if (((ActivityType)ActivityCombo.Items[i]).ID == activityID)
                {
                    ActivityCombo.SelectedIndex = i;
                    return;
                }
            }
        }

        private DataSet GetActivityTypesFromDB()
        {
            // Rows are requested sorted by name, ascending.
            DataSet retVal = null;

			//Using DataAccess.dll helper classes
			
				retVal = DataAccess.DataAccess.SelectAll(ActivityType.TABLE_NAME,
					new string[] {ActivityType.FieldNames.ttp_Name},
					new DataAccess.DataAccessSortOrder[]{DataAccess.DataAccessSortOrder.SortOrderAsc});
			//Return the new object

            return retVal;
        }

        /// <summary>
        /// A null or table-less DataSet leaves the collection empty. The int casts expect Int32
        /// columns; DBNull or another type throws InvalidCastException.
        /// </summary>
        private void InstantiateActivityTypesFromGrid(DataSet dsActivityTypes)
        {  
            
            //Step through the returned rows and create a corresponding activity type
            if (dsActivityTypes != null && dsActivityTypes.Tables.Count > 0)
            {
                foreach (DataRow taskRow in dsActivityTypes.Tables[0].Rows)
                {
					ActivityType currentActivityType = new ActivityType();
					currentActivityType.ActivityTypeColor = (int) taskRow[ActivityType.FieldNames.ttp_Color];
					currentActivityType.Description = taskRow[ActivityType.FieldNames.ttp_Description].ToString();
					currentActivityType.ID = (int) taskRow[ActivityType.FieldNames.ttp_ID];
					currentActivityType.ActivityTypeName = taskRow[ActivityType.FieldNames.ttp_Name].ToString();

                    mdictTaskTypes.Add(currentActivityType.ID, currentActivityType);
                }
            }
        }

		Dictionary<int, ActivityType> mdictTaskTypes = new Dictionary<int,ActivityType>();
	}
}

namespace TaskTracker.Properties
{
    /// <summary>
    /// Strongly typed access to the string resources in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TaskTracker.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string AllCaps_TASK_TRACKER_IS_UNABLE_TO_FIND_ANY
        {
            get { return ResourceManager.GetString("AllCaps_TASK_TRACKER_IS_UNABLE_TO_FIND_ANY"); }
        }

        internal static string AllCaps_TASKS_TO_ASSIGN_TIME_TOWARDS_DID_TASK_TRACKER_DETECT_
        {
            get { return ResourceManager.GetString("AllCaps_TASKS_TO_ASSIGN_TIME_TOWARDS_DID_TASK_TRACKER_DETECT_"); }
        }

        internal static string AllCaps_THE_DATABASE_CONNECTION_CHECK_YOUR_CONNECTION_SETTINGS_
        {
            get { return ResourceManager.GetString("AllCaps_THE_DATABASE_CONNECTION_CHECK_YOUR_CONNECTION_SETTINGS_"); }
        }

        internal static string AllCaps_INVALID_ACTIVITY
        {
            get { return ResourceManager.GetString("AllCaps_INVALID_ACTIVITY"); }
        }

        internal static string AllCaps_THIS_FEATURE_WILL_BE_MERGED_WITH_EDIT_WHICH_LETS_USERS_SAVE_DELETE_CHANGES_
        {
            get { return ResourceManager.GetString("AllCaps_THIS_FEATURE_WILL_BE_MERGED_WITH_EDIT_WHICH_LETS_USERS_SAVE_DELETE_CHANGES_"); }
        }

        internal static string AllCaps_FEATURE_UNDER_CONSTRUCTION
        {
            get { return ResourceManager.GetString("AllCaps_FEATURE_UNDER_CONSTRUCTION"); }
        }

        internal static string P0D_P0D_P0D
        {
            get { return ResourceManager.GetString("P0D_P0D_P0D"); }
        }

        internal static string ERROR_UNABLE_TO_DAY_ROLL_OCCUR_DURING_TIME_ENTRY
        {
            get { return ResourceManager.GetString("ERROR_UNABLE_TO_DAY_ROLL_OCCUR_DURING_TIME_ENTRY"); }
        }

        internal static string NoTaskSelectedMessage
        {
            get { return ResourceManager.GetString("NoTaskSelectedMessage"); }
        }

        internal static string StartTaskCaption
        {
            get { return ResourceManager.GetString("StartTaskCaption"); }
        }

        internal static string NoTasksAvailableMessage
        {
            get { return ResourceManager.GetString("NoTasksAvailableMessage"); }
        }

        internal static string AllCaps_COULD_NOT_FIND_THAT_TASK_IN_THE_VIEW_
        {
            get { return ResourceManager.GetString("AllCaps_COULD_NOT_FIND_THAT_TASK_IN_THE_VIEW_"); }
        }

        internal static string AllCaps_TASK_TRACKER
        {
            get { return ResourceManager.GetString("AllCaps_TASK_TRACKER"); }
        }

        internal static string AllCaps_LARGE_DATABASES_MAY_CAUSE_TASK_TRACKER_TO_EXERT_HIGH_CPU_UTILIZATION_FOR_SEVERAL_MINUTES_DO_YOU_WISH_TO_CONTINUE_
        {
            get { return ResourceManager.GetString("AllCaps_LARGE_DATABASES_MAY_CAUSE_TASK_TRACKER_TO_EXERT_HIGH_CPU_UTILIZATION_FOR_SEVERAL_MINUTES_DO_YOU_WISH_TO_CONTINUE_"); }
        }

        internal static string UNVERIFIED
        {
            get { return ResourceManager.GetString("UNVERIFIED"); }
        }

        internal static string TIME_ENTRIES_FOR
        {
            get { return ResourceManager.GetString("TIME_ENTRIES_FOR"); }
        }
    }
}

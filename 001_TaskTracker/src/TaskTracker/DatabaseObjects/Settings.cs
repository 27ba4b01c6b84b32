using System;
using System.Xml.Serialization;

namespace TaskTracker.DatabaseObjects
{
    /// <summary>
    /// User preferences. Field initialisers supply the defaults, so a new instance already holds
    /// them, and the setters store values without any checks.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Enum for how to display the default task list when the app
        /// first loads
        /// </summary>
        public enum TaskFilter
        {
            /// <summary>
            /// Members take the values 0, 1 and 2 in declaration order; reordering them changes
            /// what any stored number means. The same holds for CalendarColorMode.
            /// </summary>
            Open,
            OpenWithFinishedSubTasks,
            OpenWithAllSubTasks
        }

        /// <summary>
        /// How to color tasks in the calendar
        /// </summary>
        public enum CalendarColorMode
        {
            None,
            ColorByTask,
            ColorByActivity
        }

        public enum FontSizes
        {
            /// <summary>
            /// The underlying values are the sizes themselves, so casting to int gives 8, 10 or 12.
            /// </summary>
            Small = 8,
            Medium = 10,
            Large = 12
        }

        public Settings()
        {
        }

        public TaskFilter DefaultTaskFilter
        {
            get
            {
                return mDefaultTaskFilter;
            }
            set
            {
                mDefaultTaskFilter = value;
            }
        }

        public bool CalendarShowWeekends
        {
            get
            {
                return mCalendarShowWeekends;
            }
            set
            {
                mCalendarShowWeekends = value;
            }
        }

        public CalendarColorMode CalColorMode
        {
            get
            {
                return mCalColorMode;
            }
            set
            {
                mCalColorMode = value;
            }
        }
        
        /// <summary>
        /// The minutes after midnight that the work day starts
        /// </summary>
        public int WorkingHourStartMinute
        {
            get
            {
                return miWorkingHourStartMinute;
            }
            set
            {
                miWorkingHourStartMinute = value;
            }
        }

        /// <summary>
        /// The minutes after midnight that the work day ends
        /// </summary>
        public int WorkingHourEndMinute
        {
            get
            {
                return miWorkingHourEndMinute;
            }
            set
            {
                miWorkingHourEndMinute = value;
            }
        }

        /// <summary>
        /// The number of minutes for lunch.
        /// </summary>
        public int LunchMinutes
        {
            get
            {
                return miLunchMinutes;
            }
            set
            {
                miLunchMinutes = value;
            }
        }

        /// <summary>
        /// Whether to save the position, width and visibility of the panels
        /// </summary>
        public bool SavePanelSettings
        {
            get
            {
                return mblnSavePanelSettings;
            }
            set
            {
                mblnSavePanelSettings = value;
            }
        }

        /// <summary>
        /// Whether or not to show the application in the taskbar when the app
        /// is minimized
        /// </summary>
        public bool ShowTaskBarOnMinimize
        {
            get
            {
                return mblnShowTaskBarOnMinimize;
            }
            set
            {
                mblnShowTaskBarOnMinimize = value;
            }
        }

        /// <summary>
        /// Whether or not to show the tray icon in the system tray
        /// </summary>
        public bool ShowTrayIcon
        {
            get
            {
                return mblnShowTrayIcon;
            }
            set
            {
                mblnShowTrayIcon = value;
            }
        }

        /// <summary>
        /// Whether or not to show the application in the taskbar
        /// </summary>
        public bool ShowInTaskbar
        {
            get
            {
                return mblnShowInTaskbar;
            }
            set
            {
                mblnShowInTaskbar = value;
            }
        }

        /// <summary>
        /// Whether or not the subtask color is locked to the parent color
        /// </summary>
        public bool SubTaskColorLocked
        {
            get
            {
                return mblnSubTaskColorLocked;
            }
            set
            {
                mblnSubTaskColorLocked = value;
            }
        }

        /// <summary>
        /// The current user
        /// </summary>
        public string UserName
        {
            get
            {
                return mstrUserName;
            }
            set
            {
                mstrUserName = value;
            }
        }

        /// <summary>
        /// The font size used for the entire application
        /// </summary>
        public FontSizes FontSize
        {
            // Any int can be cast to FontSizes and stored here, e.g. 9, even though it is not a
            // named member.
            get { return mintFontSize; }
            set { mintFontSize = value; }
        }


        TaskFilter mDefaultTaskFilter = TaskFilter.Open;
        bool mCalendarShowWeekends = true;
        CalendarColorMode mCalColorMode = CalendarColorMode.ColorByActivity;
        /// <summary>
        /// 480 is 08:00 and 1020 is 17:00. With 60 minutes of lunch that gives 480 working minutes,
        /// i.e. 8 hours. Nothing here keeps start before end or lunch within the span.
        /// </summary>
        int miWorkingHourStartMinute = 480;
        int miWorkingHourEndMinute = 1020;
        int miLunchMinutes = 60;
        bool mblnShowTrayIcon = false;
        bool mblnShowInTaskbar = false;
        bool mblnSubTaskColorLocked = false;
        /// <summary>
        /// Starts as null rather than an empty string, so readers must handle null.
        /// </summary>
        string mstrUserName = null;
        bool mblnSavePanelSettings = true;
        bool mblnShowTaskBarOnMinimize = true;
        FontSizes mintFontSize = FontSizes.Small;
    }
}

/*
 * Wraps one TimeEntryView as event arguments. The reference is set once in the constructor and has
 * a getter but no setter.
 */
using System;

namespace JobTrackingControls.Calendar
{
    public class TimeEntryEventArgs : EventArgs
    {
        private TimeEntryView _timeEntry;
        public TimeEntryEventArgs(TimeEntryView timeEntryView)
        {
            _timeEntry = timeEntryView;
        }

        public TimeEntryView TimeEntryViewInstance
        {
            get { return _timeEntry; }
        }
    }
}

/*
 * Holds a start and end date plus a list of TimeEntryView items for an event, and a handler can
 * fill or replace that list. All three values can still be set after construction.
 */
using System;
using System.Collections.Generic;

namespace JobTrackingControls.Calendar
{
    public class ResolveTimeEntryEventArgs : EventArgs
    {
        private DateTime _startDate;
        private DateTime _endDate;
        private List<TimeEntryView> _timeEntryCollection;

        public ResolveTimeEntryEventArgs(DateTime start, DateTime end)
        {
            _startDate = start;
            _endDate = end;
            // The list starts empty rather than null, so handlers can add to TimeEntries directly.
            // The setter can still swap in another list or null.
            _timeEntryCollection = new List<TimeEntryView>();
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public List<TimeEntryView> TimeEntries
        {
            get { return _timeEntryCollection; }
            set { _timeEntryCollection = value; }
        }
    }
}

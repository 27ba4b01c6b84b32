/*
 * Carries one TimeEntry as event data, handing over the instance it was constructed with through a
 * read-only property.
 */
using System;
using TaskTracker;
using DataAccess;
namespace TaskTracker.DatabaseObjects
{
	public class TimeEntryObjectEventArgs : EventArgs
	{
		private TimeEntry timeEntryInstance;

		public TimeEntryObjectEventArgs(TimeEntry timeEntry)
		{
			this.timeEntryInstance = timeEntry;
		}

		public TimeEntry TimeEntry
		{
			get { return timeEntryInstance; }
		}			
	}
}

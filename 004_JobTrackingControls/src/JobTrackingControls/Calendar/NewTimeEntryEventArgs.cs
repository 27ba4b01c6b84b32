using System;

namespace JobTrackingControls.Calendar
{
    /// <summary>
    /// The event data of NewTimeEntryEventHandler. Nothing reads a member of it, so it holds none.
    /// </summary>
    public class NewTimeEntryEventArgs : EventArgs
    {
    }
}

using System.Windows.Forms;

namespace JobTrackingControls.Calendar {
    public enum SelectionType { DateRange, TimeEntry }
    public delegate void NewTimeEntryEventHandler(object sender, NewTimeEntryEventArgs args);
    public delegate void ResolveTimeEntriesEventHandler(object sender, ResolveTimeEntryEventArgs args);

    
    /// <summary>
    /// A contract for a mouse-driven tool attached to a DayView. The view forwards its mouse events
    /// to the tool, and Reset clears whatever interaction is in progress.
    /// </summary>
    public interface ITool {
        DayView DayView { get; set;}
        void Reset();
        void MouseMove(MouseEventArgs e);
        void MouseUp(MouseEventArgs e);
        void MouseDown(MouseEventArgs e);
    }
}

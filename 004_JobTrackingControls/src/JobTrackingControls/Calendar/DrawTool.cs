using System;
using System.Drawing;
using System.Windows.Forms;

namespace JobTrackingControls.Calendar
{
    /// <summary>
    /// The calendar's mouse tool. Dragging an entry moves it, and dragging its top or bottom edge
    /// resizes it, in quarter-hour steps: the entry's dates change in place and the view raises
    /// TimeEntryMove, so the owner can save them on MouseUp. Dragging empty space selects half-hour
    /// rows of one day as SelectionStart..SelectionEnd. The running entry (CurrentTimeEntryID) is
    /// not dragged.
    /// </summary>
    public class DrawTool : ITool
    {
        private enum Mode { None, Move, ResizeTop, ResizeBottom, Select }

        private const int EdgeSize = 5;
        private static readonly long StepTicks = TimeSpan.FromMinutes(15).Ticks;

        private Mode mode;
        private TimeEntryView entry;
        private DateTime grabTime;
        private DateTime originalStart;
        private DateTime originalEnd;

        public DayView DayView { get; set; }

        public void Reset()
        {
            mode = Mode.None;
            entry = null;
        }

        public void MouseDown(MouseEventArgs e)
        {
            Reset();
            if (e.Button != MouseButtons.Left || DayView.HeaderClicked(e.X, e.Y))
                return;
            Rectangle bounds;
            TimeEntryView view = DayView.GetTimeEntryAt(e.X, e.Y, out bounds);
            grabTime = DayView.GetTimeAt(e.X, e.Y);
            if (view == null)
            {
                mode = Mode.Select;
                grabTime = HalfHourStart(grabTime);
                DayView.SelectionStart = grabTime;
                DayView.SelectionEnd = grabTime.AddMinutes(30);
                return;
            }
            DayView.SelectionEnd = DayView.SelectionStart;
            if (view.ID == DayView.CurrentTimeEntryID)
                return;
            entry = view;
            originalStart = view.StartDate;
            originalEnd = view.EndDate;
            mode = EdgeAt(e.Y, bounds);
        }

        public void MouseMove(MouseEventArgs e)
        {
            if (mode != Mode.None && e.Button != MouseButtons.Left)
                Reset();
            if (mode == Mode.None)
            {
                Rectangle bounds;
                TimeEntryView view = DayView.GetTimeEntryAt(e.X, e.Y, out bounds);
                bool edge = view != null && view.ID != DayView.CurrentTimeEntryID && EdgeAt(e.Y, bounds) != Mode.Move;
                DayView.Cursor = edge ? Cursors.SizeNS : Cursors.Default;
                return;
            }
            DateTime time = DayView.GetTimeAt(e.X, e.Y);
            DateTime sameDay = originalStart.Date + time.TimeOfDay;
            if (mode == Mode.Move)
            {
                TimeSpan delta = new TimeSpan((long)Math.Round((double)(time - grabTime).Ticks / StepTicks) * StepTicks);
                SetDates(originalStart + delta, originalEnd + delta);
            }
            else if (mode == Mode.ResizeTop && Snap(sameDay) < originalEnd)
                SetDates(Snap(sameDay), originalEnd);
            else if (mode == Mode.ResizeBottom && Snap(sameDay) > originalStart)
                SetDates(originalStart, Snap(sameDay));
            else if (mode == Mode.Select)
            {
                DateTime slot = HalfHourStart(grabTime.Date + time.TimeOfDay);
                DayView.SelectionStart = slot < grabTime ? slot : grabTime;
                DayView.SelectionEnd = (slot < grabTime ? grabTime : slot).AddMinutes(30);
            }
        }

        public void MouseUp(MouseEventArgs e)
        {
            Reset();
        }

        private static Mode EdgeAt(int y, Rectangle bounds)
        {
            if (bounds.Height > 3 * EdgeSize && y < bounds.Top + EdgeSize)
                return Mode.ResizeTop;
            if (bounds.Height > 3 * EdgeSize && y >= bounds.Bottom - EdgeSize)
                return Mode.ResizeBottom;
            return Mode.Move;
        }

        private static DateTime HalfHourStart(DateTime time)
        {
            return time.Date.AddMinutes((int)time.TimeOfDay.TotalMinutes / 30 * 30);
        }

        private static DateTime Snap(DateTime time)
        {
            return new DateTime((time.Ticks + StepTicks / 2) / StepTicks * StepTicks);
        }

        private void SetDates(DateTime start, DateTime end)
        {
            if (start == entry.StartDate && end == entry.EndDate)
                return;
            entry.StartDate = start;
            entry.EndDate = end;
            DayView.RaiseTimeEntryMove(entry);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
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

    /// <summary>
    /// A week calendar: one column per day from StartDate for DaysToShow days under a row of date
    /// headers, and half-hour rows of HalfHourHeight pixels that scroll vertically. The view owns no
    /// entries: each paint asks for those of the days shown through ResolveTimeEntries. Overlapping
    /// entries share their column side by side. Mouse input goes to the ActiveTool after the
    /// entry under the pointer has been selected, and before the public mouse events are raised.
    /// </summary>
    public class DayView : Control
    {
        public delegate void TaskViewDoubleClickAddEventHandler(DateTime startDate);
        public delegate void TaskViewDoubleClickEventHandler(int timeEntryId);
        public delegate void TaskViewCurrentTaskClickedEvent();

        public event ResolveTimeEntriesEventHandler ResolveTimeEntries;
        /// <summary>Raised by a double click on empty space, with the time there.</summary>
        public event TaskViewDoubleClickAddEventHandler TaskViewDoubleClickAdd;
        /// <summary>Raised by a double click on an entry other than the running one, with its ID.</summary>
        public event TaskViewDoubleClickEventHandler TaskViewDoubleClick;
        /// <summary>Raised by a double click on the running entry (CurrentTimeEntryID).</summary>
        public event TaskViewCurrentTaskClickedEvent CurrentTimeEntryClicked;
        /// <summary>Raised each time the tool changes an entry's dates.</summary>
        public event EventHandler<TimeEntryEventArgs> TimeEntryMove;

        private const int RulerWidth = 50;
        private VScrollBar scrollBar;
        private ITool activeTool;
        // The entries of the last ResolveTimeEntries; null when the days shown have changed since.
        private List<TimeEntryView> timeEntries;
        private TimeEntryView hoverEntry;
        private TimeEntryView selectedTimeEntry;
        private DateTime startDate;
        private DateTime selectedDate;
        private DateTime selectionStart;
        private DateTime selectionEnd;
        private int daysToShow = 5;
        private int halfHourHeight = 18;
        private int currentTimeEntryID = -1;
        private int workingHourStart = 8;
        private int workingMinuteStart;
        private int workingHourEnd = 17;
        private int workingMinuteEnd;

        public DayView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            scrollBar = new VScrollBar();
            scrollBar.Dock = DockStyle.Right;
            scrollBar.TabStop = false;
            scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scrollBar);
            UpdateScrollBar();
            ScrollToWorkingStart();
        }

        public ITool ActiveTool
        {
            get { return activeTool; }
            set { activeTool = value; }
        }

        public bool AllowInplaceEditing { get; set; }

        public bool AllowNew { get; set; }

        /// <summary>The ID of the running entry, drawn with a red border and not dragged; -1 for none.</summary>
        public int CurrentTimeEntryID
        {
            get { return currentTimeEntryID; }
            set { currentTimeEntryID = value; Invalidate(); }
        }

        public int DaysToShow
        {
            get { return daysToShow; }
            set { daysToShow = value; timeEntries = null; Invalidate(); }
        }

        /// <summary>The height in pixels of one half-hour row; the time at the top stays in view.</summary>
        public int HalfHourHeight
        {
            get { return halfHourHeight; }
            set
            {
                DateTime top = GetTimeAt(RulerWidth, HeaderHeight);
                halfHourHeight = value;
                UpdateScrollBar();
                ScrollToTime(top);
            }
        }

        /// <summary>The highlighted day.</summary>
        public DateTime SelectedDate
        {
            get { return selectedDate; }
            set { selectedDate = value; Invalidate(); }
        }

        public TimeEntryView SelectedTimeEntry
        {
            get { return selectedTimeEntry; }
            set { selectedTimeEntry = value; Invalidate(); }
        }

        /// <summary>SelectionStart and SelectionEnd hold the time range drawn on empty space.</summary>
        public DateTime SelectionStart
        {
            get { return selectionStart; }
            set { selectionStart = value; Invalidate(); }
        }

        public DateTime SelectionEnd
        {
            get { return selectionEnd; }
            set { selectionEnd = value; Invalidate(); }
        }

        /// <summary>The first day shown; the time of day is dropped.</summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value.Date; timeEntries = null; Invalidate(); }
        }

        /// <summary>Setting the start of the working hours scrolls it to the top.</summary>
        public int WorkingHourStart
        {
            get { return workingHourStart; }
            set { workingHourStart = value; ScrollToWorkingStart(); }
        }

        public int WorkingMinuteStart
        {
            get { return workingMinuteStart; }
            set { workingMinuteStart = value; ScrollToWorkingStart(); }
        }

        public int WorkingHourEnd
        {
            get { return workingHourEnd; }
            set { workingHourEnd = value; Invalidate(); }
        }

        public int WorkingMinuteEnd
        {
            get { return workingMinuteEnd; }
            set { workingMinuteEnd = value; Invalidate(); }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        private int DayWidth
        {
            get { return Math.Max(1, (ClientSize.Width - scrollBar.Width - RulerWidth) / Math.Max(1, daysToShow)); }
        }

        /// <summary>
        /// The time at a client point, to the minute. Points in the header give the day's top visible
        /// time; points left or right of the days, the first or last day.
        /// </summary>
        public DateTime GetTimeAt(int x, int y)
        {
            int day = Math.Max(Math.Min((x - RulerWidth) / DayWidth, daysToShow - 1), 0);
            int minutes = (Math.Max(y - HeaderHeight, 0) + scrollBar.Value) * 30 / halfHourHeight;
            return startDate.AddDays(day).AddMinutes(Math.Min(minutes, 24 * 60 - 1));
        }

        public bool HeaderClicked(int x, int y)
        {
            return y >= 0 && y < HeaderHeight && x >= RulerWidth;
        }

        /// <summary>The entry drawn at a client point, or null.</summary>
        public TimeEntryView GetTimeEntryAt(int x, int y)
        {
            Rectangle bounds;
            return GetTimeEntryAt(x, y, out bounds);
        }

        /// <summary>An entry with StartDate &lt;= time &lt;= EndDate, or null.</summary>
        public TimeEntryView GetTimeEntryAt(DateTime time)
        {
            if (timeEntries == null)
                RefreshTimeEntries();
            foreach (TimeEntryView view in timeEntries)
            {
                if (view.StartDate <= time && time <= view.EndDate)
                    return view;
            }
            return null;
        }

        /// <summary>
        /// The dates for a new entry at a time: the selected range when the time lies in it, else the
        /// half-hour row around the time.
        /// </summary>
        public void GetNewTimeEntryDates(DateTime time, out DateTime start, out DateTime end)
        {
            if (selectionStart <= time && time < selectionEnd)
            {
                start = selectionStart;
                end = selectionEnd;
                return;
            }
            start = time.Date.AddMinutes((int)time.TimeOfDay.TotalMinutes / 30 * 30);
            end = start.AddMinutes(30);
        }

        /// <summary>Scrolls the time of day to the top, or as near it as the scroll range allows.</summary>
        public void ScrollToTime(DateTime time)
        {
            scrollBar.Value = Math.Min((int)(time.TimeOfDay.TotalMinutes * halfHourHeight / 30), MaxScroll);
            Invalidate();
        }

        /// <summary>Highlights the time's day and scrolls to the time.</summary>
        public void ShowTime(DateTime time)
        {
            SelectedDate = time.Date;
            ScrollToTime(time);
        }

        internal TimeEntryView GetTimeEntryAt(int x, int y, out Rectangle bounds)
        {
            List<KeyValuePair<TimeEntryView, Rectangle>> entries = GetEntryBounds();
            for (int i = entries.Count - 1; i >= 0; i--)
            {
                if (y >= HeaderHeight && entries[i].Value.Contains(x, y))
                {
                    bounds = entries[i].Value;
                    return entries[i].Key;
                }
            }
            bounds = Rectangle.Empty;
            return null;
        }

        internal void RaiseTimeEntryMove(TimeEntryView view)
        {
            Invalidate();
            if (TimeEntryMove != null)
                TimeEntryMove(this, new TimeEntryEventArgs(view));
        }

        private void ScrollToWorkingStart()
        {
            ScrollToTime(DateTime.MinValue.AddMinutes(workingHourStart * 60 + workingMinuteStart));
        }

        private int MaxScroll
        {
            get { return Math.Max(0, 48 * halfHourHeight - scrollBar.LargeChange); }
        }

        private void UpdateScrollBar()
        {
            int largeChange = Math.Max(1, ClientSize.Height - HeaderHeight);
            scrollBar.Value = Math.Min(scrollBar.Value, Math.Max(0, 48 * halfHourHeight - largeChange));
            scrollBar.Maximum = 48 * halfHourHeight - 1;
            scrollBar.LargeChange = largeChange;
            scrollBar.SmallChange = halfHourHeight;
        }

        /// <summary>The y of a time of day (up to 24 hours) in client coordinates.</summary>
        private int TimeToY(TimeSpan time)
        {
            return HeaderHeight - scrollBar.Value + (int)Math.Ceiling(time.TotalMinutes * halfHourHeight / 30);
        }

        /// <summary>
        /// Asks for the entries of the days shown and lays them out: entries that overlap in time form a
        /// group, each gets the first lane free at its start, and Span is the number of lanes of its group.
        /// </summary>
        private void RefreshTimeEntries()
        {
            ResolveTimeEntryEventArgs args = new ResolveTimeEntryEventArgs(startDate, startDate.AddDays(daysToShow).AddTicks(-1));
            if (ResolveTimeEntries != null)
                ResolveTimeEntries(this, args);
            timeEntries = args.TimeEntries;

            List<TimeEntryView> sorted = new List<TimeEntryView>(timeEntries);
            sorted.Sort(delegate(TimeEntryView a, TimeEntryView b) { return a.StartDate.CompareTo(b.StartDate); });
            List<TimeEntryView> group = new List<TimeEntryView>();
            List<DateTime> laneEnds = new List<DateTime>();
            DateTime groupEnd = DateTime.MinValue;
            foreach (TimeEntryView view in sorted)
            {
                if (view.StartDate >= groupEnd)
                {
                    foreach (TimeEntryView member in group)
                        member.Span = laneEnds.Count;
                    group.Clear();
                    laneEnds.Clear();
                }
                view.OverlappingIds.Clear();
                foreach (TimeEntryView member in group)
                {
                    if (member.EndDate > view.StartDate)
                    {
                        member.OverlappingIds.Add(view.ID);
                        view.OverlappingIds.Add(member.ID);
                    }
                }
                int lane = laneEnds.FindIndex(delegate(DateTime end) { return end <= view.StartDate; });
                if (lane < 0)
                {
                    lane = laneEnds.Count;
                    laneEnds.Add(view.EndDate);
                }
                laneEnds[lane] = view.EndDate;
                view.Lane = lane;
                group.Add(view);
                if (view.EndDate > groupEnd)
                    groupEnd = view.EndDate;
            }
            foreach (TimeEntryView member in group)
                member.Span = laneEnds.Count;
        }

        /// <summary>The rectangles of the entries, one per day an entry covers, in drawing order.</summary>
        private List<KeyValuePair<TimeEntryView, Rectangle>> GetEntryBounds()
        {
            if (timeEntries == null)
                RefreshTimeEntries();
            List<KeyValuePair<TimeEntryView, Rectangle>> result = new List<KeyValuePair<TimeEntryView, Rectangle>>();
            int laneRoom = DayWidth - 6;
            foreach (TimeEntryView view in timeEntries)
            {
                for (int day = 0; day < daysToShow; day++)
                {
                    DateTime dayStart = startDate.AddDays(day);
                    DateTime nextDay = dayStart.AddDays(1);
                    if (view.StartDate >= nextDay || (view.StartDate < dayStart && view.EndDate <= dayStart))
                        continue;
                    int top = TimeToY((view.StartDate > dayStart ? view.StartDate : dayStart) - dayStart);
                    int bottom = TimeToY((view.EndDate < nextDay ? view.EndDate : nextDay) - dayStart);
                    int laneWidth = laneRoom / view.Span;
                    Rectangle bounds = new Rectangle(RulerWidth + day * DayWidth + view.Lane * laneWidth, top, laneWidth, Math.Max(bottom - top, 4));
                    result.Add(new KeyValuePair<TimeEntryView, Rectangle>(view, bounds));
                }
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            RefreshTimeEntries();
            Graphics g = e.Graphics;
            int headerHeight = HeaderHeight;
            int dayWidth = DayWidth;
            int gridRight = RulerWidth + dayWidth * daysToShow;
            TimeSpan workStart = new TimeSpan(workingHourStart, workingMinuteStart, 0);
            TimeSpan workEnd = new TimeSpan(workingHourEnd, workingMinuteEnd, 0);
            g.Clear(SystemColors.Control);

            using (Brush offHours = new SolidBrush(Color.FromArgb(226, 232, 242)))
            using (Brush workHours = new SolidBrush(Color.FromArgb(255, 255, 232)))
            using (Brush selection = new SolidBrush(Color.FromArgb(160, 190, 235)))
            {
                for (int day = 0; day < daysToShow; day++)
                {
                    int left = RulerWidth + day * dayWidth;
                    g.FillRectangle(offHours, left, TimeToY(TimeSpan.Zero), dayWidth, TimeToY(TimeSpan.FromDays(1)) - TimeToY(TimeSpan.Zero));
                    g.FillRectangle(workHours, left, TimeToY(workStart), dayWidth, TimeToY(workEnd) - TimeToY(workStart));
                    if (selectionEnd > selectionStart && selectionStart.Date == startDate.AddDays(day))
                        g.FillRectangle(selection, left, TimeToY(selectionStart.TimeOfDay), dayWidth, TimeToY(selectionEnd - selectionStart.Date) - TimeToY(selectionStart.TimeOfDay));
                }
            }
            using (Pen hourPen = new Pen(Color.FromArgb(165, 191, 225)))
            using (Pen halfHourPen = new Pen(Color.FromArgb(213, 225, 241)))
            using (Brush rulerText = new SolidBrush(ForeColor))
            {
                for (int row = 0; row <= 48; row++)
                {
                    int y = TimeToY(TimeSpan.FromMinutes(row * 30));
                    g.DrawLine(row % 2 == 0 ? hourPen : halfHourPen, row % 2 == 0 ? 0 : RulerWidth, y, gridRight, y);
                    if (row % 2 == 0 && row < 48)
                        g.DrawString(string.Format("{0:00}:00", row / 2), Font, rulerText, 4, y + 2);
                }
                for (int day = 0; day <= daysToShow; day++)
                    g.DrawLine(hourPen, RulerWidth + day * dayWidth, headerHeight, RulerWidth + day * dayWidth, ClientSize.Height);
            }

            g.SetClip(new Rectangle(RulerWidth, headerHeight, gridRight - RulerWidth + 1, ClientSize.Height - headerHeight));
            foreach (KeyValuePair<TimeEntryView, Rectangle> entry in GetEntryBounds())
            {
                TimeEntryView view = entry.Key;
                Rectangle bounds = entry.Value;
                using (Brush fill = new SolidBrush(view.Color))
                using (Brush edge = new SolidBrush(view.BorderColor))
                using (Brush text = new SolidBrush(view.TextColor))
                using (Pen border = new Pen(view.ID == currentTimeEntryID ? Color.Red : view.BorderColor, view == selectedTimeEntry ? 3 : 1))
                {
                    g.FillRectangle(fill, bounds);
                    g.FillRectangle(edge, bounds.X, bounds.Y, 5, bounds.Height);
                    if (bounds.Width > 12)
                        g.DrawString(view.Title, Font, text, new RectangleF(bounds.X + 7, bounds.Y + 2, bounds.Width - 9, bounds.Height - 2));
                    g.DrawRectangle(border, bounds);
                }
            }
            g.ResetClip();

            using (Brush headerBack = new SolidBrush(SystemColors.Control))
            using (Brush selectedBack = new SolidBrush(SystemColors.Highlight))
            using (Brush headerText = new SolidBrush(ForeColor))
            using (Brush selectedText = new SolidBrush(SystemColors.HighlightText))
            using (Pen headerPen = new Pen(SystemColors.ControlDark))
            using (StringFormat centred = new StringFormat())
            {
                centred.Alignment = StringAlignment.Center;
                centred.LineAlignment = StringAlignment.Center;
                g.FillRectangle(headerBack, 0, 0, ClientSize.Width, headerHeight);
                for (int day = 0; day < daysToShow; day++)
                {
                    DateTime date = startDate.AddDays(day);
                    Rectangle cell = new Rectangle(RulerWidth + day * dayWidth, 0, dayWidth, headerHeight - 1);
                    bool selected = date == selectedDate.Date;
                    if (selected)
                        g.FillRectangle(selectedBack, cell);
                    g.DrawString(date.ToString("ddd, MMM d"), Font, selected ? selectedText : headerText, cell, centred);
                    g.DrawRectangle(headerPen, cell);
                }
            }
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            UpdateScrollBar();
            base.OnResize(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            scrollBar.Value = Math.Max(0, Math.Min(scrollBar.Value - e.Delta * halfHourHeight / 120, MaxScroll));
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Left and Right step the owner's date while the view has the focus.
            if (keyData == Keys.Left || keyData == Keys.Right)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (!HeaderClicked(e.X, e.Y))
                SelectedTimeEntry = GetTimeEntryAt(e.X, e.Y);
            if (activeTool != null)
                activeTool.MouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A new entry under the pointer lets MouseHover fire again, so the owner's tooltip follows it.
            TimeEntryView view = GetTimeEntryAt(e.X, e.Y);
            if (view != hoverEntry)
            {
                hoverEntry = view;
                ResetMouseEventArgs();
            }
            if (activeTool != null)
                activeTool.MouseMove(e);
            base.OnMouseMove(e);
        }

        /// <summary>The tool finishes first, so the owner's MouseUp handler sees the final dates.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (activeTool != null)
                activeTool.MouseUp(e);
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (!HeaderClicked(e.X, e.Y))
            {
                TimeEntryView view = GetTimeEntryAt(e.X, e.Y);
                if (view == null)
                {
                    if (TaskViewDoubleClickAdd != null)
                        TaskViewDoubleClickAdd(GetTimeAt(e.X, e.Y));
                }
                else if (view.ID == currentTimeEntryID)
                {
                    if (CurrentTimeEntryClicked != null)
                        CurrentTimeEntryClicked();
                }
                else if (TaskViewDoubleClick != null)
                    TaskViewDoubleClick(view.ID);
            }
            base.OnMouseDoubleClick(e);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JobTrackingControls.Calendar;
using Xunit;
using static TaskTracker.Tests.TestSupport;

namespace TaskTracker.Tests
{
    public class DayViewTests
    {
        private static readonly DateTime Monday = new DateTime(2024, 3, 4);
        private readonly List<TimeEntryView> views = new List<TimeEntryView>();
        private readonly List<ResolveTimeEntryEventArgs> resolved = new List<ResolveTimeEntryEventArgs>();

        // Set up as EnterTime's designer does, with the form's ResolveTimeEntries rule (start within the range).
        private DayView NewDayView(int daysToShow)
        {
            DayView dayView = new DayView();
            DrawTool drawTool = new DrawTool();
            drawTool.DayView = dayView;
            dayView.ActiveTool = drawTool;
            dayView.Size = new Size(535, 370);
            dayView.HalfHourHeight = 72;
            dayView.DaysToShow = daysToShow;
            dayView.StartDate = Monday;
            dayView.ResolveTimeEntries += delegate(object sender, ResolveTimeEntryEventArgs e)
            {
                resolved.Add(e);
                e.TimeEntries = views.FindAll(v => v.StartDate >= e.StartDate && v.StartDate <= e.EndDate);
            };
            dayView.ScrollToTime(Monday.AddHours(9));
            return dayView;
        }

        private TimeEntryView AddEntry(int id, DateTime start, int minutes)
        {
            TimeEntryView view = new TimeEntryView();
            view.ID = id;
            view.StartDate = start;
            view.EndDate = start.AddMinutes(minutes).AddSeconds(-1);
            views.Add(view);
            return view;
        }

        private static int HeaderBottom(DayView dayView)
        {
            int y = 0;
            while (dayView.HeaderClicked(100, y))
                y++;
            return y;
        }

        private static void Mouse(DayView dayView, string handler, int x, int y, int clicks = 1)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0);
            Call(dayView, handler, e);
        }

        [Fact]
        public void TimeAtAPointAndBackFindsTheEntryDrawnThere()
        {
            DayView dayView = NewDayView(5);
            int top = HeaderBottom(dayView);
            int x = 50 + (535 - 50) * 5 / 10; // the middle of the third day's column

            DateTime time = dayView.GetTimeAt(x, top + 100);
            Assert.Equal(Monday.AddDays(2), time.Date);
            Assert.Equal(TimeSpan.FromHours(1), dayView.GetTimeAt(x, top + 100 + 144) - time);
            Assert.Equal(Monday.AddDays(2), dayView.GetTimeAt(x, 2).Date);
            Assert.Equal(Monday.AddDays(4), dayView.GetTimeAt(2000, -50).Date);

            TimeEntryView entry = AddEntry(7, time.AddMinutes(-10), 20);
            Assert.Same(entry, dayView.GetTimeEntryAt(x, top + 100));
            Assert.Same(entry, dayView.GetTimeEntryAt(time));
            Assert.Same(entry, dayView.GetTimeEntryAt(entry.EndDate));
            Assert.Null(dayView.GetTimeEntryAt(x, top + 100 + 144));
            Assert.Null(dayView.GetTimeEntryAt(x - 100, top + 100));
        }

        [Fact]
        public void OverlappingEntriesAreDrawnSideBySide()
        {
            DayView dayView = NewDayView(1);
            int y = HeaderBottom(dayView) + 108; // 9:45
            TimeEntryView first = AddEntry(1, Monday.AddHours(9), 90);
            TimeEntryView second = AddEntry(2, Monday.AddHours(9.5), 30);
            TimeEntryView later = AddEntry(3, Monday.AddHours(10.5), 30);

            Assert.Same(first, dayView.GetTimeEntryAt(180, y));
            Assert.Same(second, dayView.GetTimeEntryAt(360, y));
            Assert.Same(later, dayView.GetTimeEntryAt(360, y + 108)); // 10:30, alone: full width
        }

        [Fact]
        public void DraggingTheBottomEdgeResizesButTheRunningEntryStays()
        {
            DayView dayView = NewDayView(5);
            int bottom = HeaderBottom(dayView) + 144 - 2; // just above 10:00
            TimeEntryView entry = AddEntry(5, Monday.AddHours(9), 60);

            Mouse(dayView, "OnMouseDown", 80, bottom);
            Mouse(dayView, "OnMouseMove", 80, bottom + 72);
            Mouse(dayView, "OnMouseUp", 80, bottom + 72);
            Assert.Equal(Monday.AddHours(9), entry.StartDate);
            Assert.Equal(Monday.AddHours(10.5), entry.EndDate);

            dayView.CurrentTimeEntryID = 5;
            Mouse(dayView, "OnMouseDown", 80, bottom);
            Mouse(dayView, "OnMouseMove", 80, bottom + 144);
            Assert.Equal(Monday.AddHours(10.5), entry.EndDate);
        }

        [Fact]
        public void DoubleClicksAddEditOrWarnAboutTheRunningEntry()
        {
            DayView dayView = NewDayView(5);
            int top = HeaderBottom(dayView);
            AddEntry(5, Monday.AddHours(9), 60);
            AddEntry(6, Monday.AddDays(1).AddHours(9), 60);
            dayView.CurrentTimeEntryID = 6;
            List<object> raised = new List<object>();
            dayView.TaskViewDoubleClickAdd += time => raised.Add(time);
            dayView.TaskViewDoubleClick += id => raised.Add(id);
            dayView.CurrentTimeEntryClicked += () => raised.Add("running");

            Mouse(dayView, "OnMouseDoubleClick", 80, top + 60, 2);
            Mouse(dayView, "OnMouseDoubleClick", 180, top + 60, 2);
            Mouse(dayView, "OnMouseDoubleClick", 80, top + 200, 2);

            Assert.Equal(new object[] { 5, "running", dayView.GetTimeAt(80, top + 200) }, raised.ToArray());
        }

        [Fact]
        public void NewEntryDatesAreTheDraggedRangeOrTheHalfHourAround()
        {
            DayView dayView = NewDayView(5);
            int top = HeaderBottom(dayView);
            DateTime start, end;

            Mouse(dayView, "OnMouseDown", 80, top + 10);
            Mouse(dayView, "OnMouseMove", 80, top + 150);
            Mouse(dayView, "OnMouseUp", 80, top + 150);
            dayView.GetNewTimeEntryDates(Monday.AddHours(9.75), out start, out end);
            Assert.Equal(Monday.AddHours(9), start);
            Assert.Equal(Monday.AddHours(10.5), end);

            dayView.GetNewTimeEntryDates(Monday.AddHours(13.25), out start, out end);
            Assert.Equal(Monday.AddHours(13), start);
            Assert.Equal(Monday.AddHours(13.5), end);
        }

        [Fact]
        public void ResolveTimeEntriesAsksForTheDaysShownOnlyWhenEntriesAreNeeded()
        {
            DayView dayView = NewDayView(5);
            dayView.StartDate = Monday.AddDays(-1).AddHours(15);
            dayView.DaysToShow = 7;
            Assert.Empty(resolved);

            dayView.GetTimeEntryAt(Monday);
            Assert.Equal(Monday.AddDays(-1), resolved[0].StartDate);
            Assert.Equal(Monday.AddDays(6).AddTicks(-1), resolved[0].EndDate);
        }

        [Fact]
        public void APieWhoseSlicesAreAllZeroIsDrawnEmpty()
        {
            using (Bitmap pie = new JobTrackingControls.PieBitmap().Draw(Color.White, 50, 50, new JobTrackingControls.Slice[2]))
                Assert.Equal(Color.White.ToArgb(), pie.GetPixel(25, 25).ToArgb());
        }
    }
}

/*
 * Lets a user choose a date range in one of two ways: as a named period from a list, or as two
 * dates from pickers. The radRange radio button picks the mode, and its CheckedChanged handler
 * enables either the list or the pickers. Start and End check whether the pickers are enabled to
 * decide where the range comes from. LayoutOrientation moves the same child controls into either a
 * wide two-row arrangement or a tall stacked one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JobTrackingControls {
    public class TimeRangeControl : UserControl {
        public enum LayoutDirection { Horizontal, Vertical };
        /// <summary>
        /// InitializeLayout reads this, and both the constructor and the LayoutOrientation setter
        /// call InitializeLayout.
        /// </summary>
        LayoutDirection fLayoutOrienation = LayoutDirection.Horizontal;
        /// <summary>
        /// Start and End parse these two strings for the All entry, and MinDateString and
        /// MaxDateString return them unchanged.
        /// </summary>
        private string fMinDateString = "3/8/1998";
        private string fMaxDateString = "1/1/2100";

        /// <summary>
        /// The values double as combo box indexes, so their order must match the order in which
        /// InitializeSelections adds the items.
        /// </summary>
        public enum DefinedEntries {
            All,
            Today,
            ThisWeek,
            ThisMonth,
            ThisYear,
            LastWeek,
            LastMonth
        } 

        /// <summary>
        /// The order matters: InitializeComponent creates the child controls that InitializeLayout
        /// moves and InitializeSelections fills. The pickers start at the last seven days up to
        /// now, and they stay disabled until the other radio button is checked.
        /// </summary>
        public TimeRangeControl() {
            InitializeComponent();
            InitializeLayout();
            InitializeSelections();
            this.dtpEndDate.Value = DateTime.Now;
            this.dtpStartDate.Value = DateTime.Now.AddDays(-7);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The positions set here match the vertical arrangement; InitializeLayout sets them again
        /// right after.
        /// </summary>
        private void InitializeComponent() {
            this.fLayoutGroup = new System.Windows.Forms.GroupBox();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEnd = new System.Windows.Forms.Label();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStart = new System.Windows.Forms.Label();
            this.cbxDateRange = new System.Windows.Forms.ComboBox();
            this.radSelectedRange = new System.Windows.Forms.RadioButton();
            this.radRange = new System.Windows.Forms.RadioButton();
            this.fLayoutGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // fLayoutGroup
            // 
            this.fLayoutGroup.Controls.Add(this.dtpEndDate);
            this.fLayoutGroup.Controls.Add(this.lblEnd);
            this.fLayoutGroup.Controls.Add(this.dtpStartDate);
            this.fLayoutGroup.Controls.Add(this.lblStart);
            this.fLayoutGroup.Controls.Add(this.cbxDateRange);
            this.fLayoutGroup.Controls.Add(this.radSelectedRange);
            this.fLayoutGroup.Controls.Add(this.radRange);
            this.fLayoutGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.fLayoutGroup.Name = "fLayoutGroup";
            this.fLayoutGroup.Size = new System.Drawing.Size(189, 164);
            this.fLayoutGroup.TabIndex = 3;
            this.fLayoutGroup.TabStop = false;
            this.fLayoutGroup.Text = "Date Range";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Enabled = false;
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(60, 125);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(111, 20);
            this.dtpEndDate.TabIndex = 11;
            // 
            // lblEnd
            // 
            this.lblEnd.Enabled = false;
            this.lblEnd.Location = new System.Drawing.Point(20, 125);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(34, 20);
            this.lblEnd.TabIndex = 10;
            this.lblEnd.Text = "End:";
            this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEnd.Click += new System.EventHandler(this.lblEnd_Click);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Enabled = false;
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(60, 99);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(111, 20);
            this.dtpStartDate.TabIndex = 9;
            // 
            // lblStart
            // 
            this.lblStart.Enabled = false;
            this.lblStart.Location = new System.Drawing.Point(20, 99);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(34, 20);
            this.lblStart.TabIndex = 8;
            this.lblStart.Text = "Start:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblStart.Click += new System.EventHandler(this.lblStart_Click);
            // 
            // cbxDateRange
            // 
            this.cbxDateRange.FormattingEnabled = true;
            this.cbxDateRange.Location = new System.Drawing.Point(16, 44);
            this.cbxDateRange.Name = "cbxDateRange";
            this.cbxDateRange.Size = new System.Drawing.Size(155, 21);
            this.cbxDateRange.TabIndex = 7;
            // 
            // radSelectedRange
            // 
            this.radSelectedRange.AutoSize = true;
            this.radSelectedRange.Location = new System.Drawing.Point(16, 76);
            this.radSelectedRange.Name = "radSelectedRange";
            this.radSelectedRange.Size = new System.Drawing.Size(124, 17);
            this.radSelectedRange.TabIndex = 1;
            this.radSelectedRange.Text = "Selected Date Range";
            this.radSelectedRange.UseVisualStyleBackColor = true;
            // 
            // radRange
            // 
            this.radRange.AutoSize = true;
            this.radRange.Checked = true;
            this.radRange.Location = new System.Drawing.Point(16, 18);
            this.radRange.Name = "radRange";
            this.radRange.Size = new System.Drawing.Size(83, 17);
            this.radRange.TabIndex = 0;
            this.radRange.TabStop = true;
            this.radRange.Text = "Date Range";
            this.radRange.UseVisualStyleBackColor = true;
            this.radRange.CheckedChanged += new System.EventHandler(this.radRange_CheckedChanged);
            // 
            // TimeRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fLayoutGroup);
            this.Name = "TimeRangeControl";
            this.Size = new System.Drawing.Size(189, 164);
            this.fLayoutGroup.ResumeLayout(false);
            this.fLayoutGroup.PerformLayout();
            this.ResumeLayout(false);
        }
        private void InitializeSelections() {
            this.cbxDateRange.Items.Add("All");
            this.cbxDateRange.Items.Add("Today");
            this.cbxDateRange.Items.Add("This Week");
            this.cbxDateRange.Items.Add("This Month");
            this.cbxDateRange.Items.Add("This Year");
            this.cbxDateRange.Items.Add("Last Week");
            this.cbxDateRange.Items.Add("Last Month");
            this.cbxDateRange.SelectedIndex = (int)DefinedEntries.ThisWeek;
        }
        /// <summary>
        /// Only radRange has this handler. Checking radSelectedRange unchecks radRange because both
        /// sit in fLayoutGroup, so the handler runs for either choice. The pickers and their labels
        /// are enabled exactly when the list is not.
        /// </summary>
        private void radRange_CheckedChanged(object sender, EventArgs e) {
            if (this.radRange.Checked) {
                this.cbxDateRange.Enabled = true;
            } else {
                this.cbxDateRange.Enabled = false;
            }
            this.lblStart.Enabled = !this.cbxDateRange.Enabled;
            this.lblEnd.Enabled = !this.cbxDateRange.Enabled;
            this.dtpStartDate.Enabled = !this.cbxDateRange.Enabled;
            this.dtpEndDate.Enabled = !this.cbxDateRange.Enabled;

        }
        private System.ComponentModel.IContainer components;
        GroupBox fLayoutGroup;
        RadioButton radSelectedRange;
        RadioButton radRange;
        DateTimePicker dtpEndDate;
        Label lblEnd;
        DateTimePicker dtpStartDate;
        Label lblStart;
        ComboBox cbxDateRange;
        #endregion
        /// <summary>
        /// With the pickers enabled, End is the picked day at 23:59:59; otherwise the list entry
        /// decides it. If the selected index matches no entry, for example -1, End is the current
        /// time.
        /// </summary>
        public DateTime End {
            get {
                DateTime lastDate = DateTime.Now;
                if (this.dtpEndDate.Enabled) {
                    DateTime myEndValue = dtpEndDate.Value;
                    lastDate = new DateTime(myEndValue.Year, myEndValue.Month, myEndValue.Day, 23, 59, 59);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.All) {
                    lastDate = DateTime.Parse(this.fMaxDateString);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.Today) {
                    DateTime endDate = DateTime.Now;
                    lastDate = new DateTime(endDate.Year, endDate.Month, endDate.Day, 23, 59, 59);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisWeek) {
                    // The week runs Sunday to Saturday, because DayOfWeek counts Sunday as 0 and
                    // Saturday as 6. On a Wednesday (3), this adds 3 days to reach Saturday.
                    DateTime x = DateTime.Now.AddDays((int)DayOfWeek.Saturday - (int)DateTime.Now.DayOfWeek);
                    lastDate = new DateTime(x.Year, x.Month, x.Day, 23, 59, 59);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisMonth) {
                    // This Month ends at midnight on the first day of the next month; in March,
                    // for example, that is April 1 at 00:00. AddMonths carries December into
                    // January of the next year.
                    DateTime x = DateTime.Now.AddMonths(1);
                    lastDate = new DateTime(x.Year, x.Month, 1, 0, 0, 0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisYear) {
                    DateTime x = DateTime.Now;
                    lastDate = new DateTime(x.Year, 12, 31, 23, 59, 59);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.LastWeek) {
                    // Last Week ends on the Saturday seven days before this week's Saturday.
                    DateTime x = DateTime.Now.AddDays((int)DayOfWeek.Saturday - (int)DateTime.Now.DayOfWeek - 7);
                    lastDate = new DateTime(x.Year, x.Month, x.Day, 23, 59, 59);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.LastMonth) {
                    //this month, first day.
                    DateTime x = DateTime.Now;
                    // Last Month ends at midnight on the first day of the current month.
                    lastDate = new DateTime(x.Year, x.Month, 1, 0, 0, 0);
                }
                return lastDate;
            }
        }
        public string MinDateString {
            get {
                return this.fMinDateString;
            }
        }
        public string MaxDateString {
            get {
                return this.fMaxDateString;
            }
        }
        public LayoutDirection LayoutOrientation {
            get {
                return fLayoutOrienation;
            }
            set {
                fLayoutOrienation = value;
                InitializeLayout();
            }
        }
        /// <summary>
        /// Reads and writes the combo box selection as an enum value, relying on the matching order
        /// of items and values. When nothing is selected, the value is -1 cast to the enum.
        /// </summary>
        public DefinedEntries DefaultDateRange {
            get {
                return (DefinedEntries)this.cbxDateRange.SelectedIndex;
            }
            set {
                this.cbxDateRange.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Sets the control's own size and moves each child control. The horizontal branch puts the
        /// list mode on the row at y 18 and the picker mode on the row at y 42, in a control 506 by
        /// 76. The vertical branch restores the designer positions in a control 189 by 164.
        /// </summary>
        private void InitializeLayout() {
            if (fLayoutOrienation == LayoutDirection.Horizontal) {
                this.Height = 76;
                this.Width = 506;
                this.radRange.Location = new System.Drawing.Point(16, 18);
                this.cbxDateRange.Location = new System.Drawing.Point(168, 18);
                this.cbxDateRange.Width = 316;
                this.radSelectedRange.Location = new System.Drawing.Point(16, 42);
                this.lblStart.Location = new System.Drawing.Point(173, 42);
                this.dtpStartDate.Location = new System.Drawing.Point(212, 42);
                this.lblEnd.Location = new System.Drawing.Point(337, 42);
                this.dtpEndDate.Location = new System.Drawing.Point(373, 42);
            } else {
                this.Height = 164;
                this.Width = 189;
                this.radRange.Location = new System.Drawing.Point(16, 18);
                this.cbxDateRange.Location = new System.Drawing.Point(16, 44);
                this.cbxDateRange.Width = 155;
                this.radSelectedRange.Location = new System.Drawing.Point(16, 76);
                this.lblStart.Location = new System.Drawing.Point(20, 99);
                this.dtpStartDate.Location = new System.Drawing.Point(60, 99);
                this.lblEnd.Location = new System.Drawing.Point(20, 125);
                this.dtpEndDate.Location = new System.Drawing.Point(60, 125);
            }
        }

        /// <summary>
        /// With the pickers enabled, Start is the picked day at midnight; otherwise the list entry
        /// decides it, and the current time is the fallback. Every named period starts at 00:00:00.
        /// </summary>
        public DateTime Start {
            get {
                DateTime firstDate = DateTime.Now;
                if (this.dtpStartDate.Enabled) {
                    DateTime myStartValue = dtpStartDate.Value;
                    firstDate = new DateTime(myStartValue.Year, myStartValue.Month, myStartValue.Day, 0,0,0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.All) {
                    //This should be the mindate.
                    firstDate = DateTime.Parse(this.fMinDateString);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.Today) {
                    DateTime startDate = DateTime.Now;
                    firstDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisWeek) {
                    // This goes back to Sunday of the current week; on a Wednesday it subtracts 3
                    // days.
                    DateTime x = DateTime.Now.AddDays(-(int)DateTime.Now.DayOfWeek);
                    firstDate = new DateTime(x.Year, x.Month, x.Day, 0, 0, 0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisMonth) {
                    DateTime x = DateTime.Now;
                    firstDate = new DateTime(x.Year, x.Month, 1, 0, 0, 0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.ThisYear) {
                    DateTime x = DateTime.Now;
                    firstDate = new DateTime(x.Year, 1, 1, 0, 0, 0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.LastWeek) {
                    // This goes back to Sunday of the previous week; on a Wednesday it subtracts
                    // 10 days.
                    DateTime x = DateTime.Now.AddDays(-((int)DateTime.Now.DayOfWeek + 7));
                    firstDate = new DateTime(x.Year, x.Month, x.Day,0,0,0);
                } else if (this.cbxDateRange.SelectedIndex == (int)DefinedEntries.LastMonth) {
                    // AddMonths(-1) crosses into the previous year when needed, so in January
                    // Start is December 1 of the year before.
                    DateTime x = DateTime.Now.AddMonths(-1);
                    firstDate = new DateTime(x.Year, x.Month, 1, 0, 0, 0);
                }
                return firstDate;
            }
        }

        private void lblEnd_Click(object sender, EventArgs e) {

        }

        private void lblStart_Click(object sender, EventArgs e) {

        }
    }
}

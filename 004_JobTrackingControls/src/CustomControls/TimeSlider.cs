/*
 * Implements a horizontal time picker in which a draggable button slides along a panel and its x
 * position maps linearly to a minute between StartTime and EndTime. Load derives the minute span,
 * the pixel range (panel width minus button width) and the minutes-per-pixel ratio, then reassigns
 * Value so the button and its caption match. Dragging, the arrow keys and the Value setter each
 * update _val, move the button and reformat its caption in 12-hour or 24-hour form. Of these, only
 * dragging raises OnSliderMove. With the defaults 0:00 to 23:59 and sizes 441 and 65, the span is
 * 1439 minutes over 376 pixels, about 3.83 minutes per pixel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls
{
	public class TimeSlider : System.Windows.Forms.UserControl
	{
		private const int TOP_MARGIN = 0;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel BackPanel;
		private System.Windows.Forms.Button btnSliderDrag;
		private System.Windows.Forms.PictureBox pnlFilled;
		/// <summary>
		/// Screen x of the mouse and button x at the moment of the press; each drag step is
		/// measured as an offset from these two.
		/// </summary>
		private int _initScreenX;
		private int _initBtnX;
		/// <summary>
		/// Set in Load and used both ways: pixels times ratio gives minutes while dragging, and
		/// minutes divided by ratio gives pixels in positionButton.
		/// </summary>
		private float minutesPerPixelRatio;	// how many minutes per pixel
		private int _totalMinutesPossible;		// minutes between start and end time
		/// <summary>
		/// Pixel range for the button's left edge; subtracting the button width keeps its right
		/// edge inside the panel.
		/// </summary>
		private int _movementRoom;				// pixels making up the mouse slider movable range
		private System.TimeSpan _val;
		private bool _dragging;
		const string SHOW_AMPM = "hh:mm tt";
		const string SHOW_MILITARY = "HH:mm";
		string _timeFormat = SHOW_AMPM;
		private bool _showam;
		private System.EventHandler OnSliderMoveEvent;
		/// <summary>
		/// The default range spans a whole day to the minute.
		/// </summary>
		System.TimeSpan _startTime = new System.TimeSpan(0,0,0);
		System.TimeSpan _endTime = new System.TimeSpan(23,59,0);
		
		public TimeSlider()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackPanel = new System.Windows.Forms.Panel();
			this.btnSliderDrag = new System.Windows.Forms.Button();
			this.pnlFilled = new System.Windows.Forms.PictureBox();
			this.BackPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlFilled)).BeginInit();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.BackColor = System.Drawing.SystemColors.ControlLight;
			this.BackPanel.Controls.Add(this.btnSliderDrag);
			this.BackPanel.Controls.Add(this.pnlFilled);
			this.BackPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BackPanel.Location = new System.Drawing.Point(0, 0);
			this.BackPanel.Name = "BackPanel";
			this.BackPanel.Size = new System.Drawing.Size(441, 25);
			this.BackPanel.TabIndex = 0;
			// 
			// btnSliderDrag
			// 
			this.btnSliderDrag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.btnSliderDrag.Location = new System.Drawing.Point(0, 0);
			this.btnSliderDrag.Name = "btnSliderDrag";
			this.btnSliderDrag.Size = new System.Drawing.Size(65, 24);
			this.btnSliderDrag.TabIndex = 0;
			this.btnSliderDrag.Text = "12:00 AM";
			this.btnSliderDrag.UseVisualStyleBackColor = true;
			this.btnSliderDrag.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSliderDrag_MouseDown);
			this.btnSliderDrag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnSliderDrag_MouseMove);
			this.btnSliderDrag.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnSliderDrag_KeyUp);
			this.btnSliderDrag.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnSliderDrag_MouseUp);
			// 
			// pnlFilled
			// 
			this.pnlFilled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlFilled.BackColor = System.Drawing.Color.Red;
			this.pnlFilled.Location = new System.Drawing.Point(0, 11);
			this.pnlFilled.Name = "pnlFilled";
			this.pnlFilled.Size = new System.Drawing.Size(441, 3);
			this.pnlFilled.TabIndex = 1;
			this.pnlFilled.TabStop = false;
			// 
			// TimeSlider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BackPanel);
			this.Name = "TimeSlider";
			this.Size = new System.Drawing.Size(441, 25);
			this.Load += new System.EventHandler(this.TimeSlider_Load);
			this.Resize += new System.EventHandler(this.TimeSlider_Resize);
			this.BackPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlFilled)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public event System.EventHandler OnSliderMove
		{
			add { OnSliderMoveEvent += value; }
			remove { OnSliderMoveEvent -= value; }
		}


		/// <summary>
		/// The ratio depends on the laid-out widths, so it is computed here rather than in the
		/// constructor; this handler requires a Parent because it copies the parent's back color.
		/// </summary>
		private void TimeSlider_Load(object sender, System.EventArgs e)
		{
			System.TimeSpan totalMinutesNeeded = _endTime.Subtract(_startTime);
			_totalMinutesPossible = (int)totalMinutesNeeded.TotalMinutes;
			_movementRoom = BackPanel.Width - btnSliderDrag.Width;
			minutesPerPixelRatio = (float)_totalMinutesPossible / (float)_movementRoom;
			BackPanel.BackColor = this.Parent.BackColor;
			if(_showam)
			{
				_timeFormat = SHOW_AMPM;
			}
			else
				_timeFormat = SHOW_MILITARY;
			// Reassigning the stored value runs it through the clamp, positioning and formatting
			// now that the ratio and the format are set.
			Value = _val;
		}

		public TimeSpan StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				// Only hours and minutes are kept, so seconds and any day component are dropped;
				// 1.02:30:45 becomes 02:30.
				_startTime = new TimeSpan(value.Hours, value.Minutes, 0);
				System.TimeSpan totalMinutesNeeded = _endTime.Subtract(_startTime);
				_totalMinutesPossible = (int)totalMinutesNeeded.TotalMinutes;
			}
		}

		public TimeSpan EndTime
		{
			get
			{
				return _endTime;
			}
			set
			{
				_endTime = new TimeSpan(value.Hours, value.Minutes, 0);
				System.TimeSpan totalMinutesNeeded = _endTime.Subtract(_startTime);
				_totalMinutesPossible = (int)totalMinutesNeeded.TotalMinutes;

			}
		}

		public TimeSpan Value
		{
			get
			{
				return _val;
			}
			set
			{
				// Out-of-range values are clamped; with EndTime 17:00, setting 18:30 yields 17:00.
				if(value < _startTime)
					value = _startTime;
				if(value > _endTime)
					value = _endTime;

				_val = new TimeSpan(value.Hours, value.Minutes, 0);
				positionButton();
				// DateTime formatting supplies the hh/HH/tt patterns that a TimeSpan lacks, and
				// only the time part of this fixed date is shown.
				DateTime tempDT = new DateTime(2000, 1, 1, _val.Hours, _val.Minutes, 0);
				this.btnSliderDrag.Text = tempDT.ToString(_timeFormat);
				
			}
		}

		public bool AMPM
		{
			get
			{
				return _showam;
			}
			set
			{
				// Only later caption updates use the new format; the current caption keeps its
				// text until the value changes.
				_showam = value;
				if(_showam)
				{
					_timeFormat = SHOW_AMPM;
				}
				else
					_timeFormat = SHOW_MILITARY;
			}
		}



		private void btnSliderDrag_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_dragging = true;
			// Screen coordinates are used because the button moves under the mouse, which would
			// shift button-relative positions.
			_initScreenX = btnSliderDrag.PointToScreen(e.Location).X;
			_initBtnX = btnSliderDrag.Location.X;
		}

		private void btnSliderDrag_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_dragging)
			{
				System.Drawing.Point screenPoint = btnSliderDrag.PointToScreen(e.Location);
				int x = screenPoint.X - _initScreenX;
				int newBtnX = _initBtnX + x;
				// Moves past either end are ignored rather than clamped, so the button stays at
				// its last valid spot.
				if(newBtnX >= 0  && newBtnX <= _movementRoom)
				{
					btnSliderDrag.Location = new Point(newBtnX, TOP_MARGIN);
					// At x = 100 and about 3.83 minutes per pixel, this gives about 382.7,
					// truncated to 382 minutes, or 06:22 after a 0:00 start.
					double lengthTraveled = btnSliderDrag.Location.X * minutesPerPixelRatio;
					this._val = _startTime.Add(new TimeSpan(0, (int)lengthTraveled, 0));
					DateTime tempDT = new DateTime(2000, 1, 1, _val.Hours, _val.Minutes, 0);
					this.btnSliderDrag.Text = tempDT.ToString(_timeFormat);
					btnSliderDrag.Refresh();
					pnlFilled.Refresh();
					// Raised only for drags; Value and key changes do not notify listeners.
					if(OnSliderMoveEvent != null)
						OnSliderMoveEvent(this,e);
				}
			}
		}

		private void btnSliderDrag_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_dragging = false;

		}

		private void TimeSlider_Resize(object sender, System.EventArgs e)
		{
			// Keeps BackPanel covering the whole control whenever it is resized.
			this.BackPanel.Location = new Point(0,0);
			this.BackPanel.Size = this.Size;
		}

		private void btnSliderDrag_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Each key release steps one minute, and the guard stops at EndTime or StartTime.
			if (e.KeyCode == Keys.Right ||e.KeyCode == Keys.Up)
			{
				if(_val < _endTime)
				{
					_val = _val.Add(new TimeSpan(0,1,0));
					positionButton();
					DateTime tempDT = new DateTime(2000, 1, 1, _val.Hours, _val.Minutes, 0);
					this.btnSliderDrag.Text = tempDT.ToString(_timeFormat);
				}
			}
			else if(e.KeyCode == Keys.Left ||e.KeyCode == Keys.Down)
			{
				if(_val > _startTime)
				{
					_val = _val.Subtract(new TimeSpan(0,1,0));
					positionButton();
					DateTime tempDT = new DateTime(2000, 1, 1, _val.Hours, _val.Minutes, 0);
					this.btnSliderDrag.Text = tempDT.ToString(_timeFormat);
				}
			}
		}

		private void positionButton()
		{
			System.TimeSpan ts = _val.Subtract(_startTime);
			// Inverse of the drag mapping, truncated to whole pixels; 382 minutes divided by about
			// 3.83 gives about 99.8, which becomes pixel 99.
			int newLoc = (int)((float)ts.TotalMinutes/minutesPerPixelRatio);
			if(btnSliderDrag.Location.X != newLoc)
				btnSliderDrag.Location = new Point(newLoc, TOP_MARGIN);
			// Redraws the red strip behind the button after it moves.
			pnlFilled.Refresh();
		}
	
	}
}

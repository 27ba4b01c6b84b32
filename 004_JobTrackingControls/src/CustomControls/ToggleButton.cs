/*
 * Paints a Button itself as a small-cornered outline filled with a horizontal red-blue gradient
 * that reverses when ToggleDown is set, with the text centered and the outline drawn in ForeColor.
 * The constructor turns on user painting, double buffering and transparent backgrounds so that
 * OnPaint does all the drawing. Setting ToggleDown repaints at once so the reversed gradient shows
 * immediately.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls
{
	public class ToggleButton : System.Windows.Forms.Button
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool _toggleDown;
		private int _cornerRad = 10;
		public ToggleButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// ResizeRedraw makes the shape recompute for the new size instead of stretching the
			// old paint.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			
			this.BackColor = Color.Transparent;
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
			this.SuspendLayout();
			// 
			// ToggleButton
			// 
			this.ResumeLayout(false);

		}
		#endregion

		public bool ToggleDown
		{
			get
			{
				return _toggleDown;
			}
			set
			{
				_toggleDown = value;
				this.Refresh();
			}
		}

		public int CornerRadius
		{
			get
			{
				return _cornerRad;
			}
			set
			{
				_cornerRad = value;
			}
		}


		protected override void OnPaint(PaintEventArgs pevent)
		{
			int w = this.Width;
			int h = this.Height;
			// Size in pixels of the notch cut into each corner of the outline.
			int r = 1; 
			Rectangle clientR = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.Width, this.Height);			
			// Traces the edge clockwise from the top-left and steps in by r at each corner; on an
			// 80x23 button the top edge runs from (1,0) to (79,0), then steps to (79,1) and
			// (80,1).
			Point[] bevelPoints = new Point[12]{new Point(r,0),new Point(w-r,0),
												new Point(w-r,r),new Point(w, r),
												new Point(w, h-r),new Point(w-r, h-r),
												new Point(w-r,h),new Point(r,h),
												new Point(r, h-r),new Point(0, h-r),
												new Point(0, r),new Point(r,r)};

			// create region from bevel points
            GraphicsPath path = new GraphicsPath();
			path.AddLines(bevelPoints);
			Region bevelR = new Region(path);

			LinearGradientBrush b = null;
			if(_toggleDown)
			{
				// The gradient spans the paint clip rectangle; it runs blue to red from left to
				// right when down and red to blue when up.
				b = new LinearGradientBrush(pevent.ClipRectangle, 
											Color.Blue, 
											Color.Red, 
											LinearGradientMode.Horizontal);
			}
			else
			{
				b = new LinearGradientBrush(pevent.ClipRectangle, 
											Color.Red, 
											Color.Blue, 
											LinearGradientMode.Horizontal);
			}
			// fill region
			Graphics g = pevent.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.FillRegion(b, bevelR);

			SizeF txtSize = g.MeasureString(this.Text, this.Font);
			// Centers the text; with a width of 80 and text 40 wide, it starts at x = 20.
			int txtX = clientR.X + ((clientR.Width - (int)txtSize.Width) / 2);
			int txtY = clientR.Y + ((clientR.Height - (int)txtSize.Height) / 2);

			g.TextContrast=0;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			SolidBrush textBrush = new System.Drawing.SolidBrush(this.ForeColor);
			g.DrawString(this.Text, this.Font, textBrush,txtX , txtY);
			// Built from the text brush so the 2-pixel outline matches ForeColor.
			Pen outline = new Pen(textBrush, 2);
			g.DrawLines(outline, bevelPoints);
			// Each GDI object created in this method is disposed here, at the end of every paint.
			outline.Dispose();
			textBrush.Dispose();
			b.Dispose();
			bevelR.Dispose();
			path.Dispose();
		}

	}
}

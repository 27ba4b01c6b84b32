using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JobTrackingControls
{
	/// <summary>
	/// Derived the base label class to represent a version of a label
	/// which has a gradient colored background.
	/// </summary>
	public class GradientLabel : System.Windows.Forms.Label
	{
		//Required designer variable
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Bottom colour of the gradient. BackColor is the top colour.
        /// </summary>
        private Color _backColor2 = SystemColors.ControlLight;
		
		/// <summary>
		/// Default Constructor
		/// </summary>
		public GradientLabel()
		{
			InitializeComponent();
		}
	   
		/// <summary>
		/// Second Background Color.
		/// </summary>
        [Description("Second Background Color.")]
        [Category("Appearance")]
		public Color BackColor2
		{
			get
			{
                return _backColor2;
			}
			set
			{
                // Repaints only on an actual change.
                if (_backColor2 != value)
				{
                    _backColor2 = value;
					Invalidate();
				}
			}
		}

		void GradientLabel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
        }
		
        /// <summary>
        /// Performs the main job of drawing the text in the gradient coloured
        /// bkgd.
        /// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The base call also raises Paint, and the gradient then covers whatever the base and
			// Paint handlers drew. The text is drawn again 3 px from the left and centred
			// vertically. For example, Height 24 and a text height of 14 give y = 5. TextAlign is
			// not used.
			base.OnPaint (e);
			
			// Create Gradient Rectangle
			LinearGradientBrush lgBrush = 
				new  LinearGradientBrush(new Point(0, 0), 
				new Point(0, Height), 
				BackColor, 
				BackColor2);
			
			// Fill the the Gradient to the Rectangle
			e.Graphics.FillRectangle(lgBrush, ClientRectangle);
			
			// Create Brush in same color of text
			Brush solidBrush = new SolidBrush(ForeColor);
            
			// Calculate to draw string in the center of rectangle
			SizeF fontSizeWidthHeight = e.Graphics.MeasureString(Text, Font);
			
			//Create Manual String using Graphics
			e.Graphics.DrawString(Text,
									Font,
									solidBrush,
									3,
									(Height - fontSizeWidthHeight.Height) / 2);
			
			// Both brushes are created on every paint, so they are released here rather than kept.
			lgBrush.Dispose();
			solidBrush.Dispose();
			
		}
		/// <summary>
		/// Nothing in this class assigns components, so it stays null unless set elsewhere.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( null != components )
				{
					components.Dispose();
				}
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
			// GradientLabel
			// 
			this.BackColor = SystemColors.ControlDarkDark;
			this.ForeColor = SystemColors.HotTrack;
			this.Size = new System.Drawing.Size(150, 24);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.GradientLabel_Paint);
			this.ResumeLayout(false);
			
		}
		#endregion
	}
}

/*
 * A panel that paints a horizontal progress bar for a value from 0 to 100. On each repaint it
 * clears to BackColor and picks one ColorSet entry by comparing the value with
 * ColorChangePercentages. It then fills the completed width as two mirrored gradient halves and
 * draws a border. Every setter calls Invalidate, so a change shows on the next paint.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace JobTrackingControls
{
	public class GradientProgressBar : System.Windows.Forms.Panel
	{
        private int _progressValue;
        private Color[] _colorSet = { Color.FromKnownColor(KnownColor.Red), 
                                      Color.FromKnownColor(KnownColor.Yellow), 
                                      Color.FromKnownColor(KnownColor.Green) };
        
        /// <summary>
        /// Ascending thresholds between ColorSet entries: with the defaults, values under 33 use
        /// red, 33 to 65 yellow, and 66 or more green. GetGradientColorIndex reads element 0, so
        /// the array must not be empty.
        /// </summary>
        private int[] _colorChangePercentages = { 33, 66 }; 
		public GradientProgressBar()
		{
		
		}
		public int ProgressValue
		{
			get
			{
                return _progressValue;
			}
			set
			{
                // Out-of-range input is clamped, not rejected: 150 stores 100 and -5 stores 0.
                // Invalidate runs even when the value is unchanged.
                if (value > 100)
                    _progressValue = 100;
                else if (value < 0)
                    _progressValue = 0;
                else
                    _progressValue = value;
				Invalidate();
   			}
		}
        
        public Color[] ColorSet
        {
            get
            {
                return _colorSet;
            }
            set
            {
                 _colorSet = value;
                Invalidate();
            }
        }
        public int[] ColorChangePercentages
        {
            get
            {
                return _colorChangePercentages;
            }
            set
            {
                _colorChangePercentages = value;

                Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // retrieve the index of gradient color.
            int gradintColorIndex = GetGradientColorIndex();
            int width = Width;

            // fill the completely with Client Back Ground color
            SolidBrush bgBrush = new SolidBrush(BackColor);
            e.Graphics.FillRectangle(bgBrush, ClientRectangle);
            bgBrush.Dispose();

            // create the progress area on this panel.
            width = (int)((Width / 100f) * _progressValue);
            
            if (width > 0 && width <= ClientRectangle.Width)
            {
                Rectangle progressRectangle =
                        new Rectangle(ClientRectangle.Location,
                                      new Size(width, ClientRectangle.Height / 2));

                // The lower half starts at the vertical midpoint. Its brush runs at 270 degrees
                // against the upper brush's 90, so both halves go from the base color at the outer
                // edge to the lighter tint at the middle.
                Rectangle progressLowerRectangle =
                        new Rectangle(new Point(ClientRectangle.Location.X,
                                                ClientRectangle.Location.Y + (ClientRectangle.Height / 2)),
                                      new Size(width, ClientRectangle.Height / 2));

             
                LinearGradientBrush gradientBrush =
                       new LinearGradientBrush(new Rectangle(progressRectangle.X, 
                                               progressRectangle.Y - 1, 
                                               progressRectangle.Width, 
                                               progressRectangle.Height),
                       _colorSet[gradintColorIndex],
                       GetColorBrightness(_colorSet[gradintColorIndex]), 90);
                
                e.Graphics.FillRectangle(gradientBrush, progressRectangle);
                    
                gradientBrush.Dispose();

                
                LinearGradientBrush gradientLowerBrush =
                    new LinearGradientBrush(new Rectangle(progressLowerRectangle.X,
                                                    progressLowerRectangle.Y - 1,
                                                    progressLowerRectangle.Height,
                                                    progressLowerRectangle.Height),
                                                    _colorSet[gradintColorIndex],
                                                    GetColorBrightness(_colorSet[gradintColorIndex]), 270);
                e.Graphics.FillRectangle(gradientLowerBrush, progressLowerRectangle);
                
                gradientLowerBrush.Dispose();
             }
                        
            // The 3-pixel border is drawn after the fill so it covers the bar's edges.
            // base.OnPaint comes last, so Paint handlers draw on top.
            Pen borderPen = new Pen(Color.FromKnownColor(KnownColor.ActiveBorder), 3);
            e.Graphics.DrawRectangle(borderPen, ClientRectangle);
            borderPen.Dispose();
            base.OnPaint(e);
        }
        /// <summary>
        /// A value below the first threshold gives 0, and one at or above the last gives ColorSet's
        /// last index. Otherwise the first threshold above the value picks the index, capped at
        /// ColorSet's last index: with the defaults, 50 passes 33, stops at 66 and gives 1.
        /// </summary>
        private int GetGradientColorIndex()
        {
            if (_progressValue < _colorChangePercentages[0])
                return 0;
            if (_progressValue >= _colorChangePercentages[_colorChangePercentages.GetUpperBound(0)])
                return _colorSet.GetUpperBound(0);
            for (int j = 0; j < _colorChangePercentages.Length; j++)
            {
                if (_progressValue < _colorChangePercentages[j])
                    if (j < _colorSet.Length)
                    {
                        return j;
                    }
                    else
                    {
                        return _colorSet.GetUpperBound(0);
                    }
            }
            return 0;
          
        }
        private Color GetColorBrightness(Color clr)
        {
            byte a = clr.A;
            byte r = clr.R;
            byte g = clr.G;
            byte b = clr.B;

            // Each channel moves two thirds of the way toward 255 and alpha is kept, so red (255,
            // 0, 0) becomes (255, 170, 170). The largest result, (255 + 510) / 3, still fits in a
            // byte.
            r = (byte)((r + 510) / 3);
            g = (byte)((g + 510) / 3);
            b = (byte)((b + 510) / 3);
            return Color.FromArgb(a, r, g, b);
        }
	}
}

using System.Drawing;
using System.Drawing.Imaging;
namespace JobTrackingControls
{
	public class PieBitmap
	{
		public PieBitmap()
		{
		}
        /// <summary>
        /// The caller owns the returned bitmap. The ellipse is inset 10% on every side; for
        /// example, a 200x100 bitmap gives an ellipse at (20,10) sized 160x80. Slices run clockwise
        /// from the positive x axis.
        /// </summary>
        public Bitmap Draw(Color bgColor, int width, int height, Slice[] PieSlices)
        {
            Bitmap myBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics myGraphics = Graphics.FromImage(myBitmap);
            SolidBrush bgBrush = new SolidBrush(bgColor);

            myGraphics.FillRectangle(bgBrush, 0, 0, width, height);

            bgBrush.Dispose();

            decimal total = 0.0m;
          
            foreach (var psl in PieSlices)
            {
                total += psl.SliceValue;
            }
            float pieStart = 0F;
            float pieEnd = 0F;
            decimal cumulativeSliceValue = 0.0m;
            for (int i = 0; i < PieSlices.Length; i++)
            {
                cumulativeSliceValue += PieSlices[i].SliceValue;
                pieStart = pieEnd;
                // Each end angle comes from the running total rather than summed sweeps, so the
                // last slice ends at exactly 360°. For example, values 1, 1 and 2 end at 90°, 180°
                // and 360°. Slices that add up to zero are drawn with no sweep.
                pieEnd = total == 0 ? 0F : (float)(cumulativeSliceValue / total) * 360F;
                SolidBrush myBrush = new SolidBrush(PieSlices[i].SliceColor);
                myGraphics.FillPie(myBrush, 
                                   width * 0.1F,
                                   height * 0.1F,
                                   (int)(width * 0.8F),
                                   (int)(height * 0.8F), 
                                   pieStart, 
                                   pieEnd - pieStart);
                myBrush.Dispose();
            }
            myGraphics.Dispose();
            return myBitmap;
        }
	}
}

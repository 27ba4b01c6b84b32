/*
 * Holds one coloured value: a Color with a decimal amount, and no behaviour.
 */
using System.Windows.Forms;
using System.Drawing;

namespace JobTrackingControls {
    public struct Slice {
        public Color SliceColor;
        public decimal SliceValue;
    }
}

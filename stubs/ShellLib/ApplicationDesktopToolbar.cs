// Stands in for ShellLib's ApplicationDesktopToolbar, a form registered with the Windows shell as an
// application desktop toolbar (Windows only). Here it is a plain Form that docks itself to the top edge
// of the screen's working area with ordinary WinForms bounds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ShellLib
{
    public class ApplicationDesktopToolbar : Form
    {
        public ApplicationDesktopToolbar()
        {
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle area = Screen.FromControl(this).WorkingArea;
            Bounds = new Rectangle(area.Left, area.Top, area.Width, Height);
            base.OnLoad(e);
        }
    }
}

using System.IO;

namespace App
{
    internal static class GlobalVariables
    {
        /// <summary>
        /// Appended to Application.UserAppDataPath, so it begins with a path separator.
        /// </summary>
        public static readonly string FormPanelFilename = Path.DirectorySeparatorChar + "PanelSettings.xml";
    }

    /// <summary>
    /// A form's saved bounds and window state.
    /// </summary>
    internal class FormControlSettings
    {
        public int FormLocationX;
        public int FormLocationY;
        public int FormHeight;
        public int FormWidth;
        public int FormState;
    }

    /// <summary>
    /// A split container's saved splitter distance.
    /// </summary>
    internal class SplitContainerControlSettings
    {
        public int SplitContainerSplitterDistance;
    }
}

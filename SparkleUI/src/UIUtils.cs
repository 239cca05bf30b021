using System.Windows;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public static class UIUtils
    {
        /// <summary>
        /// These defaults are read when each DataPanel is created; changing them later does not
        /// affect panels that already exist.
        /// </summary>
        public static int LabelWidth = 100;
        public static double ControlWidth = 250;

        /// <summary>
        /// Sets the theme.
        /// </summary>
        /// <param name="control">The control.</param>
        public static void SetTheme(this Control control)
        {

        }
    }
}

using System.Windows.Controls;

namespace Sparkle.UI
{
    public partial class MetaGrid : UserControl
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MetaGrid"/> class.
        /// </summary>
        public MetaGrid()
        {
            // Empty host control; it builds no grid content of its own.
            InitializeComponent();
        }
        #endregion Constructor
    }
}

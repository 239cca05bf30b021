namespace Sparkle.Lib
{
    /// <summary>
    /// Position of a label relative to its field
    /// </summary>
    public enum LabelLocation
    {
        /// <summary>
        /// Left is zero, so a default LabelLocation places the label left.
        /// </summary>
        Left = 0,
        Top = 1,
    }
}

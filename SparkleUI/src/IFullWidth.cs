namespace Sparkle.UI
{
    /// <summary>
    /// Marks a field control that takes the whole row: GroupPanel spans it across every column and
    /// MetaControl gives it the width its label leaves.
    /// </summary>
    public interface IFullWidth
    {
    }
}

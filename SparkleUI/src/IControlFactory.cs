using System.Windows.Controls;

namespace Sparkle.UI
{
    /// <summary>
    /// Abstraction that DataPanel uses through UIDefaults.DefaultControlFactory, so another factory
    /// can take over all control creation.
    /// </summary>
    public interface IControlFactory
    {
        /// <summary>
        /// Initiates a new control according to specified metadata.
        /// </summary>
        /// <param name="metadata"></param>
        Control CreateControl(Metadata metadata);
        TextBlock CreateLabel(Metadata metadata, double width);
        TextBlock CreateErrorControl(string errorMessage);
        /// <summary>
        /// Called after control created. After this event entire form is treated as valid.
        /// </summary>
        event BindingHandler OnBinding;
        /// <summary>
        /// Occurs when [on control create].
        /// </summary>
        event CreateControlHandler OnControlCreate;
        /// <summary>
        /// Occurs when [on unknown binding].
        /// </summary>
        event BindingHandler OnUnknownBinding;
        /// <summary>
        /// Occurs when [on unknown control].
        /// </summary>
        event CreateControlHandler OnUnknownControl;
        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="entity">The entity.</param>
        void SetBinding(Control control, Metadata metadata, object entity);
        /// <summary>
        /// Creates grid columns, the counterpart of CreateControl for tabular display.
        /// </summary>
        DataGridColumn CreateColumn(Metadata metadata);
        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="metadata">The metadata.</param>
        void SetBinding(DataGridColumn column, Metadata metadata);
    }
}

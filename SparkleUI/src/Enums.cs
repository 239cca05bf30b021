using System.Windows.Controls;

namespace Sparkle.UI
{
    /// <summary>
    /// Sets how many fields share a row; DataPanel halves the control width only for Double and
    /// sizes Single and Triple the same way.
    /// </summary>
    public enum Column
    {
        Single = 0,
        Double = 1,
        Triple = 2
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The Sparkle.UI.BindingEventArgs instance containing the event data.</param>
    public delegate void BindingHandler(object sender, BindingEventArgs e);

    /// <summary>
    /// Occurs when [on control create].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Sparkle.UI.CreateControlEventArgs"/> instance containing the event data.</param>
    public delegate void CreateControlHandler(object sender, CreateControlEventArgs e);

    /// <summary>
    /// Client Validation Delegate
    /// </summary>
    /// <param name="valid"></param>
    /// <param name="errorMessage"></param>
    public delegate void ClientValidateDelegate(bool valid, string errorMessage);

    /// <summary>
    /// Implemented by controls that report their own validation result through a callback.
    /// </summary>
    public interface IClientValidate
    {
        /// <summary>
        /// Gets or sets the client validate.
        /// </summary>
        /// <value>The client validate.</value>
        ClientValidateDelegate ClientValidate
        {
            get;
            set;
        }

    }
}

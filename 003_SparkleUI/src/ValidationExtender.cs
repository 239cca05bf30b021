using System.Windows;
using System.Windows.Controls;

namespace Sparkle.UI
{
    /// <summary>
    /// Lets code mark a control as having a validation error, or clear it, outside the normal
    /// binding validation.
    /// </summary>
    public static class ValidationExtender
    {
        /// <summary>
        /// Sets the state of the error.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="message">The message.</param>
        public static void SetErrorState(this Control control, string message)
        {
            control.SetValue(Validation.ErrorsProperty, ValidationErrorBuilder.GetValidationErrors(message));
            control.SetValue(Validation.HasErrorProperty, true);
            // Each call adds one more pair of focus handlers; ClearErrorState removes only a
            // single pair.
            control.GotFocus += new RoutedEventHandler(ControlGotFocus);
            control.LostFocus += new RoutedEventHandler(ControlLostFocus);
        }

        private static void ControlLostFocus(object sender, RoutedEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                if ((bool)control.GetValue(Validation.HasErrorProperty) == true)
                {
                }
            }
        }

        private static void ControlGotFocus(object sender, RoutedEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                if ((bool)control.GetValue(Validation.HasErrorProperty) == true)
                {
                }
            }
        }

        /// <summary>
        /// Clears the state of the error.
        /// </summary>
        /// <param name="control">The control.</param>
        public static void ClearErrorState(this Control control)
        {
            control.GotFocus -= new RoutedEventHandler(ControlGotFocus);
            control.LostFocus -= new RoutedEventHandler(ControlLostFocus);

            // The error list is cleared along with HasError, so no stale messages remain.
            control.SetValue(Validation.ErrorsProperty, null);
            control.SetValue(Validation.HasErrorProperty, false);
        }
    }
}

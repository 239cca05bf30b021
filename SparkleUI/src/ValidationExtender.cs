using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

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
            BindingExpressionBase expression = GetBindingExpression(control);
            if (expression != null)
            {
                Validation.MarkInvalid(expression, new ValidationError(new ExceptionValidationRule(), expression, message, null));
            }
            // The pair is removed first so that repeated calls keep one pair, which
            // ClearErrorState removes.
            control.GotFocus -= new RoutedEventHandler(ControlGotFocus);
            control.LostFocus -= new RoutedEventHandler(ControlLostFocus);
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

            BindingExpressionBase expression = GetBindingExpression(control);
            if (expression != null)
            {
                Validation.ClearInvalid(expression);
            }
        }

        /// <summary>
        /// Finds the binding expression of the control's bound property, or null when it has none.
        /// </summary>
        /// <param name="control">The control.</param>
        private static BindingExpressionBase GetBindingExpression(Control control)
        {
            LocalValueEnumerator values = control.GetLocalValueEnumerator();
            while (values.MoveNext())
            {
                BindingExpressionBase expression = BindingOperations.GetBindingExpressionBase(control, values.Current.Property);
                if (expression != null)
                {
                    return expression;
                }
            }
            return null;
        }
    }
}

using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Sparkle.UI
{
    /// <summary>
    /// Builds the value that ValidationExtender stores in Validation.ErrorsProperty.
    /// </summary>
    public static class ValidationErrorBuilder
    {
        /// <summary>
        /// One error whose content is the message. No binding expression is at hand here, and the
        /// ValidationError constructor refuses null, so the message stands for the binding too.
        /// </summary>
        /// <param name="message">The message.</param>
        public static ReadOnlyObservableCollection<ValidationError> GetValidationErrors(string message)
        {
            ObservableCollection<ValidationError> errors = new ObservableCollection<ValidationError>();
            errors.Add(new ValidationError(new ExceptionValidationRule(), message, message, null));
            return new ReadOnlyObservableCollection<ValidationError>(errors);
        }
    }
}

using System;
using System.Windows.Data;

namespace Sparkle.UI
{
    /// <summary>
    /// A Binding whose converter is the field's Metadata.
    /// </summary>
    public class MetaBinding : Binding
    {
        public MetaBinding() : base() { }

        public MetaBinding(String path) : base(path) { }

        public MetaBinding(String path, Metadata metadata) :
            base(path)
        {
            // The explicit cast throws InvalidCastException if metadata does not implement
            // IValueConverter; a null metadata gives a null converter.
            this.Converter = (IValueConverter)metadata;
        }
    }
}

/*
 * A Binding whose metadata constructor makes the Metadata object the binding's value converter;
 * the other constructors leave Converter unset.
 */
using System;
using System.Windows.Data;

namespace Sparkle.UI
{
    public class MetaBinding : Binding
    {
        public MetaBinding() : base() { }

        public MetaBinding(String path) : base(path) { }

        public MetaBinding(String path, Metadata metadata) :
            base(path)
        {
            this.Converter = metadata;
        }
    }
}

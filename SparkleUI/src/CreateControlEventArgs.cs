/*
 * Mutable data holder for control-creation events, carrying the Metadata and the resulting
 * Control, with a public ControlCreated field that starts false.
 */
using System;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public class CreateControlEventArgs
    {
        private Metadata _Metadata;

        public Metadata Metadata
        {
            get { return _Metadata; }
            set { _Metadata = value; }
        }
        private Control _Control;

        public Control Control
        {
            get { return _Control; }
            set { _Control = value; }
        }

        public Boolean ControlCreated = false;
    }
}

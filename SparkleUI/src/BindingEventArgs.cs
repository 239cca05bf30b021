/*
 * Mutable data holder for binding events: it carries the Metadata, the target Control and the
 * bound entity, plus a public DataBinded field that starts false.
 */
using System;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public class BindingEventArgs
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
        private Object _Entity;

        public Object Entity
        {
            get { return _Entity; }
            set { _Entity = value; }
        }

        public Boolean DataBinded = false;
    }
}

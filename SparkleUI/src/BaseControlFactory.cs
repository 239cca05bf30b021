/*
 * Abstract base implementing IControlFactory in which every member is abstract, so a subclass must
 * supply all of these: creating field controls, labels, grid columns and error text, binding
 * controls and columns, and four events grouped as known and unknown pairs.
 */
using System;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public abstract class BaseControlFactory : IControlFactory
    {
        public abstract Control CreateControl(Metadata metadata);


        public abstract event CreateControlHandler OnControlCreate;

        public abstract event CreateControlHandler OnUnknownControl;

        public abstract TextBlock CreateLabel(Metadata metadata, Double width);

        public abstract event BindingHandler OnBinding;

        public abstract event BindingHandler OnUnknownBinding;

        public abstract void SetBinding(Control control, Metadata metadata, Object entity);

        public abstract DataGridColumn CreateColumn(Metadata metadata);

        public abstract void SetBinding(DataGridColumn column, Metadata metadata);




        public abstract TextBlock CreateErrorControl(String errorMessage);
    }
}

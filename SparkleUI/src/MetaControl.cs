/*
 * Wraps one field of a generated form: a StackPanel holding an optional label TextBlock and the
 * element that shows the data, keeping references to both for sizing and validation. Setting
 * Width, or a size change when built with the parameterless constructor, stretches an IFullWidth
 * data element into the space the label leaves. Assigning a Tag that implements IClientValidate
 * points that object's ClientValidate delegate at this control, which then sets or clears
 * ValidationExtender's error state on the data control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public class MetaControl : StackPanel, IDisposable
    {
        private FrameworkElement _DataControl;

        public FrameworkElement DataControl
        {
            get { return _DataControl; }
            set
            {
                _DataControl = value;

            }
        }
        private TextBlock _labelControl;

        public TextBlock LabelControl
        {
            get { return _labelControl; }
            set
            {
                _labelControl = value;

            }
        }
        private ToolTip _InfoTooltip;

        public ToolTip InfoTooltip
        {
            get { return _InfoTooltip; }
            set { _InfoTooltip = value; }
        }
        private String _metaDataName;

        public String MetaDataName
        {
            get { return _metaDataName; }
            set { _metaDataName = value; }
        }




        /// <summary>
        /// Unlike the parameterless constructor, the constructors that take controls do not
        /// subscribe to SizeChanged, so resizing reaches the data control only through the Width
        /// setter.
        /// </summary>
        public MetaControl(TextBlock label, Control control)
        {
            this.Children.Add(label);
            this.Children.Add(control);
            this.LabelControl = label;
            this.DataControl = control;
        }
        public MetaControl(TextBlock label, TextBlock control)
        {
            this.Children.Add(label);
            this.Children.Add(control);
            this.LabelControl = label;
            this.DataControl = control;
        }

        /// <summary>
        /// With no label, LabelControl stays null, which the resize calculation treats as a width
        /// of 0.
        /// </summary>
        public MetaControl(Control control)
        {
            this.Children.Add(control);
            this.DataControl = control;
        }

        /// <summary>
        /// This is the only constructor that hooks SizeChanged; it adds no children, so DataControl
        /// and LabelControl stay null until AddControls runs.
        /// </summary>
        public MetaControl()
        {
            this.SizeChanged += MetaControl_SizeChanged;
            this.Orientation = System.Windows.Controls.Orientation.Vertical;


        }

        /// <summary>
        /// Appends rather than replaces: calling it twice leaves four children while the properties
        /// point only to the last pair.
        /// </summary>
        public void AddControls(TextBlock label, Control control)
        {
            this.Children.Add(label);
            this.Children.Add(control);
            this.LabelControl = label;
            this.DataControl = control;
        }
        public void AddControls(TextBlock label, TextBlock control)
        {
            this.Children.Add(label);
            this.Children.Add(control);
            this.LabelControl = label;
            this.DataControl = control;
        }
        void MetaControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.DataControl != null && this.DataControl is IFullWidth)
            {
                // Example: a Width of 300 with a 100-wide label gives the data control 200, and
                // with no label it gets all 300; data elements that do not implement IFullWidth
                // keep their width.
                this.DataControl.Width = this.Width - (this.LabelControl == null ? 0 : this.LabelControl.Width);
            }
        }


        /// <summary>
        /// Hides FrameworkElement.Width rather than overriding it, so the resize runs only when
        /// Width is set through a MetaControl-typed reference; the handler is then called with null
        /// event args.
        /// </summary>
        public new Double Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                this.MetaControl_SizeChanged(this, null);
            }

        }

        /// <summary>
        /// Also hides the base Tag, so the IClientValidate link is made only through a
        /// MetaControl-typed reference; replacing the Tag does not detach the earlier object's
        /// delegate.
        /// </summary>
        public new Object Tag
        {
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
                if (value != null && value is IClientValidate)
                {
                    (value as IClientValidate).ClientValidate = new ClientValidateDelegate(this.clientValidate);
                }
            }
        }

        /// <summary>
        /// Acts only when DataControl is a Control; a TextBlock data element gets no error state
        /// for either outcome.
        /// </summary>
        private void clientValidate(Boolean valid, String errorMessage)
        {

            if (valid)
            {

                if (this.DataControl != null && this.DataControl is Control)
                {
                    ValidationExtender.ClearErrorState(this.DataControl as Control);
                }
            }
            else
            {

                if (this.DataControl != null && this.DataControl is Control)
                {
                    ValidationExtender.SetErrorState(this.DataControl as Control, errorMessage);
                }
            }
        }

        /// <summary>
        /// Creates the tooltip on first use and reuses it, retargeting it at the current
        /// DataControl each time before opening it.
        /// </summary>
        private void setInfoOn(String infoMessage)
        {
            if (this.InfoTooltip == null)
            {
                this.InfoTooltip = new ToolTip();
            }
            this.InfoTooltip.PlacementTarget = this.DataControl;
            this.InfoTooltip.Content = infoMessage;
            this.InfoTooltip.IsOpen = true;
        }
        private void setInfoOff()
        {
            if (this.InfoTooltip != null)
            {
                this.InfoTooltip.IsOpen = false;
            }
        }

        /// <summary>
        /// Checks every child, the label included, so this is true if any child implements
        /// IFullWidth, not only the data control, and false for an empty panel.
        /// </summary>
        public Boolean IsFullWidth
        {
            get
            {
                foreach (UIElement el in this.Children)
                {
                    if (el is IFullWidth)
                    {
                        return true;

                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Only removes the children; the SizeChanged handler and any ClientValidate delegate set
        /// through Tag stay attached.
        /// </summary>
        public void Dispose()
        {
            this.Children.Clear();
        }
    }
}

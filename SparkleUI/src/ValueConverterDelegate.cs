/*
 * Holds hooks for the UI layer. ValueConverter pairs the delegates Metadata uses to convert values
 * to and from the display. RegisterdControl records a control type, the dependency property it
 * binds through, creation and binding callbacks, and a default size.
 */
namespace Sparkle.UI {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Windows;
    using System.Windows.Controls;
    using Sparkle.Lib;

    public class ValueConverter {
        public delegate object ConvertDelegate(object value, Type targetType);

        /// <summary>
        /// Either delegate may stay null; Metadata then passes the value through unconverted.
        /// </summary>
        public ConvertDelegate ConvertTo = null;
        public ConvertDelegate ConvertBack = null;
    }

    public class RegisterdControl {
        public delegate void CreateControlDelegate(Control control);
        public delegate void DataBindingDelegate(Control control, object value);

        public Type ControlType { get; set; }

        public DependencyProperty BindingProperty { get; set; }

        public CreateControlDelegate OnCreateControl = null;
        public DataBindingDelegate OnDataBinding = null;

        private int _defaultWidth = 100;
        public int DefaultWidth {
            get { return _defaultWidth; }
            set { _defaultWidth = value; }
        }

        private int _defaultHeight = 0;
        public int DefaultHeight {
            get { return _defaultHeight; }
            set { _defaultHeight = value; }
        }
    }
}

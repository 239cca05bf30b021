/*
 * Turns Metadata into WPF controls, labels, error text and DataGrid columns, and binds controls to
 * an entity, using the registrations kept in UIDefaults. A control is resolved first by the exact
 * property type, then by its base type, then by a collection registration for class types that
 * implement IEnumerable. SetBinding repeats the same resolution, so the binding targets the
 * property of the entry whose control was created. OnControlCreate and OnBinding run before the
 * default path and can cut it short. OnUnknownControl and OnUnknownBinding run only when nothing
 * else supplied a control or a registration.
 */
#region Using directives

using System;
using System.Windows.Controls;

#endregion

namespace Sparkle.UI
{
    public class ControlFactory : BaseControlFactory
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlFactory"/> class.
        /// </summary>
        public ControlFactory()
        {
            // Empty handlers are attached so the four events are never null when CreateControl and
            // SetBinding raise them without a null check; without these lines those calls throw
            // NullReferenceException when no caller has subscribed.
            this.OnControlCreate += new CreateControlHandler(ControlFactory_OnControlCreate);
            this.OnUnknownControl += new CreateControlHandler(ControlFactory_OnUnknownControl);
            this.OnBinding += new BindingHandler(ControlFactory_OnBinding);
            this.OnUnknownBinding += new BindingHandler(ControlFactory_OnUnknownBinding);
        }

        private void ControlFactory_OnUnknownControl(object sender, CreateControlEventArgs e)
        {

        }

        private void ControlFactory_OnControlCreate(object sender, CreateControlEventArgs e)
        {
        }

        private void ControlFactory_OnUnknownBinding(object sender, BindingEventArgs e)
        {
        }

        private void ControlFactory_OnBinding(object sender, BindingEventArgs e)
        {
        }

        #endregion Constructor

        #region Implementation of IControlFactory

        /// <summary>
        /// Occurs when [on binding].
        /// </summary>
        public override event BindingHandler OnBinding;
        /// <summary>
        /// Occurs when [on unknown binding].
        /// </summary>
        public override event BindingHandler OnUnknownBinding;
        /// <summary>
        /// Occurs when [on control create].
        /// </summary>
        public override event CreateControlHandler OnControlCreate;
        /// <summary>
        /// Occurs when [on unknown control].
        /// </summary>
        public override event CreateControlHandler OnUnknownControl;

        /// <summary>
        /// Creates the control.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        public override Control CreateControl(Metadata metadata)
        {
            // Stays null unless a registration or an OnUnknownControl handler supplies one; null
            // is also the result for null metadata.
            Control control = null;
            RegisterdControl registerdControl = null;

            if (metadata == null)
                return control;

            // The args carry a null Control; a handler fills it in and, for OnControlCreate, sets
            // ControlCreated to claim the request. The same instance is reused for
            // OnUnknownControl below.
            CreateControlEventArgs eArgs = new CreateControlEventArgs { Metadata = metadata, Control = control };

            OnControlCreate(this, eArgs);

            // A control claimed by a handler is returned as is: no Enable state or default size is
            // applied to it.
            if (eArgs.ControlCreated)
            {
                return eArgs.Control;
            }

            Type metatype = null;

            // The exact type wins over the base type; a property whose own type is unregistered
            // but whose direct base class is registered gets the base's control. Only one level of
            // BaseType is checked.
            if (UIDefaults.IsRegisterdControl(metadata.MetaType))
            {
                metatype = metadata.MetaType;
            }
            else if (UIDefaults.IsRegisterdControl(metadata.MetaType.BaseType))
            {
                metatype = metadata.MetaType.BaseType;
            }

            if (metatype != null)
            {
                registerdControl = UIDefaults.RegisterdControls[metatype];
                // The registered ControlType needs a public parameterless constructor and must
                // derive from Control, or CreateInstance or the cast throws.
                control = (Control)Activator.CreateInstance(registerdControl.ControlType);
                if (registerdControl.OnCreateControl != null)
                {
                    registerdControl.OnCreateControl(control);
                }
            }
            else
            {
                if (metadata.MetaType.IsClass)
                {
                    // The property type itself is tested for the collection interfaces, so no
                    // instance is needed; a class that is no collection reaches OnUnknownControl.
                    if (typeof(System.Collections.IEnumerable).IsAssignableFrom(metadata.MetaType))
                    {
                        // A generic collection with one registered type argument, e.g. List<int>
                        // when int is registered, gets the IEnumerable entry; other generic
                        // collections, such as two-argument dictionaries, get the ICollection
                        // entry.
                        if (metadata.MetaType.IsGenericType)
                        {
                            if (metadata.MetaType.GetGenericArguments().Length == 1 && UIDefaults.IsRegisterdControl(metadata.MetaType.GetGenericArguments()[0]))
                            {
                                registerdControl = UIDefaults.RegisterdControls[typeof(System.Collections.IEnumerable)];
                            }
                            else
                            {
                                registerdControl = UIDefaults.RegisterdControls[typeof(System.Collections.ICollection)];
                            }
                        }
                        else if (typeof(System.Collections.ICollection).IsAssignableFrom(metadata.MetaType))
                        {
                            registerdControl = UIDefaults.RegisterdControls[typeof(System.Collections.ICollection)];
                        }
                        else
                        {
                            registerdControl = UIDefaults.RegisterdControls[typeof(System.Collections.IEnumerable)];
                        }

                        // On this collection path the registration's OnCreateControl callback is
                        // not run; only the instance is created.
                        if (registerdControl != null)
                        {
                            control = (Control)Activator.CreateInstance(registerdControl.ControlType);
                        }
                    }
                }
            }

            if (control == null)
            {
                // Reached when nothing above produced a control; if the handler leaves
                // eArgs.Control null, CreateControl returns null.
                OnUnknownControl(this, eArgs);
                control = eArgs.Control;
            }

            if (control != null)
            {
                // Enable state and sizes apply to every control not claimed by OnControlCreate,
                // including one from OnUnknownControl. Sizes come only from a matched registration
                // and only when above zero, so a DefaultWidth of 0 keeps the control's own width.
                control.IsEnabled = metadata.Enable;
                if (registerdControl != null && registerdControl.DefaultWidth > 0)
                {
                    control.Width = registerdControl.DefaultWidth;
                }
                if (registerdControl != null && registerdControl.DefaultHeight > 0)
                {
                    control.Height = registerdControl.DefaultHeight;
                }
            }

            return control;
        }

        /// <summary>
        /// Sets the binding.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="metadata">The metadata.</param>
        /// <param name="entity">The entity.</param>
        public override void SetBinding(Control control, Metadata metadata, object entity)
        {
            // One args object serves OnBinding and OnUnknownBinding, so both see the same control,
            // metadata and entity.
            BindingEventArgs bindingargs = new BindingEventArgs { Entity = entity, Metadata = metadata, Control = control };

            OnBinding(this, bindingargs);
            // A handler that sets DataBinded skips all default binding, OnDataBinding included.
            if (bindingargs.DataBinded)
                return;

            // The path is the property name from the metadata, and the source is the given entity.
            MetaBinding binding = new MetaBinding(metadata.Name);

            // The metadata object itself acts as the value converter.
            binding.Converter = metadata;

            // Read-only metadata gives OneWay, so edits never flow back to the entity; otherwise
            // the binding is TwoWay.
            if (metadata.ReadOnly)
            {
                binding.Mode = System.Windows.Data.BindingMode.OneWay;
            }
            else
            {
                binding.Mode = System.Windows.Data.BindingMode.TwoWay;
            }

            // Both flags follow the metadata's NotifyOnValidationError, which DataPanel copies
            // from its own setting before building controls. Exceptions from conversion or the
            // setter become validation errors only when that setting is on.
            binding.NotifyOnValidationError = metadata.NotifyOnValidationError;
            binding.ValidatesOnExceptions = metadata.NotifyOnValidationError;
            binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Default;

            binding.Source = entity;

            Type metatype = null;

            // This mirrors CreateControl's resolution; changing one without the other can bind a
            // control through the BindingProperty of a registration other than the one that
            // created it.
            if (UIDefaults.IsRegisterdControl(metadata.MetaType))
            {
                metatype = metadata.MetaType;
            }
            else if (UIDefaults.IsRegisterdControl(metadata.MetaType.BaseType))
            {
                metatype = metadata.MetaType.BaseType;
            }
            else
            {
                if (metadata.MetaType.IsClass)
                {
                    if (typeof(System.Collections.IEnumerable).IsAssignableFrom(metadata.MetaType))
                    {
                        if (metadata.MetaType.IsGenericType)
                        {
                            if (metadata.MetaType.GetGenericArguments().Length == 1 && UIDefaults.IsRegisterdControl(metadata.MetaType.GetGenericArguments()[0]))
                            {
                                metatype = typeof(System.Collections.IEnumerable);
                            }
                            else
                            {
                                metatype = typeof(System.Collections.ICollection);
                            }
                        }
                        else if (typeof(System.Collections.ICollection).IsAssignableFrom(metadata.MetaType))
                        {
                            metatype = typeof(System.Collections.ICollection);
                        }
                        else
                        {
                            metatype = typeof(System.Collections.IEnumerable);
                        }
                    }
                }
            }

            if (metatype != null)
            {
                RegisterdControl registerdControl = UIDefaults.RegisterdControls[metatype];

                try
                {
                    // A failed SetBinding, such as a BindingProperty the control does not own, is
                    // only written to debug output; OnDataBinding still runs afterwards.
                    control.SetBinding(registerdControl.BindingProperty, binding);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine("Exception :" + ex.Message);
                }

                if (registerdControl.OnDataBinding != null)
                {
                    // The callback gets the current value read through metadata.GetValue, not
                    // through the binding.
                    registerdControl.OnDataBinding(control, metadata.GetValue(entity));
                }
            }
            else
            {
                // As in CreateControl, no registered control type: the caller may bind it.
                OnUnknownBinding(this, bindingargs);
            }
        }

        /// <summary>
        /// Creates the label.
        /// </summary>
        /// <param name="metadata">The metadata.</param>
        /// <param name="width">The width.</param>
        public override TextBlock CreateLabel(Metadata metadata, double width)
        {
            TextBlock label = UIDefaults.CreateLabelControl();
            label.Text = metadata.Title;
            label.Width = width;
            return label;
        }

        /// <summary>
        /// Creates the error control.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public override TextBlock CreateErrorControl(string errorMessage)
        {
            TextBlock errorControl = UIDefaults.CreateErrorControl();
            errorControl.Text = errorMessage;
            return errorControl;
        }
        #endregion

        public override DataGridColumn CreateColumn(Metadata metadata)
        {
            DataGridColumn column = null;
            RegisterdColumn registerdColumn = null;

            // Columns match only the exact type: unlike controls, there is no base-type or
            // collection fallback.
            if (UIDefaults.IsRegisterdColumn(metadata.MetaType))
            {
                registerdColumn = UIDefaults.RegisterdColumns[metadata.MetaType];
                // The as-cast yields null for a registered type that is not a DataGridColumn, and
                // that case falls back to a text column.
                column = Activator.CreateInstance(registerdColumn.ColumnType) as DataGridColumn;
            }

            if (column == null)
            {
                column = new DataGridTextColumn();
            }

            if (column != null)
            {
                // The flags are OR'ed, so metadata can make a column read-only but never undo
                // read-only set by a registered column type.
                column.IsReadOnly = column.IsReadOnly || metadata.ReadOnly;
                column.Header = metadata.Title;
                // The width is in pixels from the registration; e.g. DefaultWidth 50 gives
                // DataGridLength(50). Unregistered types keep the grid's default.
                if (registerdColumn != null && registerdColumn.DefaultWidth > 0)
                    column.Width = new DataGridLength(registerdColumn.DefaultWidth);
            }

            return column;
        }


        public override void SetBinding(DataGridColumn column, Metadata metadata)
        {
            RegisterdColumn registerdColumn = null;

            if (UIDefaults.IsRegisterdColumn(metadata.MetaType))
            {
                // No Binding object is built here. The column is only handed to the registration's
                // OnDataBinding callback, and unregistered types are left untouched.
                registerdColumn = UIDefaults.RegisterdColumns[metadata.MetaType];

                if (registerdColumn != null && registerdColumn.OnDataBinding != null)
                {
                    registerdColumn.OnDataBinding(column);
                }
            }
        }
    }
}

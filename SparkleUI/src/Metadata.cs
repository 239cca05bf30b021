/*
 * Describes one property for UI generation and binding. The constructor reads name, type and
 * writability from a PropertyInfo, then lets DisplayAttribute and VisualizationAttribute override
 * title, group, order, visibility and similar settings. As an IValueConverter it converts values
 * through converters registered in UIDefaults, found by the type or its direct base type.
 * ConvertBack also runs the property's validation attributes and reports through the
 * ClientValidate delegate. That validation does nothing until GetValidationRules has loaded the
 * attributes and a ClientValidate delegate is set.
 */
namespace Sparkle.UI {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Data;
    using Sparkle.Lib;
    using Sparkle.Lib.Attributes;
    using Sparkle.Lib.Utility;

    public class Metadata : IValueConverter, IClientValidate {

        /// <summary>
        /// Stays null until GetValidationRules runs; Validate treats null as nothing to check.
        /// </summary>
        ValidationAttribute[] validationList = null;
        PropertyInfo _pInfo = null;
        string _name = string.Empty;
        string _title = string.Empty;
        Type _type = null;
        bool _readOnly = false;
        bool _enable = true;
        bool _visible = true;
        int _order = 0;
        LabelLocation _labelAt = LabelLocation.Left;
        VisualizationAttribute _visualization = null;
        string _group = string.Empty;
        string _description = string.Empty;
        bool _notifyOnValidationError = false;

        ClientValidateDelegate _clientValidate = null;

        public Metadata(PropertyInfo pInfo) {
            _pInfo = pInfo;
            _name = pInfo.Name;
            _title = _name;
            _type = pInfo.PropertyType;
            // A property without a setter starts read-only, but getUIAtributes may override this.
            _readOnly = !_pInfo.CanWrite;

            getUIAtributes();
        }

        public string Name {
            get { return _name; }
        }

        public string Title {
            get { return _title; }
            set { _title = value; }
        }

        public Type MetaType {
            get { return _type; }
        }

        public bool ReadOnly {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public bool Enable {
            get { return _enable; }
            set { _enable = value; }
        }

        public bool Visible {
            get { return _visible; }
            set { _visible = value; }
        }

        public int Order {
            get { return _order; }
            set { _order = value; }
        }

        public LabelLocation LableAt {
            get { return _labelAt; }
            set { _labelAt = value; }
        }

        public VisualizationAttribute Visualization {
            get { return _visualization; }
        }

        public string Group {
            get { return _group; }
        }

        public string Description {
            get { return _description; }
            set { _description = value; }
        }

        public bool NotifyOnValidationError {
            get { return _notifyOnValidationError; }
            set { _notifyOnValidationError = value; }
        }

        /// <summary>
        /// DisplayAttribute.GetName can return null, leaving Title null, and Validate falls back to
        /// Name in that case. VisualizationAttribute's values replace the defaults outright, so its
        /// ReadOnly wins over the setter check in the constructor.
        /// </summary>
        private void getUIAtributes() {
            DisplayAttribute displayAttr;
            if (CustomAttribute.HasAttribute<DisplayAttribute>(_pInfo, out displayAttr)) {
                _title = displayAttr.GetName();
                _group = displayAttr.GetGroupName();
                _description = displayAttr.GetDescription();
                _order = displayAttr.Order;
            }

            if (CustomAttribute.HasAttribute<VisualizationAttribute>(_pInfo, out _visualization)) {
                _readOnly = _visualization.ReadOnly;
                _visible = _visualization.Visible;
                _enable = _visualization.Enable;
                _labelAt = _visualization.LableAt;
            }
        }

        /// <summary>
        /// Must be called before Validate can fail anything; when the property has no
        /// ValidationAttribute the list is reset to null.
        /// </summary>
        public void GetValidationRules() {
            if (!CustomAttribute.HasAttributes<ValidationAttribute>(_pInfo, out validationList)) {
                validationList = null;
            }
        }

        public override string ToString() {
            return string.Format("Name={0} Title={1} Type={2}", this.Name, this.Title, this.MetaType);
        }

        public object GetValue(object entity) {
            return _pInfo.GetValue(entity, null);
        }

        public void SetValue(object entity, object value) {
            _pInfo.SetValue(entity, value, null);
        }

        /// <summary>
        /// Returns true without reporting when rules are not loaded or no callback is set.
        /// Otherwise it stops at the first failing attribute, keeps only that message, and calls
        /// ClientValidate once with the outcome, such as (true, empty) when all pass.
        /// </summary>
        public bool Validate(object value) {
            if (validationList == null || _clientValidate == null)
                return true;

            bool isValid = true;
            string messages = string.Empty;

            // The context's instance is this Metadata object rather than the entity, and its
            // display name is what the attribute error messages show.
            ValidationContext context = new ValidationContext(this, null, null);
            context.DisplayName = this.Title ?? this.Name;

            foreach (ValidationAttribute attr in validationList) {
                try {
                    attr.Validate(value, context);
                } catch (ValidationException ex) {
                    messages = ex.Message;
                    isValid = false;
                    break;
                }
            }

            _clientValidate(isValid, messages);

            return isValid;
        }

        /// <summary>
        /// Looks up a converter for the value's runtime type, else for its direct base type only.
        /// For example, an enum value with no converter of its own uses one registered for
        /// System.Enum. A null value, no converter, no ConvertTo or a throwing ConvertTo all return
        /// the value unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value == null)
                return value;

            ValueConverter converter = null;

            var currentType = value.GetType();
            if (!UIDefaults.IsRegisterdValueConverter(currentType)) {
                if (UIDefaults.IsRegisterdValueConverter(currentType.BaseType)) {
                    converter = UIDefaults.ValueConverters[currentType.BaseType];
                }
            } else {
                converter = UIDefaults.ValueConverters[currentType];
            }

            if (converter != null && converter.ConvertTo != null) {
                try {
                    return converter.ConvertTo(value, targetType);
                } catch (Exception) {
                    return value;
                }
            } else {
                return value;
            }
        }

        /// <summary>
        /// Unlike Convert, the converter is chosen by targetType, the bound property's type, not by
        /// the incoming value's type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            var returnValue = value;

            if (value == null) {
            } else {
                ValueConverter converter = null;

                var currentType = targetType;
                if (!UIDefaults.IsRegisterdValueConverter(currentType)) {
                    if (UIDefaults.IsRegisterdValueConverter(currentType.BaseType)) {
                        converter = UIDefaults.ValueConverters[currentType.BaseType];
                    }
                } else {
                    converter = UIDefaults.ValueConverters[currentType];
                }

                if (converter != null && converter.ConvertBack != null) {
                    try {
                        returnValue = converter.ConvertBack(value, targetType);
                        // A successful conversion clears any earlier error by reporting success.
                        if (NotifyOnValidationError && _clientValidate != null) {
                            _clientValidate(true, "");
                        }
                    } catch (Exception ex) {
                        if (NotifyOnValidationError && _clientValidate != null) {
                            _clientValidate(false, ex.Message);
                            return returnValue;
                        }
                    }
                }
            }

            // The rule check runs on whatever value results, converted or not, unless a
            // conversion error was just reported.
            Validate(returnValue);

            return returnValue;
        }

        /// <summary>
        /// Receives (isValid, message) from both Validate and ConvertBack.
        /// </summary>
        public ClientValidateDelegate ClientValidate {
            get { return _clientValidate; }
            set { _clientValidate = value; }
        }
    }
}

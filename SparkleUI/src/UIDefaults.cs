/*
 * Holds the process-wide settings the UI layer reads when it builds forms. These are type-keyed
 * tables that map a data type to the control, grid column and value converter used for it, plus
 * replaceable prototype objects for the metadata provider, control factory, group panel, field
 * wrapper, label and error text. The static constructor fills the three tables once, after the
 * static field initializers have created the empty dictionaries and the default prototypes. The
 * internal Create methods build new elements from a prototype's runtime type, so replacing a
 * prototype with a subclass changes what they produce. All state is static and shared by every
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Resources;
using Sparkle.UI.Utility;
using Sparkle.Lib;
using System.IO;

namespace Sparkle.UI
{
    public static class UIDefaults
    {
        #region RegisterdControl


        /// <summary>
        /// Keyed by exact Type with the default comparer, so a lookup for a concrete enum or a
        /// List&lt;T&gt; does not find the Enum, IEnumerable or ICollection entries; mapping a
        /// value's type to one of those keys is up to the caller.
        /// </summary>
        private static Dictionary<Type, RegisterdControl> _registerdControls = new Dictionary<Type, RegisterdControl>();
        /// <summary>
        /// Created during type initialization, before the static constructor body runs; the
        /// matching setters reject null, so these prototype fields are never null afterwards.
        /// </summary>
        private static IMetadataProvider _defaultMetadataProvider = new MetadataProvider();
        private static IControlFactory _defaultControlFactory = new ControlFactory();
        private static GroupPanel _defaultGroupPanel = new GroupPanel();
        private static MetaControl _defaultMetaControl = new MetaControl();
        private static TextBlock _defaultLabelControl = new TextBlock();
        /// <summary>
        /// Default error text is red: opaque, with R = 255 and G and B left at zero.
        /// </summary>
        private static TextBlock _defaultErrrorControl = new TextBlock() { Foreground = new SolidColorBrush() { Color = new Color() { A = 255, R = 255 } } };



        /// <summary>
        /// The setter replaces the whole table with no null check, unlike the Default setters; a
        /// null table makes IsRegisterdControl throw, and a replacement table does not get the
        /// entries the static constructor registered.
        /// </summary>
        public static Dictionary<Type, RegisterdControl> RegisterdControls
        {
            get
            {
                return UIDefaults._registerdControls;
            }
            set
            {
                UIDefaults._registerdControls = value;
            }
        }

        public static Boolean IsRegisterdControl(Type type)
        {
            return RegisterdControls.ContainsKey(type);
        }


        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so this can run only once
        /// against a given table; the static constructor is its only caller.
        /// </summary>
        private static void registerDefaultControls()
        {
            // Text and numeric types all map to a TextBox bound through TextProperty and differ
            // only in default width: 200 for String, 50 for Int32 and Int16, 80 for Int64, Double
            // and Decimal, 100 for float.
            RegisterdControls.Add(typeof(String), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 200, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Int32), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 50, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Int16), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 50, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Int64), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 80, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Double), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 80, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Decimal), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 80, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(float), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 100, BindingProperty = TextBox.TextProperty });

            RegisterdControls.Add(typeof(Boolean), new RegisterdControl()
            { ControlType = typeof(CheckBox), DefaultWidth = 50, BindingProperty = CheckBox.IsCheckedProperty });

            // Dates get no picker control; they are edited as text in a TextBox like the numeric
            // types.
            RegisterdControls.Add(typeof(DateTime), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 150, BindingProperty = TextBox.TextProperty });
            RegisterdControls.Add(typeof(Sparkle.Lib.Date), new RegisterdControl()
            { ControlType = typeof(TextBox), DefaultWidth = 120, BindingProperty = TextBox.TextProperty });

            RegisterdControls.Add(typeof(System.Collections.IEnumerable), new RegisterdControl()
            { ControlType = typeof(ListBox), DefaultWidth = 100, BindingProperty = ListBox.ItemsSourceProperty });

            RegisterdControls.Add(typeof(Lookup), new RegisterdControl()
            {
                ControlType = typeof(ComboBox),
                DefaultWidth = 100,
                BindingProperty = ComboBox.SelectedItemProperty,
                OnDataBinding = delegate(Control control, Object value)
                {
                    // Fills the ComboBox from the Lookup's own GetValidList, shows each item's
                    // Description, and selects the bound Lookup instance itself.
                    if (control is ComboBox && value is Lookup)
                    {
                        ComboBox cb = control as ComboBox;
                        cb.DisplayMemberPath = "Description";
                        cb.ItemsSource = (value as Lookup).GetValidList();
                        cb.SelectedItem = value as Lookup;
                    }
                }
            });
            RegisterdControls.Add(typeof(Enum), new RegisterdControl()
            {
                ControlType = typeof(ComboBox),
                DefaultWidth = 100,
                BindingProperty = ComboBox.SelectedItemProperty,
                OnDataBinding = delegate(Control control, Object value)
                {
                    // GetType is called on value, so value must be non-null here; the ComboBox
                    // items are the KeyValuePair<String, Object> entries returned by
                    // OtherExtra.GetEnumCollection, displayed by Key.
                    if (control is ComboBox && value.GetType().IsEnum)
                    {
                        ComboBox cb = control as ComboBox;
                        cb.DisplayMemberPath = "Key";
                        Dictionary<String, Object> datasource = OtherExtra.GetEnumCollection(value.GetType());
                        cb.ItemsSource = datasource;
                        if (datasource != null && datasource.Count > 0)
                        {
                            // Picks the entry whose Key equals the enum's ToString(), so a value
                            // that prints as "Active" selects the pair with Key "Active"; with no
                            // match, FirstOrDefault returns a default pair with null Key and
                            // Value, not null, and that pair becomes SelectedItem.
                            var cbq = from sval in datasource
                                      where sval.Key == value.ToString()
                                      select sval;
                            if (cbq != null)
                            {
                                cb.SelectedItem = cbq.FirstOrDefault();
                            }
                        }
                    }
                }
            });

            // This is the only entry with a DefaultHeight; a collection is shown in a MetaGrid
            // whose DataContext receives the value directly. ICollection also implements
            // IEnumerable, but exact-key lookup keeps the two entries apart, so which one applies
            // depends on the key the caller passes.
            RegisterdControls.Add(typeof(System.Collections.ICollection), new RegisterdControl()
            {
                ControlType = typeof(MetaGrid),
                DefaultWidth = 300,
                DefaultHeight = 100,
                BindingProperty = MetaGrid.DataContextProperty,
                OnDataBinding = delegate(Control control, Object value)
                {
                    if (control is MetaGrid)
                    {
                        (control as MetaGrid).DataContext = value;
                    }
                }
            });


        }




        /// <summary>
        /// Throws NullReferenceException rather than ArgumentNullException on null; all six Default
        /// setters follow this rule.
        /// </summary>
        public static IMetadataProvider DefaultMetadataProvider
        {
            get
            {
                return UIDefaults._defaultMetadataProvider;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultMetadataProvider can not be null"); }
                UIDefaults._defaultMetadataProvider = value;
            }
        }

        public static IControlFactory DefaultControlFactory
        {
            get
            {
                return UIDefaults._defaultControlFactory;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultControlFactory can not be null"); }
                UIDefaults._defaultControlFactory = value;
            }
        }

        public static GroupPanel DefaultGroupPanel
        {
            get
            {
                return UIDefaults._defaultGroupPanel;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultGroupPanel can not be null"); }
                UIDefaults._defaultGroupPanel = value;
            }
        }

        /// <summary>
        /// Returns a fresh instance of the prototype's runtime type through its public
        /// parameterless constructor; the prototype's property values are not copied, and a
        /// subclass without such a constructor makes Activator throw MissingMethodException.
        /// </summary>
        internal static GroupPanel CreateGroupPanel()
        {
            return Activator.CreateInstance(UIDefaults._defaultGroupPanel.GetType()) as GroupPanel;
        }



        public static MetaControl DefaultMetaControl
        {
            get
            {
                return UIDefaults._defaultMetaControl;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultMetaControl can not be null"); }
                UIDefaults._defaultMetaControl = value;
            }
        }



        /// <summary>
        /// Because Activator uses the parameterless constructor, the new MetaControl gets the
        /// SizeChanged handler and vertical orientation set there, whatever the prototype's own
        /// settings are.
        /// </summary>
        internal static MetaControl CreateMetaControl()
        {
            return Activator.CreateInstance(UIDefaults._defaultMetaControl.GetType()) as MetaControl;
        }

        public static TextBlock DefaultLabelControl
        {
            get
            {
                return UIDefaults._defaultLabelControl;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultLabelControl can not be null"); }
                UIDefaults._defaultLabelControl = value;
            }
        }


        /// <summary>
        /// Only the type is reused, so text, font or other settings on DefaultLabelControl do not
        /// reach the new TextBlock.
        /// </summary>
        internal static TextBlock CreateLabelControl()
        {
            return Activator.CreateInstance(UIDefaults._defaultLabelControl.GetType()) as TextBlock;
        }

        public static TextBlock DefaultErrrorControl
        {
            get
            {
                return UIDefaults._defaultErrrorControl;
            }
            set
            {
                if (value == null) { throw new NullReferenceException("DefaultErrrorControl can not be null"); }
                UIDefaults._defaultErrrorControl = value;
            }
        }

        /// <summary>
        /// The red Foreground set on the default prototype is not carried over, since only its type
        /// is used; the returned TextBlock has whatever Foreground a new TextBlock gets.
        /// </summary>
        internal static TextBlock CreateErrorControl()
        {
            return Activator.CreateInstance(UIDefaults._defaultErrrorControl.GetType()) as TextBlock;
        }








        #endregion

        #region RegisterdColumn

        /// <summary>
        /// Like RegisterdControls, this table is keyed by exact Type and can be replaced without a
        /// null check.
        /// </summary>
        private static Dictionary<Type, RegisterdColumn> _registerdColumns = new Dictionary<Type, RegisterdColumn>();

        public static Dictionary<Type, RegisterdColumn> RegisterdColumns
        {
            get
            {
                return UIDefaults._registerdColumns;
            }
            set
            {
                UIDefaults._registerdColumns = value;
            }
        }

        public static Boolean IsRegisterdColumn(Type type)
        {
            return RegisterdColumns.ContainsKey(type);
        }

        /// <summary>
        /// Every entry uses ColumnDefinition and differs only in width. There are nine types, with
        /// none for DateTime, IEnumerable, Lookup, Enum or ICollection, so IsRegisterdColumn is
        /// false for those.
        /// </summary>
        private static void registerDefaultColumns()
        {
            RegisterdColumns.Add(typeof(String), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 100 });
            RegisterdColumns.Add(typeof(Int32), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 50 });
            RegisterdColumns.Add(typeof(Int16), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 50 });
            RegisterdColumns.Add(typeof(Int64), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 80 });
            RegisterdColumns.Add(typeof(Double), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 80 });
            RegisterdColumns.Add(typeof(Decimal), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 80 });
            RegisterdColumns.Add(typeof(float), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 100 });
            RegisterdColumns.Add(typeof(Boolean), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 50 });
            RegisterdColumns.Add(typeof(Date), new RegisterdColumn()
            { ColumnType = typeof(ColumnDefinition), DefaultWidth = 120 });
        }

        #endregion

        #region ValueConverter

        /// <summary>
        /// Each entry pairs a ConvertTo and a ConvertBack delegate that take the value and the
        /// target type; the table is keyed by exact Type like the others.
        /// </summary>
        private static Dictionary<Type, ValueConverter> _valueConverters = new Dictionary<Type, ValueConverter>();

        public static Dictionary<Type, ValueConverter> ValueConverters
        {
            get
            {
                return UIDefaults._valueConverters;
            }
            set
            {
                UIDefaults._valueConverters = value;
            }
        }

        public static Boolean IsRegisterdValueConverter(Type type)
        {
            return ValueConverters.ContainsKey(type);
        }


        /// <summary>
        /// Public mutable field read by GetMargin on each call, so changing it affects only margins
        /// created afterwards.
        /// </summary>
        public static Int32 Margin = 2;

        private static void registerDefaultValueConverters()
        {
            ValueConverters.Add(typeof(Date), new ValueConverter
            {
                ConvertTo = delegate(Object value, Type targetType)
                {
                    // Only a String target is converted, through the Date's ToString; any other
                    // target type gets the value unchanged.
                    if (targetType == typeof(String))
                    {
                        return value.ToString();
                    }
                    else
                    {
                        return value;
                    }
                },
                ConvertBack = delegate(Object value, Type targetType)
                {
                    // Parses the value's text with DateTime.Parse under the current culture and
                    // wraps it in a new Date; unparseable text throws FormatException, and a null
                    // value throws NullReferenceException at ToString.
                    Date date = new Date();
                    date.Value = DateTime.Parse(value.ToString());

                    return date;
                }
            });
            ValueConverters.Add(typeof(DateTime), new ValueConverter
            {
                ConvertTo = delegate(Object value, Type targetType)
                {

                    if (targetType == typeof(String))
                    {
                        return value.ToString();
                    }
                    else if (targetType == typeof(DateTime?))
                    {
                        // For a nullable DateTime target, the value goes through its text:
                        // ToString, then DateTime.Parse, both in the current culture. This drops
                        // fractions of a second that the default format does not print.
                        DateTime? date = DateTime.Parse(value.ToString());
                        return date;
                    }
                    else
                    {
                        return value;
                    }
                },
                ConvertBack = delegate(Object value, Type targetType)
                {
                    // Every target type gets a DateTime parsed from the value's text, with the
                    // same FormatException and null behaviour as the Date converter.
                    DateTime date = DateTime.Parse(value.ToString());
                    return date;
                }
            });
            ValueConverters.Add(typeof(Enum), new ValueConverter
            {
                ConvertTo = delegate(Object value, Type targetType)
                {
                    if (targetType == typeof(object))
                    {
                        return value;
                    }
                    else if (targetType.IsEnum)
                    {
                        // For an enum target the value must be a KeyValuePair<string, object>, the
                        // item type of the Enum ComboBox, or the cast throws InvalidCastException.
                        // The Key is parsed case-insensitively, so Key "active" parses to a member
                        // named Active.
                        KeyValuePair<string, object> kv = (KeyValuePair<string, object>)value;
                        return Enum.Parse(targetType, kv.Key, true);
                    }
                    else
                    {
                        return value;
                    }
                },
                ConvertBack = delegate(Object value, Type targetType)
                {
                    // Follows the same rule as ConvertTo: only an enum target triggers the
                    // KeyValuePair cast and the case-insensitive parse.
                    if (targetType.IsEnum)
                    {
                        KeyValuePair<string, object> kv = (KeyValuePair<string, object>)value;
                        return Enum.Parse(targetType, kv.Key, true);
                    }
                    else
                    {
                        return value;
                    }
                }
            });
            ValueConverters.Add(typeof(Lookup), new ValueConverter
            {
                ConvertTo = delegate(Object value, Type targetType)
                {
                    // Both branches return the value unchanged, so ConvertTo returns its input for
                    // every target type.
                    if (targetType == typeof(object))
                    {
                        return value;
                    }
                    else
                    {
                        return value;
                    }
                },
                ConvertBack = delegate(Object value, Type targetType)
                {
                    // Mirrors the Enum converter: an enum target needs a KeyValuePair<string,
                    // object> and parses its Key, and any other target gets the value as it is.
                    if (targetType.IsEnum)
                    {
                        KeyValuePair<string, object> kv = (KeyValuePair<string, object>)value;
                        return Enum.Parse(targetType, kv.Key, true);
                    }
                    else
                    {
                        return value;
                    }
                }
            });
        }

        #endregion

        /// <summary>
        /// Builds a uniform Thickness from the current Margin, so with the default of 2 every side
        /// is 2.
        /// </summary>
        public static Thickness GetMargin() { return new Thickness(Margin); }


        /// <summary>
        /// Static field initializers, including the three dictionaries declared further down, run
        /// before this body, so the register methods always find their tables; this body runs once,
        /// before the first use of a UIDefaults member.
        /// </summary>
        static UIDefaults()
        {
            registerDefaultControls();
            registerDefaultColumns();
            registerDefaultValueConverters();


        }

        private static void loadXmlStyle()
        {
            // Looks up metaStyles.xml as an application resource by relative URI and checks both
            // the StreamResourceInfo and its Stream for null; no content is read.
            Uri path = new Uri("metaStyles.xml", UriKind.Relative);
            StreamResourceInfo stream = Application.GetResourceStream(path);

            if (stream != null)
            {
                if (stream.Stream != null)
                {

                }
            }
        }
    }
}

/*
 * Builds an editing form for one object. Assigning DataContext clears the panel and asks
 * MetadataProvider for the visible property metadata. It groups that metadata by Group name and
 * adds one GroupPanel per group, each holding a MetaControl per property in Order sequence. Each
 * MetaControl pairs a label with a control taken in turn from the virtual SupplyAdditionalControl,
 * the SupplyAdditionalControlDelegate, or the default control factory, which also binds it. Widths
 * derive from the panel's own Width. Columns, LabelWidth and the validation flags are read at
 * generation time, so they must be set before DataContext.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public partial class DataPanel : UserControl
    {
        public delegate void OverrideDefaultControldlgt(Metadata metadata, bool showLabel);
        /// <summary>
        /// Signature of SupplyAdditionalControlDelegate; returning null lets the default factory
        /// build the control.
        /// </summary>
        public delegate Control dlgSupplyAdditionalControl(Metadata metadata);

        #region private variables

        /// <summary>
        /// The defaults are two columns, with label and control widths copied from UIUtils when the
        /// panel is constructed; later changes to UIUtils do not reach an existing panel.
        /// </summary>
        private Column _columns = UI.Column.Double;
        private int _labelWidth = UIUtils.LabelWidth;
        private double _controlWidth = UIUtils.ControlWidth;
        private bool _dynamicSize = false;
        private bool _enableClientValidation = true;
        private bool _notifyOnValidationError = true;
        #endregion

        #region Generated Controls/Panels

        private Collection<GroupPanel> generatedGroupPanels = new Collection<GroupPanel>();
        /// <summary>
        /// Null until DataContext is first assigned; MetadataList exposes it.
        /// </summary>
        private List<Metadata> metadataList = null;

        #endregion

        #region delegates

        /// <summary>
        /// Supply the function from the called code to provide the behaviour for Default Behaviour 
        /// </summary>
        public DataPanel.OverrideDefaultControldlgt OverrideDefaultControlDelegate = null;
        /// <summary>
        /// Delegate which can be set to override the default control creation
        /// </summary>
        public DataPanel.dlgSupplyAdditionalControl SupplyAdditionalControlDelegate = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DataPanel"/> class.
        /// </summary>
        public DataPanel()
        {
            InitializeComponent();
        }

        #endregion Constructor

        /// <summary>
        /// Called before this element is rendered.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // DynamicSize is read once on Loaded, so it must be set before the panel loads; the
            // panel only follows a parent that is a FrameworkElement.
            if (DynamicSize && this.Parent != null && this.Parent is FrameworkElement)
            {
                (this.Parent as FrameworkElement).SizeChanged += new SizeChangedEventHandler(DataPanel_SizeChanged);
            }
        }

        /// <summary>
        /// Handles the SizeChanged event of the DataPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void DataPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The panel follows the parent's rendered size, which layout sets even when the
            // parent has no explicit Width.
            this.Width = (this.Parent as FrameworkElement).ActualWidth;
        }

        #region Properties
        public Column Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public int LabelWidth
        {
            get { return _labelWidth; }
            set { _labelWidth = value; }
        }

        public double ControlWidth
        {
            get
            {
                // 250, the UIUtils default, acts as "not set" and makes the width derive from
                // FullWidth. With Width 544, FullWidth is 500, giving 250 in Double and 500
                // otherwise, Triple included. An explicit 250 is therefore treated as unset.
                if (_columns == Column.Double)
                    return _controlWidth == 250 ? FullWidth / 2 : _controlWidth;
                else
                    return _controlWidth == 250 ? FullWidth : _controlWidth;
            }
            set { _controlWidth = value; }
        }

        public double FullWidth
        {
            get
            {
                // 44 pixels are kept back from the panel's Width property, not ActualWidth; e.g.
                // Width 544 gives 500.
                return base.Width - 44;
            }
        }

        public bool DynamicSize
        {
            get { return _dynamicSize; }
            set { _dynamicSize = value; }
        }

        /// <summary>
        /// EnableClientValidation
        /// </summary>
        public bool EnableClientValidation
        {
            get { return _enableClientValidation; }
            set { _enableClientValidation = value; }
        }

        /// <summary>
        /// NotifyOnValidationError
        /// </summary>
        public bool NotifyOnValidationError
        {
            get { return _notifyOnValidationError; }
            set { _notifyOnValidationError = value; }
        }

        /// <summary>
        /// new hides FrameworkElement.DataContext, so the checks and regeneration run only on
        /// assignment through this property. A FrameworkElement reference, a XAML binding, or a
        /// value inherited from a parent element bypasses them.
        /// </summary>
        public new object DataContext
        {
            get
            {
                return base.DataContext;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("DataContext", "DataContext can not be null");
                }

                // Collections are refused because the panel shows the properties of a single
                // entity.
                if (value is System.Collections.IEnumerable)
                {
                    throw new ArgumentException("DataContext value can not be IEnumerable.", "DataContext");
                }

                base.DataContext = value;
                // Clearing first stops repeated assignments from stacking old group panels next to
                // new ones.
                resetControls();
                genratecontrols();
            }
        }

        public List<Metadata> MetadataList
        {
            get { return metadataList; }
        }
        #endregion Properties

        private void resetControls()
        {
            stkpnlMain.Children.Clear();
            generatedGroupPanels.Clear();
        }

        private void genratecontrols()
        {
            if (DataContext == null)
                return;

            metadataList = MetadataProvider.GetVisibleMetadataCollection(DataContext);

            // Groups come out ordered by name, ascending; properties inside each group are ordered
            // by Order in the loop below.
            var res = from x in metadataList
                      group x by new { GroupName = x.Group } into grp
                      select new
                      {
                          GroupName = grp.Key.GroupName,
                          Count = grp.Count(),
                          metadatas = grp.AsEnumerable()
                      } into grplist
                      orderby grplist.GroupName ascending,
                              grplist.metadatas.OrderBy(m => m.Order) ascending
                      select grplist;

            foreach (var item in res)
            {
                GroupPanel panel = createGroupPanel(item.GroupName);

                generatedGroupPanels.Add(panel);

                stkpnlMain.Children.Add(panel);

                var resControls = from m in item.metadatas
                                  orderby m.Order
                                  select m;

                foreach (Metadata metadata in resControls)
                {
                    // GetValidationRules runs only with client validation on, before the control
                    // and its binding are built.
                    if (this.EnableClientValidation)
                    {
                        metadata.GetValidationRules();
                    }

                    // Copied before createMetaControl, so ControlFactory.SetBinding uses the
                    // panel's setting for NotifyOnValidationError and ValidatesOnExceptions.
                    metadata.NotifyOnValidationError = this.NotifyOnValidationError;
                    panel.Children.Add(createMetaControl(metadata));
                }
            }
        }

        private GroupPanel createGroupPanel(string groupName)
        {
            GroupPanel panel = UIDefaults.CreateGroupPanel();
            panel.Title = groupName;
            panel.Columns = this.Columns;
            // The width is fixed at creation; a later DynamicSize resize changes the panel but not
            // existing group panels.
            panel.Width = FullWidth;

            return panel;
        }

        private MetaControl createMetaControl(Metadata metadata)
        {
            // Passes a fresh MetaControl, so the null branches below, which also set Width to
            // ControlWidth, do not run on this path.
            return createMetaControl(metadata, UIDefaults.CreateMetaControl());
        }

        private MetaControl createMetaControl(Metadata metadata, MetaControl metaControl)
        {
            TextBlock label = UIDefaults.DefaultControlFactory.CreateLabel(metadata, this.LabelWidth);

            // The subclass override comes first, then the delegate, then the default factory. The
            // first non-null result wins and is still bound by the default factory.
            Control control = SupplyAdditionalControl(metadata);

            if (control == null && SupplyAdditionalControlDelegate != null)
                control = SupplyAdditionalControlDelegate(metadata);

            if (control == null)
                control = UIDefaults.DefaultControlFactory.CreateControl(metadata);

            if (control != null)
            {
                UIDefaults.DefaultControlFactory.SetBinding(control, metadata, this.DataContext);
                // The control and its MetaControl both carry the metadata in Tag, so either can be
                // mapped back to its property.
                control.Tag = metadata;
                SetSize(control, metadata);
                if (metaControl == null)
                {
                    metaControl = UIDefaults.CreateMetaControl();
                    metaControl.Width = this.ControlWidth;
                }
                metaControl.AddControls(label, control);
            }
            else
            {
                // Placeholder used when no source yields a control; e.g. ControlWidth 250 and
                // LabelWidth 100 give a text 150 wide.
                TextBlock unknownControlLbl = new TextBlock { Text = "Unknown Control", Width = this.ControlWidth - this.LabelWidth };
                if (metaControl == null)
                {
                    metaControl = UIDefaults.CreateMetaControl();
                    metaControl.Width = this.ControlWidth;
                }
                metaControl.AddControls(label, unknownControlLbl);
            }

            // Top places the label above the control; any other LableAt lays them side by side.
            if (metadata.LableAt == Sparkle.Lib.LabelLocation.Top)
            {
                metaControl.Orientation = Orientation.Vertical;
                metaControl.VerticalAlignment = VerticalAlignment.Top;
            }
            else
            {
                metaControl.Orientation = Orientation.Horizontal;
                metaControl.HorizontalAlignment = HorizontalAlignment.Left;
            }

            metaControl.Tag = metadata;
            return metaControl;
        }

        private void SetSize(Control control, Metadata metadata)
        {
            // Every control gets the margin; sizing from Visualization applies only when it exists
            // and AutoSize is off.
            if (control != null)
                control.Margin = UIDefaults.GetMargin();
            if (metadata.Visualization != null && control != null)
            {
                if (!metadata.Visualization.AutoSize)
                {
                    // FullWidth takes precedence over an explicit Width; e.g. FullWidth 500 and
                    // LabelWidth 100 give 400, leaving room for the label.
                    if (metadata.Visualization.FullWidth)
                        control.Width = this.FullWidth - this.LabelWidth;
                    else if (metadata.Visualization.Width > 0)
                        control.Width = metadata.Visualization.Width;

                    if (metadata.Visualization.Height > 0)
                    {
                        control.Height = metadata.Visualization.Height;
                        // Wrapping is turned on only for string TextBoxes given a fixed height, so
                        // text can use the extra lines.
                        if (control is TextBox && metadata.MetaType == typeof(string))
                            (control as TextBox).TextWrapping = TextWrapping.Wrap;
                    }
                }
            }
        }

        /// <summary>
        /// Override this method to have your custome control
        /// </summary>
        /// <param name="metadata"></param>
        /// <param name="showLabel"></param>
        public virtual Control OverrideDefaultControl(Metadata metadata, bool showLabel)
        {
            return null;
        }

        /// <summary>
        /// Subclasses return a control to replace the default for a property; null defers to the
        /// delegate and then the factory.
        /// </summary>
        public virtual Control SupplyAdditionalControl(Metadata metadata)
        {
            return null;
        }
    }
}

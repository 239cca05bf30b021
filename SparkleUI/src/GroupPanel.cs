/*
 * A stack panel that, when loaded, regroups its MetaControl children into a grid of one, two or
 * three equal columns under a title bar. Loaded copies the current children aside and clears the
 * panel. It then adds the title bar and the inner grid, and setControlPosition moves each
 * MetaControl into grid rows and columns. Full-width controls take a new row and span all columns.
 * After loading, the inner grid holds the controls, so SizeChanged and Dispose work on it as well
 * as on the panel's own children.
 */
namespace Sparkle.UI {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class GroupPanel : StackPanel, IDisposable {
        /// <summary>
        /// Both statics are read at load time, for the header row height and the title bar corners,
        /// so changing them affects only panels loaded afterwards.
        /// </summary>
        public static int HeaderHeight = 30;
        public static int HeadCornerRadius = 7;

        /// <summary>
        /// Registered under the name Templates and read back through the Templates property.
        /// </summary>
        public static readonly DependencyProperty ControlsProperty =
          DependencyProperty.Register("Templates",
            typeof(System.Collections.ObjectModel.Collection<MetaControl>),
            typeof(GroupPanel),
            new PropertyMetadata(new System.Collections.ObjectModel.Collection<MetaControl>()));

        /// <summary>
        /// Only read in Loaded and setControlPosition, so setting it after the panel has loaded
        /// does not rearrange it.
        /// </summary>
        public Column Columns {
            get { return _columns; }
            set { _columns = value; }
        }

        public string Title {
            get { return _title; }
            set { _title = value; }
        }

        Column _columns = Column.Double;
        string _title = string.Empty;

        /// <summary>
        /// One grid per panel; rows and columns are added to it on Loaded, and it receives the
        /// MetaControl children.
        /// </summary>
        Grid grid = new Grid();

        public GroupPanel() {
            // Each panel gets its own Templates collection, not the one shared default.
            this.SetValue(ControlsProperty, new System.Collections.ObjectModel.Collection<MetaControl>());
            this.Loaded += new RoutedEventHandler(GroupPanel_Loaded);
            this.SizeChanged += new SizeChangedEventHandler(GroupPanel_SizeChanged);
        }

        /// <summary>
        /// Only full-width controls follow the panel's Width; other controls keep their own size.
        /// Once loaded, the controls are in the inner grid rather than the panel itself.
        /// </summary>
        private void GroupPanel_SizeChanged(object sender, SizeChangedEventArgs e) {
            foreach (UIElement item in (grid.Children.Count > 0 ? grid.Children : this.Children)) {
                if (item is MetaControl) {
                    MetaControl control = item as MetaControl;
                    if (control.IsFullWidth)
                        control.Width = this.Width;
                }
            }
        }

        /// <summary>
        /// Row 0 of the grid is a fixed header row of HeaderHeight pixels, and the column set
        /// follows Columns. The children declared on the panel must already exist here, because
        /// they are what gets redistributed.
        /// </summary>
        public void GroupPanel_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            grid.RowDefinitions.Add(new RowDefinition() {
                Height = new GridLength(HeaderHeight, GridUnitType.Pixel)
            });

            // The star weights only matter relative to each other, so Double and any unlisted
            // value give two equal columns, and Triple gives three equal ones.
            switch (_columns) {
                case Column.Single:
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(100, GridUnitType.Star)
                    });
                    break;
                case Column.Triple:
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(100, GridUnitType.Star)
                    });
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(100, GridUnitType.Star)
                    });
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(100, GridUnitType.Star)
                    });
                    break;
                case Column.Double:
                default:
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(200, GridUnitType.Star)
                    });
                    grid.ColumnDefinitions.Add(new ColumnDefinition() {
                        Width = new GridLength(200, GridUnitType.Star)
                    });
                    break;
            }

            // Children are copied out and the panel cleared first, because a WPF element can have
            // only one parent and could not be added to the grid while still in this panel.
            UIElement[] copyChildren = new UIElement[this.Children.Count];
            this.Children.CopyTo(copyChildren, 0);
            this.Children.Clear();

            // The title bar is stacked in the panel above the grid, not placed inside it.
            var titleBar = CreateTitleBar(Title);
            titleBar.SetValue(Grid.RowProperty, 0);
            titleBar.SetValue(Grid.ColumnProperty, 0);
            this.Children.Add(titleBar);

            this.Children.Add(grid);
            // Children that are not MetaControl are skipped there, so after loading they are in
            // neither the panel nor the grid.
            setControlPosition(copyChildren);
        }

        /// <summary>
        /// currentColumn counts cells used, modRow is the last grid row created (row 0 is the
        /// header), and modCol is the column for the current control. Trace with two columns and
        /// controls A, B, full-width C, D: A goes to row 1 col 0; B to row 1 col 1; C gets modCol
        /// 0, so row 2 spanning both, and currentColumn becomes 4; D gets 4 % 2 = 0, so row 3 col
        /// 0.
        /// </summary>
        private void setControlPosition(UIElement[] copyChildren) {
            int currentColumn = 0;
            int modRow = 0;
            int modCol = 0;

            foreach (UIElement child in copyChildren) {
                if (child is MetaControl) {
                    var control = child as MetaControl;

                    switch (_columns) {
                        case Column.Single:
                            modCol = 0;
                            break;
                        case Column.Triple:
                            modCol = currentColumn % 3;
                            break;
                        case Column.Double:
                        default:
                            modCol = currentColumn % 2;
                            break;
                    }

                    // A new row starts when the count wraps to the first column or when the
                    // control needs a whole row. In two columns, A followed by full-width C leaves
                    // column 1 of A's row empty.
                    if (modCol == 0 || control.IsFullWidth) {
                        modRow++;
                        grid.RowDefinitions.Add(new RowDefinition() {
                            Height = new GridLength(0, GridUnitType.Star)
                        });
                    }

                    if (control.IsFullWidth) {
                        child.SetValue(Grid.RowProperty, modRow);
                        //First Column
                        child.SetValue(Grid.ColumnProperty, 0);
                        // Setting currentColumn to a multiple of the column count makes the next
                        // control's modCol 0, so it starts a fresh row below the full-width one.
                        switch (_columns) {
                            // With one column every control already gets its own row, so no span
                            // or counter change is needed.
                            case Column.Single:
                                break;
                            case Column.Triple:
                                //Last Columnn
                                currentColumn = modRow * 3;
                                child.SetValue(Grid.ColumnSpanProperty, 3);
                                break;
                            case Column.Double:
                            default:
                                //Last Columnn
                                currentColumn = modRow * 2;
                                child.SetValue(Grid.ColumnSpanProperty, 2);
                                break;
                        }
                    } else {
                        child.SetValue(Grid.RowProperty, modRow);
                        child.SetValue(Grid.ColumnProperty, modCol);
                        currentColumn++;
                    }

                    grid.Children.Add(child);
                }
            }
        }


        /// <summary>
        /// The width is taken once from the panel's Width at load time and is not updated by
        /// SizeChanged.
        /// </summary>
        private Border CreateTitleBar(string groupName) {
            Border border = new Border() {
                Margin = UIDefaults.GetMargin(),
                CornerRadius = new CornerRadius(HeadCornerRadius),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                Width = this.Width - UIDefaults.Margin * 2,
                Background = new SolidColorBrush() {
                    Color = Colors.Blue
                },
                Child = new TextBlock() {
                    Text = groupName,
                    Foreground = new SolidColorBrush() {
                        Color = Colors.White
                    }
                }
            };

            return border;
        }

        public System.Collections.ObjectModel.Collection<MetaControl> Templates {
            get {
                return (System.Collections.ObjectModel.Collection<MetaControl>) this.GetValue(ControlsProperty);
            }
        }

        /// <summary>
        /// Empties the grid first, then removes the title bar and the grid from the panel.
        /// </summary>
        public void Dispose() {
            grid.Children.Clear();
            this.Children.Clear();
        }
    }
}

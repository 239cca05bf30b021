/*
 * Holds one DataGrid column registration: the column type ControlFactory instantiates, cell
 * templates, a default width, and callbacks for creation and binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Sparkle.UI
{
    public class RegisterdColumn
    {
        #region Private Variables

        public Type _columnType = null;

        private DataTemplate cellEditingTemplate;

        private DataTemplate cellTemplate;

        /// <summary>
        /// Defaults to 50; ControlFactory.CreateColumn applies the width only when it is above
        /// zero, so 0 or less keeps the grid's default.
        /// </summary>
        private int _defaultWidth = 50;
        #endregion

        #region Delegate
        public delegate void CreateColumnDelegate(DataGridColumn column);
        public delegate void DataBindingDelegate(DataGridColumn column);
        #endregion

        #region Properties
        public Type ColumnType
        {
            get { return _columnType; }
            set { _columnType = value; }
        }

        /// <summary>
        /// Gets or sets the cell editing template.
        /// </summary>
        /// <value>The cell editing template.</value>
        public DataTemplate CellEditingTemplate
        {
            get { return cellEditingTemplate; }
            set { cellEditingTemplate = value; }
        }

        /// <summary>
        /// Gets or sets the cell template.
        /// </summary>
        /// <value>The cell template.</value>
        public DataTemplate CellTemplate
        {
            get { return cellTemplate; }
            set { cellTemplate = value; }
        }

        public int DefaultWidth
        {
            get { return _defaultWidth; }
            set { _defaultWidth = value; }
        }
        #endregion
        public CreateColumnDelegate OnCreateColumn = null;
        /// <summary>
        /// Run by ControlFactory's column SetBinding when it is set; it receives only the column.
        /// </summary>
        public DataBindingDelegate OnDataBinding = null;
    }
}

namespace Cognex.Controls.DataBinding
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Resources;

    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI;
    using Cognex.Reflection;

    using Telerik.WinControls.UI;

    /// <summary>
    /// Generates a grid view template culture inspecting data binding attributes.
    /// </summary>
    /// <typeparam name="TModel"></typeparam>
    /// <remarks>
    /// This class currently only supports basic value types to be bound in grid views,
    /// e.g. int, string, bool, and enum.  It does not handle any nested fields or enumerable
    /// data.
    /// </remarks>
    public class GridViewModelBinder<TModel>
    {
        /// <summary>
        /// Private member.
        /// </summary>
        private readonly GridViewTemplate mTemplate;

        /// <summary>
        /// Private member.
        /// </summary>
        private readonly ResourceManager mManager;

        /// <summary>
        /// Generates a grid view template culture inspecting data binding attributes.
        /// </summary>
        /// <param name="gridView">A grid view</param>
        /// <param name="manager">Resource manager used to lookup columns names by their resource key names.</param>
        public GridViewModelBinder(Cognex.InSight.Controls.UI.GridView gridView, ResourceManager manager)
            : this(gridView.MasterTemplate, manager)
        {
        }

        /// <summary>
        /// Generates a grid view template culture inspecting data binding attributes.
        /// </summary>
        /// <param name="template">Template</param>
        /// <param name="manager">Resource manager used to lookup columns names by their resource key names.</param>
        public GridViewModelBinder(GridViewTemplate template, ResourceManager manager)
        {
            // Both arguments are checked before any field is assigned, so a failed construction
            // leaves the template untouched.
            if (template == null)
            {
                throw new ArgumentNullException("template");
            }
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            mTemplate = template;
            mManager = manager;
            // Turns off automatic columns so only columns added through BindColumn appear.
            mTemplate.AutoGenerateColumns = false;
        }
        /// <summary>
        /// Generates a grid view template culture inspecting data binding attributes.
        /// </summary>
        /// <param name="comboBox">Combo box to build a grid view template for.</param>
        /// <param name="manager">Resource manager used to lookup columns names by their resource key names.</param>
        public GridViewModelBinder(RadMultiColumnComboBox comboBox, ResourceManager manager)
            : this(comboBox.EditorControl.MasterTemplate, manager)
        {
        }

        /// <summary>
        /// Binds a column to a value determined by the property expression.
        /// </summary>
        /// <typeparam name="TProperty">Type of column entries.</typeparam>
        /// <typeparam name="TColumn">Type of grid view column</typeparam>
        /// <param name="propertyExpression">Model, possibly nested, to bind a column grid entry to.</param>
        /// <param name="column">Column genrated via binding.</param>
        /// <returns>Itself, to be used in low parenthesis coding style.</returns>
        public GridViewModelBinder<TModel> BindColumn<TProperty, TColumn>(Expression<Func<TModel, TProperty>> propertyExpression, out TColumn column) where TColumn : GridViewDataColumn, new()
        {
            if (propertyExpression == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            // Only the last property is used for FieldName, so a nested expression binds by that
            // property's name on the row item.
            PropertyInfo propertyInfo = PropertyHelper.GetPropertyInfo(propertyExpression);
            var grid = propertyInfo.GetAttribute<GridViewPropertyAttribute>();
            // Every bound property must carry GridViewPropertyAttribute; there is no fallback
            // header or settings.
            if (grid == null)
            {
                string error = string.Format("Model property '{0}' does not have a GridViewPropertyAttribute", propertyInfo.Name);
                throw new ArgumentException(error, "propertyExpression");
            }
            column = new TColumn();
            column.FieldName = propertyInfo.Name;
            column.ReadOnly = grid.IsReadOnly;
            column.AllowResize = grid.AllowResize;
            // GetString returns null for a missing resource key, leaving the header empty rather
            // than failing.
            column.HeaderText = mManager.GetString(grid.ResourceName);
            if (grid.HasColumnWidth)
            {
                // Grid auto sizes column if not set.
                column.Width = grid.ColumnWidth;               
            }
            // Columns appear in call order, so the order of BindColumn calls sets the column
            // order.
            mTemplate.Columns.Add(column);
            return this;
        }
    }
}

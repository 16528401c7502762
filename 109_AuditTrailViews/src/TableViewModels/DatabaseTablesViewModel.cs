/*
 * Wraps a database model for display, exposing its name, whether it is editable and a list of
 * table view models built from the model's current tables. RefreshFromModel rebuilds that list.
 * GetOrCreateTable asks the model to create a table, refreshes, and returns the matching entry.
 * Validation always passes, and writing back to the model is not supported.
 */
using mg3JktJYVICb3ciJq0;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Database;

namespace TableViewModels
{
    /// <summary>
    /// MVVM ViewModel for TablesView.
    /// </summary>
    internal class DatabaseTablesViewModel : ViewModelBase<IDatabase>
    {
        #region Private Fields, Constructors, Accessors
        ObservableCollection<TableViewModel> tables;
        #endregion

        #region Public Constructors
        /// <summary>
        /// Constructor of DatabaseTablesViewModel.
        /// </summary>
        /// <param name="init">The database whose tables are shown.</param>
        public DatabaseTablesViewModel(IDatabase init)
        {
            // The collection is created before the model is set, so RefreshFromModel has a list to
            // clear.
            Tables = new ObservableCollection<TableViewModel>();
            SetModel(init);
        }
        #endregion

        #region Public Properties
        public Boolean IsEditable()
        {
            return Model.IsEditable;
        }

        public string Name
        {
            get { return Model.Name; }
        }

        public ObservableCollection<TableViewModel> Tables
        {
            get { return tables; }
            private set
            {
                tables = value;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Rebuilds the table list from the model's current tables.
        /// </summary>
        public override void RefreshFromModel()
        {
            // The list is cleared and rebuilt, so each refresh replaces every TableViewModel with
            // a new instance.
            Tables.Clear();
            foreach (var table in Model.CurrentTables)
            {
                var item = new TableViewModel();
                item.SetModel(table);
                Tables.Add(item);
            }
        }
        
        protected override bool ValidateProperty(string propName, out string error)
        {
            // Every property is reported valid with an empty error.
            error = string.Empty;
            return true;
        }

        public override IDatabase UpdateModel(bool saveSettings = true)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Create Table
        public TableViewModel GetOrCreateTable(string tableName, DataColumn[] columns)
        {
            Model.CreateTable(tableName, columns);
            RefreshFromModel();
            // The name match ignores case, so "Audit" finds "AUDIT". First throws
            // InvalidOperationException if no table with that name is in the refreshed list.
            return Tables.First(t => t.Name.Equals(tableName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}

/*
 * Presents a database as a view model whose Tables collection mirrors the model's current tables,
 * with one table view model per table. The collection is cleared and rebuilt on every refresh,
 * including after CreateTable. Table view models held elsewhere are therefore replaced rather than
 * updated. Writing back to the model is not supported, and validation accepts every property.
 */
using Cognex.Designer.Database;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using TableViewModels;

namespace AuditTrailUiDatabases
{
    internal class DatabaseViewModel : ViewModelBase<IDatabase>
    {
        public DatabaseViewModel(IDatabase database)
        {
            Tables = new ObservableCollection<TableViewModel>();
            this.SetModel(database);
        }

        public string Name => Model.Name;

        public ObservableCollection<TableViewModel> Tables { get; private set; }

        #region TableProxyManager

        public new bool IsEditable => Model.IsEditable;

        public TableViewModel CreateTable(string name, DataColumn[] dataColumns)
        {
            Model.CreateTable(name, dataColumns);
            RefreshFromModel();
            // The lookup ignores case, and First throws if no refreshed table has this name.
            return Tables.First(t => t.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        #endregion TableProxyManager

        public override void RefreshFromModel()
        {
            Tables.Clear();

            foreach (var table in Model.CurrentTables)
            {
                var tableViewModel = new TableViewModel();
                tableViewModel.SetModel(table);
                Tables.Add(tableViewModel);
            }
        }

        public override IDatabase UpdateModel(bool prepare = true)
        {
            throw new NotSupportedException();
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }
    }
}

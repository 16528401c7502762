/*
 * Wraps an IDatabase model in a view model whose Tables list mirrors the model's current tables as
 * TableViewModel entries. The constructor creates Tables before calling SetModel, so the
 * collection exists as soon as a model is attached. CreateTable asks the model to add a table,
 * then rebuilds the list through RefreshFromModel and returns the new entry from it.
 */
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Database;
using DataModel;
using System.Collections.ObjectModel;
using System.Linq;

namespace AuditTrailDatabases
{
    /// <summary>
    /// Provides a VM layer for the IDatabase component.
    /// </summary>
    internal class DatabaseViewModel : ViewModelBase<IDatabase>
    {
        public DatabaseViewModel(IDatabase model)
        {
            Tables = new ObservableCollection<TableViewModel>();
            SetModel(model);
        }

        public bool IsEditable()
        {
            return Model.IsEditable;
        }

        public string Name => Model.Name;

        public ObservableCollection<TableViewModel> Tables { get; private set; }

        public TableViewModel CreateTable(string tableName, DataColumn[] dataColumns)
        {
            Model.CreateTable(tableName, dataColumns);
            RefreshFromModel();
            // The name match ignores case, so "Orders" finds a table listed as "ORDERS"; First
            // throws if no table of that name is listed after creation.
            return Tables.First(t => t.Name.Equals(tableName, System.StringComparison.OrdinalIgnoreCase));
        }

        public override void RefreshFromModel()
        {
            // Clearing first makes each refresh replace the list instead of appending, so two
            // refreshes do not duplicate tables.
            Tables.Clear();

            foreach (ITableProxy t in Model.CurrentTables)
            {
                TableViewModel table = new TableViewModel();
                ((ViewModelBase)table).SetModel(t);
                Tables.Add(table);
            }
        }

        public override IDatabase UpdateModel(bool forceSave = true)
        {
            throw new System.NotImplementedException();
        }

        protected override bool ValidateProperty(string propertyName, out string error)
        {
            // Every property passes validation with an empty error text.
            error = string.Empty;
            return true;
        }
    }
}

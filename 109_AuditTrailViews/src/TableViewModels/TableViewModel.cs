/*
 * Wraps a table proxy for display by copying its name and data columns into local properties on
 * refresh. GetColumns returns the same observable collection instance each time. That collection
 * is cleared and refilled rather than replaced, so anything bound to it sees the current columns.
 * Updating the model is not supported.
 */
using Cognex.Designer.Database;
using Cognex.Designer.UI.Utils;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace TableViewModels
{
    internal class TableViewModel : ViewModelBase<ITableProxy>
    {
        private readonly ObservableCollection<DataColumn> dataColumns;

        public TableViewModel()
        {
            this.dataColumns = new ObservableCollection<DataColumn>();
        }

        public ObservableCollection<DataColumn> GetColumns()
        {
            return dataColumns;
        }

        [SuppressMessage("Microsoft.Naming", "CA1708:IdentifiersShouldDifferByMoreThanCase")]
        public string Name { get; private set; }

        public override void RefreshFromModel()
        {
            // Clearing first keeps repeated refreshes from duplicating columns.
            GetColumns().Clear();
            Name = Model.Name;

            foreach (var column in Model.DataColumns)
            {
                GetColumns().Add(column);
            }
        }

        public override ITableProxy UpdateModel(bool prepare = true)
        {
            throw new System.NotSupportedException();
        }

        protected override bool ValidateProperty(string propertyName, out string error)
        {
            // Every property is reported valid with an empty message.
            error = string.Empty;
            return true;
        }
    }
}

/*
 * Holds a table proxy's name and a copy of its column list for display. RefreshFromModel clears
 * the columns, re-adds each of Model.DataColumns and then copies Name. Name stays null until the
 * first refresh.
 */
using Cognex.Designer.Database;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;

namespace DataModel
{
    internal class TableViewModel : ViewModelBase<ITableProxy>
    {
        private ObservableCollection<DataColumn> dataColumns;

        public TableViewModel()
        {
            dataColumns = new ObservableCollection<DataColumn>();
        }

        /// <summary>
        /// Returns the same collection instance on every call, so callers holding it see the
        /// changes RefreshFromModel makes.
        /// </summary>
        public ObservableCollection<DataColumn> GetColumns()
        {
            return dataColumns;
        }

        public string Name { get; private set; }

        public override void RefreshFromModel()
        {
            GetColumns().Clear();

            foreach (DataColumn dataColumn in Model.DataColumns)
            {
                GetColumns().Add(dataColumn);
            }

            Name = Model.Name;
        }

        public override ITableProxy UpdateModel(bool forceSave = true)
        {
            throw new NotImplementedException();
        }

        protected override bool ValidateProperty(string propertyName, out string error)
        {
            error = string.Empty;
            return true;
        }
    }
}

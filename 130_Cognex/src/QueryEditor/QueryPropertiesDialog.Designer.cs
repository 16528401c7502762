namespace QueryEditor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Database;
    using Cognex.Designer.Database.Internal;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.UI.Utils;

    internal partial class QueryPropertiesDialog : Window, System.ComponentModel.INotifyPropertyChanged {
        
        private bool _handlersAttached;
        
        private bool _allowNameChange;
        
        private Dictionary<string, QueryParameter> _parameterDefinitions;

        private ITableProxy _table;

        private bool _hasChanges;

        private int _numRows;

        private bool _reverseIndex;

        private int _paramWaitPeriod;

        private bool _enableUpdateOnParamChange;
        
        public QueryPropertiesDialog()
        {
            this.InitializeComponent();
            this._parameterDefinitions = new Dictionary<string, QueryParameter>();
            this.AttachEventHandlers();
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        public bool GetHasChanges()
        {
            return this._hasChanges;
        }
        
        public void SetHasChanges(bool value)
        {
            this._hasChanges = value;
        }
        
        public int GetMaxRows()
        {
            return this._numRows;
        }
        
        public void SetMaxRows(int value)
        {
            this._numRows = value;
        }
        
        public string GetQueryName()
        {
            return this.GetNameEntryViewModel().ShortName;
        }
        
        public void SetQueryName(string value)
        {
            this.GetNameEntryViewModel().ShortName = value;
        }
        
        public string GetQueryText()
        {
            return this.txtQuery.Text;
        }
        
        public void SetQueryText(string value)
        {
            this.txtQuery.Text = value;
        }
        
        public QueryParameter[] GetQueryParameters()
        {
            return this._parameterDefinitions.Values.ToArray();
        }
        
        public void SetQueryParameters(QueryParameter[] parameters)
        {
            this._parameterDefinitions.Clear();
            if (parameters == null)
            {
                return;
            }
            foreach (QueryParameter parameter in parameters)
            {
                this._parameterDefinitions.Add(parameter.Name, parameter);
            }
        }
        
        public bool GetReverseIndex()
        {
            return this._reverseIndex;
        }
        
        public void SetReverseIndex(bool value)
        {
            this._reverseIndex = value;
        }
        
        public int GetWaitPeriod()
        {
            return this._paramWaitPeriod;
        }
        
        public void SetWaitPeriod(int value)
        {
            this._paramWaitPeriod = value;
        }
        
        public bool GetUpdateOnChange()
        {
            return this._enableUpdateOnParamChange;
        }
        
        public void SetUpdateOnChange(bool value)
        {
            this._enableUpdateOnParamChange = value;
        }
        
        public ITableProxy GetTableProxy()
        {
            return this._table;
        }
        
        public void SetTableProxy(ITableProxy value)
        {
            this._table = value;
            this.GetNameEntryViewModel().ParentPath = string.Concat(value.Parent.Name, ("QueryPropertiesDialog_Information_About" + " "), value.Name);
        }
        
        public Query BuildQuery()
        {
            Query query = new Query();
            query.Name = this.GetQueryName();
            query.QueryText = this.GetQueryText();
            query.QueryParameters = this.GetQueryParameters();
            query.ReverseIndex = this.GetReverseIndex();
            query.NumberRowsToPublish = this.GetMaxRows();
            query.IsUpdateOnParameterValueChangedEnabled = this.GetUpdateOnChange();
            query.ParameterValueChangedWaitPeriod = this.GetWaitPeriod();
            query.SelectedTable = this._table.Name;
            return query;
        }
        
        public void LoadFromQuery(IQuery query)
        {
            Handle handle = Handle.Create(query.QueryName, query.Table.Handle);
            this.GetNameEntryViewModel().SetModel(handle);
            this.AllowNameChange = false;
            this.SetQueryText(query.QueryText);
            this.SetQueryParameters(query.QueryParameters);
            this.SetHasChanges(query.NumberRowsToPublish > 0);
            this.SetMaxRows(query.NumberRowsToPublish);
            this.SetReverseIndex(query.ReverseIndex);
            this.SetUpdateOnChange(query.IsUpdateOnParameterValueChangedEnabled);
            this.SetWaitPeriod(query.ParameterValueChangedWaitPeriod);
        }
        
        protected bool AllowNameChange
        {
            get
            {
                return this._allowNameChange;
            }
            set
            {
                this._allowNameChange = value;
                this.RaisePropertyChanged("AllowNameChange");
            }
        }
        
        private NameEntryViewModel GetNameEntryViewModel()
        {
            if ((this.txtQueryName.ViewModel == null))
            {
                this.txtQueryName.ViewModel = new NameEntryViewModel();
            }
            return this.txtQueryName.ViewModel;
        }
        
        private void QueryPropertiesDialog_Loaded(object sender, RoutedEventArgs e) {
            
            this.FillColumns();
            if ((this.GetQueryParameters() != null)) {
                this.lstParameters.ItemsSource = this._parameterDefinitions.Values.ToArray();
            }
            this.txtQueryName.Focus();
        }
        
        private void btnAccept_Click(object sender, RoutedEventArgs e) {
            
            if (this.GetNameEntryViewModel().HasError)
            {
                MessageBoxHelper.ShowError(this.GetNameEntryViewModel().Error, "Message_InvalidValueError");
                return;
            }
            this.UpdateParameters();
            this.DialogResult = true;
        }
        
        private void btnAdvanced_Click(object sender, RoutedEventArgs e) {
            AdvancedQueryOptionsDialog dialog = new AdvancedQueryOptionsDialog();
            dialog.SetRowLimitEnabled(this.GetHasChanges());
            dialog.SetRowLimit(this.GetMaxRows());
            dialog.SetReverseIndex(this.GetReverseIndex());
            dialog.SetUpdateOnChange(this.GetUpdateOnChange());
            dialog.SetWaitPeriod(this.GetWaitPeriod());
            dialog.Owner = this;
            dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            System.Nullable<bool> result = dialog.ShowDialog();
            if ((result.HasValue && result == true) == false) {
                return;
            }
            this.SetHasChanges(dialog.GetRowLimitEnabled());
            this.SetReverseIndex(dialog.GetReverseIndex());
            if (dialog.GetRowLimitEnabled()) {
                this.SetMaxRows(dialog.GetRowLimit());
            }
            else {
                this.SetMaxRows(0);
            }
            this.SetUpdateOnChange(dialog.GetUpdateOnChange());
            if (dialog.GetUpdateOnChange()) {
                this.SetWaitPeriod(dialog.GetWaitPeriod());
            }
            else {
                this.SetWaitPeriod(0);
            }
        }
        
        private void btnTest_Click(object sender, RoutedEventArgs e) {
            
            this.UpdateParameters();
            this.RunTest();
        }
        
        private void txtQuery_LostFocus(object sender, RoutedEventArgs e) {
        }
        
        private void FillColumns() {
            
            this.lstColumns.Items.Clear();
            foreach (DataColumn column in this._table.DataColumns)
            {
                this.lstColumns.Items.Add(string.Concat(column.Name, " [", column.TypeName));
            }
        }
        
        private static Parameter CreateNewParameter(int index, QueryParameter p) {
            Parameter parameter = new Parameter();
            parameter.Id = p.Name;
            parameter.DisplayName = p.Name;
            parameter.DataType = p.DataType;
            parameter.Index = index;
            return parameter;
        }
        
        private static DbParameter CreateQueryParameter(DbCommand command, QueryParameter p) {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = p.Name;
            parameter.DbType = SqlTypeConversions.GetDbType(p.DataType);
            return parameter;
        }
        
        private bool PromptForParameters(DbCommand command, List<Parameter> parameters) {
            ParameterConfigurationDialog dialog = new ParameterConfigurationDialog();
            dialog.SetParameters(parameters.ToArray(), null);
            dialog.Owner = this;
            if ((System.Convert.ToBoolean(dialog.ShowDialog()) == false)) {
                return false;
            }
            foreach (KeyValuePair<string, object> kvp in dialog.Values) {
                command.Parameters[kvp.Key].Value = kvp.Value;
            }
            return true;
        }
        
        private System.Collections.Generic.IEnumerable<DataRow> ReadData(DbDataReader reader) {
            List<DataRow> rows = new List<DataRow>();
            while (reader.Read()) {
                DataRow row = this._table.CreateNewRow();
                reader.GetValues(row.ItemArray);
                rows.Add(row);
            }
            reader.Close();
            return rows;
        }
        
        private bool RunTest() {
            Database database = (Database) this._table.Parent;
            System.Data.Common.DbCommand command = database.Connection.CreateCommand();
            command.CommandText = txtQuery.Text.Replace("$TABLE", this._table.Name);
            List<Parameter> newParameters = new List<Parameter>();
            int i = 0;
            foreach (QueryParameter p in this.lstParameters.Items)
            {
                newParameters.Add(CreateNewParameter(i, p));
                i = (i + 1);
                command.Parameters.Add(CreateQueryParameter(command, p));
            }
            if ((newParameters.Count > 0) && (this.PromptForParameters(command, newParameters) == false)) {
                command.Dispose();
                return false;
            }
            System.Collections.Generic.IEnumerable<DataRow> data = null;
            bool success = true;
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();
            System.Data.Common.DbDataReader reader = null;
            try {
                reader = command.ExecuteReader();
                this.CreateColumns(reader);
                if ((reader.FieldCount > 0)) {
                    data = this.ReadData(reader);
                    this.data.ItemsSource = data;
                }
                else if (((reader.IsClosed == false) 
                            && (reader.HasRows == false))) {
                    this.data.ItemsSource = new string[] {    string.Format("QueryPropertiesDialog_RecordsAffected_ResultText", reader.RecordsAffected)};
                    reader.Close();
                }
            }
            catch (System.Exception ex) {
                MessageBoxHelper.ShowError(ex.Message, "Message_InvalidQuery");
                success = false;
            }
            finally {
                double timeMs = stopwatch.ElapsedMilliseconds;
                this.lblExecutionTime.Content = string.Format("QuertDialog_ExectionTimeMessageLabel", timeMs);
                if (reader != null) {
                    reader.Dispose();
                }
                command.Dispose();
            }
            return success;
        }
        
        private void CreateColumns(DbDataReader reader) {
            this.data.Columns.Clear();
            int i;
            for (i = 0; (i < reader.FieldCount); i = (i + 1)) {
                System.Windows.Controls.DataGridTextColumn t = new System.Windows.Controls.DataGridTextColumn();
                t.Header = reader.GetName(i);
                t.Binding = new System.Windows.Data.Binding(string.Format("[{0}]", i));
                t.IsReadOnly = true;
                this.data.Columns.Add(t);
            }
            if ((reader.HasRows == false) && (reader.FieldCount == 0)) {
                System.Windows.Controls.DataGridTextColumn column1 = new System.Windows.Controls.DataGridTextColumn();
                column1.Header = "Result";
                column1.IsReadOnly = true;
                column1.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                column1.Binding = new System.Windows.Data.Binding();
                this.data.Columns.Add(column1);
            }
        }
        
        private void UpdateParameters() {
            Dictionary<string, QueryParameter> definitions = new Dictionary<string, QueryParameter>();
            string[] tokens = QueryUtilities.FindParameters(this.txtQuery.Text);
            foreach (string p in tokens) {
                string name = p.TrimStart(new char[] {
                        '@'});
                DataColumn column = this._table.DataColumns[name];
                QueryParameter hold = null;
                if (this._parameterDefinitions.ContainsKey(name)) {
                    hold = this._parameterDefinitions[name];
                }
                else if ((column == null)) {
                    hold = new QueryParameter(name, typeof(int));
                }
                else {
                    hold = new QueryParameter(name, column.DataType);
                    hold.IsNullable = column.IsNullable;
                }
                if (definitions.ContainsKey(hold.Name)) {
                    definitions[hold.Name] = hold;
                }
                else {
                    definitions.Add(hold.Name, hold);
                }
                if (this._parameterDefinitions.ContainsKey(hold.Name)) {
                    definitions[hold.Name] = this._parameterDefinitions[hold.Name];
                }
            }
            this._parameterDefinitions = definitions;
            this.lstParameters.ItemsSource = this._parameterDefinitions.Values.ToArray();
        }
        
        private void RaisePropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private void btnAddParameter_Click(object sender, RoutedEventArgs e) {
            ParameterEditorDialog dialog = new ParameterEditorDialog();
            dialog.ObjectName = "Parameter";
            dialog.ObjectType = "System.Int32";
            dialog.SetExistingParameters(this._parameterDefinitions);
            System.Nullable<bool> result = dialog.ShowDialog();
            if ((result.HasValue && result == true) == false) {
                return;
            }
            int position = txtQuery.SelectionStart;
            if ((position < 0)) {
                position = (txtQuery.Text.Length - 1);
            }
            txtQuery.Text = txtQuery.Text.Insert(position, string.Concat(" @[", dialog.ObjectName));
            QueryParameter param = new QueryParameter();
            param.Name = dialog.ObjectName;
            param.TypeName = dialog.ObjectType;
            if (_parameterDefinitions.ContainsKey(param.Name)) {
                return;
            }
            this._parameterDefinitions.Add(param.Name, param);
            lstParameters.ItemsSource = _parameterDefinitions.Values.ToArray();
        }
        
        private void AttachEventHandlers() {
            if (this._handlersAttached) {
                return;
            }
            this._handlersAttached = true;
            this.Loaded += new RoutedEventHandler(this.QueryPropertiesDialog_Loaded);
            this.btnAccept.Click += new RoutedEventHandler(this.btnAccept_Click);
            this.btnAdvanced.Click += new RoutedEventHandler(this.btnAdvanced_Click);
            this.btnTest.Click += new RoutedEventHandler(this.btnTest_Click);
            this.txtQuery.LostFocus += new RoutedEventHandler(this.txtQuery_LostFocus);
            this.btnAddParameter.Click += new RoutedEventHandler(this.btnAddParameter_Click);
        }
    }
}

/*
 * Dialog for picking one database table by name. On load it fills the combo box with the handle
 * names of registered table proxies whose access mode passes the Select and Update check, then
 * restores the preset SelectedTable. Whether the name comes from the property or from the combo
 * box, the OK button is enabled only while the name is non-empty, and OK sets DialogResult to
 * true.
 */
using System.Windows;
using System.Windows.Controls;

using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Database;

using Cognex.Designer.Database.Internal;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for DatabaseWriterConfiguration.xaml
    /// </summary>
    internal partial class DatabaseWriterConfiguration : DesignerDialogWindow
    {
        private string _selectedTable;

        public DatabaseWriterConfiguration()
        {
            InitializeComponent();

            Initialize();
        }

        public string SelectedTable
        {
            get
            {
                return _selectedTable;
            }

            set
            {
                _selectedTable = value;
                this.OkButtonIsEnabled = !string.IsNullOrEmpty(_selectedTable);
            }
        }

        void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

            return;
        }

        private void cboTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToString gives an empty string for a null selection, so clearing the
            // selection disables OK.
            _selectedTable = System.Convert.ToString(this.cboTables.SelectedItem);
            this.OkButtonIsEnabled = !string.IsNullOrEmpty(_selectedTable);

            return;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // clear the combo box
            this.cboTables.Items.Clear();

            // get all of the components
            var components = Register.GetAll();

            // iterate through all of the components
            for (int index = 0; index < components.Length;)
            {
                // Components that are not table proxies are skipped; index advances in both paths
                // because the for header has no increment.
                var tableProxy = components[index] as ITableProxy;
                if (tableProxy == null)
                {
                    index++;
                    continue;
                }

                if (QueryUtilities.CheckTableAccess(tableProxy.AccessMode, TableAccessMode.Select | TableAccessMode.Update))
                {
                    // if the component is of type table proxy
                    // add the table to the combo box
                    this.cboTables.Items.Add(tableProxy.Handle.Name);
                }

                index++;
            }

            // set the selected table
            this.cboTables.SelectedItem = _selectedTable;

            return;
        }

        private void Initialize()
        {
            // Handlers are attached after InitializeComponent, since cboTables must exist before
            // its SelectionChanged can be subscribed.
            this.Loaded += Window_Loaded;
            this.OkButtonClicked += OnOkButtonClicked;
            this.cboTables.SelectionChanged += cboTables_SelectionChanged;

            return;
        }
    }
}

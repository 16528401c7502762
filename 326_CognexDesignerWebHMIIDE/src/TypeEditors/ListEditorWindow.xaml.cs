/*
 * Dialog that edits a list of name/value pairs held in a TableData. Rows are copied into an
 * observable collection bound to the list box when the window loads. The buttons add, delete and
 * reorder entries in that collection. OK rebuilds a two-column TableData from the collection and
 * closes with a true dialog result. Callers set Value before showing the window and read it back
 * afterwards.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Themes.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    /// <summary>
    /// Interaction logic for ListEditorWindow.xaml
    /// </summary>
    public partial class ListEditorWindow : DesignerDialogWindow
    {
        /// <summary>
        /// Guards AttachEventHandlers so each handler is subscribed only once per window.
        /// </summary>
        private bool _isInit;
        private TableData _value;
        /// <summary>
        /// Working copy shown in lstCurrentItems. Value is replaced from it only on OK, so
        /// cancelling leaves Value as the caller set it.
        /// </summary>
        private ObservableCollection<ListItem> _values;

        public ListEditorWindow()
        {
            InitializeComponent();
            _values = new ObservableCollection<ListItem>();
            lstCurrentItems.ItemsSource = _values;
            AttachEventHandlers();
        }

        #region Properties
        public TableData Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs on Loaded, so Value must be set before the window is shown. A null Value leaves the
        /// list untouched. Rows with fewer than two cells are skipped, and cells past the second
        /// are dropped.
        /// </summary>
        private void PopulateList()
        {
            if (_value != null)
            {
                _values.Clear();
                if (_value.Data == null)
                {
                    return;
                }
                foreach (string[] data in _value.Data)
                {
                    if (data.Length < 2)
                    {
                        continue;
                    }
                    _values.Add(new ListItem(data[0], data[1]));
                }
            }
        }

        private void AddItem(ListItem item)
        {
            _values.Add(item);
            lstCurrentItems.Focus();
            lstCurrentItems.SelectedItem = item;
        }

        private void MoveItemUp(ListItem item)
        {
            // IndexOf gives -1 for a missing item and 0 for the first item; both return without
            // changes.
            int i = _values.IndexOf(item);
            if (i <= 0)
            {
                return;
            }
            // swap places with previous item
            _values.RemoveAt(i);
            _values.Insert(i - 1, item);
            // Focus and reselect so the moved item stays highlighted for repeated clicks.
            lstCurrentItems.Focus();
            lstCurrentItems.SelectedItem = item;
        }

        private void MoveItemDown(ListItem item)
        {
            int i = _values.IndexOf(item);
            // The last item stops here: with 3 items, index 2 gives 2 <= 2 and returns.
            if ((_values.Count - 1) <= i)
            {
                return;
            }
            // swap places with next item
            _values.RemoveAt(i);
            _values.Insert(i + 1, item);
            lstCurrentItems.Focus();
            lstCurrentItems.SelectedItem = item;
        }

        private void DeleteItem(ListItem item)
        {
            _values.Remove(item);
        }

        private void AttachEventHandlers()
        {
            if (_isInit)
            {
                return;
            }
            _isInit = true;
            Loaded += new RoutedEventHandler(ListEditorWindow_Loaded);
            btnAdd.Click += new RoutedEventHandler(btnAdd_Click);
            btnMoveDown.Click += new RoutedEventHandler(btnMoveDown_Click);
            btnMoveUp.Click += new RoutedEventHandler(btnMoveUp_Click);
            btnDelete.Click += new RoutedEventHandler(btnDelete_Click);
            OkButtonClicked += new RoutedEventHandler(OkButton_Click);
        }
        #endregion

        #region Event handler
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // New entries start with empty name and value strings and are selected after being
            // appended.
            AddItem(new ListItem());
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstCurrentItems.SelectedItem is ListItem item)
            {
                DeleteItem(item);
            }
        }

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (!(lstCurrentItems.SelectedItem is ListItem item)) return;
            MoveItemUp(item);
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (!(lstCurrentItems.SelectedItem is ListItem item)) return;
            MoveItemDown(item);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            List<string[]> temp = new List<string[]>();
            foreach (ListItem i in _values)
            {
                string[] row = new string[2];
                row[0] = i.Name;
                row[1] = i.Value;
                temp.Add(row);
            }
            // Column headers are fixed as Name and Value, and row order follows the current list
            // order.
            _value = new TableData(new string[] { "Name", "Value" }, temp.ToArray());
            // Setting DialogResult closes the modal window with a true result.
            DialogResult = true;
        }

        private void ListEditorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            PopulateList();
        }
        #endregion

        #region Nested classes
        /// <summary>
        /// Plain name/value holder for one row. The parameterless constructor uses empty strings,
        /// so new rows never start with null cells.
        /// </summary>
        private class ListItem
        {
            private string _name;
            private string _value;

            public ListItem()
            {
                Name = "";
                Value = "";
            }

            public ListItem(string n, string v)
            {
                Name = n;
                Value = v;
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }

            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }
        }
        #endregion
    }
}

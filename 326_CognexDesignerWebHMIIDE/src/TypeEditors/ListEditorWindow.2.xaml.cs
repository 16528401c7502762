/*
 * Dialog that edits a TableData as an ordered list of name/value pairs. The caller sets Value
 * before showing it. On Loaded the rows are copied into an observable working list bound to the
 * list box, and the buttons add, delete and reorder the selected item. OK rebuilds Value as a
 * two-column table from the working list and closes the dialog with a true result, so edits reach
 * Value only on OK.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Themes.Controls;
using System;
using System.Collections.Generic;
using System.Windows;

using System.Collections.ObjectModel;

namespace Cognex.Designer.WebHMI.IDE.TypeEditors
{
    /// <summary>
    /// Interaction logic for ListEditorWindow.xaml
    /// </summary>
    public partial class ListEditorWindow : DesignerDialogWindow
    {
        /// <summary>
        /// Guards SubscribeToEvents so the handlers are attached once; a second attach would run
        /// every click handler twice.
        /// </summary>
        private bool EventsSubscribed;
        /// <summary>
        /// One editable row. The parameterless constructor starts both fields empty for newly added
        /// rows.
        /// </summary>
        private class ListItem
        {
            public ListItem()
            {
                Name = "";
                Value = "";
            }
            public ListItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name
            {
                get;
                set;
            }
            public string Value
            {
                get;
                set;
            }
        } 
        
        private TableData _value;
        public TableData Value
        {
            get { return _value; }
            set { _value = value; }
        }

        ObservableCollection<ListItem> _workinglist;

        public ListEditorWindow()
        {
            InitializeComponent();
            _workinglist = new ObservableCollection<ListItem>();
            lstCurrentItems.ItemsSource = _workinglist;
            SubscribeToEvents();
        }

        /// <summary>
        /// Runs on Loaded, so Value must be set before the window is shown. Rows with fewer than
        /// two cells are skipped and cells after the second are dropped. A null Value leaves the
        /// list untouched.
        /// </summary>
        private void AddExistingItems()
        {
            if (_value == null)
                return;
            _workinglist.Clear();
            if (_value.Data == null)
                return;
            foreach (var itm in _value.Data)
            {
                if (itm.Length >= 2)
                {
                    _workinglist.Add(new ListItem(itm[0], itm[1]));
                }
            }
        }

        private void AddItem(ListItem listItem)
        {
            _workinglist.Add(listItem);
            // Focus and selection move to the new row, so the move and delete buttons act on it
            // next.
            lstCurrentItems.Focus();
            lstCurrentItems.SelectedItem = listItem;
        }

        private void MoveItemUp(ListItem listItem)
        {
            var currentindex = _workinglist.IndexOf(listItem);
            // The first item stays put, as does an item that is not in the list (index -1).
            if (currentindex > 0)
            {
                _workinglist.RemoveAt(currentindex);
                _workinglist.Insert(currentindex - 1, listItem);
                lstCurrentItems.Focus();
                lstCurrentItems.SelectedItem = listItem;
            }
        }

        private void MoveItemDown(ListItem listItem)
        {
            var currentindex = _workinglist.IndexOf(listItem);
            // The last item stays put: with three items, index 2 fails the test 2 > 2.
            if (_workinglist.Count - 1 > currentindex)
            {
                _workinglist.RemoveAt(currentindex);
                _workinglist.Insert(currentindex + 1, listItem);
                lstCurrentItems.Focus();
                lstCurrentItems.SelectedItem = listItem;
            }
        }

        private void RemoveItem(ListItem listItem)
        {
            _workinglist.Remove(listItem);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var lItem = new ListItem();
            AddItem(lItem);
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (lstCurrentItems.SelectedItem is ListItem == false)
                return;
            MoveItemDown((ListItem)lstCurrentItems.SelectedItem);
        }

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (lstCurrentItems.SelectedItem is ListItem == false)
                return;
            MoveItemUp((ListItem)lstCurrentItems.SelectedItem);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstCurrentItems.SelectedItem is ListItem == false)
                return;
            RemoveItem((ListItem)lstCurrentItems.SelectedItem);
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            // Every working row is written in display order, including rows that are still empty.
            var builder = new List<string[]>();
            foreach (var item in _workinglist)
            {
                builder.Add(new string[] { item.Name, item.Value });
            }

            _value = new TableData(new string[] { "Name", "Value" }, builder.ToArray());
            // In WPF, setting DialogResult closes the dialog and makes ShowDialog return true,
            // which is the result the caller checks.
            DialogResult = true;
        }

        private void CollectionEditorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AddExistingItems();
        }

        private void SubscribeToEvents()
        {
            if (EventsSubscribed)
                return;

            EventsSubscribed = true;

            // Accepting is tied to the base dialog's OkButtonClicked event rather than to a button
            // of this window.
            Loaded += CollectionEditorWindow_Loaded;
            btnAdd.Click += btnAdd_Click;
            btnMoveDown.Click += btnMoveDown_Click;
            btnMoveUp.Click += btnMoveUp_Click;
            btnDelete.Click += btnDelete_Click;
            OkButtonClicked += btnAccept_Click;
        }
    }
}

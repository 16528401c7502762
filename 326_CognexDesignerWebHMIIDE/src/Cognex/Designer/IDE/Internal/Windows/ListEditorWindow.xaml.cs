using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Cognex.Designer.Themes.Controls;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for ListEditorWindow.xaml
    /// </summary>
    public partial class ListEditorWindow : DesignerDialogWindow
    {
        /// <summary>
        /// ctor
        /// </summary>
        public ListEditorWindow()
        {
            // The dialog command bindings are created before InitializeComponent. The named
            // controls used below exist only after InitializeComponent has run.
            this.CreateDialogCommandBindings();
            InitializeComponent();
            this.GridItems = new ObservableCollection<GridRow>();
            // The grid is bound to the same collection for the whole life of the window. Later
            // loads clear and refill it rather than replacing it, so this binding stays valid.
            this.lstCurrentItems.ItemsSource = this.GridItems;
            this.LoadCustomizedCommands();
        }

        /// <summary>
        /// Get or set the table data
        /// </summary>
        public Database.TableData Value
        {
            get { return this._tableData; }
            set { this._tableData = value; }
        }

        #region private parameters

        private bool _isLoaded;
        private Database.TableData _tableData;        
        private ObservableCollection<GridRow> GridItems;

        #endregion

        #region private functions

        /// <summary>
        /// Pull data from the table data and fill data grid
        /// </summary>
        private void CallbackFunction()
        {
            if (this._tableData == null)
            {
                return;
            }

            // Rows are cleared only when table data was set. With no table data the grid keeps
            // whatever it already holds.
            this.GridItems.Clear();

            if (this._tableData.Data == null)
            {
                return;
            }

            // Each source row is read as {ID, text}. Rows with fewer than two cells are skipped,
            // and any cells past the second are dropped, so OK writes back only the rows that were
            // kept.
            foreach(var rowitem in this._tableData.Data)
            {
                // gives {ID, user-viewable text}
                if(rowitem.Length<2)
                {
                    continue;
                }

                this.GridItems.Add(new GridRow(rowitem[0], rowitem[1]));
            }
        }

        /// <summary>
        ///  Add user selected string to list editor window
        /// </summary>
        /// <param name="aString"></param>
        private void Add(GridRow aString)
        {
            this.GridItems.Add(aString);
            // Focus comes before selection so the new row shows up as the active selection in the
            // grid.
            this.lstCurrentItems.Focus();
            this.lstCurrentItems.SelectedItem = aString;
        }

        /// <summary>
        /// Move the selected item up
        /// </summary>
        /// <param name="aString"></param>
        private void MoveUp(GridRow aString)
        {
            int index = this.GridItems.IndexOf(aString);

            if (index > 0)
            {
                // Removing and then inserting at index - 1 moves the row one place up. For
                // example, index 2 becomes index 1. Index 0 is left in place.
                this.GridItems.RemoveAt(index);
                this.GridItems.Insert(index - 1, aString);
                // Moving the row in the collection can change the grid's selection, so focus and
                // selection are set again to keep the moved row selected for repeated moves.
                this.lstCurrentItems.Focus();
                this.lstCurrentItems.SelectedItem = aString;
            }

            return;
        }

        /// <summary>
        /// Move the selected item down
        /// </summary>
        /// <param name="aString"></param>
        private void MoveDown(GridRow aString)
        {
            int index = this.GridItems.IndexOf(aString);

            // This is true only when the row has a row after it. For example, with Count 3 the row
            // at index 1 moves to 2, and the row at index 2 stays where it is.
            if(this.GridItems.Count -1 > index)
            {
                this.GridItems.RemoveAt(index);
                this.GridItems.Insert(index + 1, aString);
                this.lstCurrentItems.Focus();
                this.lstCurrentItems.SelectedItem = aString;
            }

            return;
        }

        /// <summary>
        /// Remove the selected item
        /// </summary>
        /// <param name="aString"></param>
        private void Remove(GridRow aString)
        {
            // remove item from list
            this.GridItems.Remove(aString);
        }

        /// <summary>
        /// Handle click on Add button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var aString = new GridRow();
            this.Add(aString);
        }

        /// <summary>
        /// Handle click on MoveUp button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            // A click with no row selected does nothing.
            if(!(this.lstCurrentItems.SelectedItem is GridRow ))
            {
                return;
            }

            this.MoveUp( (GridRow)this.lstCurrentItems.SelectedItem);
        }

        /// <summary>
        /// Handle click on MoveDown button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.lstCurrentItems.SelectedItem is GridRow))
            {
                return;
            }

            this.MoveDown((GridRow)this.lstCurrentItems.SelectedItem);
        }

        /// <summary>
        /// Handle click on Delete button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.lstCurrentItems.SelectedItem is GridRow))
            {
                return;
            }

            this.Remove((GridRow)this.lstCurrentItems.SelectedItem);
        }

        /// <summary>
        /// Handle click on OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var itemlist = new List<string[]>();
            foreach (var i in this.GridItems)
            {
                // Each row is written as two cells, {ID, text}, which matches the shape the load
                // step reads.
                var itemval = new string[2];
                itemval[0] = i.Name;
                itemval[1] = i.Value;
                itemlist.Add(itemval);
            }

            // The table is rebuilt from the grid only on OK, so a cancelled dialog leaves Value as
            // it was passed in. The first header comes from resources and the second is fixed.
            this._tableData = new Database.TableData(new string[] { WebHMI.Controls.Properties.Resources.IdColumnName, "Text" }, itemlist.ToArray());

            this.DialogResult = true;
        }

        #endregion

        #region private events

        /// <summary>
        /// Handle loaded event for the window and call callback function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // fill table
            this.CallbackFunction();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Customize buttons and canvas
        /// </summary>
        private void LoadCustomizedCommands()
        {
            // The guard keeps handlers from being attached twice, so one click still causes one
            // action.
            if (this._isLoaded)
            {
                return;
            }

            this._isLoaded = true;

            // Filling happens on Loaded, not in the constructor, so a Value set after construction
            // but before the dialog is shown is still displayed.
            this.Loaded += this.Window_Loaded;
            this.OkButtonClicked += this.OkButton_Click;

            this.btnAdd.Click += this.btnAdd_Click;
            this.btnMoveUp.Click += this.btnMoveUp_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnMoveDown.Click += this.btnMoveDown_Click;
        }

        #endregion

        private partial class GridRow
        {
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

            public GridRow()
            {
                // Empty strings rather than null, so OK writes empty cells for rows the user never
                // edited.
                this.Name = "";
                this.Value = "";
            }
        }
    }
}

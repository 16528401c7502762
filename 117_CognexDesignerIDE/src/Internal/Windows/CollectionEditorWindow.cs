/*
 * Edits a list of objects in a modal window. Items from Value, or new instances of the type picked
 * in cboTypes, are kept in two lists in the same order: the rows in lstCurrentItems and the
 * objects in current. Move, delete and add change both lists together, so an index in one is valid
 * in the other. Selecting a row shows it in propertyTree. OK checks each object through
 * IDataErrorInfo before it copies current into Value and closes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>Interaction logic for CollectionEditorWindow.xaml</summary>
    public partial class CollectionEditorWindow :
        DesignerDialogWindow
    {
        /// <summary>
        /// Guards AttachEvents so each handler is subscribed once; a second subscription would run
        /// every handler twice per click.
        /// </summary>
        private bool eventsAttached;

        private object[] options;

        /// <summary>
        /// The collection the caller passes in, read by BuildOptions; OK replaces it with a new
        /// list and does not change the caller's list in place.
        /// </summary>
        private List<object> value;

        /// <summary>
        /// The edited objects, kept in the same order as the rows of lstCurrentItems.
        /// </summary>
        private List<object> current;

        private Type dataType;

        public CollectionEditorWindow()
        {
            InitializeComponent();
            // Created here so AppendListItem can add items before Value is ever set.
            this.current = new List<object>();
            this.AttachEvents();
        }

        /// <summary>Gets or sets the data type.</summary>
        /// <value>The data type.</value>
        public Type DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }

        /// <summary>Gets or sets the options.</summary>
        /// <value>The options.</value>
        public object[] Options
        {
            get
            {
                return this.options;
            }
            set
            {
                this.options = value;
            }
        }

        /// <summary>Gets or sets the value.</summary>
        /// <value>The value.</value>
        public List<object> Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        private void AttachEvents()
        {
            if (this.eventsAttached)
            {
                return;
            }
            this.eventsAttached = true;
            base.Loaded += new RoutedEventHandler(this.CollectionEditorWindow_Loaded);
            this.btnAdd.Click += new RoutedEventHandler(this.btnAdd_Click);
            this.btnMoveDown.Click += new RoutedEventHandler(this.btnMoveDown_Click);
            this.btnMoveUp.Click += new RoutedEventHandler(this.btnMoveUp_Click);
            this.btnDelete.Click += new RoutedEventHandler(this.btnDelete_Click);
            base.OkButtonClicked += new RoutedEventHandler(this.OnOkButton_Click);
            this.lstCurrentItems.SelectionChanged += new SelectionChangedEventHandler(this.lstCurrentItems_SelectionChanged);
        }

        private void BuildOptions()
        {
            // With no input collection the editor starts empty.
            if (this.value == null)
            {
                return;
            }
            foreach (object current in this.value)
            {
                this.AppendListItem(current);
            }
        }

        /// <summary>
        /// Adds the row and the object at the end of both lists, which keeps their indexes matched.
        /// The row's Name is taken from ToString once, when the item is added, so later edits to
        /// the object do not change it.
        /// </summary>
        private void AppendListItem(object value)
        {
            CollectionEditorWindow.Items items = new CollectionEditorWindow.Items();
            this.lstCurrentItems.Items.Add(items);
            items.Name = value.ToString();
            items.Value = value;
            this.current.Add(value);
        }

        private void PromotedItem(CollectionEditorWindow.Items item)
        {
            // current and lstCurrentItems.Items are kept in the same order, so the row's index in
            // the list box is also valid for current, even when equal values repeat.
            int num = this.lstCurrentItems.Items.IndexOf(item);
            // Index 0 is already at the top and is left alone. For example, index 2 is removed and
            // put back at 1 in both lists. Selecting the row again keeps it current, because
            // removing it from the list box drops the selection.
            if (num > 0)
            {
                this.lstCurrentItems.Items.RemoveAt(num);
                this.lstCurrentItems.Items.Insert(num - 1, item);
                this.current.RemoveAt(num);
                this.current.Insert(num - 1, item.Value);
                this.lstCurrentItems.SelectedItem = item;
            }
        }

        private void DemotedItem(CollectionEditorWindow.Items item)
        {
            int num = this.lstCurrentItems.Items.IndexOf(item);
            // The bound uses current.Count because both lists have the same length. With three
            // items, index 1 moves to 2, and index 2, the last, stays where it is.
            if (num < this.current.Count - 1)
            {
                this.lstCurrentItems.Items.RemoveAt(num);
                this.lstCurrentItems.Items.Insert(num + 1, item);
                this.current.RemoveAt(num);
                this.current.Insert(num + 1, item.Value);
                this.lstCurrentItems.SelectedItem = item;
            }
        }

        /// <summary>
        /// Removes the item from both lists so they keep matching, at the row's own index.
        /// </summary>
        private void RemoveItem(CollectionEditorWindow.Items item)
        {
            // The index is read before the row is removed, because IndexOf would no longer find it
            // afterwards.
            this.current.RemoveAt(this.lstCurrentItems.Items.IndexOf(item));
            this.lstCurrentItems.Items.Remove(item);
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (this.cboTypes.SelectedValue != null)
            {
                // The selected value is cast to a Type and needs a public parameterless
                // constructor. The new object is appended at the end.
                object value = Activator.CreateInstance((Type)this.cboTypes.SelectedValue);
                this.AppendListItem(value);
            }
        }

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstCurrentItems.SelectedItem != null)
            {
                this.PromotedItem((CollectionEditorWindow.Items)this.lstCurrentItems.SelectedItem);
            }
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstCurrentItems.SelectedItem != null)
            {
                this.DemotedItem((CollectionEditorWindow.Items)this.lstCurrentItems.SelectedItem);
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (this.lstCurrentItems.SelectedItem != null)
            {
                this.RemoveItem((CollectionEditorWindow.Items)this.lstCurrentItems.SelectedItem);
            }
        }

        private void OnOkButton_Click(object sender, RoutedEventArgs e)
        {
            List<object> items = new List<object>();
            foreach (object item in this.current)
            {
                // Objects that do not implement IDataErrorInfo count as valid.
                string text = (item as IDataErrorInfo) == null ? null : ((IDataErrorInfo)item).Error;
                if (!string.IsNullOrEmpty(text))
                {
                    MessageBoxHelper.ShowError(text, Resources.ValidationFailed);
                    // Stops at the first error and shows it. The dialog stays open and Value is
                    // left as it was.
                    return;
                }
                items.Add(item);
            }
            // Value becomes a new list, so later edits to current do not reach it.
            this.value = items;
            base.DialogResult = true;
        }

        private void lstCurrentItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection with no value leaves propertyTree showing the object it had before.
            if (this.lstCurrentItems.SelectedValue != null)
            {
                this.propertyTree.SelectedObject = this.lstCurrentItems.SelectedValue;
            }
        }

        /// <summary>Item class for lstCurrentItems</summary>
        private class Items
        {
            private string _name;

            private object _value;

            public string Name
            {
                get
                {
                    return this._name;
                }
                set
                {
                    this._name = value;
                }
            }

            public object Value
            {
                get
                {
                    return this._value;
                }
                set
                {
                    this._value = value;
                }
            }
        }
    }
}

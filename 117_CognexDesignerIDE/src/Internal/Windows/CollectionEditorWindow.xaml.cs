using System;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.IDE.Internal.Windows
{
  /// <summary>
  /// Editor window for collections
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public partial class CollectionEditorWindow : Cognex.Designer.Themes.Controls.DesignerDialogWindow
  {
    #region members
    bool loaded;
    object[] options;
    List<object> value;
    private List<object> itemList;
    Type dataType;
    #endregion

    #region constructors
    /// <summary>
    /// constructor
    /// </summary>
    public CollectionEditorWindow()
    {
      InitializeComponent();
      
      // hook up the event handlers only once
      if (!loaded)
      {
        loaded = true;

        Loaded += (sender, args) =>
        {
          // copy the current value into the editor
          CopyValue();

          // Options[0] must be a Type implementing ITypeList with a public parameterless
          // constructor, and Options must be set before the window loads. Each listed type becomes
          // one entry in the type picker, named by its component data.
          Type[] types = ((ITypeList)Activator.CreateInstance((Type)this.options[0])).Types;
          for (int i = 0; i < types.Length; i++)
          {
            Type t = types[i];
            ComponentData cd = (ComponentData)ObjectExplorer.GetNameCategoryDescription(t);
            CollectionItem item = new CollectionItem();
            item.Name = cd.Name;
            item.Value = t;
            this.cboTypes.Items.Add(item);
          }
        };

        btnAdd.Click += new RoutedEventHandler(BtnAddClick);
        btnMoveUp.Click += new RoutedEventHandler(BtnMoveUpClick);
        btnMoveDown.Click += new RoutedEventHandler(BtnMoveDownClick);
        btnDelete.Click += new RoutedEventHandler(BtnDeleteClick);
        OkButtonClicked += new RoutedEventHandler(BtnOk);
        lstCurrentItems.SelectionChanged += new SelectionChangedEventHandler(LstCurrentItemsChanged);
      }

      itemList = new List<object>();
    }
    #endregion

    #region properties
    /// <summary>
    /// Data Type to be edited in the collection
    /// </summary>
    public Type DataType
    {
      get { return dataType; }
      set { dataType = value; }
    }

    /// <summary>
    /// options
    /// </summary>
    public object[] Options
    {
      get { return this.options; }
      set { this.options = value; }
    }

    /// <summary>
    /// Value
    /// </summary>
    public List<object> Value
    {
      get { return this.value; }
      set { this.value = value; }
    }
    #endregion
   
    #region event handlers

    /// <summary>
    /// copies the current value into the collection editors list
    /// </summary>
    private void CopyValue()
    {
      // A null Value starts the editor empty.
      if (this.value != null)
      {
        //copy entire list
        foreach (object obj in this.value)
        {
          AddValueToEnd(obj);
        }
      }
    }

    /// <summary>
    /// add value to end of collection editors current list
    /// </summary>
    private void AddValueToEnd(object a)
    {
        // find the name of the item
        CollectionItem b = new CollectionItem();
        // The display name is taken from ToString when the item is added and is not refreshed if
        // later edits change it.
        b.Name = a.ToString();
        b.Value = a;
      
        // add to end of list
        itemList.Add(a); 
        // itemList and the list box are kept in the same order, so an index found in one is used
        // directly on the other by the move methods.
        this.lstCurrentItems.Items.Add(b);
    }


    /// <summary>
    /// Move the specified item up 1 element
    /// </summary>
    private void moveUp(CollectionItem a)
    {
      int i = this.lstCurrentItems.Items.IndexOf(a);
      // Stops at the first element; an item not found gives -1 and is also left alone.
      if (i > 0)
      {
        // remove it from the collection
        itemList.RemoveAt(i);

        // insert a new record just before the item it precededs
        itemList.Insert(i - 1, a.Value);

        // remove the old listbox item from the list
        this.lstCurrentItems.Items.RemoveAt(i);

        // re-insert it into the listbox
        this.lstCurrentItems.Items.Insert(i - 1, a);

        // make sure it does not go away
        this.lstCurrentItems.SelectedItem = a;
      }
    }

    /// <summary>
    /// Move the specified item down 1 element
    /// </summary>
    private void moveDown(CollectionItem a)
    {
      int i = this.lstCurrentItems.Items.IndexOf(a);
      int c = this.itemList.Count;
      // Stops at the last element, e.g. with 3 items the one at index 2 fails 2 > 2 and stays put.
      if (c - 1 > i)
      {
        // remove it from the collection
        itemList.RemoveAt(i);

        // insert a new record just after the item that followed it
        itemList.Insert(i + 1, a.Value);

        // remove the old listbox item from the list
        this.lstCurrentItems.Items.RemoveAt(i);

        // re-insert it into the listbox
        this.lstCurrentItems.Items.Insert(i + 1, a);

        // make sure it does not go away
        this.lstCurrentItems.SelectedItem = a;
      }
    }

    /// <summary>
    /// Remove the specified item
    /// </summary>
    private void Remove(CollectionItem a)
    {
      // remove this ite from the item list
      this.itemList.RemoveAt(this.lstCurrentItems.Items.IndexOf(a));

      // remove this ite from the list box 
      this.lstCurrentItems.Items.Remove(a);
    }

    /// <summary>
    /// btn add click
    /// </summary>
    void BtnAddClick(object sender, RoutedEventArgs e)
    {
      // validate
      if (this.cboTypes.SelectedValue != null)
      {
        // The chosen type needs a public parameterless constructor.
        object a = Activator.CreateInstance((Type)this.cboTypes.SelectedValue);
        AddValueToEnd(a);
      }
    }

    /// <summary>
    /// btn move up clicked
    /// </summary>
    void BtnMoveUpClick(object sender, RoutedEventArgs e)
    {
      // validate
      if (this.lstCurrentItems.SelectedItem != null)
      {
        moveUp((CollectionItem)this.lstCurrentItems.SelectedItem);
      }
    }

    /// <summary>
    /// btn move down clicked
    /// </summary>
    void BtnMoveDownClick(object sender, RoutedEventArgs e)
    {
        // validate
        if (this.lstCurrentItems.SelectedItem != null)
            this.moveDown((CollectionItem)this.lstCurrentItems.SelectedItem);
    }
      
    /// <summary>
    /// btn delete element clicked
    /// </summary>
    void BtnDeleteClick(object sender, RoutedEventArgs e)
    {
      // validate
      if (this.lstCurrentItems.SelectedItem != null)
      {
        // remove the currently selected item
        this.Remove((CollectionItem)this.lstCurrentItems.SelectedItem);
      }
    }

    /// <summary>
    /// btn Ok clicked, saves the collection contents
    /// </summary>
    void BtnOk(object sender, RoutedEventArgs e)
    {
      List<object> list = new List<object>();
      foreach (object j in itemList)
      {
        // The first item reporting a non-empty Error shows it and returns without setting Value or
        // DialogResult, so the dialog stays open.
        if (j is IDataErrorInfo)
        {
          string s = ((IDataErrorInfo)j).Error;
          if (!string.IsNullOrEmpty(s))
          {
            MessageBoxHelper.ShowError(s, Properties.Resources.ValidationFailed);
            return;
          }
        }
        list.Add(j);
      }

      // Value is replaced by a new list; the list passed in is not modified.
      this.value = list;
      DialogResult = true;
    }

    /// <summary>
    /// lstCurrentItems selection changed, update Property Grid Selected
    /// </summary>
    void LstCurrentItemsChanged(object sender, SelectionChangedEventArgs e)
    {
      // SelectedValue is the CollectionItem's Value via SelectedValuePath; an empty selection
      // leaves the grid unchanged.
      if (this.lstCurrentItems.SelectedValue == null)
        return;
      this.propertyTree.SelectedObject = this.lstCurrentItems.SelectedValue;
    }

    #endregion

    #region nested types
    /// <summary>
    /// an entry shown in the lists, holding a display name and its value
    /// </summary>
    private class CollectionItem
    {
      /// <summary>
      /// Name is shown through DisplayMemberPath and Value is read through SelectedValuePath in
      /// both lists.
      /// </summary>
      string name;
      object value;

      /// <summary>
      /// display name
      /// </summary>
      public string Name
      {
        get { return name; }
        set { name = value; }
      }

      /// <summary>
      /// the value behind the entry
      /// </summary>
      public object Value
      {
        get { return this.value; }
        set { this.value = value; }
      }
    }
    #endregion
  }
}

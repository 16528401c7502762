/*
 * A WPF window shows an exception as a tree of its non-null public properties, descending into
 * inner exceptions, and lets the user copy or save a plain-text log. The constructor builds the
 * tree through PopulateTreeView, which also adds one text block per exception level to a shared
 * list. GetExceptionLog later joins those blocks after the user message for both the clipboard and
 * save handlers. Selecting a tree node pushes its text into DetailedText, which raises
 * PropertyChanged for bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Utils;
using Microsoft.Win32;

namespace Cognex.Designer.VisionPro.Runtime.Views;

public partial class RuntimeExceptionMessageBox : Window, INotifyPropertyChanged
{
  /// <summary>
  /// Holds one text block per exception level, each added after its nested levels, so inner
  /// exceptions come before outer ones in the log.
  /// </summary>
  private readonly List<string> _exceptionInfoMessages = new List<string>();
  private string _detailedText;
  private string _userExceptionMessage;

  public RuntimeExceptionMessageBox(Exception e, string userExceptionMessage1)
  {
    InitializeComponent();
    this.UserExceptionMessage = userExceptionMessage1;
    TreeViewItem newItem = new TreeViewItem()
    {
      Header = (object) "Exception Details"
    };
    newItem.ExpandSubtree();
    this.PopulateTreeView(e, newItem);
    this.TreeView1.Items.Add((object) newItem);
  }

  public event PropertyChangedEventHandler PropertyChanged;

  public string DetailedText
  {
    get => this._detailedText;
    set
    {
      this._detailedText = value;
      this.OnPropertyChanged(nameof (DetailedText));
    }
  }

  public string UserExceptionMessage
  {
    get => this._userExceptionMessage;
    set
    {
      this._userExceptionMessage = value;
      this.OnPropertyChanged(nameof (UserExceptionMessage));
    }
  }

  protected virtual void OnPropertyChanged(string propertyName)
  {
    if (this.PropertyChanged == null)
      return;
    this.PropertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
  }

  private void PopulateTreeView(Exception e, TreeViewItem parentItem)
  {
    // The block opens with the type name between line breaks. The "Type" node added below is not
    // written into the text a second time.
    string str = "\r\n" + Convert.ToString((object) e.GetType()) + "\r\n";
    // Child items are PropertyNode objects, so the tree shows their Header while ToString supplies
    // the value.
    parentItem.DisplayMemberPath = nameof (RuntimeExceptionMessageBox.PropertyNode.Header);
    parentItem.Items.Add((object) new RuntimeExceptionMessageBox.PropertyNode()
    {
      Header = "Type",
      PropertyValue = e.GetType().ToString()
    });
    foreach (PropertyInfo property in e.GetType().GetProperties())
    {
      dynamic propertyValue = property.GetValue((object) e, (object[]) null);
      // Properties whose value is null get no node, so the innermost level has no InnerException
      // child and the recursion stops there.
      if (propertyValue != null)
      {
        // InnerException becomes a nested TreeViewItem filled recursively instead of a leaf. Its
        // text goes into its own block, not this one.
        if (property.Name == nameof (Exception.InnerException))
        {
          TreeViewItem parentItem1 = new TreeViewItem()
          {
            Header = (object) property.Name
          };
          this.PopulateTreeView(e.InnerException, parentItem1);
          parentItem.Items.Add((object) parentItem1);
        }
        else
        {
          RuntimeExceptionMessageBox.PropertyNode propertyNode = new RuntimeExceptionMessageBox.PropertyNode()
          {
            Header = property.Name
          };
          propertyNode.PropertyValue = (string) propertyValue.ToString();
          parentItem.Items.Add((object) propertyNode);
          // Each property adds its name and value on separate lines to this level's block.
          str = str + propertyNode.Header + "\r\n" + propertyNode.PropertyValue + "\r\n";
        }
      }
    }
    this._exceptionInfoMessages.Add(str);
  }

  private void CopyToClipboard_Click(object sender, RoutedEventArgs e) => Clipboard.SetText(this.GetExceptionLog());

  private void ExitBtn_Click(object sender, RoutedEventArgs e) => this.Close();

  private string GetExceptionLog()
  {
    // The result is the user message and a line break, then every stored block in list order. With
    // one inner exception that is message, inner block, outer block.
    return this._exceptionInfoMessages.Aggregate<string, string>(this.UserExceptionMessage + "\r\n", (Func<string, string, string>) ((current, info) => current + info));
  }

  private void SaveLog_Click(object sender, RoutedEventArgs e)
  {
    SaveFileDialog saveFileDialog = new SaveFileDialog()
    {
      FileName = AppUtil.GetDefaultErrorLogFileName(),
      DefaultExt = ".log",
      Filter = "Text documents (.log)|*.log"
    };
    bool? nullable = saveFileDialog.ShowDialog();
    // A cancelled or closed dialog returns false or null, and either one leaves without writing.
    if (!nullable.GetValueOrDefault())
      return;
    string fileName = saveFileDialog.FileName;
    string contents = this.GetExceptionLog();
    File.WriteAllText(fileName, contents);
    int num = (int) MessageBox.Show("The exception log has been saved.", "Exception Log", MessageBoxButton.OK, MessageBoxImage.Asterisk);
  }

  private void TreeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
  {
    // A TreeViewItem (the root or an InnerException level) shows the fixed caption. A PropertyNode
    // shows its value through ToString.
    this.DetailedText = e.NewValue.GetType() == typeof (TreeViewItem) ? "Exception Details" : e.NewValue.ToString();
  }

  private class PropertyNode
  {
    public string PropertyValue { get; set; }

    public string Header { get; set; }

    /// <summary>
    /// Returning the value rather than the header is what gives the selection handler the
    /// property's text.
    /// </summary>
    public override string ToString() => this.PropertyValue;
  }
}

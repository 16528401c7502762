using Cognex.Designer.UI.Utils;
using System.Windows;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
 /// <summary>
 /// Interaction logic for RenameLanguagesWindow.xaml
 /// </summary>
 internal partial class RenameLanguagesWindow
 {
 /// <summary>
 /// Initializes a new instance of the <see cref="RenameLanguagesWindow"/> class.
 /// </summary>
 public RenameLanguagesWindow()
 {
 InitializeComponent();

 // Subscribing here lets any IRequestClose data context close the dialog with a result.
 DataContextChanged += DataContextOnDataContextChanged;
 }

 private void OnRequestClose(object sender, RequestCloseEventArgs e)
 {
 DialogResult = e.DialogResult;
 Close();
 }

 private void DataContextOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
 {
 // Detach first so a replaced context no longer closes this window.
 if (e.OldValue is IRequestClose oldDataContext)
 {
 oldDataContext.RequestClose -= OnRequestClose;
 }

 if (e.NewValue is IRequestClose newDataContext)
 {
 newDataContext.RequestClose += OnRequestClose;
 }
 }
 }
}

/*
 * Closes this dialog when its data context asks it to. Each data context change moves the
 * RequestClose subscription from the old context to the new one, and the handler sets the dialog
 * result from the event before closing.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
 /// <summary>
 /// Interaction logic for ExportLanguageSelectorWindow.xaml
 /// </summary>
 internal partial class ExportLanguageSelectorWindow
 {
 /// <summary>
 /// Initializes a new instance of the <see cref="ExportLanguageSelectorWindow"/> class.
 /// </summary>
 public ExportLanguageSelectorWindow()
 {
 InitializeComponent();

 DataContextChanged += DataContextOnDataContextChanged;
 }

 private void OnRequestClose(object sender, RequestCloseEventArgs e)
 {
 DialogResult = e.DialogResult;
 Close();
 }

 private void DataContextOnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
 {
 var oldDataContext = e.OldValue as IRequestClose;
 if (oldDataContext != null)
 {
 // Unsubscribing keeps a replaced context from closing this window later.
 oldDataContext.RequestClose -= OnRequestClose;
 }

 var newDataContext = e.NewValue as IRequestClose;
 if (newDataContext != null)
 {
 newDataContext.RequestClose += OnRequestClose;
 }
 }
 }
}

/*
 * Shows a checklist with a count of checked items and closes itself when its data context raises
 * RequestClose. The subscription follows the data context as it changes, and the dialog result
 * comes from the event.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
 /// <summary>
 /// Interaction logic for RemoveLanguageWindow.xaml
 /// </summary>
 internal partial class RemoveLanguageWindow
 {
 /// <summary>
 /// Initializes a new instance of the <see cref="RemoveLanguageWindow"/> class.
 /// </summary>
 public RemoveLanguageWindow()
 {
 InitializeComponent();

 DataContextChanged += DataContextOnDataContextChanged;
 }

 private void RemoveCheckListBox_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
 {
 // Recounting the whole selection on each change keeps the text right for both checks and
 // unchecks.
 SelectedCountTextBlock.Text = RemoveCheckListBox.SelectedItems.Count.ToString();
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

/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Explorer.Views
{
  public partial class DocumentExceptionView : UserControl
  {
    public DocumentExceptionView()
    {
      this.InitializeComponent();
    }
  }
}

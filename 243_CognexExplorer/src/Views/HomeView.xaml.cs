/*
 * Code-behind for the home list: it swaps the list's view template by width and mirrors checked
 * targets into the view model's selection.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Explorer.ViewModels;

namespace Cognex.Explorer.Views
{
  public partial class HomeView : UserControl
  {
    private void ListView_Filter(object sender, FilterEventArgs e)
    {
    }

    public HomeView()
    {
      this.InitializeComponent();

      this.ListView.SizeChanged += new SizeChangedEventHandler(this.ListView_SizeChanged);
    }

    private void ListView_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Widths above 400 use the second view; exactly 400 or less uses the first.
      if (this.ListView.ActualWidth > 400)
      {
        this.ListView.View = this.ListView.FindResource("TargetSecondView") as ViewBase;
      }
      else
      {
        this.ListView.View = this.ListView.FindResource("TargetFirstView") as ViewBase;
      }
    }

    private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Rebuilds SelectedTargets as a fresh array from every target flagged IsSelected, not just
      // the changed items.
      if (this.DataContext == null)
        return;

      ((HomeViewModel)this.DataContext).SelectedTargets = ((HomeViewModel)this.DataContext).BrowserViewModel.Targets.Where(t => t.IsSelected).Select(t => t.Target).ToArray();
    }
  }
}

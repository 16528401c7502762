/*
 * Presents a find, or find-and-replace, panel in an adorner over an element, bound to a view model
 * built from the supplied manager. ShowFind and ShowFindAndReplace make it visible and set the
 * view model's ReplaceAvailable flag; Escape and the close button collapse it. Several handlers
 * steer keyboard focus into the search box when the panel loads, gains focus from outside or
 * becomes visible.
 */
namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;

  public partial class FindAndReplaceAdorner : AdornerContentPresenter
  {
    private readonly FindAndReplaceViewModel viewModel;

    /// <summary>
    /// Set on the first Return or F3; from then on the key handler skips the focus moves for every
    /// key.
    /// </summary>
    private bool isSkipFirstSelectAll;

    public FindAndReplaceAdorner(UIElement adornedElement, IFindAndReplaceManager findAndReplaceManager)
      : base(adornedElement)
    {
      this.viewModel = new FindAndReplaceViewModel(findAndReplaceManager);
      this.InitializeComponent();
      this.Loaded += (d, e) => Keyboard.Focus(this.searchText);
      this.GotFocus += (d, e) =>
      {
        if (!this.IsKeyboardFocusWithin)
        {
          Keyboard.Focus(this.searchText);
        }
      };
      this.DataContext = this.viewModel;
    }

    public void ShowFind()
    {
      this.Visibility = Visibility.Visible;
      this.viewModel.ReplaceAvailable = false;
    }

    public void ShowFindAndReplace()
    {
      this.Visibility = Visibility.Visible;
      this.viewModel.ReplaceAvailable = true;
    }

    public void Hide()
    {
      this.Visibility = Visibility.Collapsed;
    }

    private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Runs before the early return, so Escape still hides the panel after the flag is set.
      this.HideOnEscape(e);

      if (this.isSkipFirstSelectAll)
      {
        return;
      }

      if (e.Key == Key.Return || e.Key == Key.F3)
      {
        // In our FindAndReplaceAdorner FindButton marked as default (IsDefault = True).
        // XAML does not work fine with "Isdefault" flags and the findButton.Focus() does not work with the first attempt.
        Keyboard.Focus(this.findButton);
        // Focus ends back in the search box, so typing continues there.
        Keyboard.Focus(this.searchText);
        this.isSkipFirstSelectAll = true;
      }
    }

    private void HideOnEscape(KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        this.Hide();
      }
    }

    private void SearchText_IsVisibleChanged(object d, DependencyPropertyChangedEventArgs e)
    {
      if (e.NewValue is bool bl && bl)
      {
        // Focusing the presenter raises GotFocus, whose handler also targets the search box.
        this.Focus();
        Keyboard.Focus(this.searchText);
      }
    }

    private void CloseButton_Click(object d, RoutedEventArgs e)
    {
      this.Hide();
    }
  }
}

namespace Cognex.Designer.IDE.Internal.Windows
{
  using System.Windows;

  /// <summary>
  /// Interaction logic for ApplicationClosingStopTestModeDialog.xaml.
  /// </summary>
  internal partial class ApplicationClosingStopTestModeDialog : Window
  {
    #region Constructors and Destructors

    public ApplicationClosingStopTestModeDialog()
    {
      this.InitializeComponent();
      // Handlers are attached after InitializeComponent because the buttons exist only once the
      // XAML is loaded.
      this.btnStop.Click += this.StopClick;
      this.btnCancel.Click += this.CancelClick;
    }

    #endregion Constructors and Destructors

    #region Methods

    private void StopClick(object sender, RoutedEventArgs e)
    {
      // Setting DialogResult closes a dialog shown with ShowDialog; true confirms stopping test
      // mode.
      this.DialogResult = true;
    }

    /// <summary>
    /// The btn cancel_ click.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void CancelClick(object sender, RoutedEventArgs e)
    {
      // Escape also cancels through IsCancel on this button.
      this.DialogResult = false;
    }

    #endregion Methods
  }
}

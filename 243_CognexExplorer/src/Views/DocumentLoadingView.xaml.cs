/*
 * Code-behind for a loading control whose message text is read and written through a property.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Explorer.Views
{
  public partial class DocumentLoadingView : UserControl
  {
    public DocumentLoadingView()
    {
      this.InitializeComponent();
    }

    #region public string CurrentMessage
    /// <summary>
    /// Forwards to the named Message element's Text.
    /// </summary>
    public string CurrentMessage
    {
      get => this.Message.Text;
      set => this.Message.Text = value;
    }
    #endregion
  }
}

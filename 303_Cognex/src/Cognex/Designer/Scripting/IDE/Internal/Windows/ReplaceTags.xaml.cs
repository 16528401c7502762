/*
 * Dialog code-behind that replaces the text of located tag references in bulk. The Replace button
 * checks its inputs, asks FindReplaceTool whether the change is valid, asks the user to confirm a
 * doubtful change, performs the replacement and reports the count, then reruns OnLocations.
 * OnLocations also runs when the window loads.
 */
namespace Cognex.Designer.Scripting.IDE.Internal.Windows
{
  using System;
  using System.Collections.Generic;
  using System.Windows;

  using Cognex.Designer.Core;
  using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
  using Cognex.Designer.Scripting.IDE.Properties;
  using Cognex.Designer.Themes.Controls;

  public partial class ReplaceTags : DesignerDialogWindow
  {
    #region Fields

    /// <summary>
    /// Stops AttachEventHandlers from wiring the handlers a second time.
    /// </summary>
    private bool loaded;
    private IApplicationComponent[] selectedElements;
    private LocatedReference[] locations;
    /// <summary>
    /// Keys are compared ignoring case, so "Tag1" and "TAG1" share one list.
    /// </summary>
    private Dictionary<string, List<LocatedReference>> replacementsByElement = new Dictionary<string, List<LocatedReference>>(StringComparer.InvariantCultureIgnoreCase);

    #endregion

    #region Constructors

    public ReplaceTags()
    {
      this.InitializeComponent();

      this.AttachEventHandlers();
    }
    #endregion

    #region Properties

    public IApplicationComponent[] SelectedElements { get => this.selectedElements; set => this.selectedElements = value; }

    #endregion

    #region Methods

    private void AttachEventHandlers()
    {
      if (this.loaded)
      {
        return;
      }

      this.loaded = true;

      this.Loaded += this.ReplaceTags_Loaded;
      this.OkButtonClicked += this.DialogWindow_OkButtonClicked;

      this.ReplaceButton.Click += this.ReplaceButton_Click;
    }

    private void DialogWindow_OkButtonClicked(object sender, RoutedEventArgs e)
    {
      // In WPF, setting DialogResult closes a window that was opened with ShowDialog.
      this.DialogResult = true;
    }

    private void ReplaceButton_Click(object sender, RoutedEventArgs e)
    {
      int instancesReplaced;

      this.lblMessage.Content = "";

      // The checks run in order and stop at the first failure: there must be locations, then new
      // text, then original text. An empty original text shows the same message as an empty new
      // text.
      if (this.locations == null || this.locations.Length == 0)
      {
        this.lblMessage.Content = Resources.ThereAreNoTagsToReplace;
      }
      else if (this.txtNew.Text.Length == 0)
      {
        this.lblMessage.Content = Resources.NoReplacementTextEntered;
      }
      else if (this.txtOriginal.Text.Length == 0)
      {
        this.lblMessage.Content = Resources.NoReplacementTextEntered;
      }
      else
      {
        var valid = false;
        // When the check fails, the valid flag separates the two outcomes: false means the change
        // is rejected outright, and true means it might work, so the user is asked whether to go
        // ahead.
        if (!FindReplaceTool.IsReplaceValid(this.locations, txtOriginal.Text, txtNew.Text, LocatedReferenceType.All, ref valid))
        {
          if (!valid)
          {
            MessageBox.Show(Resources.TheRequestedSubstitutionIsNotValid);
            return;
          }

          if ((MessageBox.Show(Resources.TheRequestedSubstitutionMayNotBeValidWouldYouLike, Resources.Replace__2, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No))
          {
            return;
          }
        }
        
        // The count is set to zero before it is passed by ref, and Replace fills it in with the
        // number of replacements.
        instancesReplaced = 0;
        FindReplaceTool.Replace(this.locations, txtOriginal.Text, txtNew.Text, true, ref instancesReplaced);
        this.lblMessage.Content = string.Format(Resources.InstancesReplaced0, instancesReplaced);

        // Recomputes the locations after the replacement.
        this.OnLocations();
      }
    }

    private void HandleReplacementsMade(object sender, SingleTagReplacer.SingleReplacementEventArgs e)
    {
      this.lblMessage.Content = string.Format(Resources.InstancesReplaced0, e.InstancesReplaced);
      this.OnLocations();
    }

    private void ReplaceTags_Loaded(object sender, RoutedEventArgs e)
    {
      this.OnLocations();
    }

    #endregion
  }
}

namespace Cognex.Designer.Scripting.CSharp.IDE
{
  using System;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
  using Cognex.Designer.UI.Utils;
  using ServiceLocator;

  /// <summary>
  /// Interaction logic for CSharpSettingsView.xaml.
  /// </summary>
  internal partial class CSharpSettingsView
    : View
  {
    /// <summary>
    /// Type definition service reference.
    /// </summary>
    private readonly ICSharpTypeProvider typeService;

    /// <summary>
    /// Initializes a new instance of the <see cref="CSharpSettingsView" /> class.
    /// </summary>
    /// <param name="typeService">Type definition service reference</param>
    public CSharpSettingsView(ICSharpTypeProvider typeService)
    {
      this.InitializeComponent();
      this.typeService = typeService;
    }

    /// <summary>
    /// Occurs when btnAdd is clicked.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnAdd_Click(object sender, RoutedEventArgs e)
    {
      var inputDialog = new SimpleTextInputDialog();
      inputDialog.Title = Properties.Resources.AddDefaultNamespaces;
      inputDialog.SubHeading = Properties.Resources.EnterAListOfNamespacesToBeIncludedByDefault;
      inputDialog.AllowMultiLine = true;
      inputDialog.Owner = Window.GetWindow(this);
      inputDialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;

      if (inputDialog.ShowDialog() ?? false)
      {
        // Empty lines are dropped here. A line holding only spaces survives the split, but
        // ResolveNamespace trims it to empty and it is skipped below.
        var lines = inputDialog.UserInput.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var namesapce in lines)
        {
          var resolved = this.ResolveNamespace(namesapce);
          if (string.IsNullOrEmpty(resolved))
          {
            continue;
          }

          // Contains uses default string equality, which is case-sensitive. "System" and "system"
          // would both be added.
          if (!((CSharpSettingsViewModel)this.ViewModel).DefaultUsings.Contains(resolved))
          {
            ((CSharpSettingsViewModel)this.ViewModel).DefaultUsings.Add(resolved);
          }
        }
      }
    }

    /// <summary>
    /// Occurs when btnRemove is clicked.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnRemove_Click(object sender, RoutedEventArgs e)
    {
      // Nothing happens unless a view model exists and an item is selected.
      if (this.ViewModel == null || this.lstDefaultUsings.SelectedItem == null)
      {
        return;
      }

      ((CSharpSettingsViewModel)this.ViewModel).DefaultUsings.Remove(Convert.ToString(this.lstDefaultUsings.SelectedItem));
    }

    /// <summary>
    /// Occurs when the btnModifyReferences is clicked.
    /// </summary>
    /// <param name="sender">The event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnModifyReferences_Click(object sender, RoutedEventArgs e)
    {
      // Use a copy of default references
      var currentReferences = new System.Collections.Generic.List<string>(((CSharpSettingsViewModel)this.ViewModel).DefaultReferences);
      var window = new ScriptReferencesWindow(this.typeService) { ShowScriptReferences = false };

      // The window only edits the copy, so any result other than true leaves DefaultReferences as
      // it was.
      window.LoadReferences(currentReferences);

      window.Owner = Window.GetWindow(this);
      window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

      // ShowDialog returns a bool?, and a null result counts as cancel.
      if (window.ShowDialog() == true)
      {
        ((CSharpSettingsViewModel)this.ViewModel).DefaultReferences = new ObservableCollection<string>(window.References.Select(p => p.AssemblyDllName));

        foreach (var userRef in window.UserAddedAssemblies)
        {
          // SingleOrDefault throws if two entries already share this path, so the list must hold
          // at most one per path.
          var ncAssembly = this.typeService.NonCommitedReferences.SingleOrDefault(p => p.Path == userRef);
          if (ncAssembly != null)
          {
            this.typeService.NonCommitedReferences.Remove(ncAssembly);
          }
          else
          {
            ncAssembly = new NonCommitedAssembly()
            {
              Modified = AddRemove.None,
              Path = userRef,
            };
          }

          // Entries that were found are also reset to None. Removing and re-adding moves each one
          // to the end of the list.
          ncAssembly.Modified = AddRemove.None;
          this.typeService.NonCommitedReferences.Add(ncAssembly);
        }
      }
    }

    #region Private Methods

    /// <summary>
    /// Resolve the input namespace walking a chain of characters.
    /// </summary>
    /// <param name="value">The input string</param>
    /// <returns>The chain of characters for the given namespace</returns>
    private string ResolveNamespace(string value)
    {
      value = value.Trim();

      var exp = "using";
      if (value.StartsWith(exp, StringComparison.OrdinalIgnoreCase)
        && (value.Length == exp.Length || char.IsWhiteSpace(value[exp.Length])))
      {
        // Example: "using System.Linq;" becomes " System.Linq;" here and "System.Linq" after
        // TrimEnd and Trim.
        value = value.Remove(0, exp.Length);
      }

      exp = "namespace";
      if (value.StartsWith(exp, StringComparison.OrdinalIgnoreCase)
        && (value.Length == exp.Length || char.IsWhiteSpace(value[exp.Length])))
      {
        value = value.Remove(0, exp.Length);
      }

      // Every trailing semicolon is removed, so "A;;" becomes "A".
      value = value.TrimEnd(';');

      // This removes spaces left between the keyword and the name, or before a semicolon.
      return value.Trim();
    }
    #endregion
  }
}

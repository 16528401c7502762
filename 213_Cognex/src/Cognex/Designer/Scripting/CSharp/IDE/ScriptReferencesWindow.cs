/*
 * Lets the user edit which assemblies a script references, in a WPF window whose bindings read its
 * own properties. The constructor builds Assemblies from the type provider's registered
 * assemblies, adjusted by its pending additions and removals. A caller then sets References or
 * calls LoadReferences with names, which sorts them and rebuilds CurrentReferences, the working
 * list the user edits. Double-clicks and the browse button change the working list, OK copies it
 * back into References, and Cancel rebuilds it from References. Setters raise PropertyChanged so
 * bound views refresh when a collection or selection is replaced.
 */
namespace Cognex.Designer.Scripting.CSharp.IDE
{
  using Cognex.Designer.Scripting.CSharp.Internal;
  using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
  using Cognex.Designer.Scripting.CSharp.IDE.Properties;
  using Cognex.Designer.UI.Utils;
  using Microsoft.Win32;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.ComponentModel;
  using System.IO;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Input;

  /// <summary>
  /// This window shows the currently supported external references currently imported to the script
  /// and an option to add more references
  /// including project-level dependent dlls.
  /// </summary>
  public partial class ScriptReferencesWindow : Window, INotifyPropertyChanged
  {
    private readonly ICSharpTypeProvider typeService;
    private ObservableCollection<CustomAssemblyDefinition> assemblies;
    private ObservableCollection<CustomAssemblyDefinition> currentReferences;
    private CustomAssemblyDefinition currentReferencesSelectedItem;
    private CustomAssemblyDefinition discoveredReferencesSelectedItem;
    /// <summary>
    /// Sorted by the References setter; items added later by the browse handler and
    /// UpdateReferences are appended at the end.
    /// </summary>
    private IList<CustomAssemblyDefinition> references;
    private bool showScriptReferences = true;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// This window shows the currently supported external references currently imported to the script
    /// and an option to add more references
    /// including project-level dependent dlls.
    /// </summary>
    /// <param name="typeService">The type service exposed for this session.</param>
    public ScriptReferencesWindow(ICSharpTypeProvider typeService)
    {
      this.typeService = typeService;
      this.InitializeComponent();
      this.CurrentReferences = new ObservableCollection<CustomAssemblyDefinition>();
      // The ObservableCollection constructor copies the items, so applying pending changes below
      // does not alter the provider's own collection.
      var assemblies = new ObservableCollection<CustomAssemblyDefinition>(this.typeService.RegisteredAssemblies);
      foreach (var nonCommitted in this.typeService.NonCommitedReferences)
      {
        // A pending addition is added only when no entry already has the same path, so an assembly
        // is never listed twice; it is loaded as an external definition.
        if (nonCommitted.Modified == AddRemove.Add && !assemblies.Any(p => p.AssemblyPath.Equals(nonCommitted.Path)))
        {
          assemblies.Add(this.typeService.GetAssemblyDefinition(nonCommitted.Path, Properties.Resources.AssemblyMetadataText, isExternal: true));
          // An entry marked Add is never also checked as a removal.
          continue;
        }

        // A pending removal drops the first entry with a matching path; a path that is not listed
        // is ignored.
        if (nonCommitted.Modified == AddRemove.Remove)
        {
          var assemblyToRemove = assemblies.FirstOrDefault(a => a.AssemblyPath == nonCommitted.Path);
          if (assemblyToRemove != null)
          {
            assemblies.Remove(assemblyToRemove);
          }
        }
      }

      this.Assemblies = assemblies;
      // Starts empty and collects the file paths chosen through the browse button during this
      // window's lifetime.
      this.UserAddedAssemblies = new List<string>();
    }

    /// <summary>
    /// The assemblies registered in the type provider, including the pending additions
    /// and without the pending removals.
    /// </summary>
    public ObservableCollection<CustomAssemblyDefinition> Assemblies
    {
      get
      {
        return this.assemblies;
      }

      set
      {
        this.assemblies = value;
        this.NotifyPropertyChanged(nameof(this.Assemblies));
      }
    }

    /// <summary>
    /// A subset of the assemblies loaded in the current script.
    /// </summary>
    public ObservableCollection<CustomAssemblyDefinition> CurrentReferences
    {
      get
      {
        return this.currentReferences;
      }

      set
      {
        this.currentReferences = value;
        this.NotifyPropertyChanged(nameof(this.CurrentReferences));
      }
    }

    /// <summary>
    /// Gets or sets the selected item in <see cref="CurrentReferences"/> listview.
    /// </summary>
    public CustomAssemblyDefinition CurrentReferencesSelectedItem
    {
      get
      {
        return this.currentReferencesSelectedItem;
      }

      set
      {
        this.currentReferencesSelectedItem = value;
        this.NotifyPropertyChanged(nameof(this.CurrentReferencesSelectedItem));
      }
    }

    /// <summary>
    /// Gets or sets the selected item in <see cref="lstDiscovered"/> listview.
    /// </summary>
    public CustomAssemblyDefinition DiscoveredReferencesSelectedItem
    {
      get
      {
        return this.discoveredReferencesSelectedItem;
      }

      set
      {
        this.discoveredReferencesSelectedItem = value;
        this.NotifyPropertyChanged(nameof(this.DiscoveredReferencesSelectedItem));
      }
    }

    /// <summary>
    /// All the paths of assemblies that will be added to this script project.
    /// </summary>
    public string[] ProjectReferences => ScriptReferenceResolver.ProjectReferences;

    /// <summary>
    /// The references of this script, sorted by assembly name.
    /// </summary>
    public IList<CustomAssemblyDefinition> References
    {
      get
      {
        return this.references;
      }

      set
      {
        // A null value throws from OrderBy. The result is a new list, so later additions do not
        // reach the caller's list; LoadReferences then rebuilds CurrentReferences from it.
        this.references = value.OrderBy(p => p.AssemblyDllName).ToList();
        this.LoadReferences();
      }
    }

    public bool ShowScriptReferences
    {
      get
      {
        return this.showScriptReferences;
      }

      set
      {
        this.showScriptReferences = value;
        // Raises the event directly, with the same effect as NotifyPropertyChanged.
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.ShowScriptReferences)));
      }
    }

    public ICollection<string> UserAddedAssemblies { get; private set; }

    /// <summary>
    /// Names pending removal are filtered out first. A name matching a loaded assembly is resolved
    /// from the AppDomain, otherwise through the type provider; a FileNotFoundException silently
    /// drops that name. The References setter then sorts the result and refreshes
    /// CurrentReferences.
    /// </summary>
    internal void LoadReferences(IEnumerable<string> newReferences)
    {
      var definitions = new ObservableCollection<CustomAssemblyDefinition>();
      foreach (var reference in newReferences.Where(this.IsValidAssemblyFormat))
      {
        var definition = this.GetReferencedAssemblyDefinition(reference);
        if (definition == null)
        {
          try
          {
            definition = this.GetNotRegisteredAssemblyDefinition(reference);
          }
          catch (FileNotFoundException)
          {
          }
        }

        if (definition != null)
        {
          definitions.Add(definition);
        }
      }

      this.References = definitions;
    }

    /// <summary>
    /// Returns an insertion index but does not insert: the first position whose name compares
    /// ordinally greater than or equal to a's, or Count if none does. For names A and C, B gives 1.
    /// The comparison is case-sensitive, so "Zeta" sorts before "alpha". It assumes c is already
    /// sorted.
    /// </summary>
    private int AddAssemblyDefinition(CustomAssemblyDefinition a, ObservableCollection<CustomAssemblyDefinition> c)
    {
      int i;
      for (i = 0; i < c.Count; i++)
      {
        if (string.Compare(c[i].AssemblyDllName, a.AssemblyDllName, StringComparison.Ordinal) >= 0)
        {
          break;
        }
      }

      return i;
    }

    /// <summary>
    /// Gets the CustomAssemblyDefinition for an assembly that is not registered in the type provider.
    /// It does not register the assembly in the type provider.
    /// </summary>
    private CustomAssemblyDefinition GetNotRegisteredAssemblyDefinition(string assemblyPath)
    {
      // Matches a registered assembly by exact AssemblyDllName; when none matches, a new external
      // definition is created.
      var registeredAssembly = this.typeService.RegisteredAssemblies.FirstOrDefault(p => p.AssemblyDllName == assemblyPath);
      return registeredAssembly ?? this.typeService.GetAssemblyDefinition(assemblyPath, Properties.Resources.AssemblyMetadataText, isExternal: true);
    }

    private CustomAssemblyDefinition GetReferencedAssemblyDefinition(string reference)
    {
      // Only the first loaded, non-dynamic assembly whose simple name matches case-insensitively
      // is used; null means the name is not loaded in this AppDomain.
      var referencedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a =>
      {
        if (a.IsDynamic)
        {
          return false;
        }

        return a.GetName().Name.Equals(reference, StringComparison.InvariantCultureIgnoreCase);
      });
      if (referencedAssembly != null)
      {
        return new CustomAssemblyDefinition(referencedAssembly);
      }

      return null;
    }

    private void NotifyPropertyChanged(string propertyName)
    {
      this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void AddCurrentReferencesOnDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Acts only when the double-clicked row holds the selected item of lstCurrent; it then
      // removes that item from the working list.
      if (!(sender is ListViewItem) || !((ListViewItem)sender).DataContext.Equals(this.lstCurrent.SelectedItem))
      {
        return;
      }

      this.RemoveCurrentReferencesOnDoubleClick(sender, e);
    }

    private void AddDiscoveredReferencesOnDoubleClick(object sender, MouseButtonEventArgs e)
    {
      // Acts only when the double-clicked row holds the selected discovered item, which is then
      // moved into the working list.
      if (!(sender is ListViewItem) || !(((ListViewItem)sender).DataContext as CustomAssemblyDefinition).Equals((CustomAssemblyDefinition)this.lstDiscovered.SelectedItem))
      {
        return;
      }

      this.MoveAssemblyFromDiscoveredReferencesToCurrentReferences(sender, e);
    }

    private void BrowseReferencesButtonClicked(object sender, RoutedEventArgs e)
    {
      // Allows selecting several files and starts in the process's current directory.
      var openFileDialog = new OpenFileDialog
        {
          RestoreDirectory = true, Multiselect = true,
          InitialDirectory = Environment.CurrentDirectory,
          Filter = Properties.Resources.DotNetAssembliesFilter
        };
      var result = openFileDialog.ShowDialog();

      if (result != true)
      {
        return;
      }

      var assemblyFileNames = openFileDialog.FileNames;
      // The result groups the chosen files into valid, invalid, already loaded and
      // external-to-remove sets, handled in that order below.
      var referencesToAdd = this.typeService.ValidateAssemblies(assemblyFileNames);
      // This message covers files that are already listed or already loaded; files that failed
      // validation are reported separately. At most 10 names are shown, followed by "..." when the
      // list is longer.
      var alreadyLoadedAssemblyFileNames = this.Assemblies.Where(d => assemblyFileNames.Contains(d.AssemblyPath))
            .Select(d => d.AssemblyPath)
            .Union(referencesToAdd.AlreadyLoadedAssemblies).ToList();
      if (alreadyLoadedAssemblyFileNames.Any())
      {
        // The first placeholder receives up to ten names, one per line; the second receives a
        // newline and "..." only when there are more. With twelve names, ten are shown, then
        // "...".
        MessageBoxHelper.ShowInformation(
          string.Format(Properties.Resources.TheFollowingAssembliesAreAlreadyLoaded01, string.Join(Environment.NewLine, alreadyLoadedAssemblyFileNames.Take(10)), (alreadyLoadedAssemblyFileNames.Count > 10 ? Environment.NewLine + "..." : string.Empty)),
          Properties.Resources.AssembliesAlreadyLoaded);
      }

      if (referencesToAdd.NonValidAssemblies.Any())
      {
        // Uses the same ten-name limit and ellipsis rule as the message above.
        MessageBoxHelper.ShowError(
          string.Format(Properties.Resources.TheFollowingFilesAreNotValidNetAssemblies01, string.Join(Environment.NewLine, referencesToAdd.NonValidAssemblies.Take(10)), referencesToAdd.NonValidAssemblies.Count > 10 ? Environment.NewLine + "..." : string.Empty),
          Properties.Resources.InvalidAssemblies);
      }

      foreach (var validReference in referencesToAdd.ValidAssemblies)
      {
        // The definition is created before the duplicate checks, so the same instance can go into
        // Assemblies even when the script already references it.
        var externalReferenceAssemblyDefinition = this.GetNotRegisteredAssemblyDefinition(validReference);

        // A reference that is already part of the script is not added twice.
        if (!this.References.Any(p => p.AssemblyDllName.Equals(validReference, StringComparison.InvariantCultureIgnoreCase)))
        {
          this.References.Add(externalReferenceAssemblyDefinition);
          this.CurrentReferences.Add(externalReferenceAssemblyDefinition);
        }

        // Assemblies is checked by path, ignoring case, whereas References is checked by dll name.
        if (!this.Assemblies.Any(p => p.AssemblyPath.Equals(validReference, StringComparison.InvariantCultureIgnoreCase)))
        {
          this.Assemblies.Add(externalReferenceAssemblyDefinition);
        }

        // The path is recorded even when neither list received a new entry.
        this.UserAddedAssemblies.Add(validReference);
      }

      // For each file the provider reports here, a matching pending entry (path compared ignoring
      // case) is re-added to all three lists without any duplicate check.
      foreach (var externalAssembly in referencesToAdd.ExternalAssembliesToRemove)
      {
        var assemblyToRemove = this.typeService.NonCommitedReferences.FirstOrDefault(p => p.Path.Equals(externalAssembly, StringComparison.InvariantCultureIgnoreCase));
        if (assemblyToRemove != null)
        {
          var externalReferenceAssemblyDefinition = this.GetNotRegisteredAssemblyDefinition(assemblyToRemove.Path);
          this.References.Add(externalReferenceAssemblyDefinition);
          this.CurrentReferences.Add(externalReferenceAssemblyDefinition);
          this.Assemblies.Add(externalReferenceAssemblyDefinition);
          this.UserAddedAssemblies.Add(externalAssembly);
        }
      }
    }

    private void CancelButtonClicked(object sender, RoutedEventArgs e)
    {
      // DialogResult is set only when the window has a parent. LoadReferences then discards the
      // user's edits by rebuilding the working list from References before closing.
      if (this.Parent != null)
      {
        this.DialogResult = false;
      }

      this.LoadReferences();
      this.Close();
    }

    private void LoadReferences()
    {
      // Non-removable references, duplicates by Equals, and references pending removal are
      // skipped, so none of them can appear in the editable list or be removed from it.
      this.CurrentReferences.Clear();
      foreach (var x in this.References)
      {
        if (ScriptReferenceResolver.NonRemoveableReferences.Contains(Path.GetFileNameWithoutExtension(x.AssemblyDllFileName)))
        {
          continue;
        }

        if (this.CurrentReferences.Any(d => d.Equals(x)))
        {
          continue;
        }

        // References that are pending removal are not shown.
        if (this.typeService.NonCommitedReferences.Where(p => p.Modified == AddRemove.Remove).Select(p => p.Path).Contains(x.AssemblyDllName))
        {
          continue;
        }

        this.CurrentReferences.Add(x);
      }
    }

    private void MoveAssemblyFromDiscoveredReferencesToCurrentReferences(object sender, RoutedEventArgs e)
    {
      // Does nothing without a selection; the item is inserted at its sorted position only if the
      // working list lacks it.
      if (this.DiscoveredReferencesSelectedItem == null)
      {
        return;
      }

      // Get the selected item from the 'discovered' references
      var selectedItem = this.DiscoveredReferencesSelectedItem;

      // If it is already added to the current references, no further action is needed.
      if (this.CurrentReferences.Contains(selectedItem))
      {
        return;
      }

      // Make sure the list of references is sorted alphabetically.
      this.CurrentReferences.Insert(this.AddAssemblyDefinition(selectedItem, this.CurrentReferences), selectedItem);
    }

    private void OkButtonClicked(object sender, RoutedEventArgs e)
    {
      if (this.Parent != null)
      {
        this.DialogResult = true;
      }

      // Commits the working list into References.
      this.UpdateReferences();
      this.DialogResult = true;
    }

    private bool IsValidAssemblyFormat(string a)
    {
      // Returns false only for paths pending removal in the type provider, compared by exact
      // string; every other name passes.
      var alreadyLoadedAssemblyFileNames = this.typeService.NonCommitedReferences.Where(excluded => excluded.Modified == AddRemove.Remove)
            .Select(T => T.Path);

      if (alreadyLoadedAssemblyFileNames.Contains(a))
      {
        return false;
      }

      return true;
    }

    private void RemoveCurrentReferencesOnDoubleClick(object sender, RoutedEventArgs e)
    {
      // Removes only from the working list; References changes only when OK runs UpdateReferences.
      if (this.CurrentReferencesSelectedItem == null)
      {
        return;
      }

      this.CurrentReferences.Remove(this.CurrentReferencesSelectedItem);
    }
    
    private void UpdateReferences()
    {
      // Remove any deleted reference from the reference list, unless it cannot be removed,
      // and move any new reference to the reference list.
      foreach (var definition in this.References.ToList())
      {
        // The loop runs over a ToList snapshot, so removing from References inside it does not
        // break the enumeration. Non-removable references are always kept.
        if (ScriptReferenceResolver.NonRemoveableReferences.Contains(Path.GetFileNameWithoutExtension(definition.AssemblyDllFileName)))
        {
          continue;
        }

        // An entry the user removed from the working list is dropped from References.
        if (!this.CurrentReferences.Any(p => p.Equals(definition)))
        {
          this.References.Remove(definition);
        }
      }
      
      // New entries are appended at the end, not at their sorted position.
      foreach (var assemblyReference in this.CurrentReferences)
      {
        if (!this.References.Contains(assemblyReference))
        {
          this.References.Add(assemblyReference);
        }
      }
    }
  }
}

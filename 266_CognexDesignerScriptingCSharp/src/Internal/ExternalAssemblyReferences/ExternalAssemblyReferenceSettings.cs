/*
 * Keeps the project's list of external assembly reference paths, checks for duplicates in a way
 * that tolerates case and rooted-versus-file-name differences, and marks the setting changed
 * whenever the list is edited.
 */
namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Runtime.Serialization;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

  [KnownModelType(typeof(ObservableCollection<string>))]
  [DataContract(Namespace = Namespaces.NamespaceV1, Name = nameof(ExternalAssemblyReferenceSettings))]
  public class ExternalAssemblyReferenceSettings : ProjectSettingBase, IExternalReferenceProvider
  {
    /// <summary>
    /// Registers the reload-assemblies command. Its delegate ignores its argument and calls the
    /// base reload with this setting as sender.
    /// </summary>
    public ExternalAssemblyReferenceSettings()
    {
      this.AddCommand(new FixedUri(Namespaces.CSharpCommands, SharedConstants.ReloadAssemblies), new DelegateCommand(o => this.OnReload()));
    }

    private void OnReload()
    {
      this.OnReload(this, SharedConstants.ReloadAssemblies);
    }

    [DataMember(IsRequired = true)]
    internal ObservableCollection<string> ExternalReferences { get; set; } = new ObservableCollection<string>();

    public void AddReferences(string referenceLocation)
    {
      if (this.Contains(referenceLocation))
      {
        return;
      }

      // Rooted paths are stored lower-cased, which Contains allows for by also trying the
      // lower-cased form. Relative entries keep their case.
      this.ExternalReferences.Add(Path.IsPathRooted(referenceLocation) ? referenceLocation.ToLower() : referenceLocation);
      this.IsChanged = true;
    }

    /// <summary>
    /// Tries the exact string, then its lower-cased form, then, for rooted paths, the lower-cased
    /// text after the last separator. For example, C:\Libs\Foo.dll matches a stored foo.dll. With
    /// no separator, LastIndexOf gives -1, so the whole string is used.
    /// </summary>
    public bool Contains(string referenceLocation)
    {
      // Sanitize all incoming paths before performing comparison by using ToLower() and adding an extra check for FileName in case relative or absolute paths are compared
      return this.ExternalReferences.Contains(referenceLocation) || 
                             (referenceLocation != null && (this.ExternalReferences.Contains(referenceLocation.ToLower()) ||
                             (Path.IsPathRooted(referenceLocation) && this.ExternalReferences.Contains(referenceLocation.Substring(referenceLocation.LastIndexOf(Path.DirectorySeparatorChar + "") + 1).ToLower()))));
    }

    /// <summary>
    /// Removes only an exact-string match, and marks the setting changed even when nothing was
    /// removed.
    /// </summary>
    public void Remove(string referenceLocation)
    {
      this.ExternalReferences.Remove(referenceLocation);
      this.IsChanged = true;
    }
  }
}

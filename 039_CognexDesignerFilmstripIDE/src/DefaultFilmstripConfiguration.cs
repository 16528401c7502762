/*
 * Supplies a filmstrip configuration in which every setting is fixed. It enables drag-and-drop,
 * frame rename and confirmation before delete, and takes its title from the module resources. It
 * offers no custom data factory or toolbar extensions, and leaves orphan files unloaded.
 */
namespace Cognex.Designer.Filmstrip.IDE
{
  using System.Collections.Generic;
  using System.Linq;
  using Cognex.Designer.Filmstrip.IDE.Properties;
  using Cognex.Filmstrip;

  /// <summary>
  /// Holds no state, so its instances are interchangeable. CustomDataFactory returns null, while
  /// ToolBarExtensionProviders returns an empty sequence rather than null.
  /// </summary>
  internal class DefaultFilmstripConfiguration : IFilmstripConfiguration
  {
    /// <inheritdoc/>
    public bool AllowDrop => true;

    /// <inheritdoc/>
    public bool ShowPlayLastButton => true;

    /// <inheritdoc/>
    public bool ShowPlayFirstButton => true;

    /// <inheritdoc/>
    public bool ShowPlayFromFirstButton => false;

    /// <inheritdoc/>
    public bool ShowStatusMessage => true;

    /// <inheritdoc/>
    public bool AllowFrameRename => true;

    /// <inheritdoc/>
    public bool NeedsConfirmationBeforeDelete => true;

    /// <inheritdoc/>
    public string FilmstripTitle => Resources.Playback;

    /// <inheritdoc/>
    public IAcquisitionCustomDataFactory CustomDataFactory => null;

    /// <inheritdoc/>
    public IEnumerable<IFilmstripToolBarExtensionProvider> ToolBarExtensionProviders => Enumerable.Empty<IFilmstripToolBarExtensionProvider>();

    /// <inheritdoc/>
    public void LoadOrphanFiles(Filmstrip filmstrip, IEnumerable<string> orphanFileNames, List<IAcquisitionSource> acquisitionSources)
    {
      // Do nothing.
    }
  }
}

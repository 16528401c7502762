/*
 * Lets the user choose which pins of a collection handler block are visible. Open shows a centered
 * settings dialog filled with the block's current VisiblePins, and it writes the dialog's Settings
 * back only when the dialog returns true.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.Editors.Context
{
  using Cognex.Designer.Core;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.UI.Utils;
  using Cognex.Designer.VisionPro.Internal.Blocks.Collection;
  using Cognex.Designer.VisionPro.IDE.Internal.Views;
  using System.Composition;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// Editor for entries of type <see cref="ICollectionHandlerBlock" />.
  /// </summary>
  [Export(typeof(IObjectEditor))]
  public class CollectionHandlerBlockEditor : ObjectEditor<ICollectionHandlerBlock>
  {
    /// <inheritdoc/>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Open(IApplicationComponent subject, string path = "")
    {
      // The subject must implement ICollectionHandlerBlock, because the as-cast yields null
      // otherwise and the window construction below reads a property from it directly.
      var collectionHandler = subject as ICollectionHandlerBlock;

      while (true)
      {
        var settings = new CollectionSettingsWindow(collectionHandler.VisiblePins);

        bool? result = WindowManager.ShowCenteredDialog(settings);

        if (result == true)
        {
          collectionHandler.VisiblePins = settings.Settings;
          break;
        }
        else
        {
          return;
        }
      }
    }
  }
}

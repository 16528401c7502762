using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.InSight.IDE.Actions;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Image;

/// <summary>
/// Represents the live acquire action available to Multicam cameras.
/// </summary>
/// <remarks>Derives from <see cref="DisplayAction"/>.</remarks>
[Export(typeof(IMenuAction))]
internal class LiveAcquireAction : DisplayAction
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LiveAcquireAction"/> class.
    /// </summary>
    public LiveAcquireAction()
    {
        // The Bucket prefix with 0100 places this entry within the Target image menu group under
        // Acquire.
        Path = $"{MenuActionName.Target}/{MenuActionName.TargetImage}/{MenuActionName.Bucket}0100_Acquire/";
        // Display name and icon come from the module's resources.
        DisplayName = MenuText.LiveName;
        BitmapImage = Resources._LiveVideo;
    }
}

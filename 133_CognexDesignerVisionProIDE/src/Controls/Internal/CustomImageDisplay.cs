// Written for this build: no part held the image display that the IDE's graphics-merge window shows its preview in
// (133's Internal/Views/MergeGraphicsConfigurationWindow.xaml.cs); it is the record display with the members that
// window sets (image, record, fit, drawing, scroll bars).
namespace Cognex.Designer.VisionPro.Controls.Internal
{
    /// <summary>
    /// A record display for previews in the IDE's windows.
    /// </summary>
    public class CustomImageDisplay : Cognex.VisionPro.CogRecordDisplay
    {
    }
}

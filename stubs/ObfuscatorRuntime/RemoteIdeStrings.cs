// Part 051's hidden string table (the texts its open/save dialog's path converter puts around the device caption),
// named ResourceStrings.StringResources by its caller in Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog; a
// namespace ResourceStrings of the global namespace would hide other parts' classes of that name. Its encrypted data
// is not part of these sources and is not decoded here: the table is empty, so each lookup gives null.
namespace Cognex.Designer.Remote.IDE.Internal.OpenSaveDialog.ResourceStrings
{
    public static class StringResources
    {
        public static string QW4BSahs73(int index) => null;
    }
}

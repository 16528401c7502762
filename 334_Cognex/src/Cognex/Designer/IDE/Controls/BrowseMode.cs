namespace Cognex.Designer.IDE.Controls
{
    /// <summary>
    /// What the browse button of a PathPicker asks for.
    /// </summary>
    public enum BrowseMode
    {
        OpenFile,
        SaveFile,
        OpenFolder,
        SaveFolder
    }
}

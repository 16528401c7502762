namespace Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate
{
    /// <summary>
    /// One change that brings a snippet saved by an older job builder up to the current tool: it takes a paste
    /// buffer and gives the changed buffer.
    /// </summary>
    public interface ISnippetUpdate
    {
        PasteBuffer Apply(PasteBuffer pasteBuffer);
    }
}

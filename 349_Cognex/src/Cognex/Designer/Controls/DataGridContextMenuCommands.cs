namespace Cognex.Designer.Controls
{
    /// <summary>
    /// Owner type of the commands that a data grid's context menu offers (TagEditorCommands registers its
    /// find-all-references command under it).
    /// </summary>
    public abstract class DataGridContextMenuCommands
    {
    }
}

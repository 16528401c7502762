namespace Cognex.Explorer
{
    /// <summary>
    /// The explorer's icon set entries that tool windows name (written from the job view's tool
    /// palette, its one caller; no file gives the entries' values).
    /// </summary>
    public static class ExplorerDescriptor
    {
        public enum ExplorerIconIndex
        {
            Palette = 0 // value not in the sources: the next free one
        }
    }
}

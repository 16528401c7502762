namespace Cognex.Explorer
{
    /// <summary>
    /// Icon numbers of the explorer's tool windows (ToolWindowPanel.Icon), named where a panel names
    /// them.
    /// </summary>
    public static class PixelMap
    {
        public enum Id
        {
            SpreadsheetNavigatorToolWindow = 0, // value not in the sources: the next free one
        }
    }
}

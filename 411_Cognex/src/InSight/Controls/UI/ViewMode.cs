namespace Cognex.InSight.Controls.UI
{
    public enum ViewMode
    {
        /// <summary>
        /// Display modes for item views.
        /// </summary>
        LargeIcon,
        Details,
        SmallIcon,
        List,
        Tile,
        SmallList,
        LargeList,
        /// <summary>The name 332's font trainer gives its image list (not in the sources: the next free value); the list view has no case for it and keeps its current layout.</summary>
        ImagesOnly,
    }

}

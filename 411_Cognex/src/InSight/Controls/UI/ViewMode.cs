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
    }

}

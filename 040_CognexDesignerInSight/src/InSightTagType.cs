namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Defines the different type of tag usable in simple tag table.
    /// </summary>
    public enum InSightTagType
    {
        /// <summary>
        /// It's tag that gives access to InSight cells.
        /// </summary>
        Cell = 0,
        /// <summary>
        /// It's tag that gives access to InSight images.
        /// </summary>
        Image = 1,
        /// <summary>
        /// It's tag that give access to VPP/Exec3 views.
        /// </summary>
        View = 2,
    }
}

namespace Cognex.InSight.Controls.Display.Internal.Focus
{
    /// <summary>
    ///  Supplies the range of distances this focus model knows about, in the form
    ///  of a minimum and maximum integer distance value.
    /// </summary>
    interface IFocusDistanceRange
    {
        /// <value>
        ///  The minimum distance value (typically zero).
        /// </value>
        int Minimum { get; }

        /// <value>
        ///  The maximum distance value.
        /// </value>
        int Maximum { get; }
    }
}

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// Texts the acquisition sheet's region arguments are given as expressions.
    /// </summary>
    internal static class TilesEditStrings
    {
        /// <summary>
        /// The expression a region button argument gets when its region is to be edited (the white-balance region
        /// argument compares against the same text).
        /// </summary>
        public const string InitialState = "......";
    }
}

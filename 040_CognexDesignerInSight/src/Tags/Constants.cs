namespace Cognex.Designer.InSight.Tags
{
    /// <summary>
    /// Names of the functions that the sheet's tags look up among the published functions (the
    /// last segment of a function's dotted name).
    /// </summary>
    internal static class Constants
    {
        /// <summary>The function that clicks a button cell (the sensor's own name for it).</summary>
        public const string ClickButton = "ClickButton";

        /// <summary>The HMI function that shows a page.</summary>
        public const string ShowPage = "ShowPage";
    }
}

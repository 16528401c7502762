namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// Settings that the sheet's tags use when they draw HMI controls bound to a cell.
    /// </summary>
    public static class SolmetorControlDrawerSettings
    {
        /// <summary>
        /// The binding expression of a control bound to a named cell's tag: "@" and the tag's
        /// name (the form the other copy of the check box tag writes).
        /// </summary>
        public const string BindingFormatString = "@{0}";
    }
}

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>The acquisition arguments that applied settings are written to, by name.</summary>
    public static class CellReferenceUtils
    {
        /// <summary>The bank enables argument of the acquisition function.</summary>
        public const string BankEnables = "Acquisition.BankEnables";
    }
}

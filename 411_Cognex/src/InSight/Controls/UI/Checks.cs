namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Category and rule names of the style checks that SuppressMessage attributes name.
    /// </summary>
    internal static class Checks
    {
        public const string SA1402 = "SA1402:FileMayOnlyContainASingleClass";
        public const string SA1643 = "SA1643:DestructorSummaryDocumentationMustBeginWithStandardText";

        public static class StyleCop
        {
            public const string SA = "StyleCop.CSharp";
        }
    }
}

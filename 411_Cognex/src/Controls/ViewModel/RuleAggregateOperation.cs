namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// How the results of a set of rules are combined.
    /// </summary>
    internal enum RuleAggregateOperation
    {
        /// <summary>
        /// All combines every rule result; First and Last use a single one.
        /// </summary>
        All,
        First,
        Last,
    }
}

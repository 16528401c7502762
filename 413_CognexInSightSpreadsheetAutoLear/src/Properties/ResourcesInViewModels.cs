namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    /// <summary>
    /// The view models' texts under the name their files use: inside Cognex.InSight the name Resources
    /// would otherwise find the namespace Cognex.InSight.Resources before the using of
    /// <see cref="Properties.Resources"/>, whose static texts this class inherits.
    /// </summary>
    internal class Resources : Properties.Resources
    {
    }
}

/*
 * Tool-group options (fixture, inspection, all) and the edit, add and exit states of the inspect
 * step.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public enum InspectMyPartOptions
    {
        FixtureTools,
        InspectionTools,
        AllTools,
    }

    internal enum InspectMyPartState
    {
        Edit,
        Add,
        Exit
    }
}

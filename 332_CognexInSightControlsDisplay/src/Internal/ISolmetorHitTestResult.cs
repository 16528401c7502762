/*
 * Describes one hit-test result: the edit handle hit, the mouse image location, its distance and a
 * classification.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;

    public interface ISolmetorHitTestResult
    {
        ISolmetorEditHandle EditHandle { get; }
        Cognex.InSight.SolmetorImageLocation MouseLocation { get; }
        double DistanceToMouse { get; }
        SolmetorHitTestClassification Classification { get; }
    }
}

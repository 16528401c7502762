/*
 * Applies a constraint to an EasyAddGraphic and reports a boolean outcome.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    internal interface IRegionSetupConstraint
    {
        bool Constrain(EasyAddGraphic ezGraphic);
    }
}

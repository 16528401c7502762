/*
 * Delete arguments that answer whether a given cell location is included.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderDeleteArgs
    {
        bool Contains(SolmetorCellLocation loc);
    }
}

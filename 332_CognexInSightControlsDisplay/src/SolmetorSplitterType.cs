/*
 * Lists the splitter kinds: none, horizontal and vertical.
 */
namespace Cognex.InSight.Controls.Display
{
    public enum SolmetorSplitterType : int
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
    }
}

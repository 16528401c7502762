/*
 * Declares an asynchronous cell selection that takes reference ranges and a destination, and
 * reports SolmetorEditEventArgs through progress and the result.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.InSight;
    using System;
    using System.Threading.Tasks;

    public interface ISolmetorInSightDisplayEditCellReference
    {
        Task<SolmetorEditEventArgs> SelectCell(SolmetorReferenceRange[] ranges, IProgress<SolmetorEditEventArgs> progress, SolmetorCellRange destination);
    }
}

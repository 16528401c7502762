/*
 * Declares an awaitable Send; callers omitting arguments get draw true and a null display.
 */
using System.Threading.Tasks;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;

namespace DisplayTransmission
{
    interface IDisplaySender : PNkGZ8Li3cRmNjJOmM.R1JkgDFfBr1MiZquDt
    {
        Task Send(bool draw = true, SolmetorInSightDisplay display = null);
    }
}

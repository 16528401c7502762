/*
 * Derives from System.Timers.Timer without adding or changing any members.
 */
using System.Timers;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
    public class OurTimer : Timer
    { }
}

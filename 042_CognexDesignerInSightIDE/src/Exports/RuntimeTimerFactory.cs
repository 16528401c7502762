/*
 * Shared factory whose Create returns a new NullTimer on each call, so runtime timers never tick.
 */
using Cognex.Designer.Core.Internal.Process;
using System.Composition;
namespace Cognex.Designer.InSight.IDE.Exports
{
  [Export(typeof (IRuntimeTimerFactory))]
  [Shared]
  internal class RuntimeTimerFactory : IRuntimeTimerFactory
  {
    public ITimer Create() => (ITimer) new NullTimer();
  }
}

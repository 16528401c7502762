/*
 * Non-generic CommandBase that fixes the generic base's argument type to object, with each
 * constructor only forwarding to that base.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
  public abstract class CommandBase : CommandBase<object>
  {
    protected CommandBase()
    {
    }
    
    protected CommandBase(IApplicationComponent[] components, object args)
      : base(components, args)
    {
    }
    
    protected CommandBase(Handle[] components, object args)
      : base(components, args)
    {
    }
  }
}

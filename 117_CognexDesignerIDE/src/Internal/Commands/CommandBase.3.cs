/*
 * Non-generic command base with an untyped object argument; each constructor passes its inputs
 * unchanged to the generic base.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal.Commands
{
	public abstract class CommandBase : CommandBase<object>
	{
		protected CommandBase()
		{
		}

		protected CommandBase(Handle[] components, object args)
			: base(components, args)
		{
		}

		protected CommandBase(IApplicationComponent[] components, object args)
			: base(components, args)
		{
		}
	}
}

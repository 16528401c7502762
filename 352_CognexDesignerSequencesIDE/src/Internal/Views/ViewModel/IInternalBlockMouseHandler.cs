/*
 * Flag that turns a block's internal mouse handling on or off.
 */
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

public interface IInternalBlockMouseHandler
{
	bool InternalMouseHandlerEnabled { get; set; }
}

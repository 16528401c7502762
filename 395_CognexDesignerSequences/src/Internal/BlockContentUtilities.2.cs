/*
 * Lets a component that supports input/output operations fill its pin operations before saving.
 * Any other component is left untouched.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Sequences.Internal
{
public abstract class BlockContentUtilities
{
	public static void FillPinOperations(IProjectComponent component)
	{
		IInputOutputOperationSupport inputOutputOperationSupport = component as IInputOutputOperationSupport;
		if (inputOutputOperationSupport != null)
		{
			inputOutputOperationSupport.FillPinOperations();
		}
	}
}
}

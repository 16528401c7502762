/*
 * Contract for view models that create input pins and filter their types.
 */
using System;
namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	public interface ISupportAutoPinCreation
	{
		Pin AutoCreateInputPin(Type t, string name);

		bool SupportsType(Type type);
	}
}

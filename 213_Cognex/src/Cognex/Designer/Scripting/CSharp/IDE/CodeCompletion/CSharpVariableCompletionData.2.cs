/*
 * Completion entry that carries an NRefactory IVariable, which only the class itself can set.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
	internal class CSharpVariableCompletionData : CSharpCompletionData, IVariableCompletionData
	{
		public IVariable Variable { get; private set; }
	}
}

using Cognex.Designer.Scripting.CSharp.IDE.Properties;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
  /// <summary>
  /// Variable/parameter completion data.
  /// </summary>
  internal class CSharpVariableCompletionData : CSharpCompletionData, ICSharpCode.NRefactory.Completion.IVariableCompletionData
  {
    /// <summary>
    /// Gets the variable wrapped by this completion item.
    /// </summary>
    public IVariable Variable { get; private set; }

    public CSharpVariableCompletionData(IVariable variable) : base(variable.Name) { Variable = variable; }
  }
}

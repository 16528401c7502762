/*
 * Base class for component completion providers. The explicit Update stores a non-null context and
 * then calls the ComponentContextChanged hook. Derived classes read CurrentContext inside that
 * hook and supply their Tern JS text through RetrieveSpecification.
 */
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
  /// <summary>
  /// Provides common code completion functionality
  /// for different component providers.
  /// </summary>
  public abstract class ComponentCompletionProvider : ICodeCompletionProvider
  {
    #region Private Fields

    private ScriptContext currentContext;

    #endregion

    #region Protected Members

    /// <summary>
    /// Retrieves the current context of the component.
    /// </summary>
    protected ScriptContext CurrentContext
    {
      get => currentContext;
      private set => currentContext = value;
    }

    #endregion

    #region Public Members

    public abstract string RetrieveSpecification();

    void ICodeCompletionProvider.Update(ScriptContext newContext)
    {
      // A null context is ignored. The previous context is kept and the subclass is not notified.
      if (newContext == null)
      {
        return;
      }

      // The context is stored before the hook runs, so the hook sees the new value.
      CurrentContext = newContext;
      ComponentContextChanged();
    }

    /// <summary>
    /// Every derived provider shares this value, while the argument provider uses 1.
    /// </summary>
    public int LoadPriority => 2;

    protected abstract void ComponentContextChanged();

    #endregion
  }
}

/*
 * Base for providers that rebuild their completions whenever the script context changes. Update
 * stores the new context first and then calls ComponentContextChanged, so derived classes can read
 * CurrentContext inside that hook.
 */
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers
{
    /// <summary>
    /// Base class for code completion providers that are generated per script context
    /// </summary>
    public abstract class ComponentCompletionProvider : ICodeCompletionProvider
    {
        public abstract string RetrieveSpecification();

        protected abstract void ComponentContextChanged();

        protected ScriptContext CurrentContext { get; private set; }

        void ICodeCompletionProvider.Update(ScriptContext newContext)
        {
            // A null context is ignored, keeping the previous CurrentContext and completions.
            if (newContext == null) return;
            CurrentContext = newContext;
            ComponentContextChanged();
        }

        public int LoadPriority => 2;
    }
}

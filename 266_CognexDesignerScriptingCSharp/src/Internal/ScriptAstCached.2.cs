/*
 * Decides whether a prefixed expression is a designer component from references supplied at
 * construction instead of a live register. IsDesignerComponent matches any cached reference by
 * component name, while IsDesignerFunction and IsDesignerTag limit the match to functions or tags.
 */
using System.Collections.Generic;
using ICSharpCode.NRefactory.CSharp;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    internal class ScriptAstCached : ScriptAst
    {
        private List<ScriptObjectReference> m_CachedReferences;

        public ScriptAstCached(string scriptText, bool generateClassWrapper, IEnumerable<ScriptObjectReference> cachedReferences) : base(scriptText, generateClassWrapper)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection
            // don't affect lookups; a null sequence makes the List constructor throw.
            CachedReferences = new List<ScriptObjectReference>(cachedReferences);
        }

        public List<ScriptObjectReference> CachedReferences
        {
            get { return m_CachedReferences; }
            private set { m_CachedReferences = value; }
        }

        protected override bool IsDesignerComponent(AstNode expression)
        {
            return ScriptObjectReferenceExtensions.ContainsReference(CachedReferences, ScriptAstUtilities.GetDesignerComponentName(expression));
        }

        protected bool IsDesignerFunction(AstNode expression)
        {
            return ScriptObjectReferenceExtensions.ContainsFunctionReference(CachedReferences, ScriptAstUtilities.GetDesignerComponentName(expression));
        }

        protected bool IsDesignerTag(AstNode expression)
        {
            return ScriptObjectReferenceExtensions.ContainsTagReference(CachedReferences, ScriptAstUtilities.GetDesignerComponentName(expression));
        }
    }
}

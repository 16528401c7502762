/*
 * Decides whether a prefixed expression is a designer component from a list of script object
 * references supplied at construction, rather than by a live lookup.
 */
using System.Collections.Generic;
using Cognex.Designer.Scripting.Internal;
using ICSharpCode.NRefactory.CSharp;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	internal class ScriptAstCached : ScriptAst
	{
		public ScriptAstCached(string scriptText, bool generateClassWrapper,
			IEnumerable<ScriptObjectReference> cachedReferences) : base(scriptText, generateClassWrapper)
		{
			// The references are copied into a new list, so later changes to the supplied sequence
			// do not affect this instance.
			this.CachedReferences = new List<ScriptObjectReference>(cachedReferences);
		}

		public List<ScriptObjectReference> CachedReferences { get; private set; }

		protected override bool IsDesignerComponent(AstNode expression)
		{
			return this.CachedReferences.ContainsReference(ScriptAstUtilities.GetDesignerComponentName(expression));
		}

		/// <summary>
		/// Narrower checks that accept a name only as a function reference or only as a tag
		/// reference; the base class search does not call them.
		/// </summary>
		protected bool IsDesignerFunction(AstNode expression)
		{
			return this.CachedReferences.ContainsFunctionReference(ScriptAstUtilities.GetDesignerComponentName(expression));
		}

		protected bool IsDesignerTag(AstNode expression)
		{
			return this.CachedReferences.ContainsTagReference(ScriptAstUtilities.GetDesignerComponentName(expression));
		}
	}
}

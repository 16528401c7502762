/*
 * Decides whether a prefixed expression is a designer component by looking its name up in the live
 * IRegister obtained from the service locator, accepting it when it names either a tag or a
 * function.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal;
using ICSharpCode.NRefactory.CSharp;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
	internal class ScriptAstActive : ScriptAst
	{
		private readonly IRegister m_register;

		public ScriptAstActive(string scriptText) : base(scriptText)
		{
			// The register is resolved at construction, so the locator must be set up before an
			// instance is created.
			this.m_register = Locator.Current.GetInstance<IRegister>();
		}

		public ScriptAstActive(string scriptText, bool generateClassWrapper) : base(
			scriptText,
			generateClassWrapper)
		{
			this.m_register = Locator.Current.GetInstance<IRegister>();
		}

		protected override bool IsDesignerComponent(AstNode expression)
		{
			string designerComponentName = ScriptAstUtilities.GetDesignerComponentName(expression);
			ITag tag;
			if (ScriptUtilities.TryGetDesignerTag(this.m_register, designerComponentName, out tag))
			{
				return true;
			}
			IFunction function;
			return ScriptUtilities.TryGetDesignerFunction(this.m_register, designerComponentName, out function);
		}
	}
}

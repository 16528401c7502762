/*
 * Decides whether a prefixed expression is a designer component by asking the service-located
 * IRegister, at the time of each check, whether its name is a designer tag or a designer function.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;
using ICSharpCode.NRefactory.CSharp;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.CSharp.Internal
{
    internal class ScriptAstActive : ScriptAst
    {
        private readonly IRegister m_Register;

        public ScriptAstActive(string scriptText) : base(scriptText)
        {
            m_Register = Locator.Current.GetInstance<IRegister>();
        }

        public ScriptAstActive(string scriptText, bool generateClassWrapper) : base(scriptText, generateClassWrapper)
        {
            m_Register = Locator.Current.GetInstance<IRegister>();
        }

        /// <summary>
        /// Both lookups discard the found item; only their success counts, and a tag match skips
        /// the function lookup.
        /// </summary>
        protected override bool IsDesignerComponent(AstNode expression)
        {
            var identifier = ScriptAstUtilities.GetDesignerComponentName(expression);
            return ScriptUtilities.TryGetDesignerTag(m_Register, identifier, out _) || ScriptUtilities.TryGetDesignerFunction(m_Register, identifier, out _);
        }
    }
}

// Written for the JavaScript editor's completion (ExtendedJavaScriptParserWithCodeCompletion): no part holds these.
using System.Collections.Generic;
using System.Linq;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
    /// <summary>
    /// What the parser found at the caret: the kind of completion, and for a list the engine's result, for
    /// parameter info the called method's overloads and the argument the caret is in.
    /// </summary>
    internal class CodeCompletionContext
    {
        public CodeCompletionContext(CodeCompletionType completionType)
        {
            CompletionType = completionType;
            Overloads = new List<MethodOverload>();
        }

        public CodeCompletionType CompletionType { get; }

        public CodeCompletionResult CompletionList { get; set; }

        public string MethodFullName { get; set; }

        /// <summary>The zero-based index of the argument the caret is in.</summary>
        public int ParameterIndex { get; set; }

        public List<MethodOverload> Overloads { get; set; }

        /// <summary>
        /// Puts one entry per overload into the list: the method's name, and as its description the signature
        /// "(name: type, ...) => return type"; a parameter list also gets the argument to show in bold.
        /// </summary>
        public void CreateOverLoadMembers(ListMembers provider)
        {
            foreach (var overload in Overloads)
            {
                string parameters = string.Join(", ", overload.Parameters.Select(p =>
                    string.IsNullOrEmpty(p.DataType) || p.DataType == p.Name ? p.Name : p.Name + ": " + p.DataType));
                provider.Add(new ListMember
                {
                    Name = MethodFullName,
                    Description = "(" + parameters + ") => " + overload.ReturnType,
                });
            }

            var parameterInfo = provider as ParameterInfo;
            if (parameterInfo != null)
                parameterInfo.ParamIndex = ParameterIndex;
        }
    }

    /// <summary>One overload of a script function: its parameters and what it returns.</summary>
    internal class MethodOverload
    {
        public MethodOverload()
        {
            Parameters = new List<ParameterMember>();
        }

        public List<ParameterMember> Parameters { get; }

        public string ReturnType { get; set; }
    }

    /// <summary>A parameter of an overload: its name and its type's name.</summary>
    internal class ParameterMember
    {
        public string Name { get; set; }

        public string DataType { get; set; }
    }
}

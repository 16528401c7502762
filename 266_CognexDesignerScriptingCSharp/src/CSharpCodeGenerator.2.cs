/*
 * Builds C# source text around user script bodies for a designer editor.
 * GenerateScriptDesignerCode assembles using directives, a wrapper class, a method header and
 * per-argument mapping lines, then appends the body and reports where the caret lands in the
 * generated text. The private helpers turn ArgumentDescriptor arrays and return types into
 * parameter lists and type names through TypeNameHelper, writing "void" for a null or void return
 * type. WrapScriptText encloses text in the namespace named by AutoCompleteNamespace.
 */
namespace Cognex.Designer.Scripting.CSharp
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.Utils;

    public abstract class CSharpCodeGenerator
    {
        /// <summary>
        /// Namespace and class names reserved for autocomplete wrappers; WrapScriptText hard-codes
        /// the same namespace name.
        /// </summary>
        public const string AutoCompleteNamespace = "__";
        public const string AutoCompleteClass     = "_VS";

        /// <summary>
        /// Emits two lines per argument from one template; for an int argument x at index 0 it
        /// yields the text if (int == "0") followed by return int(x)x_0;. A null or empty array
        /// yields an empty string.
        /// </summary>
        public static string GenerateArgumentMapping(ArgumentDescriptor[] arguments)
        {
            if (arguments == null || arguments.Length == 0)
                return string.Empty;

            var sb = new StringBuilder();

            for (int i = 0; i < arguments.Length; i++)
            {
                string typeName = TypeNameHelper.GetFriendlyName(arguments[i].Type);
                string name = arguments[i].Name;
                string message = string.Format("Index out of range. Parameter at index {0}, of function {1} with parameter name {2} is out of range", i, typeName, name);
                if (arguments.Length < i)
                    throw new ArgumentException(message);
                // Placeholders 0 and 2 both take the type name, 1 and 4 take the argument name,
                // and 3 takes the index.
                sb.AppendFormat(string.Format(@"if ({2} == ""{3}"")
        return {0}({1}){4}_{3};
", typeName, name, typeName, i, name));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Requires non-null usingStatements and body, and a caretOffset no larger than
        /// body.Length, because the caret loop indexes body directly.
        /// </summary>
        public static string GenerateScriptDesignerCode(string name, ArgumentDescriptor[] arguments, Type returnType, string body, IEnumerable<string> usingStatements, int caretOffset, out int adjustedCaretOffset)
        {
            var sb = new StringBuilder();
            //<Using Statements>
            foreach(string thisUsingStatement in usingStatements)
            {
                sb.AppendLine("using " + thisUsingStatement + ";");
            }
            // </Using Statements>
            //<Class Statements>
            sb.AppendLine(@"public class VG");
            //</Class Statements>
            //<Function Statements>
            sb.AppendFormat(@"{{
    {0}
", "VC");
            // Writes the method header; the brace written just before opens the VG class body, and
            // VC is emitted as a bare line inside it.
            sb.AppendFormat(@"     {0} {1}({2})", GenerateEnumeratorCasing(returnType), name, GenerateArgumentNames(arguments));
            // </Function Statements>
            sb.AppendLine(@"
{");
            //<ArgumentMapping Code>
            sb.Append(GenerateArgumentMapping(arguments));
            //</ArgumentMapping Code>

            adjustedCaretOffset = caretOffset + sb.Length;
            // The caret offset becomes relative to the full output: the generated prefix length
            // plus one for every '\n' before the caret, because each one later becomes "\r\n". For
            // body "a\nb", caret 3 and a 100-character prefix, the result is 104.
            for (int i = 0; i < caretOffset; i++)
            {
                if (body[i] == '\n')
                    adjustedCaretOffset += 1;
            }

            sb.AppendLine(body.Replace("\n", ("\r\n")));
            // Closes the method and then the VG class.
            sb.Append(@"}
}");
            return sb.ToString();
        }

        /// <summary>
        /// With isStatic false the parameter list is written without parentheses, so int, Foo and
        /// int x give "int Foo int x".
        /// </summary>
        public static string GetFunctionDefinition(string name, Type returnType, ArgumentDescriptor[] arguments, bool isStatic = true)
        {
            if(isStatic == true)
            {
                return string.Format("{0} {1}({2})", GenerateEnumeratorCasing(returnType), name, GenerateArgumentNames(arguments));
            }
            else
            {
                return string.Format("{0} {1} {2}", GenerateEnumeratorCasing(returnType), name, GenerateArgumentNames(arguments));
            }
        }

        /// <summary>
        /// Unlike GetFunctionDefinition, type names here are resolved against the given references
        /// through GetFriendlyTypeName and GenerateArgumentTypes.
        /// </summary>
        public static string GetMethodSignature(string name, Type returnType, ArgumentDescriptor[] arguments, string[] references)
        {
            var returnTypeName = GetFriendlyTypeName(returnType, references);
            return string.Format("{0} {1}({2})", returnTypeName, name, GenerateArgumentTypes(arguments, references));
        }

        /// <summary>
        /// A space is inserted before the closing brace.
        /// </summary>
        public static string WrapScriptText(string scriptText)
        {
            string namespaceHeader = @"namespace __ {";
            string closingBrace = @"}";
            return namespaceHeader + scriptText + @" " + closingBrace;
        }

        /// <summary>
        /// Builds a comma-separated list of type and name pairs; a null array gives an empty
        /// string.
        /// </summary>
        private static string GenerateArgumentNames(ArgumentDescriptor[] arguments)
        {
            var sb = new StringBuilder();
            if (arguments != null)
            {
                for (int i = 0; i < arguments.Length; i++)
                {
                    if (i > 0)
                        sb.Append(", ");

                    // An argument with no Type is written with the friendly name of
                    // UnsupportedType instead.
                    sb.Append(arguments[i].Type != null ? TypeNameHelper.GetFriendlyName(arguments[i].Type) : TypeNameHelper.GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType)));
                    sb.Append(' ');
                    sb.Append(arguments[i].Name);
                }
            }
            return sb.ToString();
        }

        private static string GenerateArgumentTypes(ArgumentDescriptor[] arguments, string[] references)
        {
            var sb = new StringBuilder();
            if (arguments != null)
            {
                for (int i = 0; i < arguments.Length; i++)
                {
                    if (i > 0)
                        sb.Append(", ");
                    
                    if (arguments[i].Type != null)
                    {
                        var typeName = TypeNameHelper.GetFriendlyName(arguments[i].Type, references);
                        sb.Append(typeName);
                    }
                    else
                    {
                         sb.Append(TypeNameHelper.GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType)));
                    }
                    sb.Append(' ');
                    sb.Append(arguments[i].Name);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null and typeof(void) both map to "void"; other types go through TypeNameHelper without
        /// references.
        /// </summary>
        private static string GenerateEnumeratorCasing(Type type)
        {
            if (type == null) return "void";
            else if (type == typeof(void)) return "void";
            else return TypeNameHelper.GetFriendlyName(type);
        }

        private static string GetFriendlyTypeName(Type type, string[] references)
        {
            if (type == null || type == typeof(void))
                return "void";
            else
                return TypeNameHelper.GetFriendlyName(type, references);
        }
    }
}

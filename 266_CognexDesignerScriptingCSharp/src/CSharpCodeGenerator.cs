using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace Cognex.Designer.Scripting.CSharp
{
    /// <summary>
    /// Extendable class to allow for generating CSharp Script Code based on the underlying object.
    /// </summary>
    public abstract class CSharpCodeGenerator
    {
        /// <summary>
        /// Name of the popup class we use to allow for IntelliSense.
        /// This will be replaced with the user's script's class name on save.
        /// </summary>
        public const string AutoCompleteClass = "_VS";

        /// <summary>
        /// Namespace of the popup class.
        /// </summary>
        public const string AutoCompleteNamespace = "__";


        /// <summary>
        /// Maps CSharp arguments to their VisionPro equvialents.
        /// </summary>
        /// <param name="arguments">The argument declarations.</param>
        /// <returns>The mapped arguments.</returns>
        public static string GenerateArgumentMapping(Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments)
        {
            // Null or empty input produces no mapping lines at all.
            if (arguments == null || arguments.Length == 0)
                return String.Empty;

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < arguments.Length; i++)
            {
                string typeName = Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(arguments[i].Type);
                string argumentName = arguments[i].Name;

                if (arguments.Length < i)
                {
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The {0} argument {1} has no value assigned to it.", i, typeName, argumentName));
                }

                // Each line refers to CS_Type_{i}_Id by position, so argument order must match the
                // order of those identifiers. For an int argument named x at index 0, this emits
                // "int CS_Object_x_IsAssignableFrom =
                // typeof(int).GetTypeInfo().IsAssignableFrom(CS_Type_0_Id);".
                sb.AppendFormat(String.Format("{0} CS_Object_{1}_IsAssignableFrom = typeof({2}).GetTypeInfo().IsAssignableFrom(CS_Type_{3}_Id);\n",
                    typeName, argumentName, typeName, i));
            }
            return sb.ToString();
        }



        /// <summary>
        /// Generates Script Designer compatible CSharp Source code surrounding the provided function body.
        /// </summary>
        /// <param name="name">The name of the function to generate.</param>
        /// <param name="arguments">The arguments of the function.</param>
        /// <param name="returnType">The return type of the function.</param>
        /// <param name="body">The body of the function.</param>
        /// <param name="usingStatements">Flat list of the using statements, including the namespace reference.</param>
        /// <param name="caretOffset">The position of the caret in the body when SD button is pressed.</param>
        /// <param name="adjustedCaretOffset">The position of the caret after code generation.</param>
        /// <returns>CSharp Source code.</returns>
        public static string GenerateScriptDesignerCode(string name, Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments, Type returnType, string body, IEnumerable<string> usingStatements, int caretOffset, out int adjustedCaretOffset)
        {
            StringBuilder sb = new StringBuilder();

            // Prepopulate the using statements
            foreach (var u in usingStatements)
            {
                // Each entry must be a bare namespace, because "using " and ";" are added here.
                sb.AppendLine("using " + u + ";");
            }
            sb.AppendLine();

            // Build all of the default function content we'll need to return to the scripting designer
            sb.AppendFormat("namespace {0}.Scripting.Csharp\n", "CognexNamespace");
            sb.AppendFormat("public static {0} {1}({2})\n", GetReturnString(returnType), name, GetArgList(arguments));

            sb.AppendLine("{");
            sb.Append(GenerateArgumentMapping(arguments));

            // The body starts right after the "{" line and the mapping lines, so the caret moves by the length of
            // everything generated so far. That includes the Environment.NewLine written by
            // AppendLine.
            adjustedCaretOffset = caretOffset + sb.Length;
            // caretOffset must not exceed body.Length, or body[i] throws. Each '$' before the
            // caret adds 1. For example, a 120-character header, a caret at 5 and one earlier '$'
            // give 126.
            for (int i = 0; i < caretOffset; i++)
            {
                if (body[i] == '$')
                    adjustedCaretOffset += 1;
            }

            // Incorporate the user's body
            sb.AppendLine(body.Replace("$", "$$"));

            // Prepare the bottom of the function
            sb.Append("}}");

            return sb.ToString();
        }


        /// <summary>
        /// Generate a function definition.
        /// </summary>
        /// <param name="name">The method name.</param>
        /// <param name="returnType">The return type of the method.</param>
        /// <param name="arguments">The arguments provided to the user.</param>
        /// <param name="isStatic">Declare the method as being static.</param>
        public static string GetFunctionDefinition(string name, Type returnType, Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments, bool isStatic = true)
        {
            // The static form ends with "\n" and the instance form does not, so callers may rely
            // on the difference.
            if (isStatic == true)
                return string.Format("public static {0} {1}({2})\n",
                    GetReturnString(returnType),
                    name,
                    GetArgList(arguments));

            return string.Format("public {0} {1}({2})",
                GetReturnString(returnType),
                name,
                GetArgList(arguments));
        }

        /// <summary>
        /// Gets the method signature to be added to the intellisense window.
        /// </summary>
        /// <param name="name">Method name.</param>
        /// <param name="returnType">Return Type.</param>
        /// <param name="arguments">IDataObject types</param>
        /// <param name="references">CS variable ID's.</param>
        /// <returns>Method definition.</returns>
        public static string GetMethodSignature(string name, Type returnType, Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments, string[] references)
        {
            // The references are passed through so the helper can render type names from the
            // supplied identifiers.
            var returnTypeString = GetReturnString(returnType, references);

            return string.Format("public {0} {1}({2})",
                returnTypeString,
                name,
                GetArgList(arguments, references));
        }

        /// <summary>
        /// Returns a script with header and footer.
        /// </summary>
        /// <param name="scriptText">The script text to wrap.</param>
        /// <returns>The wrapped script text.</returns>
        public static string WrapScriptText(string scriptText)
        {
            var funcHeader = "public class Script{";
            var funcEnd = "}}";

            // scriptText is inserted verbatim, with no escaping, between the class header and the
            // closing braces.
            return funcHeader + scriptText + "}" + funcEnd;
        }


        /// <summary>
        /// Gets the Argument list from the specified function list.
        /// </summary>
        /// <param name="arguments">List of Arguments for the specified function.</param>
        /// <returns>List of arguments in the string format.</returns>
        private static string GetArgList(Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments)
        {
            StringBuilder returnString = new StringBuilder();

            if (arguments != null)
            {
                for (int i = 0; i < arguments.Length; ++i)
                {
                    Cognex.Designer.Core.Functions.ArgumentDescriptor argument = arguments[i];

                    // Arguments are separated by a comma with no space. Two arguments int a and
                    // string b give "int a,string b".
                    if (i > 0)
                        returnString.Append(",");

                    // A null Type still yields a type name, UnsupportedType's, so the generated
                    // signature keeps the form "type name".
                    if (argument.Type != null)
                        returnString.Append(Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(argument.Type));
                    else
                        returnString.Append(Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType)));

                    returnString.Append(" ");
                    returnString.Append(argument.Name);
                }
            }

            return returnString.ToString();
        }

        /// <summary>
        /// Gets the Argument list from the specified function list.
        /// </summary>
        /// <param name="arguments">List of Arguments for the specified function.</param>
        /// <param name="references">File references.</param>
        /// <returns>List of arguments in the string format.</returns>
        private static string GetArgList(Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments, string[] references)
        {
            var returnString = new StringBuilder();

            if (arguments != null)
            {
                for (int i = 0; i < arguments.Length; ++i)
                {
                    var argument = arguments[i];

                    if (i > 0)
                        returnString.Append(",");

                    string typeName;
                    // Only a non-null Type uses the references. The UnsupportedType fallback below
                    // is rendered without them.
                    if (argument.Type != null)
                    {
                        typeName = Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(argument.Type, references);
                    }
                    else
                    {
                        typeName = Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType));
                    }

                    returnString.Append(typeName);
                    returnString.Append(" ");
                    returnString.Append(argument.Name);
                }
            }

            return returnString.ToString();
        }

        /// <summary>
        /// Gets the friendly name of the type for CSharp.
        /// </summary>
        /// <returns>The CSharp name of the return type.</returns>
        private static string GetReturnString(Type returnType)
        {
            // Both null and void map to the "void" keyword.
            if (returnType == null || returnType == typeof(void))
                return "void";
            return Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(returnType);
        }

        /// <summary>
        /// Gets the friendly name of the type for CSharp.
        /// </summary>
        /// <param name="returnType">The type of the return object.</param>
        /// <param name="references">Provided custom type to reference identifiers.</param>
        /// <returns>The CSharp name of the return type.</returns>
        private static string GetReturnString(Type returnType, string[] references)
        {
            // Only null maps to "void" here. Every other type, void included, goes through the
            // helper with the references.
            if (returnType == null)
                return "void";

            return Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(returnType, references);
        }
    }
}

/*
 * Adapts one completion item to the editor's list member. Name, description and icon index are
 * computed from the wrapped item on every read, and their setters always throw
 * NotSupportedException.
 */
using System;
using System.Security;
using System.Text;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using static Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers.CodeCompletionImages;
using QWhale.Syntax.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion
{
    internal class JavaScriptCompletionItem : ListMember
    {
        private readonly CodeCompletionItem _item;

        public JavaScriptCompletionItem(CodeCompletionItem item)
        {
            _item = item;
        }

        public override string Description
        {
            get { return GetDescription(); }
            set { throw new NotSupportedException(); }
        }

        public override string Name
        {
            get { return GetName(); }
            set { throw new NotSupportedException(); }
        }

        public override int ImageIndex
        {
            get { return (int) GetImageIndex(); }
            set { throw new NotSupportedException(); }
        }

        private string GetName()
        {
            return _item.Name;
        }

        private string GetDescription()
        {
            var stringBuilder = new StringBuilder();
            string str;
            // A null member type is shown as "fn", the same as an explicit "fn".
            if (_item.MemberType == null || _item.MemberType == "fn")
            {
                str = "fn";
            }
            else
            {
                str = _item.MemberType;
            }
            stringBuilder.Append("");
            stringBuilder.Append(SecurityElement.Escape(str));
            stringBuilder.Append("");

            // The documentation follows the type after a blank line. If the type text is empty,
            // AppendNewLine adds nothing, so the documentation appears with no blank line before
            // it.
            if (!string.IsNullOrWhiteSpace(_item.Documentation))
            {
                AppendNewLine(stringBuilder);
                AppendNewLine(stringBuilder);
                stringBuilder.Append(SecurityElement.Escape(_item.Documentation));
            }

            return stringBuilder.ToString();
        }

        private static void AppendNewLine(StringBuilder builder)
        {
            if (builder.Length > 0)
            {
                builder.Append(Environment.NewLine);
            }
        }

        private ImageIconIndex GetImageIndex()
        {
            if (_item.MemberType != null)
            {
                // Only an exact "fn" or a null type maps to Method. A value such as "fn(a)" fails
                // this test and, not starting with 'v' or 't', gets the Text icon, and so does an
                // empty string.
                if (!(_item.MemberType == "fn"))
                {
                    if (_item.MemberType.StartsWith("v"))
                    {
                        return ImageIconIndex.Variable;
                    }
                    if (_item.MemberType.StartsWith("t"))
                    {
                        return ImageIconIndex.Class;
                    }
                    return ImageIconIndex.Text;
                }
            }
            return ImageIconIndex.Method;
        }
    }
}

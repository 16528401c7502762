/*
 * Adapts one completion result from the script engine into a read-only list entry for the QWhale
 * editor. Its tooltip text and icon are derived from the item's member type string.
 */
using System;
using System.Security;
using System.Text;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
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
			get
			{
				var sb = new StringBuilder();
				// The builder is still empty here, so this adds nothing; the helper only adds a
				// break once some text exists.
				Append_br(sb);
				var customMemberType = GetCustomFormattedDescription();
				sb.Append("Type: ");
				// Escaping stops characters such as '<' and '&' in the type or documentation from
				// being read as markup next to the literal break tags.
				sb.Append(SecurityElement.Escape(customMemberType));
				sb.Append("<br/>");
				if (string.IsNullOrWhiteSpace(_item.Documentation))
					return sb.ToString();
				Append_br(sb);
				Append_br(sb);
				sb.Append(SecurityElement.Escape(_item.Documentation));
				return sb.ToString();
			}
			// Setters throw because the entry only mirrors the wrapped item.
			set => throw new NotSupportedException();
		}

		private string GetCustomFormattedDescription()
		{
			if (_item.MemberType == null || _item.MemberType == "undefined")
				return "?";

			return _item.MemberType;
		}

		private static void Append_br(StringBuilder sb)
		{
			if (sb.Length != 0)
			{
				sb.Append("<br />");
			}
		}

		private CodeCompletionImages.ImageIconIndex GetImageIndex()
		{
			if (_item.MemberType == null || _item.MemberType == "undefined")
				return CodeCompletionImages.ImageIconIndex.Constant;
			// Prefix checks pick the icon: "function (x)" gives Method, "constructor Foo" gives
			// Class, and any other named type gives Property.
			if (_item.MemberType.StartsWith("function "))
				return CodeCompletionImages.ImageIconIndex.Method;
			if (_item.MemberType.StartsWith("constructor "))
				return CodeCompletionImages.ImageIconIndex.Class;
			return CodeCompletionImages.ImageIconIndex.Property;
		}

		public override string Name
		{
			get => GetName();
			set => throw new NotSupportedException();
		}

		private string GetName()
		{
			return _item.Name;
		}

		public override int ImageIndex
		{
			get => (int)GetImageIndex();
			set => throw new NotSupportedException();
		}
	}
}

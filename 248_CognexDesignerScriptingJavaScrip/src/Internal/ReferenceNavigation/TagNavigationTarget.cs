/*
 * Resolves a '$'-prefixed tag reference in script code to a tagging group name known to the tag
 * manager. GetTagIdentifier builds the dotted name from the node up through its call-operator
 * parents, then drops trailing segments until GetTaggingGroup finds a match. ComponentName caches
 * the result in _tagIdentifier on first use.
 */
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using QWhale.Syntax;
using QWhale.Syntax.CodeCompletion;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using Resources = Cognex.Designer.Scripting.JavaScript.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class TagNavigationTarget : JsIDENavigationTarget
	{
		private string _tagIdentifier;

		private readonly ITagManager _tagManager;

		public TagNavigationTarget(ITagManager tagManager, ISystemNavigationService navigationService, ISyntaxNode node)
			: base(navigationService, node)
		{
			_tagManager = tagManager;
		}

		public override string FullName => ComponentName;

		protected override string ComponentName => _tagIdentifier ?? (_tagIdentifier = GetTagIdentifier(base.Node));

		protected override string ComponentPath => string.Empty;

		public override bool CanNavigate()
		{
			string name = (base.Node != null) ? base.Node.Name : null;
			// Only names starting with '$' count as tag references; anything else is refused
			// before the base check runs.
			if (!string.IsNullOrWhiteSpace(name) && name.StartsWith("$"))
			{
				return base.CanNavigate();
			}
			return false;
		}

		protected ITagManager TagManager => _tagManager;

		private string GetTaggingGroup(string address)
		{
			if (TagManager.Tags.OfType<IMemoryTag>().Any((IMemoryTag t) => t.Address.Equals(address)))
			{
				return address;
			}
			// Second match: a tag owned by a memory tag, compared by handle name; the owner's name
			// is returned so navigation lands on the group.
			ITag tag = TagManager.Tags.FirstOrDefault((ITag t) => t.Owner is IMemoryTag && ((IApplicationComponent)t).Handle.Name.Equals(address));
			if (tag != null)
			{
				return tag.Owner.Handle.Name;
			}
			return null;
		}

		/// <summary>
		/// Given a syntax node representing a tag reference, finds the corresponding tag identifier
		/// </summary>
		/// <returns>The static tag identifier to be navigated to by this navigation target</returns>
		private string GetTagIdentifier(ISyntaxNode tagStringNode)
		{
			if (tagStringNode == null)
			{
				return null;
			}
			string qualifiedName = JsSyntaxUtil.GetQualifiedName(tagStringNode);
			while (!string.IsNullOrEmpty(qualifiedName))
			{
				string text = GetTaggingGroup(qualifiedName);
				if (!string.IsNullOrEmpty(text))
				{
					return text;
				}
				int length = qualifiedName.LastIndexOf('.');
				// For example, "Cam.Exposure.Value" is followed by "Cam.Exposure" and then "Cam";
				// when no dot remains, null ends the loop and the exception below is thrown.
				qualifiedName = (length < 0) ? null : qualifiedName.Substring(0, length);
			}
			throw new ReferenceNavigationException(Resources.ExceptionUnknownOrAmbiguousTag);
		}
	}
}

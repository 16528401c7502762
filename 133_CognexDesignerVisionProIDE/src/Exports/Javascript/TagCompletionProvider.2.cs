/*
 * Rebuilds JavaScript code completion entries for tags each time the component context changes.
 * The library is cleared first. Only tags with a handle, no obsolete flag, a category other than
 * -3 and a data type accepted by the "JS" supported types are kept. Each dotted tag name becomes a
 * path of nested entities under the library root, and tags with a common prefix share nodes.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
	[Export(typeof(ICodeCompletionProvider))]
	public class TagCompletionProvider : ComponentCompletionProvider
	{
		private readonly ISupportedTypes _jsSupportedTypes;
		private readonly CodeCompletionLibrary _library;
		private readonly IScriptTypeDefinitions _typeDefinitions;

		[ImportingConstructor]
		public TagCompletionProvider([Import("JS")]IScriptTypeDefinitions typeDefinitions, [Import("JS")] ISupportedTypes jsSupportedTypes)
		{
			_typeDefinitions = typeDefinitions;
			_library = new CodeCompletionLibrary("cognex", _typeDefinitions);
			_jsSupportedTypes = jsSupportedTypes;
		}

		public override string RetrieveSpecification()
		{
			return _library.ToTernJsSpecification();
		}

		protected override void ComponentContextChanged()
		{
			_library.ClearCompletions();

			var tags = CurrentContext.Tags.Where(t => t.Handle != null && (int)t.Category != -3 &&
													  !t.IsObsolete).Where(IsProvidedTagSupported).ToArray();
			for (var i = 0; i < tags.Length; i++)
			{
				var toplevelEntity = _library.Root;
				var currentEntity = toplevelEntity;

				var tag = tags[i];

				var tagPath = tag.Handle.Name.Split('.');

				for (var j = 0; j < tagPath.Length; j++)
				{
					// Only the first segment gets the "PREFIX" text; for a tag named
					// "Cam.Exposure" this adds "PREFIXCam" under the root and "Exposure" beneath
					// it.
					var subPath = (j != 0 ? string.Empty : "PREFIX") + tagPath[j];
					
					var childEntity = new CodeCompletionEntity(subPath, null);
					if (currentEntity.Children.All(n => n.Name != (subPath)))
					{
						// Only a newly added last segment gets a type and registers the tag's data
						// type; a node that already exists is left as is, even if this tag ends
						// there.
						if (j == (tagPath.Length - 1))
						{
							childEntity.Type = Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.DotNetToTypeSpecification.GetTypeSpecificationFor(_typeDefinitions, tag.DataType);
							_library.RegisterCustomType(tag.DataType);
						}

						currentEntity.Children.Add(childEntity);
					}

					// Moves down to the node with this name, new or existing; the check above
					// keeps sibling names unique, so Single finds exactly one.
					currentEntity = currentEntity.Children.Single(n => n.Name == (subPath));
				}
			}
		}

		private bool IsProvidedTagSupported(ITag tag)
		{
			return _jsSupportedTypes.IsTypeSupported(tag.DataType);
		}
	}
}

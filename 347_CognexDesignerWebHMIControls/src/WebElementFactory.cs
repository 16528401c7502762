/*
 * Converts web elements and web pages to and from project content. CanCreate accepts subtypes of
 * IWebElement or WebPage. ToContent fills a new content object with the component's properties,
 * bindings and scripts. CreateInstance builds the component, moves values from renamed property
 * keys to their new names, and then applies properties, bindings and scripts in that order.
 */
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.Internal;
using System.Composition;

namespace Cognex.Designer.WebHMI.Controls {
	[Export(typeof(IProjectContentFactory))]
	internal class WebElementFactory : IProjectContentFactory {
		public bool CanCreate(System.Type type) {
			if (TypeHelper.IsSubType(type, typeof(IWebElement))) {
				return true;
			}
			return TypeHelper.IsSubType(type, typeof(WebPage));
		}

		public ProjectContent ToContent(IProjectComponent component, ILargeObjectTable largeObjects) {
			var hostPlatformContent = ProjectContentUtilities.CreateProjectContent(component);
			ProjectContentUtilities.FillProperties(component, hostPlatformContent, largeObjects);
			ProjectContentUtilities.FillBindings(component, hostPlatformContent);
			ScriptContentUtilities.FillScripts(component, hostPlatformContent);
			return hostPlatformContent;
		}

		public IProjectComponent CreateInstance(ProjectContent content, ILargeObjectTable largeObjects) {
			var component = (IProjectComponent) ProjectContentUtilities.CreateProjectComponent(content);
			if (PropertyNameMapper.ControlChanged(content.ContentTypeId)) {
				// The matching keys are copied to an array first, because the loop below changes
				// the collection those keys come from.
				var keysForRemoval = content.Content.Keys.Where(key =>
					PropertyNameMapper.ControlPropertyChanged(content.ContentTypeId, key)).ToArray();

				foreach (var s in keysForRemoval) {
					// The value is added under its new name before the old key is removed, so it
					// is never missing from the content.
					content.Content.Add(PropertyNameMapper.NewPropertyName(content.ContentTypeId, s),
						content.Content[s]);
					content.Content.Remove(s);
				}
			}

			ProjectContentUtilities.ApplyProperties(component, content, largeObjects);
			ProjectContentUtilities.ApplyBindings(component, content);
			ScriptContentUtilities.ApplyScripts(component, content, false);
			return component;
		}
	}
}

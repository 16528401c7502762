/*
 * Uses reflection to replace the static ResourceManager field in each of six Designer resource
 * classes with a ProductAwareResourceManager. Each wrapper gets a "SoftwareController" prefix
 * derived from its class name, and keeps the class's original manager as its fallback. Strings
 * read through those classes before SetProductSpecificTexts runs come straight from the original
 * managers. [Shared] makes the container hand out one instance.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal.Utils
{
  using System;
  using System.Linq;
  using System.Resources;
  using System.Composition;

  [Shared]
  [Export(typeof(ITextualResourceCustomizer))]
  public class TextualResourceCustomizer : ITextualResourceCustomizer
  {
		private ResourceManager productSpecificResourceManager;

		private void CustomizeResourceManagerInstance(Type productSpecificResourceManagerContainer, ResourceManager resourceManager)
		{
			// The name part comes from the container's full name through RemovePrefix and
			// RemovePostFix, with each remaining "." replaced by "MP".
			string prefix = "SoftwareController" + GetProductPrefixFromResourceManager(productSpecificResourceManagerContainer);

			// Takes the first non-public static field typed ResourceManager; if there is none,
			// SetValue below throws NullReferenceException.
			var resourceManagerInstance = productSpecificResourceManagerContainer.GetFields(
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
					.FirstOrDefault(x => x.FieldType == typeof(ResourceManager));

			var productAwareResourceManager = new ProductAwareResourceManager(productSpecificResourceManager, resourceManager, prefix);
			// The target is null because the field is static, and from then on the class's own
			// resource lookups go through the wrapper.
			resourceManagerInstance.SetValue(null, productAwareResourceManager);
		}

		private string GetProductPrefixFromResourceManager(Type resourceManagerContainer)
		{
			return resourceManagerContainer.FullName.RemovePrefix("Cognex.Designer.InSight.Multicam.IDE.").RemovePostFix(".Properties.Resources").Replace(".", "MP");
		}

		public void SetProductSpecificTexts()
		{
			// Each call reads the class's current manager as the argument before that class's
			// field is overwritten, so the original becomes the fallback.
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.Implementation.Properties.Resources), Cognex.Designer.Implementation.Properties.Resources.ResourceManager);
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.UI.Utils.Properties.Resources), Cognex.Designer.UI.Utils.Properties.Resources.ResourceManager);
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.Utils.Properties.Resources), Cognex.Designer.Utils.Properties.Resources.ResourceManager);
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.Core.Properties.Resources), Cognex.Designer.Core.Properties.Resources.ResourceManager);
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.IDE.Properties.Resources), Cognex.Designer.IDE.Properties.Resources.ResourceManager);
			this.CustomizeResourceManagerInstance(typeof(Cognex.Designer.Sequences.IDE.Properties.Resources), Cognex.Designer.Sequences.IDE.Properties.Resources.ResourceManager);
		}
	}
}

/*
 * Registers an AllTagsExtension with TagExtender when initialization runs, then reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using AuditTrailTagField;

namespace TagExtensions
{
  internal class TagExtensionInitializer : IInitialization
  {
    public bool Initialize()
    {
      TagExtender.RegisterExtensionProperty(new AllTagsExtension());
      // True is returned whenever registration completes without throwing.
      return true;
    }
  }
}

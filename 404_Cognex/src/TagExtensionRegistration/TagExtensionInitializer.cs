using Cognex.Designer.Core; // used
using Cognex.Designer.Core.Tags.Internal.Extensions; // used
using AuditTrailTagExtensions; // used

namespace TagExtensionRegistration
{
    internal class TagExtensionInitializer : IInitialization
    {
        #region " IInitialization implementation"

        public bool Initialize()
        {
            TagExtender.RegisterExtensionProperty(new AuditTagExtension());
            // Returns true unconditionally, since registration reports no failure here.
            return true;
        }

        #endregion
    }
}

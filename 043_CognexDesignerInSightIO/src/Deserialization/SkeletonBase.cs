using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.IO.Deserialization
{
    /// <summary>
    /// A base class for several of the device classes that provides some common members
    /// </summary>
    public class SkeletonBase
    {
        /// <summary>
        /// Defined once here so that derived device classes share the same script language
        /// identifier.
        /// </summary>
        public const string JS_LANGUAGE_ID = "js";

        /// <summary>
        /// The exception message to use when a plugin isn't found.
        /// </summary>
        [ExcludeFromIntellisense]
        protected virtual string ExceptionMessage => ResourceExtensions.GetLocalizedText(@"EmptyPluginSourceIdentifier");
    }
}

namespace Cognex.Designer.Core.Internal.Extensions
{
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Provides extension methods for determining if particular values are editable,
    /// based on what is required of the current runtime device.
    /// </summary>
    public static class SystemInformationExtensions
    {
        /// <summary>
        /// Returns a value indicating whether the specified field, property or method parameter
        /// may be changed at runtime.
        /// </summary>
        /// <param name="member">The member to determine if editable.</param>
        /// <returns>
        /// <see langword="true"/> if editing the property is allowed;
        /// otherwise <see langword="false"/>.
        /// </returns>
        public static bool IsEditAllowed(this ISystemInformation info, MemberInfo member)
        {
            if (member == null)
                throw new System.ArgumentNullException("member");

            var attributes = member.GetCustomAttributes<EditableAttribute>();
            // Members without the attribute are editable on every device.
            if (!attributes.Any())
                return true;

            using (var enumerator = attributes.GetEnumerator())
            {
                bool allowed = false;
                while (enumerator.MoveNext())
                {
                    EditableAttribute attr = enumerator.Current;
                    // An attribute that lists no features allows editing whatever the device
                    // supports.
                    if (!attr.RequiredFeatures.Any())
                    {
                        allowed = true;
                        break;
                    }

                    // Attributes are alternatives, and one whose features are all supported is
                    // enough. With [A, B] and [C], a device supporting only C allows editing.
                    if (!attr.RequiredFeatures.All(feature => info.IsFeatureSupported(feature)))
                        continue;

                    allowed = true;
                    break;
                }
                // This is false only when every attribute names at least one unsupported feature.
                return allowed;
            }
        }
    }
}

/*
 * Defines a tag extension that applies to every memory tag and declares one boolean field. A
 * static constructor builds that field once, before the type is first used: its name and category
 * come from the resource loader by numeric id, and it is a bool defaulting to false. The static
 * helpers take untyped objects and cast them, so a wrong argument type throws
 * InvalidCastException.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using System;
using System.Text;

namespace TagExtensions
{
    internal class UniversalTagExtension : TagExtension
    {
        internal static readonly TagExtensionField ToggleField;

        /// <summary>
        /// Returns true for any tag without inspecting it.
        /// </summary>
        public override bool AppliesTo(IMemoryTag o)
        {
            return true;
        }

        public override bool AppliesToAll()
        {
            return true;
        }

        static UniversalTagExtension()
        {
            var tagExtensionField = new TagExtensionField
            {
                Name = (string) GetResourceString(524)
            };
            SetFieldCategory(tagExtensionField, ToCategoryInfo(GetResourceString(554)));
            SetFieldDataType(tagExtensionField, typeof(bool));
            tagExtensionField.DefaultValue = false;
            ToggleField = tagExtensionField;
        }

        /// <summary>
        /// Looks up the id through the shared ResourceLoader instance and returns the string as
        /// object.
        /// </summary>
        internal static object GetResourceString(int o)
        {
            return ResourceLoader.Instance.GetString(o);
        }

        internal static void AddFieldTo(object o, object s)
        {
            ((TagExtension) o).AddField((TagExtensionField) s);
        }

        /// <summary>
        /// The object cast forces a reference comparison, bypassing any user-defined equality
        /// operator.
        /// </summary>
        internal static bool IsInstanceUnset()
        {
            return (object) UniversalTagExtension.Instance == null;
        }

        internal static UniversalTagExtension GetInstance()
        {
            return UniversalTagExtension.Instance;
        }

        internal static object ToCategoryInfo(object o)
        {
            // Casts to string first, then applies the explicit string-to-CategoryInfo conversion.
            return (CategoryInfo) (string) o;
        }

        internal static void SetFieldCategory(object o, object s)
        {
            ((TagExtensionField) o).Category = (CategoryInfo) s;
        }

        internal static void SetFieldDataType(object o, Type s)
        {
            ((TagExtensionField) o).DataType = s;
        }

        internal static UniversalTagExtension Instance;
    }
}

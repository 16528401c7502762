using System;
using System.ComponentModel;
using System.Reflection;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Extensions of type.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Returns description attribute or null.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static string GetDescription(this Type type)
        {
            // The attribute without the System.ComponentModel prefix is tried first.
            // System.ComponentModel's attribute is used only when the first is absent or its text
            // is null.
            var da = type.GetCustomAttribute<DescriptionAttribute>();
            if (da != null && da.Description != null)
                return da.Description;

            var cda = type.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>();
            return cda != null ? cda.Description : null;
        }

        /// <summary>
        /// Gets the display name attribute or null.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static string GetDisplayName(this Type type)
        {
            // Uses the same order as GetDescription: the first lookup wins unless it is missing or
            // null.
            var da = type.GetCustomAttribute<DisplayNameAttribute>();
            if (da != null && da.DisplayName != null)
                return da.DisplayName;

            var dna = type.GetCustomAttribute<System.ComponentModel.DisplayNameAttribute>();
            return dna != null ? dna.DisplayName : null;
        }
        /// <summary>
        /// Gets the category or null
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static string GetCategory(this Type type)
        {
            // Uses the same lookup order; with neither attribute present, the result is null.
            var ca = type.GetCustomAttribute<CategoryAttribute>();
            if (ca != null && ca.Category != null)
                return ca.Category;

            var cna = type.GetCustomAttribute<System.ComponentModel.CategoryAttribute>();
            return cna != null ? cna.Category : null;
        }

        /// <summary>
        /// Gets the short name or null.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static string GetShortDisplayName(this Type type)
        {
            var dna = type.GetCustomAttribute<DisplayNameAttribute>();
            if (dna != null && dna.ShortDisplayName != null)
                return dna.ShortDisplayName;

            // System.ComponentModel.DisplayNameAttribute has no short form, so the fallback
            // returns its full DisplayName.
            var cdna = type.GetCustomAttribute<System.ComponentModel.DisplayNameAttribute>();
            return cdna != null ? cdna.DisplayName : null;
        }
    }
}

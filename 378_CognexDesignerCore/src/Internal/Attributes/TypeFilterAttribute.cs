using System;
using System.ComponentModel;
namespace Cognex.Designer.Core.Internal.Attributes
{
    // Allows specifying a type filter for the type-editor.
    public partial class TypeFilterAttribute : TypeEditorAttribute
    {
        /// <summary>
        /// Both shorter constructors chain to the three-argument overload, and the flags default to
        /// false.
        /// </summary>
        public TypeFilterAttribute(Type filterType) : this(filterType, false)
        {
        }
        public TypeFilterAttribute(Type filterType, bool allowAnyText) : this(filterType, allowAnyText, false)
        {
        }

        /// <summary>
        /// The value names a component of filterType; the component editor offers them.
        /// </summary>
        public TypeFilterAttribute(Type filterType, bool allowAnyText = false, bool filter = false)
            : base("Component", filterType, allowAnyText, filter)
        {
        }
    }
}

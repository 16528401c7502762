/*
 * Class attribute, allowed once per class, that stores a display name, an editable flag, a
 * property name and a list of compatible types for automatic tag binding.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;
    using System.Collections.Generic;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AutoTagBindTargetAttribute : Attribute
    {
        private readonly bool isEditable;
        private readonly string targetDisplayName;
        private readonly string propertyName;
        private readonly IList<Type> compatibleTypes;

        /// <summary>
        /// The params array becomes the compatible types list as it stands; with no types given
        /// after propertyName the list is empty rather than null.
        /// </summary>
        public AutoTagBindTargetAttribute(string targetDisplayName, bool isEditable, string propertyName, params Type[] compatibleType)
        {
            this.isEditable = isEditable;
            this.targetDisplayName = targetDisplayName;
            this.propertyName = propertyName;
            this.compatibleTypes = compatibleType;
        }

        public bool IsEditable => isEditable;

        public string TargetDisplayName => targetDisplayName;

        public string PropertyName => propertyName;

        /// <summary>
        /// Exposes that array through IList, so it can be read by index but not resized.
        /// </summary>
        public IList<Type> CompatibleTypes => compatibleTypes;
    }
}

using System.ComponentModel;
using MivaNix.Meta;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>The property descriptors of the UI liaisons seen as the meta descriptions that the liaison controls take.</summary>
    public static class PropertyDescriptorExtensions
    {
        /// <summary>The descriptor's read-only state and type as an IPropertyMeta.</summary>
        public static IPropertyMeta ConvertToPropertyMetaDescriptor(this PropertyDescriptor propertyDescriptor)
        {
            return new DescriptorPropertyMeta(propertyDescriptor);
        }

        private sealed class DescriptorPropertyMeta : IPropertyMeta
        {
            private readonly PropertyDescriptor _descriptor;
            private TypeMeta _propertyType;

            public DescriptorPropertyMeta(PropertyDescriptor descriptor)
            {
                _descriptor = descriptor;
            }

            public bool IsReadOnly
            {
                get { return _descriptor.IsReadOnly; }
            }

            public TypeMeta PropertyType
            {
                get { return _propertyType ?? (_propertyType = new TypeMeta(_descriptor.PropertyType)); }
            }

            public string Name
            {
                get { return _descriptor.Name; }
            }

            /// <summary>A descriptor describes a property of the components it is asked about: never a static one.</summary>
            public bool IsStatic
            {
                get { return false; }
            }
        }
    }
}

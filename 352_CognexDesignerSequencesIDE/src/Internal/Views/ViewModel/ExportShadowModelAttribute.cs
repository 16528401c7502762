/*
 * Marks a class with a related shadow type, which is kept unchanged and can be read back through
 * reflection; null is not rejected.
 */
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportShadowModelAttribute : Attribute
    {
        private readonly Type shadowType;

        public ExportShadowModelAttribute(Type shadowType)
        {
            this.shadowType = shadowType;
        }

        public Type ShadowType { get { return this.shadowType; } }
    }
}

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System;

    /// <summary>
    /// Only one shadow type may be declared per class, so a view model maps to at most one model
    /// type here.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExportShadowModelAttribute : Attribute
    {
        private readonly Type shadowType;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ExportShadowModelAttribute" /> class.
        /// </summary>
        /// <param name="shadowType">Type of the shadow.</param>
        public ExportShadowModelAttribute(Type shadowType)
        {
            // The type is stored as given, with no null check.
            this.shadowType = shadowType;
        }

        /// <summary>
        /// Returns the shadow type.
        /// </summary>
        public Type ShadowType => this.shadowType;
    }
}

using System;
using System.Collections.Generic;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Common.Web
{
    /// <summary>
    /// Defines an implementation for editing property via asynchronous communication
    /// </summary>
    /// <typeparam name="T">ICogTool</typeparam>
    public abstract class ToolEditingProviderBase<T> : IToolEditingProvider
        where T : ICogTool
    {
        /// <summary>
        /// This is the same T that Typecast enforces, so any tool that is a T passes the checks in
        /// Apply and GetImageAndGraphic.
        /// </summary>
        private readonly Type m_supportType = typeof(T);

        public Type SupportedType
        {
            get { return m_supportType; }
        }

        /// <summary>
        /// Gets an array of editable property names
        /// </summary>
        public abstract string[] EditableProperties { get; }

        /// <summary>
        /// Applies a changed property by an editor for a given graphic representation
        /// </summary>
        /// <param name="tool">the tool to modify</param>
        /// <param name="property">the name of the changed property to modify</param>
        /// <param name="graphic">the associated graphic set to modify</param>
        public void Apply(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> graphic)
        {
            // Both checks run before InternalApply, so overrides only ever receive a non-null tool
            // of type T and need not repeat them.
            T typedTool = Typecast<T>(tool);
            InternalApply(typedTool, property, graphic);
        }

        /// <summary>
        /// Pulls the relevant property as an image and associated graphic set from a given tool so provider can be edited
        /// </summary>
        /// <param name="tool">the tool to work with</param>
        /// <param name="property">the name of the property to get</param>
        /// <param name="image">out phrase representing the image to edit</param>
        /// <param name="graphic">out phrase representing the associated graphic to edit</param>
        public void GetImageAndGraphic(ICogTool tool, string property, out ICogImage image,
            out IEnumerable<ICogGraphicInteractive> graphic)
        {
            // If the cast throws, the method exits by exception and InternalGetImageAndGraphic
            // never runs.
            T typedTool = Typecast<T>(tool);
            InternalGetImageAndGraphic(typedTool, property, out image, out graphic);
        }

        /// <summary>
        /// Gets an image and interactive graphic currently set in the given tool
        /// </summary>
        /// <param name="tool">the tool to modify</param>
        /// <param name="property">the name of the changed property to modify</param>
        /// <param name="image">out phrase representing the image to edit</param>
        /// <param name="graphic">out phrase representing the associated graphic to edit</param>
        protected abstract void InternalGetImageAndGraphic(T tool, string property, out ICogImage image,
            out IEnumerable<ICogGraphicInteractive> graphic);

        /// <summary>
        /// Applies changes to the given tool and property name from an image and graphic
        /// </summary>
        /// <param name="tool">the tool to modify</param>
        /// <param name="property">the name of the changed property to modify</param>
        /// <param name="graphic">the associated graphic set to modify</param>
        protected abstract void InternalApply(T tool, string property, IEnumerable<ICogGraphicInteractive> graphic);

        /// <summary>
        /// Validates and casts a given tool to the appropriate type
        /// </summary>
        private static TTool Typecast<TTool>(ICogTool tool) where TTool : ICogTool
        {
            // This has to run before the type check, because that check calls tool.GetType() and
            // would throw NullReferenceException on a null tool.
            if (tool == null) throw new ArgumentNullException("tool");
            // A tool of the wrong type is rejected here with an ArgumentException that names both
            // the expected and the actual type. Without this check it would fail later as an
            // InvalidCastException. It also guarantees that the cast below always succeeds.
            if (!(tool is TTool)) throw new ArgumentException("Expected " + typeof(TTool).FullName + " -> " + tool.GetType().FullName, "tool");

            return (TTool)tool;
        }
    }
}

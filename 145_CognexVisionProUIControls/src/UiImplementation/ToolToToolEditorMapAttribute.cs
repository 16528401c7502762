using System;

namespace Cognex.VisionProUI.Implementation
{
    /// <summary>
    /// Maps a tool type to the edit control that edits it, with the resources, the resource key and the category under
    /// which the editor is listed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ToolToToolEditorMapAttribute : Attribute
    {
        public ToolToToolEditorMapAttribute(Type toolType, Type toolEditorType, Type resourcesType, string resourceKey, string category)
        {
            ToolType = toolType;
            ToolEditorType = toolEditorType;
            ResourcesType = resourcesType;
            ResourceKey = resourceKey;
            Category = category;
        }

        public Type ToolType { get; }

        public Type ToolEditorType { get; }

        public Type ResourcesType { get; }

        public string ResourceKey { get; }

        public string Category { get; }
    }
}

using System;

namespace Cognex.VisionProUI.Implementation
{
    /// <summary>
    /// Names the edit control that edits a subject type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EditorForAttribute : Attribute
    {
        public EditorForAttribute(Type subjectType, Type editorType)
        {
            SubjectType = subjectType;
            EditorType = editorType;
        }

        public Type SubjectType { get; }

        public Type EditorType { get; }
    }
}

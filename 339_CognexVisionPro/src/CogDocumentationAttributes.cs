// Marker attributes that the tool palette (339) carries for the documentation and the control catalogue: whether
// a class is documented as public, and the name it is published under. No part held them: written from that caller.
using System;

namespace Cognex.VisionPro
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class IsDocumentationPublicAttribute : Attribute
    {
        public IsDocumentationPublicAttribute(bool isPublic)
        {
            IsPublic = isPublic;
        }

        public bool IsPublic { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PublishedNameAttribute : Attribute
    {
        public PublishedNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>The names controls are published under (each is its own name).</summary>
    public static class CogControlKinds
    {
        public const string Tool_Palette = "Tool_Palette";
    }
}

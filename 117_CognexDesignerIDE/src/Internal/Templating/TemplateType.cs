/*
 * Wraps a template id string in an immutable value type and offers a set of predefined ids as
 * static fields. Equality, the operators and hashing all compare Id alone, so any two instances
 * built from the same string are interchangeable.
 */
using System;
using System.Diagnostics;

namespace Cognex.Designer.IDE.Internal.Templating
{
    [DebuggerDisplay("{Id}")]
    public struct TemplateType : IEquatable<TemplateType>
    {
        // well known types
        public static readonly TemplateType Invalid = new TemplateType("/");
        public static readonly TemplateType All = new TemplateType("/Workspace/");
        public static readonly TemplateType Script = new TemplateType("/Workspace/Script");
        public static readonly TemplateType WPFControl = new TemplateType("/Workspace/WPFControl");
        public static readonly TemplateType WPFPage = new TemplateType("/Workspace/WPFPage");
        public static readonly TemplateType Block = new TemplateType("/Workspace/Block");
        public static readonly TemplateType Task = new TemplateType("/Workspace/Task");
        public static readonly TemplateType Component = new TemplateType("/Workspace/Component");
        public static readonly TemplateType Tag = new TemplateType("/Workspace/Tag");
        public static readonly TemplateType Complex = new TemplateType("/Workspace/Complex");
        public static readonly TemplateType WebControl = new TemplateType("/WorkspaceWeb/WebControl");
        public static readonly TemplateType WebPage = new TemplateType("/Workspace/WebPage");

        public TemplateType(string id)
        {
            // Null is rejected here, but default(TemplateType) skips this constructor and leaves
            // Id null, which ToString and GetHashCode handle.
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            Id = id;
        }

        public string Id { get; }

        public bool Equals(TemplateType other)
        {
            // string.Equals is ordinal and case-sensitive, so "/Workspace/Script" differs from
            // "/workspace/script"; two default instances are equal because both Ids are null.
            return string.Equals(this.Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null
                || !(obj is TemplateType))
            {
                return false;
            }
            return Equals((TemplateType)obj);
        }

        public override string ToString()
        {
            // A default instance prints "/", the same text as Invalid, yet Equals tells them apart
            // because null is not "/".
            return Id ?? "/";
        }

        public override int GetHashCode()
        {
            // A null Id hashes to 0, so the hash stays consistent with Equals for default
            // instances.
            return Id?.GetHashCode() ?? 0;
        }

        public static bool operator ==(TemplateType left, TemplateType right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TemplateType left, TemplateType right)
        {
            return !left.Equals(right);
        }
    }
}

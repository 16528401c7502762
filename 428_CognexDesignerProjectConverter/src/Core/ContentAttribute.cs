/*
 * Marks a property, at most once per property, with an optional content name; the parameterless
 * constructor leaves that name null.
 */
using System;

namespace Cognex.Designer.ProjectConverter.Core
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class ContentAttribute : Attribute
    {
        private readonly string contentName;

        public ContentAttribute()
            : this(null)
        {
        }

        public ContentAttribute(string contentName)
        {
            this.contentName = contentName;
        }

        public string ContentName => this.contentName;
    }
}

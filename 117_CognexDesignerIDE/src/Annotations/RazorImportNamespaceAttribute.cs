/*
 * Assembly-level attribute holding one namespace name string, and an assembly may carry several of
 * them.
 */
namespace Cognex.Designer.IDE.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class RazorImportNamespaceAttribute : Attribute
    {
        public RazorImportNamespaceAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

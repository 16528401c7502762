using System;

namespace Cognex.Telvaren.Framework
{
    /// <summary>
    /// Names the markup element of a user interface component.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class TelvarenUIComponentAttribute : Attribute
    {
        public TelvarenUIComponentAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public string Description { get; set; }
        public bool IsTransparent { get; set; }
        public bool IsAbstract { get; set; }
    }

    /// <summary>
    /// Names a child element that a user interface component takes, and its type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class TelvarenUIChildAttribute : Attribute
    {
        public TelvarenUIChildAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public Type Type { get; set; }
    }
}

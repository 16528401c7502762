using System;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// Names, as an assembly-qualified type name, the tree node class that the tool group and
    /// tool block edit controls show for the tool class that carries this attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class CogToolNodeAttribute : Attribute
    {
        public CogToolNodeAttribute(string typeName)
        {
            TypeName = typeName;
        }

        /// <summary>Assembly-qualified name of the node class.</summary>
        public string TypeName { get; }
    }
}

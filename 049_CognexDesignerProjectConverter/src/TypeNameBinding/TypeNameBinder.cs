/*
 * Routes a serialization formatter's type-to-name and name-to-type lookups through
 * SystemTypeResolver, using only the type name in both directions.
 */
namespace TypeNameBinding
{
    using Cognex.Designer.ProjectConverter;
    using System;
    using System.Runtime.Serialization;
    
    
    internal class TypeNameBinder : SerializationBinder
    {
        
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The assemblyName argument is ignored, so resolution depends on typeName alone.
            return SystemTypeResolver.TypeFromName(typeName);
        }
        
        public override void BindToName(Type type, out string assemblyName, out string typeName)
        {
            // A null assembly name leaves the choice of assembly name to the formatter.
            assemblyName = null;
            typeName = SystemTypeResolver.TypeToName(type);
        }
    }
}

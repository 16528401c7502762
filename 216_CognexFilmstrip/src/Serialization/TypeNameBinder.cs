/*
 * Maps three filmstrip types to fixed short names in both directions, so serialized data carries
 * these names instead of full type names. BindToType ignores the assembly name and matches on the
 * type name alone.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Filmstrip.Serialization
{
    class TypeNameBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            switch (typeName)
            {
                case "FilmstripFrame":
                    return typeof(Frame);
                case "FilmstripBurst":
                    return typeof(Burst);
                case "FilmstripImage":
                    return typeof(Acquisition);
                default:
                    // Unknown names return null, which leaves resolution to the formatter's
                    // default handling.
                    return null;
            }
        }

        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            // The assembly name is always left null. A type outside the three cases also keeps a
            // null type name, so the formatter falls back to its default naming for it.
            assemblyName = null;
            typeName = null;
            switch (serializedType.FullName)
            {
                case "Cognex.Filmstrip.Frame":
                    typeName = "FilmstripFrame";
                    break;
                case "Cognex.Filmstrip.Burst":
                    typeName = "FilmstripBurst";
                    break;
                case "Cognex.Filmstrip.Acquisition":
                    typeName = "FilmstripImage";
                    break;
            }
        }
    }
}

using System.Reflection;

namespace System
{
    /// <summary>
    /// Makes the <see cref="Reflector{TReflected}"/> of a type without naming the generic class.
    /// </summary>
    public static class Reflector
    {
        public static Reflector<TReflected> For<TReflected>() where TReflected : class
        {
            return new Reflector<TReflected>();
        }

        /// <summary>
        /// Makes a reflector for a type known only at run time.
        /// </summary>
        public static TypeReflector ForType(Type type)
        {
            return new TypeReflector(type);
        }
    }

    /// <summary>
    /// Looks up the members of a type known only at run time, public or not.
    /// </summary>
    public class TypeReflector
    {
        const BindingFlags GetFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        readonly Type mType;

        public TypeReflector(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            mType = type;
        }

        /// <summary>
        /// Finds an instance field by name in the type or its base types (the most derived wins);
        /// false and null when there is none.
        /// </summary>
        public bool TryGetFieldInfo(string fieldName, out FieldInfo fieldInfo)
        {
            for (Type type = mType; type != null; type = type.BaseType)
            {
                fieldInfo = type.GetField(fieldName, GetFieldFlags);
                if (fieldInfo != null)
                    return true;
            }
            fieldInfo = null;
            return false;
        }
    }
}

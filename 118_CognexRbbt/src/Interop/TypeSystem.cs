using System;
using System.Collections.Generic;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// This exception is thrown when there is a failure in some aspect of the type system.
    /// </summary>
    public class TypeSystemException : Exception
    {
        /// <summary>
        /// Constructs a type resolution exception.
        /// </summary>
        /// <param name="message"> The exception's message. </param>
        public TypeSystemException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// This class keeps track of the 'dynamic type' of objects passed in when a PropertyBag Variant is being parsed.
    /// When a Variant type is constructed by passing the address of a managed object, it adds
    /// code to register a type mapping in the static Type member.  Thus, by the time all of the static ctors have been
    /// run, that map will be populated. It is then used to construct an instance of the correct managed wrapper type.
    /// </summary>
    public class TypeSystem
    {
        /// <summary> The TypeId of the Boolean type. </summary>
        public static readonly IntPtr TypeIdBoolean;

        /// <summary> The TypeId of the String type. </summary>
        public static readonly IntPtr TypeIdString;

        /// <summary> The TypeId of the Float type. </summary>
        public static readonly IntPtr TypeIdFloat;

        /// <summary> The TypeId of the Double type. </summary>
        public static readonly IntPtr TypeIdDouble;

        /// <summary> The TypeId of the Int8 type. </summary>
        public static readonly IntPtr TypeIdSByte;

        /// <summary> The TypeId of the UInt8 type. </summary>
        public static readonly IntPtr TypeIdByte;

        /// <summary> The TypeId of the Int16 type. </summary>
        public static readonly IntPtr TypeIdInt16;

        /// <summary> The TypeId of the UInt16 type. </summary>
        public static readonly IntPtr TypeIdUInt16;

        /// <summary> The TypeId of the Int32 type. </summary>
        public static readonly IntPtr TypeIdInt32;

        /// <summary> The TypeId of the UInt32 type. </summary>
        public static readonly IntPtr TypeIdUInt32;

        /// <summary> The TypeId of the Int64 type. </summary>
        public static readonly IntPtr TypeIdInt64;

        /// <summary> The TypeId of the UInt64 type. </summary>
        public static readonly IntPtr TypeIdUInt64;

        /// <summary> The TypeId of the Type type. </summary>
        public static readonly IntPtr TypeIdType;

        /// <summary>
        /// This maps the TypeId of an unmanaged type to a managed System.Type instance.
        /// </summary>
        private static readonly Dictionary<IntPtr, Type> Types = new Dictionary<IntPtr, Type>();

        /// <summary>
        /// A mapping of the System.Type to MivaNix TypeId.
        /// </summary>
        private static readonly Dictionary<Type, IntPtr> TypesReverseMapping = new Dictionary<Type, IntPtr>();

        /// <summary>
        /// A mapping of the MivaNix TypeId to instance factory method.  This is used to construct new managed type instances.
        /// </summary>
        private static readonly Dictionary<IntPtr, Func<InteropHandle, object>> Factories =
            new Dictionary<IntPtr, Func<InteropHandle, object>>();

        /// <summary>
        /// A mapping of the MivaNix TypeId to a method to throw the corresponding managed exception.
        /// This is used for exception propagation.
        /// </summary>
        private static readonly Dictionary<IntPtr, Action<IntPtr, string>> Exceptions =
            new Dictionary<IntPtr, Action<IntPtr, string>>();

        /// <summary> The message remind the user to make the initialization call. </summary>
        private const string RegistrationReminder = "Please ensure you have called MivaNix.Startup.Initialize()";

        /// <summary>
        /// Static constructor for <see cref="TypeSystem" />.
        /// </summary>
        static TypeSystem()
        {
            // Foundational data types are listed here to avoid circular
            // module reference dependencies later
            RegisterType("void", typeof(void));

            // Variant is a special type - it is the payload of a PropertyBag.
            // This type mapping is useful for take values out of a PropertyBag.
            RegisterType("Variant", typeof(object));

            // Exception types are registered through factories so that native errors can be
            // rebuilt as managed wrappers from an interop handle. RegisterFactory also records the
            // id-to-type mapping.
            RegisterFactory("Cognex::Rbbt::UnknownException", typeof(UnknownException), handle => new UnknownException(handle));
            RegisterFactory("Cognex::Rbbt::InteropException", typeof(InteropException), handle => new InteropException(handle));

            RegisterFactory("Cognex::Rbbt::ArgumentNullException", typeof(ArgumentNullException),
                                            handle => new ArgumentNullException(handle));

            RegisterFactory("Cognex::Rbbt::Scripting::ScriptException", typeof(Scripting.ScriptException),
                                            handle => new Scripting.ScriptException(handle));

            // The readonly TypeId fields can only be assigned in this static constructor, so each
            // one takes the id returned by its registration.
            TypeIdBoolean = RegisterType("Boolean", typeof(bool));
            TypeIdString  = RegisterType("String", typeof(string));
            TypeIdFloat   = RegisterType("Float", typeof(float));
            TypeIdDouble  = RegisterType("Double", typeof(double));

            // Signed and unsigned names map to the matching C# types, e.g. "Int8" to sbyte and
            // "UInt8" to byte.
            TypeIdSByte  = RegisterType("Int8", typeof(sbyte));
            TypeIdInt16  = RegisterType("Int16", typeof(short));
            TypeIdInt32  = RegisterType("Int32", typeof(int));
            TypeIdInt64  = RegisterType("Int64", typeof(long));

            TypeIdByte   = RegisterType("UInt8", typeof(byte));
            TypeIdUInt16 = RegisterType("UInt16", typeof(ushort));
            TypeIdUInt32 = RegisterType("UInt32", typeof(uint));
            TypeIdUInt64 = RegisterType("UInt64", typeof(ulong));

            TypeIdType   = RegisterType("Type", typeof(Type));
        }

        /// <summary>
        /// Links a <see cref="System.Type"/> to the equivalent MivaNix TypeId string name.
        /// </summary>
        /// <param name="typeName">The MivaNix TypeName of the type to register.</param>
        /// <param name="type">The managed wrapper type to link to the MivaNix TypeName.</param>
        public static IntPtr RegisterType(string typeName, Type type)
        {
            var typeId = InteropMethods.GetTypeIdByName(typeName);
            // Plain assignment rather than Add means registering a name again replaces the earlier
            // type instead of throwing, so the last registration wins.
            Types[typeId] = type;
            // The reverse map is keyed by managed type. If two names register the same type,
            // GetIdFromType returns the id of the later one.
            TypesReverseMapping[type]=typeId;
            return typeId;
        }

        /// <summary>
        /// Maps a unmanaged MivaNix.<see cref="IObject"/> to its managed wrapper <see cref="Type" />.
        /// </summary>
        /// <param name="typeName">The type name of the class to register.</param>
        /// <param name="type">The managed wrapper type.</param>
        /// <param name="factory">A method which constructs an instance of the registered wrapper type.</param>
        public static void RegisterFactory(string typeName, Type type, Func<InteropHandle, object> factory)
        {
            // The type mappings are written before the factory, so the id also resolves through
            // GetTypeFromId and GetIdFromType.
            var typeId = RegisterType(typeName, type);
            Factories[typeId] = factory;
        }

        /// <summary>
        /// Create a new instance of the wrapper type assigned to a MivaNix TypeId.
        /// </summary>
        /// <param name="typeId">The unmanaged type id.</param>
        /// <param name="interopHandle">The interop handle to the underlying unmanaged instance.</param>
        /// <typeparam name="T">The type to return the the new wrapper instance as.</typeparam>
        /// <returns>New wrapper instance.</returns>
        public static T CreateInstance<T>(IntPtr typeId, InteropHandle interopHandle)
        {
            // An id registered with RegisterType but not RegisterFactory, such as the primitive
            // ids above, has no factory and throws here.
            if (!Factories.TryGetValue(typeId, out var factory))
            {
                throw new TypeSystemException($"Unable to find the Factory for TypeId '{typeId}'.\n {RegistrationReminder}");
            }

            // The cast throws InvalidCastException if the object built by the factory is not a T.
            return (T)factory(interopHandle);
        }

        /// <summary>
        /// Determines the wrapper type registered to a MivaNix TypeId.
        /// </summary>
        /// <param name="typeId">The MivaNix TypeId of an <see cref="IObject" />.</param>
        /// <returns>The registered <see cref="System.Type"/>.</returns>
        public static Type GetTypeFromId(IntPtr typeId)
        {
 
            if (!Types.TryGetValue(typeId, out var type))
            {
                throw new TypeSystemException($"Unable to find a Type with TypeId '{typeId}'.\n {RegistrationReminder}");
            }

            return type;
        }


        /// <summary>
        /// Determines the TypeId registered to a managed type.
        /// </summary>
        /// <param name="type">The <see cref="System.Type"/> to look up.</param>
        /// <returns>The registered MivaNix TypeId.</returns>
        public static IntPtr GetIdFromType(Type type)
        {
            // A null type throws ArgumentNullException from the lookup, not TypeSystemException.
            if (!TypesReverseMapping.TryGetValue(type,out var typeName))
            {
                throw new TypeSystemException("Unable to find the TypeId for '" + type.FullName + "'.\n " +
                                              "Please ensure you have called MivaNix.Startup.Initialize()");
            }

            return typeName;
        }
    }
}

using System;
using System.Dynamic;
using System.Linq;
using System.Reflection;

namespace Cognex.Reflection
{
    /// <summary>
    /// Reaches a type's or an object's members, public or not, through dynamic calls: a field or property read gives
    /// its value wrapped again, so reads chain (ForType(t).sField.mInner.Method()); a method call runs the method
    /// of that name whose parameters take the arguments and gives its result as it is.
    /// </summary>
    public sealed class DynamicReflector : DynamicObject
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        private readonly Type mType;
        private readonly object mInstance;

        private DynamicReflector(Type type, object instance)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            mType = type;
            mInstance = instance;
        }

        /// <summary>The static members of the type.</summary>
        public static dynamic ForType(Type type)
        {
            return new DynamicReflector(type, null);
        }

        private BindingFlags Flags
        {
            get { return Any | (mInstance == null ? BindingFlags.Static : BindingFlags.Instance); }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            for (Type type = mType; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(binder.Name, Flags);
                if (field != null)
                {
                    result = Wrap(field.GetValue(mInstance));
                    return true;
                }
                PropertyInfo property = type.GetProperty(binder.Name, Flags);
                if (property != null)
                {
                    result = Wrap(property.GetValue(mInstance, null));
                    return true;
                }
            }
            result = null;
            return false;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            for (Type type = mType; type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Flags | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == binder.Name && Takes(m, args));
                if (method != null)
                {
                    result = method.Invoke(mInstance, args);
                    return true;
                }
            }
            result = null;
            return false;
        }

        private static bool Takes(MethodInfo method, object[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            return parameters.Length == args.Length &&
                parameters.Select((p, i) => args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(b => b);
        }

        private static object Wrap(object value)
        {
            return value == null ? null : new DynamicReflector(value.GetType(), value);
        }
    }
}

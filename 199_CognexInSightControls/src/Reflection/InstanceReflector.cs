using System;
using System.Reflection;

namespace Cognex.Reflection
{
    /// <summary>
    /// Creates an <see cref="InstanceReflector{T}"/> for an object.
    /// </summary>
    public static class InstanceReflector
    {
        public static InstanceReflector<T> For<T>(T instance) where T : class
        {
            return new InstanceReflector<T>(instance);
        }
    }

    /// <summary>
    /// Reads and writes the fields of one object, and binds its methods as delegates, by name,
    /// public or not, searching the object's type and then each base type.
    /// </summary>
    public class InstanceReflector<T> where T : class
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly T mInstance;

        public InstanceReflector(T instance)
        {
            if (instance == null)
                throw new ArgumentNullException("instance");
            mInstance = instance;
        }

        public TValue GetFieldValue<TValue>(string fieldName)
        {
            return (TValue)GetField(fieldName).GetValue(mInstance);
        }

        public void SetFieldValue(string fieldName, object value)
        {
            GetField(fieldName).SetValue(mInstance, value);
        }

        public TDelegate GetMethod<TDelegate>(string methodName) where TDelegate : class
        {
            for (Type type = mInstance.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, Flags);
                if (method != null)
                    return (TDelegate)(object)Delegate.CreateDelegate(typeof(TDelegate), mInstance, method);
            }
            throw new InvalidOperationException(string.Format("Method '{0}' does not exist in type {1}", methodName, mInstance.GetType()));
        }

        FieldInfo GetField(string fieldName)
        {
            for (Type type = mInstance.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, Flags);
                if (field != null)
                    return field;
            }
            throw new InvalidOperationException(string.Format("Field '{0}' does not exist in type {1}", fieldName, mInstance.GetType()));
        }
    }
}

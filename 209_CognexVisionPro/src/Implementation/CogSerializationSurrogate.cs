/*
 * Copies an object's instance fields to and from a SerializationInfo by reflection. It walks from
 * the runtime type up the base chain and stores each field under its bare name. Both directions
 * skip NonSerialized and delegate-typed fields, and they use an options context carried in the
 * StreamingContext, if present, to filter optional fields. The ISerializationSurrogate methods and
 * the serializable base classes all call the same static methods.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    #region CogSerializationSurrogate class

    public class CogSerializationSurrogate : ISerializationSurrogate
    {
        public CogSerializationSurrogate()
        {
        }

        public static void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            GetObjectData(obj, info, context, null);
        }

        /// <summary>
        /// The walk stops when it reaches nonVisionProBase, so fields of that type and its
        /// ancestors are not written; null walks up to object.
        /// </summary>
        public static void GetObjectData(object obj, SerializationInfo info, StreamingContext context, Type nonVisionProBase)
        {
            CogSerializationOptionsContext options = context.Context as CogSerializationOptionsContext;
            Type type = obj.GetType();
            while (type != typeof(object) && type != nonVisionProBase)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields)
                {
                    if (field.IsNotSerialized)
                    {
                        continue;
                    }

                    // The live object is passed so terminal-image fields can be judged by their
                    // current value.
                    if ((options != null) && !options.ShouldSerialize(field, obj))
                    {
                        continue;
                    }

                    // Event and delegate fields are never written, which keeps subscribers out of
                    // the stream.
                    if (field.FieldType.IsSubclassOf(typeof(MulticastDelegate)))
                    {
                        continue;
                    }

                    object value = field.GetValue(obj);
                    if (value != null)
                    {
                        Type valueType = value.GetType();
                        // A value whose runtime class is not serializable is dropped instead of
                        // failing the whole save; null and value-type values are always added.
                        if (valueType.IsClass && !valueType.IsSerializable)
                        {
                            continue;
                        }
                    }
                    info.AddValue(field.Name, value);
                }

                type = type.BaseType;
                // Non-serializable base classes are skipped, but the walk continues above them, so
                // serializable ancestors further up still have their fields written.
                while (type != typeof(object) && type != nonVisionProBase && !type.IsSerializable)
                {
                    type = type.BaseType;
                }
            }
        }

        public static object SetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            return SetObjectData(obj, info, context, null);
        }

        /// <summary>
        /// Uses the same walk and stop rule as GetObjectData, fills the fields of obj in place, and
        /// always returns null.
        /// </summary>
        public static object SetObjectData(object obj, SerializationInfo info, StreamingContext context, Type nonVisionProBase)
        {
            CogSerializationOptionsContext options = context.Context as CogSerializationOptionsContext;
            Type type = obj.GetType();
            while (type != typeof(object) && type != nonVisionProBase)
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo field in fields)
                {
                    if (field.IsNotSerialized || field.FieldType.IsSubclassOf(typeof(MulticastDelegate)))
                    {
                        continue;
                    }

                    bool restored = false;
                    // Without an options context, every field is attempted.
                    if ((options == null) || options.ShouldDeserialize(field, info))
                    {
                        // Any failure, such as a missing member or a value that can't convert to
                        // the field type, is swallowed, so one bad field does not abort the load.
                        try
                        {
                            object value = info.GetValue(field.Name, field.FieldType);
                            field.SetValue(obj, value);
                            restored = true;
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // A field that was filtered out or failed takes the value of its DefaultValue
                    // attribute if it declares one; otherwise it is left as it was. A default
                    // whose type doesn't fit the field makes SetValue throw, and that exception is
                    // not caught.
                    if (!restored)
                    {
                        // fall back to the declared default value, if any
                        object[] defaults = field.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                        if (defaults.Length > 0)
                        {
                            DefaultValueAttribute defaultValue = (DefaultValueAttribute)defaults[0];
                            field.SetValue(obj, defaultValue.Value);
                        }
                    }
                }

                type = type.BaseType;
                while (type != typeof(object) && type != nonVisionProBase && !type.IsSerializable)
                {
                    type = type.BaseType;
                }
            }
            return null;
        }

        void ISerializationSurrogate.GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            GetObjectData(obj, info, context);
        }

        /// <summary>
        /// The selector is not used; the fields are restored into obj itself.
        /// </summary>
        object ISerializationSurrogate.SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            return SetObjectData(obj, info, context);
        }

        internal static bool HasMember(SerializationInfo info, string memberName)
        {
            Type type = null;
            return HasMember(info, memberName, out type);
        }

        /// <summary>
        /// Scans the entries in order, matching names exactly and case-sensitively, and reports the
        /// stored type of the first match; type stays null when the name is absent.
        /// </summary>
        internal static bool HasMember(SerializationInfo info, string memberName, out Type type)
        {
            type = null;
            bool found = false;
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Name.Equals(memberName))
                {
                    found = true;
                    type = enumerator.ObjectType;
                    break;
                }
            }
            return found;
        }
    }

    #endregion
}

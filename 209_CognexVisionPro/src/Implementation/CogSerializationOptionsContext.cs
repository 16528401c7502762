/*
 * Decides, field by field, whether the surrogate writes or reads a field under a given set of
 * serialization option bits. Fields marked for data binding are dropped whenever
 * ExcludeDataBindings is set. Other fields are judged by the category from their options
 * attribute: Minimum, which includes untagged fields, always passes, and other categories pass
 * only when their bit is set. Terminal-image fields are the exception: without that bit, only
 * values that implement the vision-data interface are dropped.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
    #region CogSerializationOptionsContext class

    public class CogSerializationOptionsContext
    {
        /// <summary>
        /// Fixed at construction; each filtering decision reads this value.
        /// </summary>
        public readonly CogSerializationOptionsConstants OptionBits;

        private CogSerializationOptionsContext(CogSerializationOptionsConstants optionBits)
        {
            OptionBits = optionBits;
        }

        public static CogSerializationOptionsContext FromOptionBits(CogSerializationOptionsConstants optionBits)
        {
            // With every option set, no context is created, and the surrogate treats a null
            // context as "process every field" without any attribute checks.
            if (optionBits == CogSerializationOptionsConstants.All)
            {
                return null;
            }
            return new CogSerializationOptionsContext(optionBits);
        }

        [Obsolete("This method is obsolete and will be removed in a future release")]
        public bool ShouldSerialize(FieldInfo member)
        {
            object[] attrObjs = member.GetCustomAttributes(typeof(CogSerializationDataBindingAttribute), true);
            if (attrObjs.Length > 0)
            {
                if ((OptionBits & CogSerializationOptionsConstants.ExcludeDataBindings) != 0)
                {
                    return false;
                }
            }

            attrObjs = member.GetCustomAttributes(typeof(CogSerializationOptionsAttribute), true);
            if (attrObjs.Length > 0)
            {
                CogSerializationOptionsAttribute optionsAttribute = (CogSerializationOptionsAttribute)attrObjs[0];
                return ((OptionBits & optionsAttribute.OptionBit) != 0);
            }

            return true;
        }

        internal bool ShouldSerialize(FieldInfo fieldToSerialize, object parentOfObjectToSerialize)
        {
            object[] attrObjs = fieldToSerialize.GetCustomAttributes(typeof(CogSerializationDataBindingAttribute), true);
            if (attrObjs.Length > 0)
            {
                if ((OptionBits & CogSerializationOptionsConstants.ExcludeDataBindings) != 0)
                {
                    return false;
                }
            }

            // Minimum-category fields skip the checks below and are kept.
            CogSerializationOptionsConstants optionalFieldCategory = GetOptionalFieldCategory(fieldToSerialize);
            if (optionalFieldCategory != CogSerializationOptionsConstants.Minimum)
            {
                CogSerializationOptionsConstants optionBits = OptionBits;
                if (optionalFieldCategory == CogSerializationOptionsConstants.ToolBlockTerminalImages)
                {
                    // Without the terminal-image bit, the field is dropped only when its current
                    // value is vision data; other values, including null, are still written.
                    if ((optionBits & CogSerializationOptionsConstants.ToolBlockTerminalImages) == 0)
                    {
                        // With no parent object the value can't be read, so the field is dropped.
                        if (parentOfObjectToSerialize == null)
                        {
                            return false;
                        }
                        object obj = fieldToSerialize.GetValue(parentOfObjectToSerialize);
                        if (IsVisionData(obj))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // The field is kept if any bit of its category overlaps OptionBits; for
                    // example, a category with two bits passes when either one is set.
                    if ((optionBits & optionalFieldCategory) == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors ShouldSerialize, but judges the stored data instead of a live value, and
        /// optional fields must also be present in the SerializationInfo.
        /// </summary>
        internal bool ShouldDeserialize(FieldInfo fieldToDeserialize, SerializationInfo serializationInfo)
        {
            object[] attrObjs = fieldToDeserialize.GetCustomAttributes(typeof(CogSerializationDataBindingAttribute), true);
            if (attrObjs.Length > 0)
            {
                if ((OptionBits & CogSerializationOptionsConstants.ExcludeDataBindings) != 0)
                {
                    return false;
                }
            }

            CogSerializationOptionsConstants optionalFieldCategory = GetOptionalFieldCategory(fieldToDeserialize);
            if (optionalFieldCategory != CogSerializationOptionsConstants.Minimum)
            {
                CogSerializationOptionsConstants optionBits = OptionBits;
                if (optionalFieldCategory == CogSerializationOptionsConstants.ToolBlockTerminalImages)
                {
                    if ((optionBits & CogSerializationOptionsConstants.ToolBlockTerminalImages) == 0)
                    {
                        Type serializedType = null;
                        // Without the bit, the field is skipped when it is absent or when its
                        // recorded type is vision data. With the bit set, presence is not checked
                        // here, so a missing member makes the surrogate's GetValue fail and fall
                        // back to the default value.
                        if (!CogSerializationSurrogate.HasMember(serializationInfo, fieldToDeserialize.Name, out serializedType) ||
                            IsVisionData(serializedType))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // Requiring presence keeps a missing optional member from throwing later in
                    // the surrogate.
                    if (((optionBits & optionalFieldCategory) == 0) ||
                        !CogSerializationSurrogate.HasMember(serializationInfo, fieldToDeserialize.Name))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        internal CogSerializationOptionsConstants GetOptionalFieldCategory(FieldInfo fieldInfo)
        {
            // keep minimum members that don't have options attributes
            CogSerializationOptionsConstants serializeCategory = CogSerializationOptionsConstants.Minimum;
            // Only the first options attribute returned, inherited ones included, decides the
            // category.
            object[] attrObjs = fieldInfo.GetCustomAttributes(typeof(CogSerializationOptionsAttribute), true);
            if (attrObjs.Length > 0)
            {
                CogSerializationOptionsAttribute optionsAttribute = (CogSerializationOptionsAttribute)attrObjs[0];
                serializeCategory = optionsAttribute.OptionBit;
            }
            return serializeCategory;
        }

        /// <summary>
        /// A null value is never vision data.
        /// </summary>
        internal static bool IsVisionData(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return IsVisionData(obj.GetType());
        }

        internal static bool IsVisionData(Type type)
        {
            if (type == null)
            {
                return false;
            }

            // Types are matched by interface full name rather than by a type reference;
            // GetInterfaces also returns interfaces inherited from base classes.
            Type[] interfaces = type.GetInterfaces();
            if (interfaces != null)
            {
                foreach (Type intf in interfaces)
                {
                    if (intf.FullName == "Cognex.VisionPro.IPellaRioData")
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    #endregion
}

/*
 * Extension methods that read a required or optional child element of an XElement and convert its
 * text to a string, bool, enum, Guid or Version. Each typed reader calls GetSubElementValue, which
 * calls GetSubElement. A missing required element or unparsable text raises SerializationException
 * with a message built from resource strings, while a missing optional element yields a default
 * that depends on the type.
 */
using System;
using System.Xml.Linq;
using System.Text;
using System.Runtime.Serialization;

namespace Cognex.Designer.Plugin
{
    public static class XElementExt
    {
        /// <summary>
        /// XName.Get parses the name, so a child in an XML namespace is matched only when the name
        /// is passed in {namespace}local form.
        /// </summary>
        public static XElement GetSubElement(this XElement element, string name, bool optional = false)
        {
            var subElement = element.Element(XName.Get(name));
            if (subElement == null)
            {
                if (optional)
                    return null;
                else
                    throw new SerializationException(Properties.Resources.Node + name + Properties.Resources.IsNotFound);
            }

            return subElement;
        }

        public static string GetSubElementValue(this XElement element, string name, bool optional = false)
        {
            var subElement = element.GetSubElement(name, optional);
            if (subElement == null && optional)
                return null;

            if (subElement == null)
                throw new SerializationException(Properties.Resources.Node + name + Properties.Resources.IsNotFound);

            // Value joins all descendant text, so text inside nested child elements is included.
            return subElement.Value;
        }

        public static bool GetSubElementValueAsBool(this XElement element, string name, bool optional = false, bool optionalDefault = false)
        {
            var strOptional = element.GetSubElementValue(name, optional);
            if (strOptional == null && optional)
                return optionalDefault;

            bool subValueAsBool;
            // bool.TryParse accepts only true or false, in any case and with surrounding
            // whitespace. Values like 1, yes or an empty element throw, even for an optional node,
            // because only a missing node takes the default.
            if (!bool.TryParse(strOptional, out subValueAsBool))
                throw new SerializationException(ValueIsNotValidForNode(strOptional, name));

            return subValueAsBool;
        }

        public static TEnum GetSubElementValueAsEnum<TEnum>(this XElement element, string name, bool optional = false) where TEnum : struct, IConvertible, IComparable, IFormattable
        {
            // The generic constraints still allow structs such as int, so this runtime check is
            // what limits TEnum to enums.
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException(Properties.Resources.EnumTypemustBeAnEnumerationType);

            var strOptional = element.GetSubElementValue(name, optional);
            if (strOptional == null && optional)
                return default(TEnum);

            TEnum subValueAsEnum;
            // Parsing ignores case and also accepts numeric strings and comma-separated flag
            // names. A number that matches no declared member still parses.
            if (!Enum.TryParse(strOptional, true, out subValueAsEnum))
                throw new SerializationException(ValueIsNotValidForNode(strOptional, name));

            return subValueAsEnum;
        }

        public static Guid GetSubElementValueAsGuid(this XElement element, string name, bool optional = false)
        {
            var strOptional = element.GetSubElementValue(name, optional);
            if (strOptional == null && optional)
                return Guid.Empty;

            Guid guid;
            if (!Guid.TryParse(strOptional, out guid))
            {
                // Unlike the bool and enum readers, an optional node with invalid text also
                // returns Guid.Empty instead of throwing.
                if (optional)
                    return Guid.Empty;
                else
                    throw new SerializationException(ValueIsNotValidForNode(strOptional, name));
            }

            return guid;
        }

        public static Version GetSubElementValueAsVersion(this XElement element, string name, bool optional = false)
        {
            var strOptional = element.GetSubElementValue(name, optional);
            // Null is returned only for a missing optional node, because a missing required node
            // has already thrown. That case becomes 1.0.
            if (strOptional == null)
                return new Version(1, 0);

            Version version;
            // Version.TryParse needs two to four dot-separated non-negative integers, so values
            // such as 2 or 1.2.3.4.5 throw.
            if (!Version.TryParse(strOptional, out version))
                throw new SerializationException(ValueIsNotAValidVersion(strOptional, name));

            return version;
        }

        static string ValueIsNotValidForNode(string value, string nodeName)
        {
            return string.Format(Properties.Resources.Value0IsNotValidForNode1, value, nodeName);
        }

        static string ValueIsNotAValidVersion(string value, string nodeName)
        {
            var builder = new StringBuilder();
            builder.AppendLine(string.Format(Properties.Resources.Value0IsNotValidAsA1, value, nodeName));
            builder.AppendLine(Properties.Resources.VersioningFormattingShouldHaveAMaximumOfFourDigits);
            builder.AppendLine(Properties.Resources.Major_Minor_Revision_Build);

            // Trim removes the trailing line break left by the last AppendLine.
            return builder.ToString().Trim();
        }
    }
}

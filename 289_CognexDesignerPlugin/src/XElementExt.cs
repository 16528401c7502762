using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Linq;
using Cognex.Designer.Plugin.Properties;

namespace Cognex.Designer.Plugin
{
  /// <summary>
  /// Provides extension methods for querying XML documents.
  /// </summary>
  public static class XElementExt
  {
    /// <summary>
    /// Gets the subelement with the given name.
    /// Throws an error if <paramref name="optional"/> is set to false and the subelement is not present in the given element.
    /// </summary>
    /// <param name="element">The XML element whose subelement to get.</param>
    /// <param name="name">The name of the subelement to get.</param>
    /// <param name="optional">
    /// When set to <see langword="true"/> and no subelement with <paramref name="name"/> exists, no error will be thrown.
    /// </param>
    /// <returns>The matching subelement from the given element. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static XElement GetSubElement(this XElement element, string name, bool optional = false)
    {
      XElement subElement = element.Element(XName.Get(name));

      if (subElement == null) return optional ? null : throw new SerializationException($"Node does not contain a child node with name '{name}'.");
      return subElement;
    }

    /// <summary>
    /// Gets the value of the subelement with the given name.
    /// Throws an error if <paramref name="optional"/> is set to false and the subelement is not present in the given element.
    /// </summary>
    /// <param name="element">The XML element whose subelement's value to get.</param>
    /// <param name="name">The name of the subelement whose value is to be returned.</param>
    /// <param name="optional">
    /// When set to <c>true</c> and no subelement with <paramref name="name"/> exists, no error will be thrown.
    /// </param>
    /// <returns>The value of the matching subelement from the given element. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static string GetSubElementValue(this XElement element, string name, bool optional = false)
    {
      var value = element.GetSubElement(name, optional);
      if (value != null) return value.Value;

      return optional ? null : throw new SerializationException($"Node does not contain a child node with name '{name}'.");
    }

    /// <summary>
    /// Gets the value of the subelement with the given name as a Boolean.
    /// Throws an error if <paramref name="optional"/> is set to false and the subelement is not present in the given element.
    /// Throws an error if the subelement value cannot be converted to a Boolean.
    /// </summary>
    /// <param name="element">The XML element whose subelement's value to get as a Boolean.</param>
    /// <param name="name">The name of the subelement whose value is to be returned as a Boolean.</param>
    /// <param name="optional">
    /// When set to <c>true</c> and no subelement with <paramref name="name"/> exists, no error will be thrown.
    /// </param>
    /// <param name="optionalDefault">Wenn the matching subelement doesn't exist, this value will be returned.
    /// </param>
    /// <returns>The value of the matching subelement from the given element as a <see cref="Boolean"/>. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static bool GetSubElementValueAsBool(this XElement element, string name, bool optional = false, bool optionalDefault = false)
    {
      var value = element.GetSubElementValue(name, optional);

      if (value == null && optional) return optionalDefault;

      if (bool.TryParse(value, out bool boolValue)) return boolValue;

      throw new SerializationException(FormatInvalidValue(value, name));
    }

    /// <summary>
    /// Gets the value of the subelement with the given name as an Enum value.
    /// Throws an error if <paramref name="optional"/> is set to <c>false</c> and the subelement is not present in the given element.
    /// Throws an error if the subelement value cannot be converted to <typeparamref name="TEnum"/>.
    /// </summary>
    /// <typeparam name="TEnum">The type of the Enum to which to convert the value of the given subelement.</typeparam>
    /// <param name="element">The XML element whose subelement's value to get as an Enum.</param>
    /// <param name="name">The name of the subelement whose value to get as an Enum.</param>
    /// <param name="optional">
    /// When set to <c>true</c> and no subelement with <paramref name="name"/> exists, no error will be thrown.
    /// </param>
    /// <returns>The value of the matching subelement from the given element as a <typeparamref name="TEnum"/>. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static TEnum GetSubElementValueAsEnum<TEnum>(this XElement element, string name, bool optional = false) where TEnum : struct, IConvertible, IComparable, IFormattable
    {
      if (!typeof(TEnum).IsEnum)
        throw new ArgumentException("The type used in the method has to be an Enum type.");

      var value = element.GetSubElementValue(name, optional);
      if (value == null && optional) return default;

      if (Enum.TryParse(value, true, out TEnum result)) return result;

      throw new SerializationException(FormatInvalidValue(value, name));
    }

    /// <summary>
    /// Gets the value of the subelement with the given name as a Guid.
    /// Throws an error if <paramref name="optional"/> is set to false and the subelement is not present in the given element.
    /// Throws an error if the subelement value cannot be converted to a Guid.
    /// </summary>
    /// <param name="element">The XML element whose subelement's value to get as a Guid.</param>
    /// <param name="name">The name of the subelement whose value to return as a Guid.</param>
    /// <param name="optional">
    /// When set to <c>true</c> and no subelement with <paramref name="name"/> exists, no error will be thrown.
    /// </param>
    /// <returns>The value of the matching subelement from the given element as a <see cref="Guid"/>. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static Guid GetSubElementValueAsGuid(this XElement element, string name, bool optional = false)
    {
      var value = element.GetSubElementValue(name, optional);

      //OPTIONAL = TRUE AND VALUE NOT FOUND
      if (value == null && optional) return Guid.Empty;

      //VALIDATE VALUE AS A GUID
      if (Guid.TryParse(value, out Guid guidValue))
        return guidValue;

      if (optional)
        return Guid.Empty;

      throw new SerializationException(FormatInvalidValue(value, name));
    }

    /// <summary>
    /// Gets the value of the subelement with the given name as a <see cref="Version">System.Version</see>.
    /// </summary>
    /// <param name="element">The XML element whose subelement's value is to be returned as a <see cref="Version">System.Version</see>.</param>
    /// <param name="name">The name of the subelement.</param>
    /// <param name="optional">
    /// Set to <c>true</c> if the method is to return the value as an optional parameter.
    /// This means the value <c>1.0</c> will be returned if the subelement is not present in the given element.</param>
    /// <returns>The value of the matching subelement from the given element as a <see cref="Version"/>. If an error is thrown, a <see cref="SerializationException"/> is thrown.</returns>
    public static Version GetSubElementValueAsVersion(this XElement element, string name, bool optional = false)
    {
      string value = element.GetSubElementValue(name, optional);

      if (value == null)
        return new Version(1, 0);

      if (Version.TryParse(value, out Version versionValue)) return versionValue;

      throw new SerializationException(FormatMessage(value, name));


      // Builds the message for a subelement value that can't be deserialized as a Version.
      string FormatMessage(string invalidValue, string nodeName)
      {
        var message = new StringBuilder();
        message.AppendLine(string.Format(Resources.Value0IsNotValidAsA1, invalidValue, nodeName));
        message.AppendLine(Resources.VersioningFormattingShouldHaveAMaximumOfFourDigits);
        message.AppendLine(Resources.Major_Minor_Revision_Build);
        return message.ToString().Trim();
      }
    }

    private static string FormatInvalidValue(string value, string name)
    {
      return string.Format(Resources.Value0IsNotValidForNode1, value, name);
    }
  }
}

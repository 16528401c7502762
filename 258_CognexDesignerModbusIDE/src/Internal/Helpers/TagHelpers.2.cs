/*
 * Checks a proposed tag name and returns the text to show the user, or an empty string when the
 * name is usable. The name's format is checked first through ObjectRegister, whose message is
 * returned as is. Only a well-formed name is then looked up in the registry, where an existing tag
 * gets a message naming its data type and any other object a generic one.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Helpers
{
    using Cognex.Designer.Core;
    using static Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;

    public static class TagHelpers
    {
        #region Methods
        public static string ValidateNewTag(string name)
        {
            string errorMessage = string.Empty;
            if (!ObjectRegister.IsFullyQualifiedNameValid(name, ref errorMessage))
            {
                return errorMessage;
            }

            if (Register.Exists(name))
            {
                IApplicationComponent component = Register.GetComponent(name);
                if (!(component is ITag tag))
                {
                    return $"An object with name {name} already exists. Please use a different name.";
                }

                // A data type the resolver knows by a short name is shown by that name; any other
                // is shown by its full name, namespace included.
                string shortTypeName = SystemTypeResolver.HasShortName(tag.DataType)
                                           ? SystemTypeResolver.TypeToName(tag.DataType)
                                           : tag.DataType.FullName;
                return $"{name} (datatype: {shortTypeName}) already exists. Please use a different name.";
            }

            return string.Empty;
        }
        #endregion
    }
}

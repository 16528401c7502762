namespace Cognex.Designer.Authentication.Properties
{
    public partial class Resources
    {
        /// <summary>The message for an empty group name, read like the others through ResourceManager.</summary>
        internal static string GroupNameMustBeAtLeastOneCharacter => ResourceManager.GetString("GroupNameMustBeAtLeastOneCharacter", Culture);

        internal static string UnableToProduceValidLocalGroupName => ResourceManager.GetString("UnableToProduceValidLocalGroupName", Culture);
    }
}

namespace Cognex.Explorer.Common.Actions
{
    /// <summary>
    /// The entry names under which the actions store their members when they are serialized; the same names as
    /// ExecutableTargetAction writes.
    /// </summary>
    internal static class Constants
    {
        public const string Name = "Name";
        public const string DisplayName = "DisplayName";
        public const string Description = "Description";
        public const string UniqueId = "UniqueId";
        public const string Icon = "Icon";
        public const string AccessMode = "TargetAccessMode";
        public const string IsDefault = "IsDefault";
        public const string IsEnabled = "IsEnabled";
        public const string MultiTargetMode = "MultiTargetMode";
        public const string Arguments = "Arguments";
    }
}

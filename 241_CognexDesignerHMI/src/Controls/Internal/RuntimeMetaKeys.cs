// The names of the runtime's start values (RuntimeMetadata.json and the command line) that part 241's
// StartupInfoExtensions reads; no part held them. Each name is the key as it stands in the start values.
namespace Cognex.Designer.Resources
{
    public static class BaseRuntimeMetaKeys
    {
        /// <summary>Present when the application runs a deployed runtime session.</summary>
        public const string Session = "Session";
    }

    public static class RuntimeMetaKeys
    {
        public const string UseWindowedMode = "UseWindowedMode";
        public const string RuntimeScale = "RuntimeScale";
        public const string UseWindowedLeft = "UseWindowedLeft";
        public const string UseWindowedTop = "UseWindowedTop";
        public const string AlternateScreen = "AlternateScreen";
        public const string ShouldUseAlternateScreen = "ShouldUseAlternateScreen";
    }
}

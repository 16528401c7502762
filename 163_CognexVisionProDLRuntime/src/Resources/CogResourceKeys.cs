/*
 * Holds string constants whose values equal their field names; being const, their values are
 * copied into calling assemblies at compile time, so changing one means rebuilding callers.
 */
namespace Cognex.VisionPro.DLRuntime.Resources
{
    public class CogResourceKeys
    {
        /// <summary>
        /// Each value must stay equal to the name it is looked up by, so renaming a field does not
        /// rename the key string.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";
        public const string RkDLRuntimeFileNotFound = "RkDLRuntimeFileNotFound";
        public const string RkDLRuntimeLoadFailed = "RkDLRuntimeLoadFailed";
        public const string RkDLRuntimeWorkspaceNotOpen = "RkDLRuntimeWorkspaceNotOpen";
        public const string RkDLRuntimeStreamNameNotFound = "RkDLRuntimeStreamNameNotFound";
        public const string RkDLRuntimeWorkspaceStructureMismatch = "RkDLRuntimeWorkspaceStructureMismatch";
        public const string RkDLRuntimeWorkspaceUpdateFailure = "RkDLRuntimeWorkspaceUpdateFailure";
        public const string RkDLRuntimeViewTypeNotSupported = "RkDLRuntimeViewTypeNotSupported";
        public const string RkDLRuntimeMatchTypeNotSupported = "RkDLRuntimeMatchTypeNotSupported";

    }
}

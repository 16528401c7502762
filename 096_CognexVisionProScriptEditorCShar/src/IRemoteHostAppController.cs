namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// This interface is remoted to the script editor process so it can call back
    /// to the client application hosting the editor.
    /// </summary>
    public interface IRemoteHostAppController
    {
        /// <summary>
        /// Call when compilation is complete.
        /// </summary>
        /// <param name="scriptText">new script text.</param>
        /// <param name="references">reference dlls needed to compile script.</param>
        /// <param name="buildMode">string matching one of the configurations in the ScriptEditorControl's Configurations property.</param>
        void ReattachScript(string scriptText, string[] references, string buildMode);

        /// <summary>
        /// Call when editor is closing.
        /// </summary>
        void DetachScript();

        /// <summary>
        /// True if the script has began execution (compiled)
        /// </summary>
        bool IsAttached { get; }
    }
}

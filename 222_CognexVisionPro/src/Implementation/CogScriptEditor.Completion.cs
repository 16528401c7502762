namespace Cognex.VisionPro.Implementation
{
    public partial class CogScriptEditor
    {
        /// <summary>
        /// Hands the script's referenced assemblies to the editor's code completion. The editor control here
        /// (stubs/QWhale, a text box) completes no code, so there is no repository to refresh.
        /// </summary>
        private void RefreshCompletionRepository()
        {
        }
    }
}

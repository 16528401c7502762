namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    /// <summary>
    /// Defines severity of a compilation diagnostic.
    /// </summary>
    public enum ScriptCompilationDiagnosticType
    {
        /// <summary>
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// Info
        /// </summary>
        Info,
        /// <summary>
        /// Warn
        /// </summary>
        Warn,
        /// <summary>
        /// Error.
        /// </summary>
        Error,
    }

    /// <summary>
    /// This interface is remoted to the Editor so host can query editor information.
    /// </summary>
    public interface IRemoteScriptEditorController
    {
        /// <summary>
        /// List of build configurations (for example, Debug and Release) to show in the
        /// compilation menu. Default is empty array meaning do not show compilation menu.
        /// </summary>
        string[] Configurations { get; set; }

        /// <summary>
        /// String for one of the build configurations surfaced in the Configurations
        /// property for reference whenever the corresponding method is called.
        /// </summary>
        string Configuration { get; set; }

        /// <summary>
        /// Specify extra menu items to show on the menu bar's 'Script' menu.
        /// </summary>
        MenuItem[] ExtraMenuItems { get; set; }

        /// <summary>
        /// Specify a fallback url for when help menu links cannot be accessed.
        /// </summary>
        HelpMenuFallbackInfo HelpMenuFallbackInfo { get; set; }

        /// <summary>
        /// Specify help menu items you wish to show on the 'Help' menu.
        /// </summary>
        HelpMenuItem[] HelpMenuItems { get; set; }

        /// <summary>
        /// Current dlls to include when compiling.
        /// </summary>
        string[] References { get; set; }

        /// <summary>
        /// Script text to initially show in editor.
        /// </summary>
        string ScriptText { get; set; }

        /// <summary>
        /// Compile current script text in editor.
        /// </summary>
        /// <param name="configuration">Values from the Configurations property.</param>
        /// <returns>Any diagnostics encountered while compiling.</returns>
        ScriptCompilationResult[] Compile(string configuration);

        /// <summary>
        /// Invoke method in the scripting tool. Name of method should match one of
        /// the MethodToInvoke strings from the ExtraMenuItems.
        /// </summary>
        /// <param name="methodName">one of the MethodToInvoke strings from the ExtraMenuItems.</param>
        void InvokeMethod(string methodName);

        /// <summary>
        /// Invoked by HostApp when it calls Editor.Close. A value of true, implies
        /// it is ok to close the editor.
        /// </summary>
        /// <returns>If true, scripting tool should wait until editor closes before reattaching. If false, it should reattach immediately.</returns>
        bool OnClosing();

        /// <summary>
        /// Invoked by HostApp after editor remoting was successful.
        /// </summary>
        void OnConnected();

        /// <summary>
        /// Invoked by the editor when it wishes to save script back to HostApp.
        /// </summary>
        /// <param name="scriptText">Final script text.</param>
        /// <param name="references">reference dlls needed to compile script.</param>
        /// <returns>True if ok, false to show the editor again.</returns>
        bool Save(string scriptText, string[] references);
    }
}

/*
 * Registers the settings views, a C# script editor and a script type editor with their registries
 * when initialization runs.
 */
namespace ScriptingRegistration
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.ExternalAssemblyReferences;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.TypeEditors;
    using Cognex.Designer.IDE.Views;
    using Cognex.Designer.Scripting.CSharp.Internal;
    using Cognex.Designer.Scripting.CSharp.IDE;
    using Cognex.Designer.Scripting.CSharp.IDE.Editor;
    using Cognex.Designer.Scripting.IDE.Internal;

    using CrcCKfHEKC0XqDdQMc;

    using Sq1ng6eHOHiLl9xhtd;

    using XG1XZjAweIcmMOr4RJ;

    using xkkAk1QIpiaQFsyD7x;

    internal class ScriptingInitializer : IInitialization
    {
        public bool Initialize()
        {
            // Pairs each settings type with its view model and view so the view manager can supply
            // a view for it.
            ViewManager.RegisterView(typeof(CSharpScriptSettings), typeof(ScriptSettingsViewModel), typeof(ScriptSettingsView));
            ViewManager.RegisterView(typeof(ExternalAssemblyReferenceSettings), typeof(ExternalAssemblyReferenceSettingsViewModel), typeof(ExternalAssemblyReferenceSettingsView));
            // Both editor names come from a localized string lookup by number, and each result is
            // cast to string.
            ScriptEditorLibrary.RegisterEditor((string)LocalizedStrings.LY0Z8tfg0G(1034), typeof(CSharpEditor));
            TypeEditorLibrary.RegisterEditor((string)LocalizedStrings.LY0Z8tfg0G(3192), typeof(ScriptTypeEditor));

            // Reports success whatever the registration calls did.
            return true;
        }
    }
}

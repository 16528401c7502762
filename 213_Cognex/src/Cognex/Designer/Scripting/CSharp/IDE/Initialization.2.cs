/*
 * Registers the settings view model and view for the C# script settings and for the external
 * assembly reference settings with the view manager, then returns true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    internal class Initialization : IInitialization
    {
        public bool Initialize()
        {
            ViewManager.RegisterView(typeof(CSharpScriptSettings), typeof(CSharpSettingsViewModel), typeof(CSharpSettingsView));
            ViewManager.RegisterView(typeof(ExternalAssemblyReferenceSettings), typeof(ExternalAssemblyReferenceSettingsViewModel), typeof(ExternalAssemblyReferenceSettingsView));
            return true;
        }
    }
}

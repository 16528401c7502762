/*
 * At startup, registers with the view manager the view model and view for the C# script settings
 * and those for the external assembly reference settings, pairing each settings type with its
 * editor, and always reports success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE {
    internal class Initialization : IInitialization {

        public bool Initialize() {
            ViewManager.RegisterView(typeof(CSharpScriptSettings), typeof(CSharpSettingsViewModel), typeof(CSharpSettingsView));
            ViewManager.RegisterView(typeof(ExternalAssemblyReferenceSettings),
                typeof(ExternalAssemblyReferenceSettingsViewModel),
                typeof(ExternalAssemblyReferenceSettingsView));
            return true;
        }
    }
}

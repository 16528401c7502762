/*
 * Provides the property editor for script assembly references, registered under the
 * "scriptreferences" key. Clicking expand opens a references dialog seeded with the current value.
 * On confirmation, the dialog's references and the user-added assemblies become a new list, the
 * added assemblies are loaded into the C# type provider as external, and the list replaces the
 * editor value.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    [ExportTypeEditor("scriptreferences")]
    internal class ScriptReferenceEditor : AdvancedTypeEditor
    {
        private readonly ICSharpTypeProvider _typeProvider;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public ScriptReferenceEditor(ICSharpTypeProvider typeProvider, IWindowManager windowManager)
        {
            _typeProvider = typeProvider;
            this.Editor.ExpandClicked += this.ShowReferencesWindow;
            _windowManager = windowManager;
        }

        private void ShowReferencesWindow(object sender, EventArgs e)
        {
            var referencesWindow = new ScriptReferencesWindow(_typeProvider);
            // The current value is cast to IList<string>, so the property must hold a list of
            // assembly names.
            referencesWindow.LoadReferences((IList<string>)this.Editor.Value);

            var result = _windowManager.ShowCenteredDialog(referencesWindow);
            // Any result other than true leaves both the value and the type provider unchanged.
            if (result != true)
            {
                return;
            }

            var referenceList = new ScriptReferenceList(referencesWindow.References.Select(p => p.AssemblyDllName));

            // User-added assemblies are appended after the dialog's references, and each is also
            // loaded into the type provider.
            foreach (var addedAssembly in referencesWindow.UserAddedAssemblies)
            {
                referenceList.Add(addedAssembly);

                _typeProvider.LoadAssembly(addedAssembly, "", isExternal: true);
            }

            this.Editor.Value = referenceList;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            base.Editor.HostedContent = "[ScriptReferences]";
        }
    }
}

/*
 * Edits "scriptreferences" values through a dialog opened by the editor's expand button. The
 * dialog is seeded with the current list. On confirmation the value is replaced by a new list of
 * the dialog's references plus any user-added assemblies, each of which is also loaded into the
 * type provider.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Utils;
using Cognex.Designer.SettingsModel;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	[ExportTypeEditor("scriptreferences")]
	internal class ScriptReferenceEditor : AdvancedTypeEditor
	{
		private readonly ICSharpTypeProvider typeProvider;
		private readonly IWindowManager windowManager;

		[ImportingConstructor]
		public ScriptReferenceEditor(ICSharpTypeProvider typeProvider, IWindowManager windowManager) {
			this.typeProvider = typeProvider;
			// Subscribed here, so every instance reacts to the expand button.
			base.Editor.ExpandClicked += Editor_ExpandClicked;
			this.windowManager = windowManager;
		}

		void Editor_ExpandClicked(object sender, EventArgs e) {
			var dlg = new ScriptReferencesWindow(typeProvider);
			// The cast requires the current value to be an IList<string>.
			dlg.LoadReferences((IList<string>)Editor.Value);

			var result = windowManager.ShowCenteredDialog(dlg);
			// Comparing against true treats both false and null as cancel, leaving the value
			// unchanged.
			if (result == true)
			{
				var scriptreferences = new ScriptReferenceList(dlg.References.Select(p => p.AssemblyDllName));
				foreach (var newassembly in dlg.UserAddedAssemblies)
				{
					scriptreferences.Add(newassembly);
					typeProvider.LoadAssembly(newassembly, "", true);
				}
				Editor.Value = scriptreferences;
			}
		}

		protected override void SetControlProperties()
		{
			base.SetControlProperties();
			// Shows the expand button inside the hosted editor.
			this.Editor.HostedContent = Resources.General_ExpandoButton;
		}
	}
}

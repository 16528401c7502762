/*
 * Lets the user edit a script reference list in a modal dialog opened from the editor's expand
 * button. The constructor hooks the button to ShowDialog, and SetControlProperties sets the
 * editor's hosted text. ShowDialog fills the dialog from the current value and, if the user
 * accepts, replaces that value with a new list.
 */
using System.Collections.Generic;

namespace ScriptReferences
{
   using System;
   using System.Linq;
   using System.Windows;
   using Cognex.Designer.Core.Internal.TypeLoader;
   using Cognex.Designer.IDE;
   using Cognex.Designer.IDE.TypeEditors;
   using Cognex.Designer.Scripting;
   using Cognex.Designer.Scripting.CSharp;
   using Cognex.Designer.Scripting.CSharp.IDE;

   /// <summary>
   /// <see cref="TypeEditor"/> for <see cref="ScriptReferenceList"/>.
   /// </summary>
   internal class ScriptReferencesEditor : AdvancedTypeEditor
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ScriptReferencesEditor"/> class.
      /// </summary>
      public ScriptReferencesEditor()
      {
         this.Editor.ExpandClicked += this.ShowDialog;
      }

      /// <inheritdoc />
      public override void Attach(object component, Type type, object[] args)
      {
         base.Attach(component, type, args);
      }

      /// <inheritdoc />
      protected override void SetControlProperties()
      {
         base.SetControlProperties();
         this.Editor.HostedContent = Cognex.Designer.Scripting.CSharp.IDE.Resources.Scripting_Component_Editor_References;
      }

      private void ShowDialog(object sender, EventArgs e)
      {
         var dialog = new ScriptReferencesWindow();
         // The cast throws if the editor's value is not an IList<string>.
         dialog.PopulateComponents((IList<string>)this.Editor.Value);
         dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
         dialog.Owner = Window.GetWindow(this.Editor);

         var result = dialog.ShowDialog();
         // A null or false result means the dialog was cancelled, so the value is left unchanged.
         if (result != null && result.Value)
         {
            // The new list starts with the DLL names of the dialog's references, and user-added
            // assemblies are appended after them.
            var list = new ScriptReferenceList(dialog.References.Select(d => d.AssemblyDllName));
            foreach (var r in dialog.UserAddedAssemblies)
            {
               list.Add(r);
               TypeService.LoadAssembly(r, Cognex.Designer.Scripting.CSharp.IDE.Resources.Scripting_Component_Editor_ReferencesDisplayPath, true);
            }

            // The value is assigned only after every load has run, so if a load throws, the old
            // value stays.
            this.Editor.Value = list;
         }
      }
   }
}

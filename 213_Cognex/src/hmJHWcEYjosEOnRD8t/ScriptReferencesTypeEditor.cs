/*
 * Property editor for a script reference list. Clicking expand opens a modal
 * ScriptReferencesWindow filled with the current value. On confirmation it rebuilds the list from
 * the dialog's chosen references plus any assemblies the user added, loading each added assembly
 * through TypeService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.CSharp.IDE;

namespace hmJHWcEYjosEOnRD8t
{
    class ScriptReferencesTypeEditor : AdvancedTypeEditor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ScriptReferencesTypeEditor()
        {
            // The handler is subscribed once at construction, so every expand click on this editor
            // opens the dialog.
            base.Editor.ExpandClicked += new System.EventHandler(OnExpandClicked);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Attach(object instance, Type propertyType, object[] attributes)
        {
            base.Attach(instance, propertyType, attributes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            base.Editor.HostedContent = ResourceStrings.kJOj5yeaNQP5AmmWPJ.nEcOhq8M8P(4304);
        }

        private void OnExpandClicked( object sender, EventArgs e )
        {
            ScriptReferencesWindow window = new ScriptReferencesWindow();

            // The cast assumes the edited value is an IList<string>; any other type throws here.
            window.LoadReferences( (IList<string>) base.Editor.Value );

            window.Owner = Window.GetWindow( base.Editor );

            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

            // ShowDialog blocks until the window closes and returns null, false or true; only true
            // applies changes, so cancelling leaves the value untouched.
            bool? result = window.ShowDialog();

            if ( result.HasValue && result.GetValueOrDefault() )
            {
                var definitions = window.References;
                // References are rebuilt from each definition's AssemblyDllName, and user-added
                // assemblies are appended after them.
                ScriptReferenceList references = new ScriptReferenceList(
                                            definitions.Select( definition => definition.AssemblyDllName ) );

                foreach ( var assembly in window.UserAddedAssemblies )
                {
                    references.Add( assembly );

                    TypeService.LoadAssembly( assembly, ResourceStrings.kJOj5yeaNQP5AmmWPJ.nEcOhq8M8P(4332), true );
                }

                // A new list instance is assigned instead of editing the old one.
                base.Editor.Value = references;
            }
        }
    }
}

/*
 * Code-behind for a settings view that edits the default namespace imports and default assembly
 * references held in CSharpSettingsViewModel. Add opens a multi-line text dialog, normalises each
 * line through ScrubUsing and appends namespaces not already present, while Remove deletes the
 * selected entry. The assemblies button opens a ScriptReferencesWindow seeded with the current
 * references. On OK it replaces the view model's list and records each user-added assembly path in
 * the type provider's uncommitted references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
    internal partial class CSharpSettingsView : Cognex.Designer.UI.Utils.View
    {
        /// <summary>
        /// The same provider is passed to the references window and holds the uncommitted assembly
        /// list updated after that window closes.
        /// </summary>
        private readonly ICSharpTypeProvider typeSerivce;

        public CSharpSettingsView(ICSharpTypeProvider typeService)
        {
            typeSerivce = typeService;

            InitializeComponent();
        }

        private void OnAddClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var input = new Cognex.Designer.UI.Utils.SimpleTextInputDialog()
                {
                    Title = Properties.Resources.AddDefaultNamespaces,
                    SubHeading = Properties.Resources.EnterAListOfNamespacesToBeIncludedByDefault,
                    AllowMultiLine = true,
                    Owner = System.Windows.Window.GetWindow(this),
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen
                };
            if (input.ShowDialog() == true)
            {
                // Splitting on Environment.NewLine drops blank lines. For example "using
                // System.Linq;\r\n\r\nSystem.IO" becomes "System.Linq" and "System.IO".
                string[] toAdd = input.UserInput.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                for (int ind = 0; ind < toAdd.Length; ind++)
                {
                    string current = toAdd[ind];
                    current = ScrubUsing(current);
                    if (string.IsNullOrEmpty(current))
                    {
                        continue;
                    }

                    // The duplicate check uses exact string equality, so entries that differ only
                    // in case are both kept.
                    if (!((CSharpSettingsViewModel)ViewModel).DefaultUsings.Contains(current))
                    {
                        ((CSharpSettingsViewModel)ViewModel).DefaultUsings.Add(current);
                    }
                }
            }
        }

        private void OnRemoveClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // With nothing selected the click changes nothing.
            if (lstDefaultUsings.SelectedItem == null)
            {
                return;
            }

            ((CSharpSettingsViewModel)ViewModel).DefaultUsings.Remove(Convert.ToString(lstDefaultUsings.SelectedItem));
        }

        private void OnDefaultAssembliesClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Passes a copy so that edits made in the window reach the view model only after the
            // user confirms.
            var loadedList = new List<string>(((CSharpSettingsViewModel)ViewModel).DefaultReferences);

            var scriptAssembliesWindow = new ScriptReferencesWindow(typeSerivce) { ShowScriptReferences = false };

            scriptAssembliesWindow.LoadReferences(loadedList);

            scriptAssembliesWindow.Owner = System.Windows.Window.GetWindow(this);

            scriptAssembliesWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

            bool? result = scriptAssembliesWindow.ShowDialog();

            // A cancelled or closed window leaves both the references and the uncommitted list
            // untouched.
            if (result != true)
            {
                return;
            }

            ((CSharpSettingsViewModel)ViewModel).DefaultReferences = new System.Collections.ObjectModel.ObservableCollection<string>(scriptAssembliesWindow.References.Select(p => p.AssemblyDllName));
            // After the view model's list has been replaced with the window's assembly names, each
            // user-added path is moved to the end of the uncommitted list with Modified reset to
            // None.
            foreach (string uir in scriptAssembliesWindow.UserAddedAssemblies)
            {
                // SingleOrDefault throws if more than one uncommitted entry has the same path.
                NonCommitedAssembly user = typeSerivce.NonCommitedReferences.SingleOrDefault(p => p.Path == uir);
                if (user != null)
                {
                    typeSerivce.NonCommitedReferences.Remove(user);
                }
                else
                {
                    user = new NonCommitedAssembly() { Modified = AddRemove.None, Path = uir };
                }

                user.Modified = AddRemove.None;
                typeSerivce.NonCommitedReferences.Add(user);
            }
        }

        /// <summary>
        /// Turns a typed using directive into a bare namespace. For example, "  using System.Text;
        /// " is trimmed to "using System.Text;", loses its six-character "using " prefix, then its
        /// semicolon, and ends as "System.Text".
        /// </summary>
        private string ScrubUsing(string toScrub)
        {
            toScrub = toScrub.Trim();
            if (toScrub.StartsWith("using ", StringComparison.OrdinalIgnoreCase))
            {
                toScrub = toScrub.Remove(0, 6);
            }

            // A second leading prefix is matched without regard to case and removed by its
            // character count.
            if (toScrub.StartsWith("UNREADABLE_PREFIX", StringComparison.OrdinalIgnoreCase))
            {
                toScrub = toScrub.Remove(0, 8);
            }

            // Every trailing semicolon is removed, so "A;;" becomes "A". The following Trim then
            // removes any space left before them, as in "A ;".
            toScrub = toScrub.TrimEnd(new[] { ';' });
            toScrub = toScrub.Trim();
            return toScrub;
        }
    }
}

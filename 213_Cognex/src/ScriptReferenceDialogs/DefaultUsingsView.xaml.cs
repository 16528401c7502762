/*
 * Code-behind for a WPF view that edits the default references and default using lines held by its
 * view model, which every handler casts to DefaultsViewModel. The references button opens a
 * ScriptReferencesWindow seeded with the current reference names. On confirmation it replaces the
 * list and queues each user-added assembly path in TypeService.NonCommitedReferences, marked as an
 * addition. The add button splits multi-line input, normalizes each line and appends the new ones;
 * the remove button deletes the selected entry.
 */
namespace ScriptReferenceDialogs
{
    using ak7h0LcFwtmUEWW8XE;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Scripting.CSharp.IDE;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;

    internal partial class DefaultUsingsView : View
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultUsingsView()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnReferencesClick(object h, RoutedEventArgs i)
        {
            // The window gets its own list of the names rather than the view model's collection.
            List<string> currentReferences = new List<string>(((DefaultsViewModel)base.ViewModel).DefaultReferences);
            ScriptReferencesWindow window = new ScriptReferencesWindow();
            window.ShowScriptReferences = false;
            window.LoadReferences(currentReferences);
            window.Owner = Window.GetWindow(this);
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            bool? nullable = window.ShowDialog();
            // A null result counts as a cancel, so only a true result changes anything.
            if (nullable.GetValueOrDefault())
            {
                ((DefaultsViewModel)base.ViewModel).DefaultReferences = new ObservableCollection<string>(from x in window.References select x.AssemblyDllName);
                foreach (string current in window.UserAddedAssemblies)
                {
                    // An existing entry for the path is removed and re-added, so the path ends up
                    // once and marked Add. SingleOrDefault throws if two entries already share the
                    // path.
                    NonCommitedAssembly item = TypeService.NonCommitedReferences.SingleOrDefault(p => p.Path == current);
                    if (item != null)
                    {
                        TypeService.NonCommitedReferences.Remove(item);
                    }
                    else
                    {
                        item = new NonCommitedAssembly();
                        item.Path = current;
                    }
                    item.Modifed = AddRemove.Add;
                    TypeService.NonCommitedReferences.Add(item);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnAddClick(object h, RoutedEventArgs i)
        {
            SimpleTextInputDialog dialog = new SimpleTextInputDialog();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            dialog.Owner = Window.GetWindow(this);
            dialog.Title = "Add Default Using";
            dialog.SubHeading = "Add Using Alias (i.e. Imports Statement in VB Script)";
            dialog.AllowMultiLine = true;
            bool? nullable = dialog.ShowDialog();
            if (nullable.HasValue && nullable.GetValueOrDefault())
            {
                // Lines are split on Environment.NewLine, and blank lines are dropped:
                // "A\r\n\r\nB" gives two lines.
                foreach (string line in dialog.UserInput.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string item = this.NormalizeUsing(line);
                    if (string.IsNullOrEmpty(item))
                    {
                        continue;
                    }
                    // Skipping values already in the list also skips repeats within the same
                    // input.
                    if (!((DefaultsViewModel)base.ViewModel).DefaultUsings.Contains(item))
                    {
                        ((DefaultsViewModel)base.ViewModel).DefaultUsings.Add(item);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveClick(object h, RoutedEventArgs i)
        {
            // Nothing happens when no item is selected.
            if ((this.ViewModel != null) && (this.lstDefaultUsings.SelectedItem != null))
            {
                ((DefaultsViewModel)base.ViewModel).DefaultUsings.Remove(Convert.ToString(this.lstDefaultUsings.SelectedItem));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string NormalizeUsing(string h)
        {
            h = h.Trim();
            // Both prefix checks ignore case and run in order. A line that starts with the first
            // prefix loses six characters, and one that then starts with the second loses eight
            // more. After that, trailing semicolons and spaces are trimmed, so "  X;; " becomes
            // "X".
            if (h.StartsWith(global::Resources.ResourceStrings.QieuKZwboW(5008), StringComparison.OrdinalIgnoreCase))
            {
                h = h.Remove(0, 6);
            }
            if (h.StartsWith(global::Resources.ResourceStrings.QieuKZwboW(5024), StringComparison.OrdinalIgnoreCase))
            {
                h = h.Remove(0, 8);
            }
            h = h.TrimEnd(new char[] { ';' }).Trim();
            return h;
        }
    }
}

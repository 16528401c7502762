/*
 * Code-behind for a dialog that edits which assemblies a C# script references. The constructor
 * builds the pool of available assemblies from the type provider's registered assemblies, adjusted
 * by its pending add/remove entries. LoadReferences turns reference names into definitions and
 * assigns References, whose setter sorts them and refills CurrentReferences, the list the user
 * edits. The Add and Remove buttons and the double-clicks change only CurrentReferences, which
 * cmdOK_Click commits back into References; cmdCain_Click rebuilds CurrentReferences from
 * References instead. DLLs picked through the file dialog are validated, put into References,
 * CurrentReferences and Assemblies, and recorded in UserAddedAssemblies.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	/// <summary>
	/// Interaction logic for ScriptReferencesWindow.xaml
	/// </summary>
	public partial class ScriptReferencesWindow : INotifyPropertyChanged
	{
		/// <summary>
		/// Supplies the registered assemblies, the pending (non-committed) reference changes,
		/// assembly validation and construction of definitions from a path.
		/// </summary>
		private readonly ICSharpTypeProvider _typeService;

		public event PropertyChangedEventHandler PropertyChanged;

		private ObservableCollection<CustomAssemblyDefinition> _assemblies;
		public ObservableCollection<CustomAssemblyDefinition> Assemblies
		{
			get => _assemblies;
			set
			{
				_assemblies = value;
				OnPropertyChanged("Assemblies");
			}
		}
		private ObservableCollection<CustomAssemblyDefinition> _currentReferences;
		public ObservableCollection<CustomAssemblyDefinition> CurrentReferences
		{
			get => _currentReferences;
			set
			{
				_currentReferences = value;
				OnPropertyChanged("CurrentReferences");
			}
		}
		private CustomAssemblyDefinition _currentReferencesSelectedItem;
		public CustomAssemblyDefinition CurrentReferencesSelectedItem
		{
			get => _currentReferencesSelectedItem;
			set
			{
				_currentReferencesSelectedItem = value;
				OnPropertyChanged("CurrentReferencesSelectedItem");
			}
		}
		private CustomAssemblyDefinition _discoveredReferencesSelectedItem;
		public CustomAssemblyDefinition DiscoveredReferencesSelectedItem
		{
			get => _discoveredReferencesSelectedItem;
			set
			{
				_discoveredReferencesSelectedItem = value;
				OnPropertyChanged("DiscoveredReferencesSelectedItem");
			}
		}

		/// <summary>
		/// Passes the resolver's static list straight through; this window does not change it.
		/// </summary>
		public string[] ProjectReferences => ScriptReferenceResolver.ProjectReferences;

		private IList<CustomAssemblyDefinition> _references;
		public IList<CustomAssemblyDefinition> References
		{
			get { return _references; }
			set
			{
				// ToList makes a new list, so later Add/Remove calls on References do not touch
				// the caller's collection; a null value throws in OrderBy. No PropertyChanged is
				// raised here, only CurrentReferences is rebuilt.
				_references = value.OrderBy(r => r.AssemblyDllName).ToList();
                LoadCurrentReferencesInUI();
            }
		}

		private bool _showScriptReferences = true;
		public bool ShowScriptReferences
		{
			get => _showScriptReferences; 
			set
			{
				_showScriptReferences = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ShowScriptReferences"));
			}
		}
		/// <summary>
		/// Every path accepted through cmdAddExternal_Click is appended here, including repeats;
		/// the list starts empty for each window.
		/// </summary>
		public ICollection<string> UserAddedAssemblies { get; private set; }
        public ScriptReferencesWindow(ICSharpTypeProvider typeService)
		{
			_typeService = typeService;
			InitializeComponent();

			// Must exist before References is first assigned, because the References setter clears
			// and refills it.
			CurrentReferences = new ObservableCollection<CustomAssemblyDefinition>();
			var assemblies = new ObservableCollection<CustomAssemblyDefinition>(typeService.RegisteredAssemblies);

			// Works on a copy, so RegisteredAssemblies is left as is. Remove entries drop the
			// definition with the same path; Add entries append a newly built definition unless
			// that path is already present; any other Modified value is skipped.
			foreach(var assembly in _typeService.NonCommitedReferences)
			{
				if(assembly.Modified == AddRemove.Remove)
				{
					var matchingAssemblies = assemblies.FirstOrDefault(r =>
						r.AssemblyPath == assembly.Path);

					if(matchingAssemblies != null)
					{
						assemblies.Remove(matchingAssemblies);
					}


					continue;
				}

				if(assembly.Modified != AddRemove.Add || assemblies.Any(r => r.AssemblyPath.Equals(assembly.Path)))
				{
					continue;
				}

				assemblies.Add(_typeService.GetAssemblyDefinition(assembly.Path, DebugDatabasesProvider.DebugDatabasesFolder, isUseCase: true));
			}

			Assemblies = assemblies;
			UserAddedAssemblies = new List<string>();
        }

		internal void LoadReferences(IEnumerable<string> newReferences)
		{
			var references = new ObservableCollection<CustomAssemblyDefinition>();

            // Names with a pending Remove are dropped before resolving. Example: newReferences
            // {"System.Xml", "C:\libs\Foo.dll"} with a pending Remove for "C:\libs\Foo.dll" leaves
            // only "System.Xml" to resolve.
            var dynamicReferences = newReferences.Where(a => !_typeService.NonCommitedReferences.Where(p => p.Modified == AddRemove.Remove).Select(p => p.Path).Contains(a));
			foreach (string croppedPath in dynamicReferences)
			{
                // An assembly already loaded in the app domain wins; otherwise GetDefinition is
                // tried, and a missing file leaves the name out of the result without an error.
                var assembly = GetResolvedAssembly(croppedPath);

                if (assembly == null)
				{
					try
					{
						assembly = GetDefinition(croppedPath);
					}
					catch (FileNotFoundException)
					{
					}
				}

				if(assembly != null)
				{
					references.Add(assembly);
				}
			}

			References = references;
		}


		/// <summary>
		/// UpdateCurrentFromUI commits the edited CurrentReferences into References.
		/// </summary>
		private void cmdOK_Click(object sender, RoutedEventArgs e)
		{
			if (this.Parent != null)
			{
				this.DialogResult = true;
			}

			UpdateCurrentFromUI();
			this.DialogResult = true;
		}

		private void cmdAdd_Click(object sender, RoutedEventArgs e)
		{
			if (DiscoveredReferencesSelectedItem == null) return;

			var newItem = DiscoveredReferencesSelectedItem;
			// Position that keeps CurrentReferences ordered by name. Example: current "A", "C" and
			// new item "B" gives index 1.
			var index = AdjustIndex(newItem, CurrentReferences);

			// Contains relies on CustomAssemblyDefinition equality, so an item already listed is
			// not inserted twice.
			if (CurrentReferences.Contains(newItem)) return;

			CurrentReferences.Insert(index, newItem);
		}


		private void cmdAddExternal_Click(object sender, RoutedEventArgs e)
		{
			var fileDialog = new Microsoft.Win32.OpenFileDialog
			{
				RestoreDirectory = true,
				Multiselect = true,
				InitialDirectory = Environment.CurrentDirectory,
				Filter = "External Library (*.dll)|*.dll"
			};

			var result = fileDialog.ShowDialog();
			if (result != true) return;

			var references = fileDialog.FileNames;
			// The result separates valid files, invalid ones, ones already loaded, and
			// ExternalAssembliesToRemove.
			var validationResult = _typeService.ValidateAssemblies(references);

			// Paths already listed or already loaded are reported together in one notice; invalid
			// files have their own. Only the first 10 are shown, and "..." marks any more.
			var assembliesWithSameName = Assemblies.Where(a => references.Contains(a.AssemblyPath)).Select(a => a.AssemblyPath).Union(validationResult.AlreadyLoadedAssemblies).ToList();

            if (assembliesWithSameName.Any())
            {
                MessageBoxHelper.ShowInformation(string.Format(Properties.Resources.TheFollowingAssembliesAreAlreadyLoaded01, string.Join(Environment.NewLine, assembliesWithSameName.Take(10)), assembliesWithSameName.Count > 10 ? Environment.NewLine + "..." : ""), Properties.Resources.AssembliesAlreadyLoaded);
            }

			if(validationResult.NonValidAssemblies.Any())
			{
				MessageBoxHelper.ShowError(string.Format(Properties.Resources.TheFollowingFilesAreNotValidNetAssemblies01, string.Join(Environment.NewLine, validationResult.NonValidAssemblies.Take(10)), validationResult.NonValidAssemblies.Count > 10 ? Environment.NewLine + "..." : ""), Properties.Resources.InvalidAssemblies);
			}

			// The References check compares each AssemblyDllName with the full chosen path
			// ignoring case, while the Assemblies check compares AssemblyPath; the path is
			// recorded in UserAddedAssemblies whether or not either list changed.
			foreach (string validReference in validationResult.ValidAssemblies)
			{
				var definition = GetDefinition(validReference);

				if (!References.Any(p => p.AssemblyDllName.Equals(validReference, StringComparison.InvariantCultureIgnoreCase)))
				{
					References.Add(definition);
					CurrentReferences.Add(definition);
				}

				if (!Assemblies.Any(p => p.AssemblyPath.Equals(validReference, StringComparison.InvariantCultureIgnoreCase)))
				{
					Assemblies.Add(definition);
				}

				UserAddedAssemblies.Add(validReference);
			}

			// Paths reported in ExternalAssembliesToRemove are restored only when a pending entry
			// exists for them; those are rebuilt from that entry's path and added to all three
			// lists.
			foreach (var externalAssemblyToRemove in validationResult.ExternalAssembliesToRemove)
			{
				var nca = _typeService.NonCommitedReferences.FirstOrDefault(n => n.Path.Equals(externalAssemblyToRemove, StringComparison.InvariantCultureIgnoreCase));
				if (nca == null)
				{
					continue;
				}

				var resolvedAssembly = GetDefinition(nca.Path);
				References.Add(resolvedAssembly);
				CurrentReferences.Add(resolvedAssembly);
				Assemblies.Add(resolvedAssembly);
				UserAddedAssemblies.Add(externalAssemblyToRemove);
			}
        }

        /// <summary>
        /// Throws away edits by rebuilding CurrentReferences from the untouched References before
        /// closing.
        /// </summary>
        private void cmdCain_Click(object sender, RoutedEventArgs e)
        {            
            if (this.Parent != null)
            {
                this.DialogResult = false;
            }
            LoadCurrentReferencesInUI();
            Close();
        }

		/// <summary>
		/// Linear scan for the first entry whose name compares ordinally greater than or equal to
		/// the new one; returns Count when none does, which appends at the end.
		/// </summary>
		private int AdjustIndex(CustomAssemblyDefinition newItem, ObservableCollection<CustomAssemblyDefinition> references)
		{
			int index;

			for (index = 0; index < references.Count; index++)
				if (string.Compare(references[index].AssemblyDllName, newItem.AssemblyDllName, StringComparison.Ordinal) >= 0)
					break;

			return index;
		}

		/// <summary>
		/// A registered assembly is reused only when its AssemblyDllName equals the given string
		/// exactly (case-sensitive); otherwise the type service builds one from the path and the
		/// debug databases folder.
		/// </summary>
		private CustomAssemblyDefinition GetDefinition(string path)
		{
			var definition = _typeService.RegisteredAssemblies.FirstOrDefault(r => r.AssemblyDllName == path);

			if (definition == null)
			{
				return _typeService.GetAssemblyDefinition(path, DebugDatabasesProvider.DebugDatabasesFolder, isUseCase: true);
			}

			return definition;
		}

		/// <summary>
		/// Matches loaded, non-dynamic assemblies by simple name ignoring case, so "system.xml"
		/// finds System.Xml; returns null when none matches.
		/// </summary>
		private CustomAssemblyDefinition GetResolvedAssembly(string croppedPath)
		{
            var currentDomainAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			var assembly = currentDomainAssemblies.FirstOrDefault(delegate (Assembly p)
			{
				return !p.IsDynamic && p.GetName().Name.Equals(croppedPath, StringComparison.InvariantCultureIgnoreCase);
			});
			if (assembly != null)
			{
				return new CustomAssemblyDefinition(assembly);
			}
			return null;
		}
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#region Event Clicks
		private void cmdRemove_Click(object sender, RoutedEventArgs e)
		{
            if (CurrentReferencesSelectedItem == null) return;

            CurrentReferences.Remove(CurrentReferencesSelectedItem);
		}

		#region Double Click
		/// <summary>
		/// Removes only when the double-clicked row is the one selected in lstCurrent, so a stray
		/// click on another row does nothing.
		/// </summary>
		private void lstProject_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (sender is not ListViewItem) return;

			if ((sender as ListViewItem).DataContext is not CustomAssemblyDefinition item || !item.Equals(lstCurrent.SelectedItem)) return;

			cmdRemove_Click(sender, e);
		}

		/// <summary>
		/// Adds only when the double-clicked row is the one selected in lstDiscovered.
		/// </summary>
		private void lst_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (sender is not ListViewItem || (sender as ListViewItem).DataContext as CustomAssemblyDefinition is not CustomAssemblyDefinition item ||
				!item.Equals(lstDiscovered.SelectedItem as CustomAssemblyDefinition)) return;

				cmdAdd_Click(sender, e);
		}

		#endregion


		#endregion

		/// <summary>
		/// Non-removable references, duplicates and references with a pending Remove are left out,
		/// so they never show in the editable list even though they stay in References.
		/// </summary>
		private void LoadCurrentReferencesInUI()
		{
			CurrentReferences.Clear();

			foreach (var reference in References)
			{
				if (ScriptReferenceResolver.NonRemoveableReferences.Contains(Path.GetFileNameWithoutExtension(reference.AssemblyDllFileName)))
				{
					continue;
				}
                if (CurrentReferences.Contains(reference))
                {
                    continue;
                }
				if (_typeService.NonCommitedReferences.Where(p => p.Modified == AddRemove.Remove).Select(p => p.Path).Contains(reference.AssemblyDllName))
				{
					continue;
				}
                CurrentReferences.Add(reference);
			}

		}


		private void UpdateCurrentFromUI()
		{
            // ToList takes a snapshot so References and the loop source can be changed while
            // iterating; new items are appended, so References is no longer sorted afterwards.
            foreach (var reference in CurrentReferences.ToList())
			{
				if(!References.Contains(reference))
				{
					References.Add(reference);
				}
			}

			// Drops every reference the user removed from the list, but keeps non-removable ones,
			// which LoadCurrentReferencesInUI hid from CurrentReferences.
			foreach (var reference in References.ToList())
			{
				if (ScriptReferenceResolver.NonRemoveableReferences.Contains(Path.GetFileNameWithoutExtension(reference.AssemblyDllFileName)))
				{
					continue;
				}
				if (!CurrentReferences.Any(p => p.Equals(reference)))
				{
					References.Remove(reference);
				}
			}
		}
	}
}

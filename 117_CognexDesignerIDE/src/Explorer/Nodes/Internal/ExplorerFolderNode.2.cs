/*
 * Represents a folder in the explorer tree whose displayed text is FolderName and whose delete and
 * drag abilities depend on its children. Deleting the folder deletes each child first. A rename is
 * checked by GetIsRenameValid, and OnEndRename then commits the trimmed text and raises path
 * notifications. The accepted child types are the base list plus those of the nearest non-folder
 * ancestor.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Internal;
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
	public class ExplorerFolderNode : ExplorerBaseNode
	{
		private string _folderName;
		public override bool CanRename => IsEnabled;
		public override string Description => "";
		/// <summary>
		/// The setter also raises a change for Text, because Text returns FolderName and bound
		/// labels must refresh.
		/// </summary>
		public string FolderName
		{
			get
			{
				return _folderName;
			}
			set
			{
				_folderName = value;
				OnPropertyChanged(() => FolderName);
				OnPropertyChanged(() => Text);
			}
		}
		public override ImageSource Icon
		{
			get
			{
				if (base.IsExpanded)
				{
					return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Explorer/Resources/Images/Node.FolderOpen.png", UriKind.Relative));
				}
				return AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Explorer/Resources/Images/Node.FolderClosed.png", UriKind.Relative));
			}
		}
		public override string Text => FolderName;


		/// <summary>
		/// An empty folder returns true because All holds for no elements. Otherwise every child
		/// must allow deletion, and the cast assumes each child is an ExplorerBaseNode.
		/// </summary>
		public override bool CanDelete()
		{
			return base.Children.All((IBaseNode c) => ((ExplorerBaseNode)c).CanDelete());
		}
		/// <summary>
		/// Root folders, level-1 folders and a folder being renamed never drag. Any other folder
		/// drags only if no child refuses, so an empty folder can be dragged.
		/// </summary>
		public override bool CanDrag()
		{
			if (base.IsRoot)
			{
				return false;
			}
			if (base.Level == 1)
			{
				return false;
			}
			if (base.IsRenaming)
			{
				return false;
			}
			if (!base.Children.Any((IBaseNode child) => !child.CanDrag()))
			{
				return true;
			}
			return false;
		}
		public override bool RemoveRequiresConfirmation()
		{
			return base.Children.Any((IBaseNode c) => c.RemoveRequiresConfirmation());
		}
		public override bool CanHaveChildren()
		{
			return true;
		}
		public override void Delete()
		{
			// ToList copies the children so the loop is not disturbed if a child's Delete removes
			// it from Children.
			foreach (ExplorerBaseNode item in base.Children.ToList())
			{
				item.Delete();
			}
			Remove();
		}
		public override void OnEndRename()
		{
			FolderName = RenameTempText.Trim();
			OnPropertyChanged("Text");
			OnPropertyChanged("Path");
			InvokePathChangedEvent();
		}
		public override List<Type> GetCompatibleTypes()
		{
			List<Type> compatibleTypes = base.GetCompatibleTypes();
			ExplorerBaseNode nonFolderAncestor = GetNonFolderAncestor();
			if (nonFolderAncestor != null)
			{
				compatibleTypes.AddRange(nonFolderAncestor.GetCompatibleTypes());
			}
			return compatibleTypes;
		}
		/// <summary>
		/// Rejects null, blank or badly formed names. A root accepts any valid name, and the folder
		/// may keep its own name in another case. Otherwise no sibling folder may share the name
		/// ignoring case, so renaming to "data" fails beside a folder "Data".
		/// </summary>
		protected override bool GetIsRenameValid()
		{
			if (RenameTempText == null)
			{
				return false;
			}
			string text = RenameTempText.Trim();
			if (string.IsNullOrEmpty(text))
			{
				return false;
			}
			if (!IsValidFolderName(text))
			{
				return false;
			}
			if (base.IsRoot)
			{
				return true;
			}
			if (text.Equals(Text, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			foreach (ExplorerFolderNode item in base.Parent.Children.OfType<ExplorerFolderNode>())
			{
				if (item == this)
				{
					continue;
				}
				if (item.Text.Equals(text, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}
			return true;
		}
		private static bool IsValidFolderName(string name)
		{
			// Only letters, digits, '.', '_' and spaces pass, so "My_Folder 2" is valid and "a/b"
			// is not.
			return name.All((char chr) =>
			{
				if (!char.IsLetterOrDigit(chr) && chr != '.' && chr != '_')
				{
					return chr == ' ';
				}
				return true;
			});
		}


		private void RefreshPathsSet(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnPropertyChanged("HasNonEmptyChildren");
		}
		/// <summary>
		/// A child's IsRenaming change re-raises HasNonEmptyChildren. An IsExpanded change raises
		/// path-changed on each child folder and on each child whose subject is an IDisplayFolder.
		/// Other properties are ignored.
		/// </summary>
		private void ChildPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsRenaming"))
			{
				OnPropertyChanged("HasNonEmptyChildren");
				return;
			}
			if (e.PropertyName != "IsExpanded")
			{
				return;
			}
			foreach (ExplorerBaseNode item in base.Children.OfType<ExplorerBaseNode>())
			{
				if (item is ExplorerFolderNode)
				{
					item.InvokePathChangedEvent();
				}
				else if (item.Subject is IDisplayFolder)
				{
					item.InvokePathChangedEvent();
				}
			}
		}
	}
}

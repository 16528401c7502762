using System;
using System.ComponentModel;
using System.Collections.Generic;
using ICSharpCode.TreeView;
using System.Linq;
using System.Windows.Controls;
using System.Windows;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
	/// <summary>
	/// The type of node in the tree control
	/// </summary>
	public class RegisterTreeNodeViewModel : SharpTreeNode, IDisposable
	{
		private ITreeNodeInfoProvider _infoProvider;
		private string _name;
		private bool _hasVisibleChildren;

		/// <summary>
		/// Creates a RegisterTreeNodeViewModel with the specified infoProvider
		/// </summary>
		/// <param name="infoProvider">Reference to the ITreeNodeInfoProvider instance that provides information about this object</param>
		/// <exception cref="ArgumentNullException">thrown if infoProvider is null</exception>
		public RegisterTreeNodeViewModel( ITreeNodeInfoProvider infoProvider )
		{
			if( infoProvider == null )
			{
				throw new ArgumentNullException();
			}

			this._name = infoProvider.Name;
			this.InfoProvider = infoProvider;

			// A hidden child makes the parent recount its visible children. A shown child is
			// enough on its own to set the parent's flag, so no recount is needed then.
			this.PropertyChanged += ( a, b ) =>
			{
				var p = this?.Parent as RegisterTreeNodeViewModel;

				if( b.PropertyName == nameof( IsHidden ) )
				{
					if( p == null )
					{
						return;
					}

					if( IsHidden )
					{
						p.UpdateHasVisibleChildren();
					}
					else
					{
						p.HasVisibleChildren = true;
					}
				}
			};

			// FindNode walks Children directly, so children must already be present rather than
			// loaded on demand.
			this.LazyLoading = false; //required to be false for FindNode method to work correctly
		}

		/// <summary>
		/// Return the name of this object to the UI
		/// </summary>
		public override object Text
		{
			get
			{
				return Name;
			}
		}

		/// <summary>
		/// The name of this object
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}

			set
			{
				if( _name != value )
				{
					_name = value;

					this.RaisePropertyChanged( "Name" );
					this.RaisePropertyChanged( "Text" );
				}

				return;
			}
		}

		/// <summary>
		/// The expander appears only when at least one child is not hidden. A node whose children
		/// are all hidden looks like a leaf.
		/// </summary>
		public override bool ShowExpander => Children.Any( t => !t.IsHidden );

		/// <summary>
		/// True if objects of this type have recursive expand/collapse operations that are enabled
		/// </summary>
		public override bool CanExpandRecursively => true;

		public ITreeNodeInfoProvider InfoProvider
		{
			get { return _infoProvider; }

			set
			{
				if( _infoProvider == value )
				{
					return;
				}

				if( _infoProvider != null )
				{
					_infoProvider.PropertyChanged -= OnInfoProviderChanged;
					_infoProvider.Dispose();
				}

				// A null value is replaced by a namespace provider built from the current name, so
				// _infoProvider is never null after this setter runs. Dispose relies on this: it
				// swaps the provider out and disposes the old one, rather than leaving the field
				// empty.
				_infoProvider = value ?? new NamespaceNodeInfoProvider( _name );

				if( _infoProvider != null )
				{
					_infoProvider.PropertyChanged += OnInfoProviderChanged;

					Name = _infoProvider.Name;

					UpdateIsHidden();
				}

				RaisePropertyChanged( nameof( Icon ) );

				// After a swap, a node with no component and no children removes itself from its
				// parent. A root node is never removed.
				RemoveIfEmpty();
			}
		}

		private bool HasVisibleChildren
		{
			get { return _hasVisibleChildren; }
			set
			{
				if( _hasVisibleChildren == value )
				{
					return;
				}

				_hasVisibleChildren = value;

				RaisePropertyChanged( nameof( HasVisibleChildren ) );
				RaisePropertyChanged( nameof( ShowExpander ) );

				// Changing this flag recomputes IsHidden. The PropertyChanged handler then passes
				// that change on to the parent, so visibility can ripple up through every
				// ancestor.
				UpdateIsHidden();
			}
		}

		#region wpf-t114
		/// <summary>
		/// Dispose this tree node.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
		}

		public void Expand( bool recurse )
		{
			EpandNode( this, recurse );
		}

		/// <summary>
		/// Collapse this node
		/// </summary>
		/// <param name="recurse">if true, child nodes are recursively collapsed</param>
		public void Collapse( bool recurse )
		{
			CollapseNode( this, recurse );
		}

		public void CollapseChildren()
		{
			foreach( var child in this.Children )
			{
				CollapseNode( child, true );
			}
		}

		public void AddChildSorted( RegisterTreeNodeViewModel node )
		{
			var index = 0;
			foreach( var child in base.Children )
			{
				// The node goes before the first child whose text sorts after its name, using
				// culture-sensitive comparison. A node with an equal name goes after the existing
				// one. For example, inserting "b" among "a" and "c" gives index 1.
				if( string.Compare( node.Name, child.Text.ToString() ) < 0 )
				{
					break;
				}
				index++;
			}

			if( index < Children.Count )
			{
				base.Children.Insert( index, node );
			}
			else
			{
				base.Children.Add( node );
			}
		}

		public RegisterTreeNodeViewModel GetChild( string name )
		{
			// The match ignores case and returns the first hit. Children that are not
			// RegisterTreeNodeViewModel are skipped.
			return Children.OfType<RegisterTreeNodeViewModel>().FirstOrDefault( c => string.Equals( c.Text.ToString(), name, StringComparison.OrdinalIgnoreCase ) );
		}

		public override bool CanDelete()
		{
			// This check is recursive, so every descendant must be deletable. A leaf depends on
			// its provider alone.
			return InfoProvider.CanDelete && this.Children.All( n => n.CanDelete() );
		}

		public override void Delete()
		{
			base.Delete();
		}

		public override bool CanDrag( SharpTreeNode[] nodes )
		{
			return nodes.All( node => node is RegisterTreeNodeViewModel );
		}

		/// <summary>
		/// Perform a Drag/Drop operation starting from this node
		/// </summary>
		/// <param name="dragSource">The UIElement that is the source of the drag operation</param>
		/// <param name="nodes">The set of nodes to be dragged</param>
		public override void StartDrag( DependencyObject dragSource, SharpTreeNode[] nodes )
		{
			DragDrop.DoDragDrop( dragSource, Copy( nodes ), DragDropEffects.All );
		}

		/// <summary>
		/// Copy this node into a DataObject suitable for placing on the Clipboard and performing DragDrop operations
		/// </summary>
		/// <param name="nodes">THe set of nodes to be coped</param>
		/// <returns>An IDataObject suitable for placing on the clipboard or into DragDrop operations</returns>
		public override IDataObject Copy( SharpTreeNode[] nodes )
		{
			var nodeNames = new List<string>();
			foreach( var node in nodes.OfType<RegisterTreeNodeViewModel>() )
			{
				var dragText = node.InfoProvider.GetDragText();

				// A provider's own drag text takes precedence. Otherwise the dotted path built
				// from the node names is used.
				if( !string.IsNullOrEmpty( dragText ) )
				{
					nodeNames.Add( dragText );
				}
				else
				{
					nodeNames.Add( GetModuleQualifiedNodeName( node ) );
				}
			}

			var dataObject = new DataObject( "CogDragDropItem", nodeNames );
			// Only the first name is also offered as plain text, for drop targets that accept
			// text. If no nodes are copied, no text is set.
			var text = nodeNames.FirstOrDefault();
			if( text != null )
			{
				dataObject.SetText( text );
			}

			return dataObject;
		}

		string GetModuleQualifiedNodeName( RegisterTreeNodeViewModel a )
		{
			// get a dotted name for our domain object.
			// Note: to save code, it doesn't include a's root node, which seems reasonable
			// because the root object is the module (or sometimes blank?)
			var result = a.Name;
			// The walk stops before the root, so the root's name is never included. For example,
			// root > A > B > node gives "im.A.B.node".
			for( var n = a.Parent as RegisterTreeNodeViewModel; n != null; n = n.Parent as RegisterTreeNodeViewModel )
			{
				if( n.IsRoot )
				{
					break;
				}

				result = (string)n.Name + "." + result;
			}

			return "im." + result;
		}
		#endregion

		protected virtual void Dispose( bool disposing )
		{
			if( disposing )
			{
				InfoProvider = null;
			}
		}

		private bool RemoveIfEmpty()
		{
			if( Parent == null || _infoProvider.Component != null || Children.Count != 0 )
			{
				return false;
			}

			Parent.Children.Remove( this );
			return true;
		}

		private void UpdateIsHidden()
		{
			// A visible provider always shows the node. Otherwise the node stays shown only while
			// some child is visible.
			IsHidden = _infoProvider.IsVisible ? false : !HasVisibleChildren;
		}

		private void UpdateHasVisibleChildren()
		{
			HasVisibleChildren = Children.OfType<RegisterTreeNodeViewModel>().Any( n => !n.IsHidden );
		}

		private void OnInfoProviderChanged( object sender, PropertyChangedEventArgs e )
		{
			switch( e.PropertyName )
			{
				// A name change affects only the display, so it returns without touching
				// visibility.
				case nameof( _infoProvider.Name ):
				{
					Name = _infoProvider.Name;
					return;
				}

				case nameof( _infoProvider.IsVisible ):
				{
					UpdateIsHidden();
				}

				break;
			}
		}

		protected override void OnChildrenChanged( System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
		{
			// Visible children are recounted on every change, so a node whose provider is not
			// visible shows once a visible child is added.
			UpdateHasVisibleChildren();

			base.OnChildrenChanged( e );
		}

		private static void CollapseNode( SharpTreeNode node, bool recurse )
		{
			node.IsExpanded = false;

			if( !recurse )
			{
				return;
			}

			foreach( var child in node.Children )
			{
				CollapseNode( child, true );
			}
		}

		private static void EpandNode( SharpTreeNode node, bool recurse )
		{
			node.IsExpanded = true;

			if( recurse )
			{
				foreach( var child in node.Children )
				{
					EpandNode( child, true );
				}
			}
		}
	}
}

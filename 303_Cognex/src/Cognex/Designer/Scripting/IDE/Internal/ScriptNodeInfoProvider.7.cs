/*
 * Supplies the register-browser tree node for one script point of a scriptable component. It
 * computes the node's tree path, keeps its icon and return type in step with the component's
 * script definition, and decides whether the node passes a browser filter. The constructor stores
 * the script point before calling SetModel, because OnModelChanged reads the point's id while
 * subscribing to ScriptsModified. Static handlers behind the context-menu commands receive the
 * selected tree node view models as an object array and pick out the nodes backed by this
 * provider. They then edit, open, find, reconfigure or delete those scripts through the located
 * document manager and script configurators. The filter last passed to Filter is remembered so
 * visibility can be recomputed after scripts change or are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Scripting.IDE.Internal
{
	using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	/// <summary>
	/// Provides a tree view node info for a script.
	/// </summary>
	public class ScriptNodeInfoProvider : ComponentNodeInfoProvider
	{
		/// <summary>
		/// Configurators are resolved once, when the type is first used, and shared by every node;
		/// Reconfigure uses the first one that reports the component as reconfigurable.
		/// </summary>
		private static IEnumerable<IScriptConfigurator> _scriptConfigurators = Locator.Current.GetInstances<IScriptConfigurator>();
		private static readonly ImageSource EmptyScriptIcon = AssemblyResourceLoader.GetImage(new Uri(Cognex.Designer.Themes.Images.EmptyScript));
		private static readonly ImageSource ScriptIcon = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Scripting.IDE;component/Resources/ScriptConfigResources.xaml", UriKind.Relative));
		private IScriptableObject _scriptableObject;
		private ScriptablePoint _scriptPoint;
		/// <summary>
		/// Holds the filter from the latest Filter call. It stays null until Filter runs, and while
		/// it is null, script changes and deletions leave IsVisible untouched.
		/// </summary>
		private IRegisterBrowserFilter _markAsVisible;

		/// <summary>
		/// A node for one script point of a scriptable component; the point is set before the model, which reads its id.
		/// </summary>
		public ScriptNodeInfoProvider(IScriptableObject scriptableObject, ScriptablePoint scriptPoint)
			: base((IApplicationComponent)scriptableObject, scriptPoint.DisplayName, false)
		{
			// Must be set before SetModel, because the model change handler calls GetDefinition
			// with this point's id.
			_scriptPoint = scriptPoint;
			SetModel(scriptableObject);
		}

		/// <summary>
		/// Path of the node in the tree.
		/// </summary>
		public override string[] Path
		{
			[ MethodImpl( MethodImplOptions.NoInlining ) ]
			get
			{
				// User script items go under a fixed two-segment prefix taken from the string
				// table, followed by the base path.
				if (Component is UserScriptItem)
				{
					return new[] { LocalizedStrings.StringTable.WOcfVU2P9h(3178), LocalizedStrings.StringTable.WOcfVU2P9h(3196) }
						.Concat(base.Path).ToArray();
				}

				// Points other than the one whose id is compared here are listed under the
				// component's handle name, split on dots, plus one final segment made of a
				// string-table prefix and the point id. For a handle named "A.B" and id "X", the
				// segments are A, B and prefix+X. Empty segments from leading, trailing or doubled
				// dots are dropped.
				if (_scriptPoint.Id != LocalizedStrings.StringTable.WOcfVU2P9h(3160))
				{
					return ((IApplicationComponent)_scriptableObject).Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
						.Concat(new[] { LocalizedStrings.StringTable.WOcfVU2P9h(3224) + _scriptPoint.Id }).ToArray();
				}

				return base.Path;
			}
		}

		/// <summary>
		/// Whether the script has no definition.
		/// </summary>
		private bool IsEmptyScript
		{
			[ MethodImpl( MethodImplOptions.NoInlining ) ]
			get
			{
				// True when no model is attached, or when a point is set and the component has no
				// definition for its id. With a model but a null point, it is false.
				return _scriptableObject == null || _scriptPoint != null && _scriptableObject.GetDefinition(_scriptPoint.Id) == null;
			}
		}

		/// <summary>
		/// Refresh the icon.
		/// </summary>
		[ MethodImpl( MethodImplOptions.NoInlining ) ]
		protected void RefreshIcon()
		{
			// Uses EmptyScriptIcon when the definition is missing and ScriptIcon otherwise; it
			// runs after every model change and every script change.
			Icon = IsEmptyScript ? EmptyScriptIcon : ScriptIcon;
		}

		/// <summary>
		/// Upon changing the model, update the return type and icon.
		/// </summary>
		[ MethodImpl( MethodImplOptions.NoInlining ) ]
		protected override void OnModelChanged()
		{
			// A model that is not an IScriptableObject becomes null here, which takes the else
			// branch below and clears ReturnType.
			var newScriptableObject = InternalModel as IScriptableObject;

			// Unsubscribing the old object first stops a replaced or disposed model from still
			// refreshing this node.
			if (_scriptableObject != null)
			{
				_scriptableObject.ScriptsModified -= ScriptableObjectOnScriptsModified;
			}

			_scriptableObject = newScriptableObject;
			if ( _scriptableObject != null )
			{
				_scriptableObject.ScriptsModified += ScriptableObjectOnScriptsModified;
				// When the new object has no definition for the id, the previous ReturnType is
				// kept rather than cleared.
				if ( _scriptableObject.GetDefinition( _scriptPoint.Id ) != null )
				{
					ReturnType = _scriptableObject.GetDefinition( _scriptPoint.Id ).ReturnType;
				}
			}
			else
			{
				ReturnType = null;
			}

			RefreshIcon();
		}

		[ MethodImpl( MethodImplOptions.NoInlining ) ]
		private void ScriptableObjectOnScriptsModified( object sender , ScriptReferenceModifiedEventArgs e )
		{
			// A script change on the component may add or remove this point's definition, so the
			// icon, the return type and the filter visibility are all recomputed.
			RefreshIcon();

			if ( _scriptableObject.GetDefinition( _scriptPoint.Id ) != null )
			{
				ReturnType = _scriptableObject.GetDefinition( _scriptPoint.Id ).ReturnType;
			}

			if (_markAsVisible != null)
			{
				// Re-applies the remembered filter so that an empty-script filter hides or shows
				// this node as its definition appears or disappears.
				IsVisible = Filter( _markAsVisible );
			}
		}

		/// <summary>
		/// Release resources.
		/// </summary>
		/// <param name="disposing">Whether or not description is being disposed deterministically.</param>
		[ MethodImpl( MethodImplOptions.NoInlining ) ]
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// A null model goes through OnModelChanged, which detaches the ScriptsModified
				// handler and drops the object reference.
				SetModel( null );
			}

			base.Dispose( disposing );
		}

		#region ScriptNode Logic and Handlers


		#region ::EDIT::

        /// <summary>
        /// Open script editors for the selected nodes.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void EditSelectedScript( object a )
        {
	        // The command parameter must be an array of tree node view models; any other type
	        // makes the cast throw.
	        var regNodeVM = (RegisterTreeNodeViewModel[]) a;

	        foreach (var n in regNodeVM)
	        {
		        if (n == null)
		        {
			        continue;
		        }

		        // Editors open only in Runtime mode. The mode is checked for each node, so outside
		        // Runtime every node is skipped.
		        if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Runtime)
		        {
			        continue;
		        }

		        var scprovider = n.InfoProvider as ScriptNodeInfoProvider;

		        if (scprovider == null)
		        {
			        continue;
		        }

		        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent) scprovider._scriptableObject,
			        scprovider._scriptPoint.Id);
	        }
        }

        /// <summary>
        /// Open the script editor of the first selected node.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void OpenSelectedScript( object a )
        {
	        // Only the first selected node is used; an empty array gives null and the method
	        // returns.
	        var regNode = ((RegisterTreeNodeViewModel[]) a).FirstOrDefault();
	        var scprovider = regNode?.InfoProvider as ScriptNodeInfoProvider;

	        if (scprovider == null)
	        {
		        return;
	        }

	        Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent) scprovider._scriptableObject,
		        scprovider._scriptPoint.Id);
        }

        #endregion

		#region ::DELETE::

        /// <summary>
        /// Delete the selected scripts after confirmation.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void DeleteSelectedScript( object a )
        {
	        var regNodeVM = (RegisterTreeNodeViewModel[]) a;
	        string comfirmStr;

	        // With one node, the message names that node. With several nodes, the names are listed
	        // one per line. With more than four, only the first four are listed and a line with
	        // "?" follows, so six selected nodes show four names and then "?".
	        if (regNodeVM.Length == 1)
	        {
		        comfirmStr = string.Format(Resources.DoYouWantToDelete0, regNodeVM.First().Text);
	        }
	        else
	        {
		        comfirmStr = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;

		        if (regNodeVM.Length > 4)
		        {
			        comfirmStr += string.Join(Environment.NewLine, regNodeVM.Take(4).Select(n => n.Text));
			        comfirmStr = comfirmStr + Environment.NewLine + "?";
		        }
		        else
		        {
			        comfirmStr += string.Join(Environment.NewLine, regNodeVM.Select(n => n.Text));
		        }
	        }

	        // Nothing is deleted unless the user answers Yes.
	        if (MessageBoxHelper.ShowQuestion(comfirmStr, Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
	        {
		        return;
	        }

	        var docMgr = Locator.Current.GetInstance<IDocumentManager>();

	        foreach (var n in regNodeVM)
	        {
		        var scprovider2 = n?.InfoProvider as ScriptNodeInfoProvider;

		        if (scprovider2 == null)
		        {
			        continue;
		        }

		        // If a document for the component is open, its editor for this point is closed and
		        // no password is requested.
		        if (docMgr.CurrentDocuments.Any(doc => (object) doc.Subject == scprovider2._scriptableObject))
		        {
			        docMgr.CloseEditor((IApplicationComponent) scprovider2._scriptableObject, scprovider2._scriptPoint.Id);
		        }
		        else
		        {
			        // If no document for the component is open, a protected parent with no open
			        // document of its own needs its password. If that is not obtained, this node
			        // is skipped and the remaining nodes are still processed.
			        var protectableParent = (IProtectable) ProtectionHelper.GetProtectableParent((IApplicationComponent) scprovider2._scriptableObject);

			        if (protectableParent != null && protectableParent.IsProtected &&
			            docMgr.CurrentDocuments.All(doc => (object) doc.Subject != protectableParent))
			        {
				        string password;
				        if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out password))
				        {
					        continue;
				        }
			        }
		        }

		        // Removes the script for this point. Visibility is then recomputed with the
		        // remembered filter, if there is one.
		        scprovider2._scriptableObject.DetachScript(scprovider2._scriptPoint.Id);

		        if (scprovider2._markAsVisible != null)
		        {
			        scprovider2.IsVisible = scprovider2.Filter(scprovider2._markAsVisible);
		        }
	        }
        }

        /// <summary>
        /// Determine whether all selected nodes are scripts with a definition.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static bool CanDeleteSelectedScript( object a )
        {
	        // Every selected node must be a script node with a definition, so one non-script or
	        // empty node disables Delete. An empty array yields true, because All over no elements
	        // is true.
	        return ((RegisterTreeNodeViewModel[]) a)
		        .Select(n => n.InfoProvider as ScriptNodeInfoProvider)
		        .All(scprovider => scprovider != null && !scprovider.IsEmptyScript);
        }

        #endregion

		#region ::RE-CONFIGURE::

        /// <summary>
        /// Re-configure the script.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void Reconfigure( object a )
        {
	        var regNode = ((RegisterTreeNodeViewModel[]) a).FirstOrDefault();

	        if (regNode == null)
	        {
		        return;
	        }

	        var scprovider = regNode.InfoProvider as ScriptNodeInfoProvider;

	        // User script items are handled before the null test; the null-conditional lets a
	        // non-script node fall through to the return below.
	        if (scprovider?._scriptableObject is UserScriptItem)
	        {
		        ReconfigureUserScript((UserScriptItem) scprovider._scriptableObject, scprovider._scriptPoint.Id);
		        return;
	        }

	        if (scprovider == null)
	        {
		        return;
	        }

	        // If no configurator accepts the object, nothing happens; otherwise the first one that
	        // accepts it configures it.
	        if (!_scriptConfigurators.Any(sc => sc.IsReconfigurable(scprovider._scriptableObject)))
	        {
		        return;
	        }

	        _scriptConfigurators.First(sc => sc.IsReconfigurable(scprovider._scriptableObject)).Configure(scprovider._scriptableObject);
        }

        /// <summary>
        /// Re-configure a user script, unlocking it temporarily when it is protected.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void ReconfigureUserScript( UserScriptItem uScriptItem, string id )
        {
	        // Stays null for unprotected items, so the item is protected again only when it was
	        // unlocked here.
	        string password = null;

	        if (uScriptItem.IsProtected)
	        {
		        if (!ProtectionHelper.TryGetComponentPassword(uScriptItem, out password))
		        {
			        return;
		        }

		        // The item is unlocked only for the reconfiguration. Afterwards it is protected
		        // again with the same password while keeping its plain-text content.
		        uScriptItem.Unprotect(password);
	        }

	        Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(uScriptItem, id);

	        if (password != null)
	        {
		        uScriptItem.ProtectAndKeepPlainTextContent(password);
	        }
        }

        /// <summary>
        /// Determine whether the script can be reconfigured.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
		private static bool CanReconfigureSelectedScript( object a )
        {
	        var regNodeVM = (RegisterTreeNodeViewModel[]) a;

	        // Exactly one node must be selected, so SingleOrDefault below returns that one
	        // element.
	        if (regNodeVM.Length != 1)
	        {
		        return false;
	        }

	        var regNode = regNodeVM.SingleOrDefault();

	        if (regNode == null)
	        {
		        return false;
	        }

	        if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Runtime)
	        {
		        return false;
	        }

	        var scpro = regNode.InfoProvider as ScriptNodeInfoProvider;

	        if (scpro == null)
	        {
		        return false;
	        }

	        // User script items are always reconfigurable through ReconfigureUserScript; other
	        // components need a configurator that accepts them.
	        if (scpro._scriptableObject is UserScriptItem)
	        {
		        return true;
	        }

	        return _scriptConfigurators.Any(sc => sc.IsReconfigurable(scpro._scriptableObject));
        }

        #endregion

		#region ::NAVIGATE::

        /// <summary>
        /// Display references to the script.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        private static void FindSelectedScript(object a)
        {
	        var regNode = ((RegisterTreeNodeViewModel[]) a).FirstOrDefault();

	        if (regNode == null)
	        {
		        return;
	        }

	        var scprovider = regNode.InfoProvider as ScriptNodeInfoProvider;

	        if (scprovider == null)
	        {
		        return;
	        }

	        // The search term is the component's handle name, not the script point id.
	        Searcher.OpenSearch(((IApplicationComponent) scprovider._scriptableObject).Handle.Name, true);
        }

        /// <summary>
        /// Determine whether more than one script node is selected.
        /// </summary>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
		private static bool HasMultipleScriptsSelected( object a )
		{
			// Counts only non-null nodes backed by this provider; other selected nodes do not
			// count toward the limit of one.
			var count = 0;

			foreach (var n in (RegisterTreeNodeViewModel[]) a)
			{
				if (n != null && n.InfoProvider is ScriptNodeInfoProvider)
				{
					count++;
				}
			}

			return count > 1;
		}

		#endregion

		#endregion

		#region Public Overrides

        /// <summary>
        /// Get additional context menu items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ContextMenuEntry[] GetContextMenuItems()
        {
	        // Each command receives the selection array. Edit acts on every selected node, while
	        // Find and Navigate use only the first one and are disabled when more than one script
	        // node is selected. Edit, Find, Navigate and Re-configure are enabled only in Runtime
	        // mode; Delete depends only on the selection.
	        return new[]
	        {
		        new ContextMenuEntry()
		        {
			        Header = Resources._Edit,
			        Tooltip = Resources.Edit,
			        Icon = Cognex.Designer.Themes.Images.EditScriptIcon,
			        Command = new RelayCommand((o) => { EditSelectedScript(o); }, (o) =>
			        {
				        return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Runtime;
			        })
		        },

		        new ContextMenuEntry()
		        {
			        Header = Resources.Find_Reference,
			        Tooltip = Resources.FindReference,
			        Command = new RelayCommand((o) => { FindSelectedScript(o); }, (o) =>
			        {
				        return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Runtime &&
				               !HasMultipleScriptsSelected(o);
			        })
		        },

		        new ContextMenuEntry()
		        {
			        Header = Resources._NavigateTo,
			        Tooltip = Resources.NavigateTo,
			        Command = new RelayCommand((o) => { OpenSelectedScript(o); }, (o) =>
			        {
				        return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Runtime &&
				               !HasMultipleScriptsSelected(o);
			        })
		        },

		        new ContextMenuEntry()
		        {
			        Header = Resources.Re_configure,
			        Tooltip = Resources.Reconfigure,
			        Command = new RelayCommand((o) => { Reconfigure(o); }, (o) => { return CanReconfigureSelectedScript( o ); } )
		        },

		        new ContextMenuEntry()
		        {
			        Header = Resources._Delete,
			        Tooltip = Resources.Delete,
			        Icon = Cognex.Designer.Themes.Images.DeleteIcon,
			        Command = new RelayCommand((o) => { DeleteSelectedScript(o); }, (o) => { return CanDeleteSelectedScript( o ); } )
		        },
	        };
        }

        /// <summary>
        /// Open the script editor for this node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void ExecuteDefaultAction()
		{
			var devMode = Cognex.ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>();

			// Outside Runtime mode the default action does nothing.
			if (devMode.Mode == DevEnvMode.Runtime)
			{
				Cognex.ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent) _scriptableObject, _scriptPoint.Id);
			}
		}


        /// <summary>
        /// Determine whether this node passes the filter.
        /// </summary>
        /// <param name="filter">The register browser filter.</param>
        /// <returns>True if the node is visible with the filter.</returns>
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
		public override bool Filter( IRegisterBrowserFilter filter )
		{
			// Remembered before any check runs, so later script changes and deletions can re-run
			// this same filter.
			_markAsVisible = filter;

			// Any failing check hides the node. The checks run in order: empty scripts when those
			// are disabled, scripts disabled entirely, then data-type compatibility in both
			// directions.
			if (!filter.EnableEmptyScripts && IsEmptyScript)
			{
				return false;
			}

			if (!filter.EnableScripts)
			{
				return false;
			}

			// The to-type check needs the return type to be compatible with the target type; the
			// from-type check needs the source type to be compatible with the return type.
			if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(ReturnType, filter.FilterByToDataType))
			{
				return false;
			}

			if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType))
			{
				return false;
			}

			// Joins the path segments with backslashes, so A, B, C becomes A\B\C. A segment that
			// follows an empty first segment gets no separator.
			var treePath = Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : "\\" + p));

			// The name, then the joined path, then the return type's text are matched against the
			// filter text; the first match makes the node visible.
			if (StringUtil.SearchTermMatches(this.Name, filter.FilterText))
			{
				return true;
			}

			if (StringUtil.SearchTermMatches(treePath, filter.FilterText))
			{
				return true;
			}

			// A node with no return type can pass the text check only through its name or path.
			if (ReturnType == null)
			{
				return false;
			}

			return StringUtil.SearchTermMatches(ReturnType.ToString(), filter.FilterText);
		}
		#endregion
    }
}

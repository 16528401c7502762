/*
 * Drives one script node in the register browser tree, tied to a single script point on a
 * scriptable object. The node's path, icon, return type, context menu and filter visibility all
 * come from that object's script definition. OnModelChanged moves the ScriptsModified handler to
 * the new model. That event refreshes the icon and return type, and re-runs the stored filter once
 * Filter has been called. The static context-menu commands receive the selected
 * RegisterTreeNodeViewModel array and act on the nodes whose InfoProvider is a
 * ScriptNodeInfoProvider.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.IDE.Internal
{
	public class ScriptNodeInfoProvider : ComponentNodeInfoProvider
	{
		/// <summary>
		/// Shared by all instances; RefreshIcon shows this image while IsEmptyScript is true and
		/// the subroutine image otherwise.
		/// </summary>
		private static readonly ImageSource functionWithReturnTypeIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Images/FunctionIcon.png"));

		private static readonly ImageSource subroutineIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Images/SubroutineIcon.png"));

		/// <summary>
		/// Resolved once from the locator; reconfiguration uses the first configurator whose
		/// IsReconfigurable accepts the object.
		/// </summary>
		private static readonly IEnumerable<IScriptConfigurator> scriptConfigurators = Locator.Current.GetInstances<IScriptConfigurator>();

		/// <summary>
		/// Set only in OnModelChanged, which also moves the ScriptsModified subscription from the
		/// old object to the new one.
		/// </summary>
		private IScriptableObject scriptableObject;

		/// <summary>
		/// Its Id is the key passed to GetDefinition, OpenEditor, CloseEditor and DetachScript.
		/// </summary>
		private readonly ScriptablePoint scriptablePoint;

		/// <summary>
		/// Null until Filter runs; DeleteScripts and OnScriptsModified re-evaluate visibility only
		/// when a filter has been stored.
		/// </summary>
		private IRegisterBrowserFilter filter;

		public override string[] Path
		{
			get
			{
				if (base.Component is UserScriptItem)
				{
					// Example: a base path of ["A"] becomes ["", "User Scripts", "A"].
					return new string[2] { string.Empty, "User Scripts" }.Concat(base.Path).ToArray();
				}
				if (scriptablePoint.Id != "CustomScriptData")
				{
					IScriptableObject scriptableObject = this.scriptableObject;
					Handle handle = ((scriptableObject != null) ? scriptableObject.Handle : null);
					if (handle != null)
					{
						// RemoveEmptyEntries drops segments left by doubled or trailing dots. For
						// example, handle "Cam1..Tool" with point "OnRun" gives ["Cam1", "Tool",
						// "Scripts.OnRun"], so the last element keeps its dot.
						return this.scriptableObject.Handle.Name.Split(new char[1] { '.' }, StringSplitOptions.RemoveEmptyEntries).Concat(new string[1] { "Scripts" + "." + scriptablePoint.Id }).ToArray();
					}
					// With no handle the node has an empty path, so Filter can match it only by
					// Name or return type.
					return new string[0];
				}
				return base.Path;
			}
		}

		/// <summary>
		/// True when there is no model or the model has no definition for this point; false when a
		/// model exists but scriptablePoint is null.
		/// </summary>
		private bool IsEmptyScript
		{
			get
			{
				if (scriptableObject == null)
				{
					return true;
				}
				if (scriptablePoint != null)
				{
					return scriptableObject.GetDefinition(scriptablePoint.Id) == null;
				}
				return false;
			}
		}

		/// <summary>
		/// Each CanExecute predicate receives the selected node array. All commands except Delete
		/// require Design mode. Find Reference and Navigate To act on the first node only, so they
		/// are disabled when more than one script node is selected.
		/// </summary>
		public override ContextMenuEntry[] GetContextMenuItems()
		{
			return new ContextMenuEntry[5]
			{
				new ContextMenuEntry
				{
					Header = Resources._Edit,
					Tooltip = Resources.Edit,
					Icon = Images.EditScriptIcon,
					Command = new RelayCommand(OpenEditor, (object o) => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)
				},
				new ContextMenuEntry
				{
					Header = Resources.Find_Reference,
					Tooltip = Resources.FindReference,
					Command = new RelayCommand(FindReference, (object o) => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScriptNodes(o))
				},
				new ContextMenuEntry
				{
					Header = Resources._NavigateTo,
					Tooltip = Resources.NavigateTo,
					Command = new RelayCommand(NavigateTo, (object o) => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScriptNodes(o))
				},
				new ContextMenuEntry
				{
					Header = Resources.Re_configure,
					Tooltip = Resources.Reconfigure,
					Command = new RelayCommand(ReconfigureScript, CanReconfigureScript)
				},
				new ContextMenuEntry
				{
					Header = Resources._Delete,
					Tooltip = Resources.Delete,
					Icon = Images.DeleteIcon,
					Command = new RelayCommand(DeleteScripts, CanDelete)
				}
			};
		}

		public override void ExecuteDefaultAction()
		{
			// Opening is refused outside Design mode, matching the Edit command's predicate.
			if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
			{
				return;
			}
			Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scriptableObject, scriptablePoint.Id);
		}

		/// <summary>
		/// Opens an editor for every selected script node, skipping null and non-script nodes; the
		/// mode check repeats the predicate in case the command is invoked directly.
		/// </summary>
		private static void OpenEditor(object o)
		{
			if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
			{
				return;
			}
			IDocumentManager instance = Locator.Current.GetInstance<IDocumentManager>();
			foreach (RegisterTreeNodeViewModel rvm in (RegisterTreeNodeViewModel[])o)
			{
				if (rvm != null && rvm.InfoProvider is ScriptNodeInfoProvider scriptNodeInfoProvider)
				{
					instance.OpenEditor(scriptNodeInfoProvider.scriptableObject, scriptNodeInfoProvider.scriptablePoint.Id);
				}
			}
		}

		private static void DeleteScripts(object o)
		{
			RegisterTreeNodeViewModel[] nodes = (RegisterTreeNodeViewModel[])o;
			string text;
			// A single node is named in the question. Up to four nodes are listed one per line.
			// For more, only the first four are listed, followed by a "?" line; six nodes show
			// four names and "?".
			if (nodes.Length == 1)
			{
				text = string.Format(Resources.DoYouWantToDelete0, nodes.First().Text);
			}
			else
			{
				text = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
				if (nodes.Length <= 4)
				{
					text += string.Join(Environment.NewLine, nodes.Select((RegisterTreeNodeViewModel n) => n.Text));
				}
				else
				{
					text += string.Join(Environment.NewLine, nodes.Take(4).Select((RegisterTreeNodeViewModel n) => n.Text));
					text = text + Environment.NewLine + "?";
				}
			}
			if (MessageBoxHelper.ShowQuestion(text, Resources.DeleteConfirmationRequired) != System.Windows.MessageBoxResult.Yes)
			{
				return;
			}
			IDocumentManager instance = Locator.Current.GetInstance<IDocumentManager>();
			foreach (RegisterTreeNodeViewModel item in nodes)
			{
				ScriptNodeInfoProvider scriptNodeInfoProvider = item?.InfoProvider as ScriptNodeInfoProvider;
				if (scriptNodeInfoProvider == null)
				{
					continue;
				}
				// If an editor is open on the object, that editor is closed and the script is
				// detached without asking for a password.
				if (instance.CurrentDocuments.Any((DocumentEditor doc) => doc.Subject == (object)scriptNodeInfoProvider.scriptableObject))
				{
					instance.CloseEditor(scriptNodeInfoProvider.scriptableObject, scriptNodeInfoProvider.scriptablePoint.Id);
				}
				else
				{
					IProtectable protectable = ProtectionHelper.GetProtectableParent(scriptNodeInfoProvider.scriptableObject);
					// Otherwise, a protected parent that is not open in any editor needs its
					// password; if the password is not obtained, this node is skipped and the rest
					// continue.
					if (protectable != null && protectable.IsProtected && instance.CurrentDocuments.All((DocumentEditor doc) => doc.Subject != (object)protectable) && !ProtectionHelper.TryGetComponentPassword(protectable, out var password))
					{
						continue;
					}
				}
				scriptNodeInfoProvider.scriptableObject.DetachScript(scriptNodeInfoProvider.scriptablePoint.Id);
				// The stored filter is re-run after detaching, so the node can hide itself when
				// empty scripts are filtered out.
				if (scriptNodeInfoProvider.filter != null)
				{
					scriptNodeInfoProvider.IsVisible = scriptNodeInfoProvider.Filter(scriptNodeInfoProvider.filter);
				}
			}
		}

		private static bool CanDelete(object o)
		{
			// Every selected node must be a script node with a definition; one empty or non-script
			// node disables Delete. An empty selection passes All.
			return ((RegisterTreeNodeViewModel[])o).Select((RegisterTreeNodeViewModel n) => n.InfoProvider as ScriptNodeInfoProvider).All((ScriptNodeInfoProvider scriptNodeInfoProvider) => scriptNodeInfoProvider != null && !scriptNodeInfoProvider.IsEmptyScript);
		}

		private static void FindReference(object o)
		{
			// Only the first selected node is used, and the search term is its object's handle
			// name.
			RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
			if (node != null && node.InfoProvider is ScriptNodeInfoProvider scriptNodeInfoProvider)
			{
				Searcher.OpenSearch(scriptNodeInfoProvider.scriptableObject.Handle.Name, true);
			}
		}

		private static void NavigateTo(object o)
		{
			RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
			if (node?.InfoProvider is ScriptNodeInfoProvider scriptNodeInfoProvider)
			{
				Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scriptNodeInfoProvider.scriptableObject, scriptNodeInfoProvider.scriptablePoint.Id);
			}
		}

		/// <summary>
		/// User script items go through the protected path below; other objects go to the first
		/// configurator that reports them reconfigurable, and nothing happens if none does.
		/// </summary>
		private static void ReconfigureScript(object o)
		{
			RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();
			if (node == null)
			{
				return;
			}
			ScriptNodeInfoProvider scriptNodeInfoProvider = node.InfoProvider as ScriptNodeInfoProvider;
			if (scriptNodeInfoProvider?.scriptableObject is UserScriptItem userScriptItem)
			{
				ReconfigureScript(userScriptItem, scriptNodeInfoProvider.scriptablePoint.Id);
			}
			else if (scriptNodeInfoProvider != null && scriptConfigurators.Any((IScriptConfigurator sc) => sc.IsReconfigurable(scriptNodeInfoProvider.scriptableObject)))
			{
				scriptConfigurators.First((IScriptConfigurator sc) => sc.IsReconfigurable(scriptNodeInfoProvider.scriptableObject)).Configure(scriptNodeInfoProvider.scriptableObject);
			}
		}

		private static void ReconfigureScript(UserScriptItem userScriptItem, string scriptName)
		{
			IProtectable protectable = userScriptItem;
			string password = null;
			// Proceeds when the item is unprotected, already open in an editor, or its password is
			// obtained; password stays null in the first two cases.
			if (!userScriptItem.IsProtected || !Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All((DocumentEditor doc) => doc.Subject != (object)protectable) || ProtectionHelper.TryGetComponentPassword(protectable, out password))
			{
				Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(userScriptItem, scriptName, password);
			}
		}

		private static bool CanReconfigureScript(object o)
		{
			RegisterTreeNodeViewModel[] array = (RegisterTreeNodeViewModel[])o;
			// Exactly one node must be selected; Length is checked first, so SingleOrDefault
			// cannot throw.
			if (array.Length != 1)
			{
				return false;
			}
			RegisterTreeNodeViewModel node = array.SingleOrDefault();
			if (node == null || Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
			{
				return false;
			}
			ScriptNodeInfoProvider scriptNodeInfoProvider = node.InfoProvider as ScriptNodeInfoProvider;
			if (scriptNodeInfoProvider == null)
			{
				return false;
			}
			if (scriptNodeInfoProvider.scriptableObject is UserScriptItem)
			{
				return true;
			}
			// Non-user scripts are reconfigurable only when some configurator accepts the object;
			// the same test is repeated in ReconfigureScript.
			return scriptConfigurators.Any((IScriptConfigurator sc) => sc.IsReconfigurable(scriptNodeInfoProvider.scriptableObject));
		}

		private static bool HasMultipleScriptNodes(object o)
		{
			// Counts only script nodes. One script node plus other node types gives 1, so the
			// commands stay enabled.
			int num = 0;
			RegisterTreeNodeViewModel[] array = (RegisterTreeNodeViewModel[])o;
			foreach (RegisterTreeNodeViewModel registerTreeNodeViewModel in array)
			{
				if (registerTreeNodeViewModel != null && registerTreeNodeViewModel.InfoProvider is ScriptNodeInfoProvider)
				{
					num++;
				}
			}
			return num > 1;
		}

		/// <summary>
		/// The filter is stored so that script changes and deletes can re-evaluate visibility.
		/// Empty and disabled-script checks come first; with empty scripts enabled a node without a
		/// model has no definition.
		/// </summary>
		public override bool Filter(IRegisterBrowserFilter filter)
		{
			this.filter = filter;
			if (!filter.EnableEmptyScripts && IsEmptyScript)
			{
				return false;
			}
			if (!filter.EnableScripts)
			{
				return false;
			}
			// The definition is null when there is no model or no script at this point.
			IScriptDefinition definition = scriptableObject?.GetDefinition(scriptablePoint.Id);
			// A blank or "All" language filter accepts every language; any other value also
			// rejects nodes without a definition.
			if (!string.IsNullOrWhiteSpace(filter.ScriptLanguageFilter) && filter.ScriptLanguageFilter != "All")
			{
				if (definition == null || definition.Language != filter.ScriptLanguageFilter)
				{
					return false;
				}
			}
			// The target-type check passes the node's return type first, and the source-type check
			// passes it second.
			if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(base.ReturnType, filter.FilterByToDataType))
			{
				return false;
			}
			if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, base.ReturnType))
			{
				return false;
			}
			// Joins the path segments with dots, e.g. ["Cam1", "Tool", "Scripts.OnRun"] gives
			// "Cam1.Tool.Scripts.OnRun".
			string path = Path.Aggregate(string.Empty, (string current, string p) => current + ((current == string.Empty) ? p : ("." + p)));
			if (StringUtil.SearchTermMatches(Name, filter.FilterText) || StringUtil.SearchTermMatches(path, filter.FilterText))
			{
				return true;
			}
			// The displayed return type is the last fallback and is used only when it exists.
			if (base.DisplayedReturnType == null)
			{
				return false;
			}
			return StringUtil.SearchTermMatches(base.DisplayedReturnType, filter.FilterText);
		}

		protected override void OnModelChanged()
		{
			IScriptableObject model = base.InternalModel as IScriptableObject;
			// Unsubscribing before replacing the field stops the old model's events from
			// refreshing this node.
			if (scriptableObject != null)
			{
				scriptableObject.ScriptsModified -= OnScriptsModified;
			}
			scriptableObject = model;
			if (scriptableObject != null)
			{
				scriptableObject.ScriptsModified += OnScriptsModified;
				// If the new model lacks a definition, the previous ReturnType is left as it was;
				// it is cleared only when the model is null.
				if (scriptableObject.GetDefinition(scriptablePoint.Id) != null)
				{
					base.ReturnType = scriptableObject.GetDefinition(scriptablePoint.Id).ReturnType;
				}
			}
			else
			{
				base.ReturnType = null;
			}
			RefreshIcon();
		}

		protected void RefreshIcon()
		{
			base.Icon = (IsEmptyScript ? functionWithReturnTypeIcon : subroutineIcon);
		}

		private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
		{
			// The icon is refreshed on every change. The return type is updated only while a
			// definition exists, so detaching a script keeps the last type.
			RefreshIcon();
			if (scriptableObject.GetDefinition(scriptablePoint.Id) != null)
			{
				base.ReturnType = scriptableObject.GetDefinition(scriptablePoint.Id).ReturnType;
			}
			if (filter != null)
			{
				IsVisible = Filter(filter);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// SetModel(null) runs only on explicit disposal, before the base class disposes.
				SetModel(null);
			}
			base.Dispose(disposing);
		}
	}
}

/*
 * Supplies the tree-node behaviour for scripts in the Register Browser: where a node sits in the
 * tree, its context-menu commands, its double-click action, how it matches a filter, and how its
 * icon and return type stay current. The context-menu commands are static methods that receive the
 * selected nodes as a RegisterTreeNodeViewModel array and act on those whose InfoProvider is a
 * ScriptNodeInfoProvider, reaching documents, navigation and the designer mode through the service
 * locator. Each instance subscribes to its scriptable object's ScriptsModified event in
 * OnModelChanged and unsubscribes when the model changes again. Filter remembers the last filter
 * it was given, so that deletions and script changes can re-run it. The two icons and the
 * configurator list are shared by every instance and loaded once by the static constructor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.TreeView;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    /// <summary>
    /// This class represents an item in the Scripts tree of the <see cref="RegisterBrowserWindow"/>.
    /// </summary>
    public partial class ScriptNodeInfoProvider : ComponentNodeInfoProvider
    {
        /// <summary>
        /// Gets an array of strings that specifies the location of the item in the Register Browser tree.
        /// </summary>
        /// <remarks>
        /// The most popular way to use the Path property is to ensure that the item is located in a specific branch of the Register Browser tree.
        /// </remarks>
        public override string[] Path
        {
            get
            {
                // User script items go under the user-scripts branch, then a segment holding their
                // file path, then the base path.
                if (Component is UserScriptItem)
                {
                    return new[] { Resources.UserScripts, FilePath }.Concat(base.Path).ToArray();
                }

                // Every other script point except "Filter" is placed by its owner's dotted handle
                // name, so a handle "A.B" with point "Run" gives segments A, B and "<pre-existing
                // label>/Run"; the slash keeps the label and the id in one segment, and
                // RemoveEmptyEntries drops empty pieces left by leading or doubled dots.
                if (ScriptPoint.Id != "Filter")
                {
                    return ((IApplicationComponent)ScriptableObject).Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Concat(new[] { $"{Resources.PreExisting}/{ScriptPoint.Id}" }).ToArray();
                }

                // The "Filter" script point keeps the placement chosen by the base class.
                return base.Path;
            }
        }
        
        /// <summary>
        /// Gets an array of <see cref="ContextMenuEntry"/> objects, each of which represents a command that appears in the item's context menu in the Register Browser tree.
        /// </summary>
        /// <returns>An array of <see cref="ContextMenuEntry"/> objects.</returns>
        public override ContextMenuEntry[] GetContextMenuItems()
        {
            // Each command treats its parameter as the array of selected nodes. Edit and Delete
            // act on every selected script node, Find Reference and Navigate To are disabled once
            // two or more selected nodes are script nodes, and Reconfigure needs exactly one
            // selected node. Each can-execute predicate includes a Designing-mode test.
            return new[]
            {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Themes.Images.EditScriptIcon,
                    Command = new RelayCommand(o => EditScripts(o),
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designing),
                },

                new ContextMenuEntry
                {
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(o => FindScriptReferences(o),
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designing && !HasMultipleScriptNodes(o)),
                },

                new ContextMenuEntry
                {
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(o => NavigateToScript(o),
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designing && !HasMultipleScriptNodes(o)),
                },

                new ContextMenuEntry
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(o => Reconfigure(o),
                        o => CanReconfigureScript(o))
                },

                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Themes.Images.DeleteIcon,
                    Command = new RelayCommand(o => DeleteScripts(o),
                        o => CanDeleteScripts(o)),
                },
            };
        }

        /// <summary>
        /// Executes the default action associated with double-clicking on an item in the Register Browser tree.
        /// </summary>
        /// <remarks>The default action for the item 'Edit' script associated with the item.</remarks>
        public override void ExecuteDefaultAction()
        {
            // Outside Designing mode a double-click does nothing.
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Designing)
            {
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)ScriptableObject, ScriptPoint.Id);
            }
        }

        private static void EditScripts(object parameter)
        {
            var nodes = (RegisterTreeNodeViewModel[])parameter;

            foreach (RegisterTreeNodeViewModel node in nodes)
            {
                // The mode is re-read for each node, and null entries are skipped rather than
                // stopping the loop.
                if (node == null || ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Designing)
                {
                    continue;
                }

                // In a mixed selection, nodes backed by other provider types are ignored.
                ScriptNodeInfoProvider info = node.InfoProvider as ScriptNodeInfoProvider;

                if (info != null)
                {
                    ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)info.ScriptableObject, info.ScriptPoint.Id);
                }
            }
        }

        private static void DeleteScripts(object parameter)
        {
            var nodes = (RegisterTreeNodeViewModel[])parameter;

            string message;
            // A single node is named directly. With several, the names are listed one per line
            // under a header, capped at four: six nodes give the header, four names and one extra
            // resource line, while three nodes give the header and all three names.
            if (nodes.Length == 1)
            {
                message = string.Format(Resources.DoYouWantToDelete0, nodes.First().Text);
            }
            else
            {
                message = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
                if (nodes.Length > 4)
                {
                    message += string.Join(Environment.NewLine, nodes.Take(4).Select(n => n.Text));
                    message = message + Environment.NewLine + Localization.ResourceLookup.mHasaHnkXX(3252);
                }
                else
                {
                    message += string.Join(Environment.NewLine, nodes.Select(n => n.Text));
                }
            }

            // Nothing is detached unless the user answers Yes.
            if (MessageBoxHelper.ShowQuestion(message, Resources.DeleteConfirmationRequired) == MessageBoxResult.Yes)
            {
                foreach (var node in nodes)
                {
                    if (node == null)
                    {
                        continue;
                    }

                    ScriptNodeInfoProvider info = node.InfoProvider as ScriptNodeInfoProvider;

                    // Nodes whose script is already missing are skipped, since there is no script
                    // left to close or detach.
                    if (info != null && !info.IsScriptMissing)
                    {
                        //close the editor window on the script before deleting
                        ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CloseEditor((IApplicationComponent)info.ScriptableObject, info.ScriptPoint.Id);
                        // Detaching happens only after the editor is closed, so no open editor is
                        // left showing the removed script.
                        info.ScriptableObject.DetachScript(info.ScriptPoint.Id);

                        // Re-running the last filter lets the node react to its script now being
                        // missing; for example it is hidden when that filter disables empty
                        // scripts.
                        if (info.VisibilityFilter != null)
                        {
                            info.IsVisible = info.Filter(info.VisibilityFilter);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is invoked when the user selects the Find Reference command in the context menu for a script item.
        /// </summary>
        private static void FindScriptReferences(object parameter)
        {
            // Only the first element is examined; if it is not a script node, nothing happens even
            // when a later selected node is.
            var selectedItem = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();
            if (selectedItem != null && selectedItem.InfoProvider is ScriptNodeInfoProvider info)
            {
                // The search is run on the owning component's handle name, not on the script point
                // id.
                Searcher.OpenSearch(((IApplicationComponent)info.ScriptableObject).Handle.Name, true);
            }
        }

        /// <summary>
        /// This method is invoked when the user selects the Navigate To command in the context menu for a script item.
        /// </summary>
        private static void NavigateToScript(object parameter)
        {
            RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();

            // As with Find Reference, only the first selected node counts, and a non-script first
            // node makes this a no-op.
            ScriptNodeInfoProvider info = node != null ? (node.InfoProvider as ScriptNodeInfoProvider) : null;

            if (info != null)
            {
                ISystemNavigationService systemNavigation = ServiceLocator.Locator.Current.GetInstance<ISystemNavigationService>();
                string name = ((IApplicationComponent)info.ScriptableObject).Handle.Name;

                // Navigation goes to the owning component when the navigation service accepts its
                // name; otherwise the script's editor is opened instead.
                if (systemNavigation.CanNavigateTo(name, string.Empty))
                {
                    systemNavigation.NavigateTo(name, null);
                }
                else
                {
                    ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)info.ScriptableObject, info.ScriptPoint.Id);
                }
            }
        }

        private static bool HasMultipleScriptNodes(object o)
        {
            // Only non-null script nodes are counted, so one script node selected together with
            // other kinds of node still counts as a single script.
            int count = 0;
            var list = (RegisterTreeNodeViewModel[])o;
            foreach (var item in list)
            {
                if (item != null && item.InfoProvider is ScriptNodeInfoProvider)
                {
                    count++;
                }
            }

            return count > 1;
        }

        private static void Reconfigure(object parameter)
        {
            // CanReconfigureScript admits exactly one selected node, so the first element is the
            // whole selection.
            var item = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();
            if (item != null)
            {
                ScriptNodeInfoProvider info = item.InfoProvider as ScriptNodeInfoProvider;
                if (info == null)
                {
                    return;
                }

                // User scripts are reconfigured through the shared Scripts action with their
                // script point id; other objects are passed to a configurator, and when none
                // accepts them nothing happens.
                if (info.ScriptableObject is UserScriptItem)
                {
                    Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(info.ScriptableObject, info.ScriptPoint.Id);
                }
                else if (ScriptConfigurators.Any(sc => sc.IsReconfigurable(info.ScriptableObject)))
                {
                    // IsReconfigurable is evaluated again here; when several configurators accept
                    // the object, the first in enumeration order is used.
                    var configurator = ScriptConfigurators.First(sc => sc.IsReconfigurable(info.ScriptableObject));
                    configurator.Configure(info.ScriptableObject);
                }
            }
        }

        private static bool CanReconfigureScript(object parameter)
        {
            var nodes = (RegisterTreeNodeViewModel[])parameter;
            // Checking the length first means SingleOrDefault below cannot throw for a multi-node
            // selection.
            if (nodes.Length != 1)
            {
                return false;
            }

            var item = nodes.SingleOrDefault();
            if (item == null)
            {
                return false;
            }

            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Designing)
            {
                return false;
            }

            var info = item.InfoProvider as ScriptNodeInfoProvider;
            if (info == null)
            {
                return false;
            }

            // User scripts are always reconfigurable once the earlier checks pass; other objects
            // need at least one configurator that accepts them.
            if (info.ScriptableObject is UserScriptItem)
            {
                return true;
            }

            return ScriptConfigurators.Any(sc => sc.IsReconfigurable(info.ScriptableObject));
        }

        private static bool CanDeleteScripts(object parameter)
        {
            // Starts at true and is only ever cleared, so any failing node disables Delete for the
            // whole selection, and an empty selection returns true.
            bool canDelete = true;

            var nodes = (RegisterTreeNodeViewModel[])parameter;
            foreach (var node in nodes)
            {
                if (node == null)
                {
                    canDelete = false;
                    continue;
                }

                if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Designing)
                {
                    canDelete = false;
                    continue;
                }

                ScriptNodeInfoProvider info = node.InfoProvider as ScriptNodeInfoProvider;

                // A non-script node or a script that is already missing disables Delete for
                // everything selected.
                if (info == null || info.IsScriptMissing)
                {
                    canDelete = false;
                }
            }

            return canDelete;
        }

        /// <summary>
        /// Determines whether this script node passes the given filter.
        /// </summary>
        /// <param name="filter">The filter used to determine the types</param>
        /// <returns>boolean indicating validity</returns>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // The filter is stored before any test runs, so later re-evaluation reuses it even
            // when this call returns false.
            VisibilityFilter = filter;

            // Tests run from cheapest to broadest: empty-script and script switches first, then
            // type compatibility, then text matching.
            if (!filter.EnableEmptyScripts && IsScriptMissing)
            {
                return false;
            }

            if (!filter.EnableScripts)
            {
                return false;
            }

            // The to-type test asks whether the script's return type fits the requested target,
            // and the from-type test asks the reverse, so the arguments are swapped between the
            // two calls.
            if (filter.FilterByToDataType != null
                && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(ReturnType, filter.FilterByToDataType))
            {
                return false;
            }

            if (filter.FilterByFromDataType != null
                && !Cognex.Designer.Core.Internal.TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType))
            {
                return false;
            }

            // Joins the path segments with dots, so segments A, B and "Label/Run" become
            // "A.B.Label/Run", letting a search term match the node's place in the tree.
            string existingPath = Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : "." + p));

            if (StringUtil.SearchTermMatches(Name, filter.FilterText) ||
                StringUtil.SearchTermMatches(existingPath, filter.FilterText))
            {
                return true;
            }

            // When neither the name nor the path matches, the return type's text is tried; a null
            // return type means no match.
            return ReturnType != null && StringUtil.SearchTermMatches(ReturnType.ToString(), filter.FilterText);
        }

        private bool IsScriptMissing
        {
            get
            {
                // A script counts as missing when there is no scriptable object, or when a script
                // point is set but the object has no definition for its id; an object with a null
                // script point counts as present.
                return ScriptableObject == null || (ScriptPoint != null && ScriptableObject.GetDefinition(ScriptPoint.Id) == null);
            }
        }

        protected override void OnModelChanged()
        {
            // A model that is not an IScriptableObject is treated as null.
            IScriptableObject newModel = InternalModel as IScriptableObject;

            // The old object is unsubscribed before it is replaced, so it no longer calls back
            // into this node once the model has changed.
            if (ScriptableObject != null)
            {
                ScriptableObject.ScriptsModified -= OnScriptsModifiedEvent;
            }

            ScriptableObject = newModel;

            if (ScriptableObject != null)
            {
                ScriptableObject.ScriptsModified += OnScriptsModifiedEvent;

                // When the new object has no definition for this id, the previous return type is
                // kept.
                if (ScriptableObject.GetDefinition(ScriptPoint.Id) != null)
                {
                    ReturnType = ScriptableObject.GetDefinition(ScriptPoint.Id).ReturnType;
                }
            }
            else
            {
                ReturnType = null;
            }

            // The icon is recomputed on every model change, because the missing-script state
            // depends on the model.
            RefreshIcon();
        }

        protected void RefreshIcon()
        {
            // Shows the empty-script image while IsScriptMissing holds and the normal script image
            // otherwise.
            Icon = IsScriptMissing ? EmptyScriptIcon : ScriptIcon;
        }

        private void OnScriptsModifiedEvent(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Any script change on the owning object refreshes the icon, updates the return type
            // and, if a filter has been applied, recomputes visibility.
            RefreshIcon();

            // If the definition was removed, ReturnType keeps its last value while the icon
            // switches to the empty-script image.
            if (ScriptableObject.GetDefinition(ScriptPoint.Id) != null)
            {
                ReturnType = ScriptableObject.GetDefinition(ScriptPoint.Id).ReturnType;
            }

            if (VisibilityFilter != null)
            {
                IsVisible = Filter(VisibilityFilter);
            }
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The model is cleared only when disposing is true, following the Dispose(bool)
                // pattern, before the base class does its own cleanup.
                SetModel(null);
            }

            base.Dispose(disposing);
        }

        #endregion

        static ImageSource EmptyScriptIcon;

        static ImageSource ScriptIcon;

        /// <summary>
        /// Resolved once and shared by every instance; Reconfigure and CanReconfigureScript search
        /// it in enumeration order.
        /// </summary>
        internal static IEnumerable<IScriptConfigurator> ScriptConfigurators;

        /// <summary>
        /// Runs once before the type is first used, resolving every registered IScriptConfigurator
        /// and loading the empty-script and script icons that RefreshIcon picks between.
        /// </summary>
        static ScriptNodeInfoProvider()
        {
            ScriptConfigurators = ((IServiceLocator)ServiceLocator.Locator.Current).GetInstances<IScriptConfigurator>();
            EmptyScriptIcon = AssemblyResourceLoader.GetImage(new Uri(Themes.Images.EmptyScript));
            ScriptIcon = AssemblyResourceLoader.GetImage(new Uri(Localization.ResourceLookup.mHasaHnkXX(3262)));
        }
    }
}

/*
 * Supplies the register-browser tree behaviour for a node that stands for one script point on a
 * scriptable object. It builds the node's path, context menu and default action, and applies
 * browser filters. The shared _scriptableObject and _scriptPoint fields link a node to its script.
 * Static menu handlers receive the selected tree nodes as a RegisterTreeNodeViewModel array and
 * reach each node's fields through its InfoProvider. OnModelChanged subscribes to the object's
 * ScriptsModified event, so icon, return type and visibility (re-filtered with the last filter
 * seen) follow later script changes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.Scripting.IDE.Internal
{
    public partial class ScriptNodeInfoProvider : ComponentNodeInfoProvider
    {
        public override string[] Path
        {
            get
            {
                // User scripts get two fixed leading segments in front of the base path.
                if (Component is UserScriptItem)
                    return new[] { LookupString(2910), LookupString(2928) }.Concat(base.Path).ToArray();
                if (_scriptPoint.Id == LookupString(2892))
                    return base.Path;
                // Handle is null both when no scriptable object is attached and when the attached
                // one has no handle; either way the node gets an empty path.
                var handle = _scriptableObject != null ? ((IApplicationComponent) _scriptableObject).Handle : null;
                if (handle == null)
                    return new string[0];
                // The handle name is split on dots and the script point becomes the last segment;
                // for a handle "A.B" and point "Run" the result is "A", "B", then a looked-up
                // prefix plus "Run".
                return ((IApplicationComponent) _scriptableObject).Handle.Name
                    .Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                    .Concat(new[] { LookupString(2956) + _scriptPoint.Id })
                    .ToArray();
            }
        }

        public override ContextMenuEntry[] GetContextMenuItems()
        {
            // Every command below casts its parameter to RegisterTreeNodeViewModel[], so the menu
            // must be invoked with the current selection as that array.
            return new ContextMenuEntry[]
            {
                new ContextMenuEntry()
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand( o =>
                    {
                        // Edit acts on the whole selection, opening one editor per script node.
                        OpenEditors(o);
                    }, o =>
                    {
                        return ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit;
                    })
                },
                new ContextMenuEntry()
                {
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(o =>
                    {
                        SearchUsages(o);
                    },o =>
                    {
                        // Find Reference and Navigate To act on one node only, so they are
                        // disabled once two or more script nodes are selected.
                        return ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit &&
                               !IsMultiSelection(o);
                    })
                },
                new ContextMenuEntry()
                {
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(o =>
                    {
                        OpenScriptEditor(o);
                    },o =>
                    {
                        return ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit &&
                               !IsMultiSelection(o);
                    })
                },
                new ContextMenuEntry()
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(o =>
                    {
                        ReconfigureNodes(o);
                    },o =>
                    {
                        return CanReconfigure(o);
                    })
                },
                new ContextMenuEntry()
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Images.DeleteIcon,
                    Command = new RelayCommand(o =>
                    {
                        DeleteScripts(o);
                    },o =>
                    {
                        return CanDeleteScripts(o);
                    })
                }
            };
        }

        public override void ExecuteDefaultAction()
        {
            // Editors are opened only in Edit mode; in any other mode a double-click does nothing.
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
                return;

            ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent) _scriptableObject, _scriptPoint.Id);
        }

        private static void OpenEditors(object parameter)
        {
            foreach (var registerTreeNodeViewModel in (RegisterTreeNodeViewModel[]) parameter)
            {
                if (registerTreeNodeViewModel == null)
                    continue;
                // The mode is checked per node, so a mode change during the loop stops the
                // remaining editors from opening.
                if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode !=
                    DevEnvMode.Edit)
                    continue;
                var scriptNodeInfoProvider =
                    registerTreeNodeViewModel.InfoProvider as ScriptNodeInfoProvider;
                if (scriptNodeInfoProvider == null)
                    continue;
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>()
                    .OpenEditor((IApplicationComponent) scriptNodeInfoProvider._scriptableObject,
                        scriptNodeInfoProvider._scriptPoint.Id);
            }
        }

        private static void DeleteScripts(object parameter)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[]) parameter;
            string message;
            // One node is named directly; for several, at most four names are listed, and with
            // five or more a fixed extra line follows the first four.
            if (selectedNodes.Length == 1)
                message = String.Format(Resources.DoYouWantToDelete0, selectedNodes.First().Text);
            else
            {
                message = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
                if (selectedNodes.Length > 4)
                    message = message + String.Join(Environment.NewLine, selectedNodes.Take(4).Select(n => n.Text)) + Environment.NewLine + LookupString(2984);
                else
                    message = message + String.Join(Environment.NewLine, selectedNodes.Select(n => n.Text));
            }
            // Nothing is deleted unless the user answers Yes.
            if (MessageBoxHelper.ShowQuestion(message, Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
                return;
            var documentManager = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();
            foreach (var selectedNode in selectedNodes)
            {
                var scprovider = (selectedNode != null ? selectedNode.InfoProvider : null) as ScriptNodeInfoProvider;
                if (scprovider == null)
                    continue;
                // If an open document has this object as its subject, that script's editor is
                // closed before the script is detached.
                if (documentManager.CurrentDocuments.Any(doc => doc.Subject == (object) scprovider._scriptableObject))
                {
                    documentManager.CloseEditor((IApplicationComponent) scprovider._scriptableObject, scprovider._scriptPoint.Id);
                }
                else
                {
                    // Otherwise a protected parent that is not open in any document needs its
                    // password; if the password cannot be obtained, this node is skipped and its
                    // script stays attached.
                    var protectableParent = ProtectionHelper.GetProtectableParent((IApplicationComponent) scprovider._scriptableObject);
                    if (protectableParent != null && protectableParent.IsProtected &&
                        documentManager.CurrentDocuments.All(doc => doc.Subject != (object) protectableParent) &&
                        !ProtectionHelper.TryGetComponentPassword(protectableParent, out _))
                        continue;
                }
                scprovider._scriptableObject.DetachScript(scprovider._scriptPoint.Id);
                // After detaching, visibility is recomputed with the last filter so the node drops
                // out of a view that hides empty scripts.
                if (scprovider._filter == null)
                    continue;
                scprovider.IsVisible = scprovider.Filter(scprovider._filter);
            }
        }

        private static bool CanDeleteScripts(object parameter)
        {
            // Delete is allowed only when every selected node is a script node with an existing
            // script definition.
            return ((RegisterTreeNodeViewModel[]) parameter)
                .Select(n => n.InfoProvider as ScriptNodeInfoProvider)
                .All(scprovider => scprovider != null && !scprovider.IsEmptyScript());
        }

        private static void SearchUsages(object parameter)
        {
            // Only the first selected node is searched, using its component's handle name as the
            // search term.
            var registerTreeNodeViewModel = ((RegisterTreeNodeViewModel[]) parameter).FirstOrDefault();
            if (registerTreeNodeViewModel == null)
                return;
            var scprovider = registerTreeNodeViewModel.InfoProvider as ScriptNodeInfoProvider;
            if (scprovider == null)
                return;
            var handle = scprovider._scriptableObject != null ? ((IApplicationComponent) scprovider._scriptableObject).Handle : null;
            if (handle == null)
                return;
            Searcher.OpenSearch(handle.Name, true);
        }

        private static void ReconfigureNodes(object parameter)
        {
            var registerTreeNodeViewModel = ((RegisterTreeNodeViewModel[]) parameter).FirstOrDefault();
            if (registerTreeNodeViewModel == null)
                return;
            var scprovider = registerTreeNodeViewModel.InfoProvider as ScriptNodeInfoProvider;
            // User scripts go through their own reconfiguration path; any other object is handed
            // to the first registered configurator that reports it reconfigurable.
            if (scprovider?._scriptableObject is UserScriptItem userScriptItem)
            {
                ReconfigureUserScript(userScriptItem, scprovider._scriptPoint.Id);
                return;
            }
            if (scprovider != null && _scriptConfigurators.Any(sc => sc.IsReconfigurable(scprovider._scriptableObject)))
                _scriptConfigurators.First(sc => sc.IsReconfigurable(scprovider._scriptableObject)).Configure(scprovider._scriptableObject);
        }

        private static void ReconfigureUserScript(UserScriptItem userScriptItem, string scriptId)
        {
            string password = null;
            // A password is requested only when the item is protected and not already open in a
            // document; if it cannot be obtained, reconfiguration is abandoned. Otherwise password
            // stays null when passed on.
            if (userScriptItem.IsProtected &&
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => doc.Subject != (object) userScriptItem) &&
                !ProtectionHelper.TryGetComponentPassword((IProtectable) userScriptItem, out password))
                return;
            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(userScriptItem, scriptId, password);
        }

        private static bool CanReconfigure(object parameter)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[]) parameter;
            // Exactly one selected node is required, and Edit mode, before reconfiguration is
            // offered.
            if (selectedNodes.Length != 1)
                return false;
            var registerTreeNodeViewModel = selectedNodes.SingleOrDefault();
            if (registerTreeNodeViewModel == null)
                return false;
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
                return false;
            var scriptNodeInfoProvider =
                registerTreeNodeViewModel.InfoProvider as ScriptNodeInfoProvider;
            // User scripts are always reconfigurable; other objects need at least one configurator
            // that accepts them.
            if (scriptNodeInfoProvider?._scriptableObject is UserScriptItem)
                return true;
            return scriptNodeInfoProvider != null &&
                   _scriptConfigurators.Any(sc => sc.IsReconfigurable(scriptNodeInfoProvider._scriptableObject));
        }

        private static void OpenScriptEditor(object parameter)
        {
            RegisterTreeNodeViewModel registerTreeNodeViewModel;
            // Takes the first selected node; a null node or a non-script provider ends the call
            // without opening anything.
            var scprovider = (registerTreeNodeViewModel = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault()) == null
                ? (ScriptNodeInfoProvider)null
                : registerTreeNodeViewModel.InfoProvider as
                    ScriptNodeInfoProvider;
            if (scprovider == null)
                return;
            ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(
                (IApplicationComponent) scprovider._scriptableObject,
                (string) scprovider._scriptPoint.Id);
        }

        private static bool IsMultiSelection(object parameter)
        {
            var selectedScripts = 0;
            // Counts non-null script nodes; with two the count reaches 2 and the result is true,
            // with one it stays 1 and the result is false. Nodes of other kinds are not counted.
            foreach (var registerTreeNodeViewModel in (RegisterTreeNodeViewModel[])parameter)
            {
                // The post-increment compares the count before adding, so the loop breaks only on
                // the third script node, once the answer is already certain.
                if (registerTreeNodeViewModel != null)
                    if (registerTreeNodeViewModel.InfoProvider is ScriptNodeInfoProvider &&
                        selectedScripts++ > 1)
                        break;
            }
            return selectedScripts > 1;
        }

        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // The filter is kept so OnScriptsModified and DeleteScripts can re-apply it later.
            _filter = filter;
            if (!filter.EnableEmptyScripts && IsEmptyScript())
                return false;
            if (!filter.EnableScripts)
                return false;
            // Return type is checked in both directions: ReturnType against FilterByToDataType,
            // and FilterByFromDataType against ReturnType with the arguments reversed.
            if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(ReturnType, filter.FilterByToDataType))
                return false;
            if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType))
                return false;

            // Joins the path segments with a looked-up separator placed before every segment
            // except the first, so "A", "B" becomes A, separator, B.
            var str = Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : LookupString(4542) + p));
            // Text matches on the node name or the joined path; the displayed return type is tried
            // last, and only when one exists.
            if (Cognex.Designer.Utils.StringUtil.SearchTermMatches(Name, filter.FilterText) || Cognex.Designer.Utils.StringUtil.SearchTermMatches(str, filter.FilterText))
                return true;
            if (DisplayedReturnType == null)
                return false;
            return Cognex.Designer.Utils.StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText);
        }

        /// <summary>
        /// A node with no scriptable object is empty; with an object, it is empty when a script
        /// point is set but the object has no definition for its Id.
        /// </summary>
        private bool IsEmptyScript() => _scriptableObject == null || _scriptPoint != null && _scriptableObject.GetDefinition(_scriptPoint.Id) == null;

        protected override void OnModelChanged()
        {
            var scriptableObject = InternalModel as IScriptableObject;
            // The handler is removed from the previous object before the field is replaced, so the
            // old object's events no longer update this node.
            if (_scriptableObject != null)
                _scriptableObject.ScriptsModified -= OnScriptsModified;
            _scriptableObject = scriptableObject;
            if (_scriptableObject != null)
            {
                _scriptableObject.ScriptsModified += OnScriptsModified;
                // ReturnType is taken from the script definition when one exists.
                if (_scriptableObject.GetDefinition(_scriptPoint.Id) != null)
                    ReturnType = ((IScriptDefinition) _scriptableObject.GetDefinition(_scriptPoint.Id)).ReturnType;
            }
            else
                ReturnType = null;
            // Icon is refreshed last so it reflects the new object.
            RefreshIcon();
        }

        protected void RefreshIcon() => Icon = IsEmptyScript() ? EmptyScriptIcon : ScriptIcon;

        private void OnScriptsModified(object s, ScriptReferenceModifiedEventArgs e)
        {
            RefreshIcon();
            // After a script change the return type is read again from the current definition,
            // when there is one.
            if (_scriptableObject.GetDefinition(_scriptPoint.Id) != null)
                ReturnType = ((IScriptDefinition) _scriptableObject.GetDefinition(_scriptPoint.Id)).ReturnType;
            if (_filter == null)
                return;
            IsVisible = Filter(_filter);
        }

        protected override void Dispose(bool disposing)
        {
            // The model is cleared only when disposing managed state, before the base class
            // disposes.
            if (disposing)
                SetModel(null);
            base.Dispose(disposing);
        }

        static ScriptNodeInfoProvider()
        {
            // Configurators and both icons are loaded once per type and shared by all instances;
            // the icon URIs come from looked-up strings.
            _scriptConfigurators = ServiceLocator.Locator.Current.GetInstances<IScriptConfigurator>();
            EmptyScriptIcon = AssemblyResourceLoader.GetImage(new Uri(LookupString(2994)));
            ScriptIcon = AssemblyResourceLoader.GetImage(new Uri(LookupString(3160)));
        }

        /// <summary>
        /// Every fixed string in this class, such as path segments, separators and icon URIs, is
        /// obtained through this lookup by numeric id.
        /// </summary>
        private static string LookupString(int id) =>
            (string) ResourceLocator.iKdWf99IFo(id);
    }
}

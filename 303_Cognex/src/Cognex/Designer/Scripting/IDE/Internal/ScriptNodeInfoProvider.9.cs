/*
 * Supplies the components-explorer node for one script attached to a scriptable object: its tree
 * path, icon, context menu commands and filter matching. OnModelChanged binds the node to its
 * model as an IScriptableObject, subscribes to ScriptsModified and caches the script's return
 * type; the event handler later refreshes the icon, return type and visibility. Filter keeps the
 * last filter it received so that later script changes and deletions can rerun it and update
 * IsVisible. The static context menu commands receive the selected tree nodes as an array and act
 * only on nodes whose InfoProvider is a ScriptNodeInfoProvider. Most commands are enabled only
 * while the development environment is in Offline mode.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
#pragma warning disable SA1101 // Prefix local calls with this

    using System;
    using System.Collections.Generic;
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

    /// <summary>
    /// Provides a default <see cref="NodeInfoProvider"/> implementation for script items
    /// in the components explorer.
    /// </summary>
    public partial class ScriptNodeInfoProvider : ComponentNodeInfoProvider
    {
        // List of all script configurators
        private static IEnumerable<IScriptConfigurator> Configurators = ServiceLocator.Locator.Current.GetInstances<IScriptConfigurator>();

        /// <summary>
        /// Icon used when the script definition for this node's script point exists.
        /// </summary>
        private static readonly ImageSource ScriptIcon;

        /// <summary>
        /// Icon used when IsDefinitionMissing is true, that is, when there is no scriptable object
        /// or no definition for the script point.
        /// </summary>
        private static readonly ImageSource MissingScriptIcon;

        /// <summary>
        /// Last filter passed to Filter, stored so that ScriptsModified and DeleteScript can
        /// recompute IsVisible against it; it stays null until Filter has been called once.
        /// </summary>
        private IRegisterBrowserFilter recentRegisterBrowserFilter;

        /// <summary>
        /// Initializes static members of the <see cref="ScriptNodeInfoProvider"/> class.
        /// </summary>
        static ScriptNodeInfoProvider()
        {
            // Both icons are loaded once per type in the static constructor and shared by every
            // instance.
            ScriptIcon = AssemblyResourceLoader.GetImage(new Uri("Themes/Resources/Images/ScriptPlugin.png;component", UriKind.Relative));
            MissingScriptIcon = AssemblyResourceLoader.GetImage(new Uri("Themes/Resources/Images/Plugin2Error.png;component", UriKind.Relative));
        }

        /// <summary>
        /// Gets a value indicating the path to the node.
        /// </summary>
        /// <value>
        /// The path to the node.
        /// </value>
        public override string[] Path
        {
            // Path checks are made in order, and the first match decides the result.
            get
            {
                // User script items are grouped under the required and parent-missing headings,
                // followed by the base path.
                if (this.Component is UserScriptItem)
                {
                    return new[] { Resources._Required, Resources.ParentMissing }.Concat(base.Path).ToArray();
                }

                // One specific script point id keeps the base path unchanged.
                if (this.ScriptPoint.Id == ResourceStrings.Strings.ye7KbZYc0k(3172))
                {
                    return base.Path;
                }

                // Without a handle there is nothing to build a path from, so the path is empty.
                if (this.ScriptableObject?.Handle == null)
                {
                    return new string[0];
                }

                // The handle name is split on dots with empty segments dropped, and the
                // tab-prefixed script point id is appended; for example, handle "Page1.Button1"
                // with id "Click" gives ["Page1", "Button1", "\tClick"].
                return this.ScriptableObject.Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "\t" + this.ScriptPoint.Id }).ToArray();
            }
        }

        /// <summary>
        /// Assigned only in OnModelChanged; it is null whenever the model is not an
        /// IScriptableObject.
        /// </summary>
        private IScriptableObject ScriptableObject { get; set; }

        /// <summary>
        /// With a scriptable object but a null ScriptPoint this is false, so only a missing object
        /// or a missing definition for a known script point counts as missing.
        /// </summary>
        private bool IsDefinitionMissing => this.ScriptableObject == null || (this.ScriptPoint != null && this.ScriptableObject.GetDefinition(this.ScriptPoint.Id) == null);

        /// <summary>
        /// Gets an array of <see cref="ContextMenuEntry"/> items that are used to build the context menu to be displayed for a node.
        /// </summary>
        /// <returns>The array of menu items to be displayed in the node's context menu.</returns>
        public override ContextMenuEntry[] GetContextMenuItems()
        {
            // Each command casts its parameter to the selected node array, and each can-execute
            // lambda queries the mode provider every time it is evaluated.
            return new[]
            {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Themes.Images.EditScriptIcon,
                    Command = new RelayCommand(
                        o => Edit((RegisterTreeNodeViewModel[])o),
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline)
                },
                new ContextMenuEntry
                {
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(
                        o => FindRef((RegisterTreeNodeViewModel[])o),
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline && !HasMultipleProviders((RegisterTreeNodeViewModel[])o))
                },
                new ContextMenuEntry
                {
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(
                        o => NavigateToNode((RegisterTreeNodeViewModel[])o),
                        o => CanNavigateTo((RegisterTreeNodeViewModel[])o))
                },
                new ContextMenuEntry
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(
                        o => ReconfigureScripts((RegisterTreeNodeViewModel[])o),
                        o => CanReconfigureScripts((RegisterTreeNodeViewModel[])o))
                },
                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Themes.Images.DeleteIcon,
                    Command = new RelayCommand(
                        o => DeleteScript((RegisterTreeNodeViewModel[])o),
                        o => CanDeleteScript((RegisterTreeNodeViewModel[])o))
                }
            };
        }

        /// <summary>
        /// Executes the default action for this node.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            // Outside Offline mode the default action does nothing.
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline)
            {
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(this.ScriptableObject, this.ScriptPoint.Id);
            }
        }

        private static void Edit(RegisterTreeNodeViewModel[] items)
        {
            foreach (RegisterTreeNodeViewModel item in items)
            {
                // Each item is checked separately: null items and nodes from other providers are
                // skipped, and one editor is opened for each matching script node.
                if (item != null
                    && ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline
                    && item.InfoProvider is ScriptNodeInfoProvider scprovider)
                {
                    ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scprovider.ScriptableObject, scprovider.ScriptPoint.Id);
                }
            }
        }

        private static void FindRef(RegisterTreeNodeViewModel[] items)
        {
            // Only the first selected node is used; its can-execute blocks the command when two or
            // more script nodes are selected.
            if (items.FirstOrDefault() is RegisterTreeNodeViewModel item && item.InfoProvider is ScriptNodeInfoProvider scprovider)
            {
                // Opens a search for the scriptable object's handle name.
                Searcher.OpenSearch(scprovider.ScriptableObject.Handle.Name, true);
            }
        }

        private static void DeleteScript(RegisterTreeNodeViewModel[] items)
        {
            string question;
            // A single item is named in the question; otherwise up to four names are listed.
            if (items.Length == 1)
            {
                question = string.Format(Resources.DoYouWantToDelete0, items.First().Text);
            }
            else
            {
                question = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;
                // With more than four items, only the first four names are shown, followed by
                // "...". For example, six selected nodes show four names and an ellipsis.
                if (items.Length > 4)
                {
                    question += string.Join(Environment.NewLine, items.Take(4).Select(n => n.Text));
                    question += Environment.NewLine + "...";
                }
                else
                {
                    question += string.Join(Environment.NewLine, items.Select(n => n.Text));
                }
            }

            // Nothing is deleted unless the user answers Yes.
            if (MessageBoxHelper.ShowQuestion(question, Resources.DeleteConfirmationRequired) == System.Windows.MessageBoxResult.Yes)
            {
                var docManager = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();
                foreach (RegisterTreeNodeViewModel item in items)
                {
                    if (!(item?.InfoProvider is ScriptNodeInfoProvider scprovider))
                    {
                        continue;
                    }

                    // When an editor for the object is open, that script's editor is closed and
                    // the script is detached without asking for a password.
                    if (docManager.CurrentDocuments.Any(doc => doc.Subject == scprovider.ScriptableObject))
                    {
                        docManager.CloseEditor(scprovider.ScriptableObject, scprovider.ScriptPoint.Id);
                    }
                    else
                    {
                        // Otherwise, a protected parent with no open document requires its
                        // password; if the password is not obtained, the item is skipped and its
                        // script stays attached.
                        ProtectableObject protectable = ProtectionHelper.GetProtectableParent(scprovider.ScriptableObject);
                        if (protectable != null
                            && protectable.IsProtected
                            && docManager.CurrentDocuments.All(doc => doc.Subject != protectable)
                            && !ProtectionHelper.TryGetComponentPassword(protectable, out _))
                        {
                            continue;
                        }
                    }

                    // After detaching, visibility is recomputed against the last filter, so the
                    // node hides if the filter now excludes it.
                    scprovider.ScriptableObject.DetachScript(scprovider.ScriptPoint.Id);
                    if (scprovider.recentRegisterBrowserFilter != null)
                    {
                        scprovider.IsVisible = scprovider.Filter(scprovider.recentRegisterBrowserFilter);
                    }
                }
            }
        }

        private static bool CanDeleteScript(RegisterTreeNodeViewModel[] items)
        {
            // Enabled only when every selected node is a script node with an existing definition;
            // a single non-script node in the selection disables deletion.
            return items.Select(item => item.InfoProvider as ScriptNodeInfoProvider).All(scprovider => scprovider != null && scprovider.IsDefinitionMissing == false);
        }

        private static void ReconfigureScripts(RegisterTreeNodeViewModel[] items)
        {
            // Reconfiguration uses only the first selected node; an empty selection does nothing.
            RegisterTreeNodeViewModel item = items.FirstOrDefault();
            if (item == null)
            {
                return;
            }

            var scprovider = item.InfoProvider as ScriptNodeInfoProvider;
            // User script items take the password-aware path; other objects go to the first
            // configurator that reports them as reconfigurable, and nothing happens if no
            // configurator does.
            if (scprovider?.ScriptableObject is UserScriptItem userScriptItem)
            {
                Reconfigure(userScriptItem, scprovider.ScriptPoint.Id);
            }
            else if (scprovider != null && Configurators.Any(sc => sc.IsReconfigurable(scprovider.ScriptableObject)))
            {
                Configurators.First(sc => sc.IsReconfigurable(scprovider.ScriptableObject)).Configure(scprovider.ScriptableObject);
            }
        }

        private static void Reconfigure(UserScriptItem scriptableObject, string key)
        {
            string password = null;
            // A password is requested only when the item is protected and no open document has it
            // as its subject; otherwise password stays null and is passed on as null.
            if (scriptableObject.IsProtected && ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => doc.Subject != scriptableObject))
            {
                bool hasRequiredPassword = ProtectionHelper.TryGetComponentPassword((IProtectable)scriptableObject, out password);
                // If the user does not supply the password, reconfiguration is abandoned.
                if (hasRequiredPassword == false)
                {
                    return;
                }
            }

            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(scriptableObject, key, password);
        }

        private static bool CanReconfigureScripts(RegisterTreeNodeViewModel[] items)
        {
            // Requires exactly one selected node, Offline mode and a script provider.
            if (items.Length == 1
                && items.SingleOrDefault() is RegisterTreeNodeViewModel item
                && ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline
                && item.InfoProvider is ScriptNodeInfoProvider scprovider)
            {
                // User script items are always reconfigurable; other objects need at least one
                // configurator that claims them.
                if (scprovider.ScriptableObject is UserScriptItem)
                {
                    return true;
                }

                return Configurators.Any(sc => sc.IsReconfigurable(scprovider.ScriptableObject));
            }

            return false;
        }

        private static bool HasMultipleProviders(RegisterTreeNodeViewModel[] items)
        {
            // Counts script nodes in the selection, ignoring null items and other providers. For
            // example, script, folder, script gives 2, so the method returns true.
            int length = 0;
            foreach (RegisterTreeNodeViewModel item in items)
            {
                if (!(item?.InfoProvider is ScriptNodeInfoProvider))
                {
                    continue;
                }

                length++;
            }

            return length > 1;
        }

        private static void NavigateToNode(RegisterTreeNodeViewModel[] items)
        {
            // Opens the editor for the first selected script node; the Offline check is left to
            // CanNavigateTo.
            if (items.FirstOrDefault()?.InfoProvider is ScriptNodeInfoProvider scprovider)
            {
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scprovider.ScriptableObject, scprovider.ScriptPoint.Id);
            }
        }

        private static bool CanNavigateTo(RegisterTreeNodeViewModel[] items) => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline && !HasMultipleProviders(items);

        /// <inheritdoc/>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // The filter is stored before any early return, so later refreshes reuse it even when
            // this call rejects the node.
            this.recentRegisterBrowserFilter = filter;

            // The checks run in order: empty scripts, scripts disabled, language, data type
            // compatibility in both directions, then text matching.
            if (filter.EnableEmptyScripts == false && this.IsDefinitionMissing)
            {
                return false;
            }

            if (filter.EnableScripts == false)
            {
                return false;
            }

            IScriptDefinition definition = this.ScriptableObject?.GetDefinition(this.ScriptPoint.Id);
            // The language filter applies unless it is blank or equals one specific resource
            // string; a missing definition fails any active language filter.
            if (string.IsNullOrWhiteSpace(filter.ScriptLanguageFilter) == false
                && filter.ScriptLanguageFilter != ResourceStrings.Strings.ye7KbZYc0k(622)
                && (definition == null || definition.Language != filter.ScriptLanguageFilter))
            {
                return false;
            }

            // The node's return type must be compatible with the requested target type.
            if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(this.ReturnType, filter.FilterByToDataType))
            {
                return false;
            }

            // This is the reverse direction: the requested source type must be compatible with the
            // node's return type.
            if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this.ReturnType))
            {
                return false;
            }

            // Joins the path segments with "/"; for example, ["Page1", "Button1", "\tClick"]
            // becomes "Page1/Button1/\tClick".
            string path = this.Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : "/" + p));
            // A match on the name or the joined path is enough; otherwise matching falls back to
            // the displayed return type.
            if (StringUtil.SearchTermMatches(this.Name, filter.FilterText)
                || StringUtil.SearchTermMatches(path, filter.FilterText))
            {
                return true;
            }

            // Without a displayed return type there is nothing left to match, so the node is
            // rejected.
            if (this.DisplayedReturnType == null)
            {
                return false;
            }

            return StringUtil.SearchTermMatches(this.DisplayedReturnType, filter.FilterText);
        }

        /// <inheritdoc/>
        protected override void OnModelChanged()
        {
            // A model that is not an IScriptableObject becomes null here.
            var model = this.InternalModel as IScriptableObject;
            if (this.ScriptableObject != null)
            {
                // The handler is removed from the previous object before it is replaced, so events
                // from the old object no longer reach this node.
                this.ScriptableObject.ScriptsModified -= this.ScriptableObject_ScriptsModified;
            }

            this.ScriptableObject = model;
            if (this.ScriptableObject == null)
            {
                // With no scriptable object, the return type is cleared.
                this.ReturnType = null;
            }
            else
            {
                this.ScriptableObject.ScriptsModified += this.ScriptableObject_ScriptsModified;
                // The return type is updated only when a definition exists; otherwise the earlier
                // value is kept.
                if (this.ScriptableObject.GetDefinition(this.ScriptPoint.Id) != null)
                {
                    this.ReturnType = this.ScriptableObject.GetDefinition(this.ScriptPoint.Id).ReturnType;
                }
            }

            // The icon is refreshed to reflect the new model.
            this.RefreshIcon();
        }

        /// <summary>
        /// Refresh the node icon.
        /// </summary>
        protected void RefreshIcon()
        {
            // Evaluated on each call, so the icon follows the current definition state.
            this.Icon = this.IsDefinitionMissing ? MissingScriptIcon : ScriptIcon;
        }

        /// <summary>
        /// This method is called whenever the underlying scriptable object changes its scripts, for example
        /// when a script is changed or compiled.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The corresponding event arguments.</param>
        private void ScriptableObject_ScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Call the refresh in any case
            this.RefreshIcon();

            // Update the return type if needed
            if (this.ScriptableObject.GetDefinition(this.ScriptPoint.Id) != null)
            {
#pragma warning disable RCS1200, RCS1086
                // The definition is read again because the modification may have changed its
                // return type.
                this.ReturnType = ((IScriptDefinition)this.ScriptableObject.GetDefinition(this.ScriptPoint.Id)).ReturnType;
#pragma warning restore RCS1200, RCS1086
            }

            // Manage visibility
            if (this.recentRegisterBrowserFilter != null)
            {
                // Reruns the stored filter so the node shows or hides according to the modified
                // script.
                this.IsVisible = this.Filter(this.recentRegisterBrowserFilter);
            }
        }

        /// <summary>
        /// Invoked whenever the object is disposed.
        /// </summary>
        /// <param name="disposing">
        /// If <see langword="true"/> then this method disposes of any
        /// managed resources used by this object, including any that are
        /// used by the derived class; otherwise <see langword="false"/>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The model is cleared only during managed disposal, through SetModel with null,
            // before base disposal.
            if (disposing)
            {
                this.SetModel(null);
            }

            base.Dispose(disposing);
        }
    }
}

/*
 * Supplies the tree-browser node for one script attached to a scriptable object: its path, icon,
 * return type, filter match and context-menu commands. The model is taken in OnModelChanged, which
 * subscribes to the object's script changes; these refresh the icon and return type and re-run the
 * last filter to update visibility. The static command handlers receive the selected tree nodes as
 * an array and reach each node's provider through its InfoProvider. Shared state is limited to the
 * configurators and icons loaded once in the static constructor.
 */
namespace Cognex.Designer.Scripting.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Actions;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Themes;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.ServiceLocator;

    public class ScriptNodeInfoProvider : ComponentNodeInfoProvider<IApplicationComponent>
    {
        private static readonly ImageSource ScriptIcon;

        private static readonly ImageSource MissingScriptIcon;

        private static readonly IEnumerable<IScriptConfigurator> ScriptConfigurators;

        private IScriptableObject scriptable;

        private ScriptablePoint scriptablePoint;

        /// <summary>
        /// Last filter passed to Filter; null until Filter first runs, after which it is reused to
        /// recompute IsVisible when scripts change or are deleted.
        /// </summary>
        private IRegisterBrowserFilter filterCache;

        public override string[] Path
        {
            get
            {
                // Non-user scripts whose point id is the literal ".Internal." keep the path
                // produced by the base class.
                if (!(this.Component is UserScriptItem) && this.scriptablePoint.Id == ".Internal.")
                {
                    return base.Path;
                }

                if (!(this.Component is UserScriptItem))
                {
                    // Other non-user scripts build the path from the owner's handle name split on
                    // dots, plus a final segment ".dll" followed by the point id; for example name
                    // "A.B" and id "X" give ["A", "B", ".dllX"]. Without a handle the path is
                    // empty.
                    return ((IApplicationComponent)this.scriptable)?.Handle != null
                        ? ((IApplicationComponent)this.scriptable).Handle.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Concat(new string[] { ".dll" + this.scriptablePoint.Id }).ToArray()
                        : new string[0];
                }

                // User scripts are placed under the user-script and scripts headings ahead of the
                // base path.
                return new[] { Resources.UserScript, Resources.Scripts }.Concat(base.Path).ToArray();
            }
        }

        /// <summary>
        /// True when there is no scriptable object, false when there is one but no point, and
        /// otherwise true exactly when the object has no definition for the point's id.
        /// </summary>
        private bool IsScriptItemBuiltIn
        {
            get
            {
                if (this.scriptable == null)
                {
                    return true;
                }

                if (this.scriptablePoint == null)
                {
                    return false;
                }

                return this.scriptable.GetDefinition(this.scriptablePoint.Id) == null;
            }
        }

        /// <summary>
        /// Five entries; the mode provider is looked up again on every CanExecute query, so entries
        /// enable or disable as the mode changes. Find Reference and Navigate To are also disabled
        /// when more than one script node is selected.
        /// </summary>
        public override ContextMenuEntry[] GetContextMenuItems()
        {
            return new[]
            {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand(EditScript, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)
                },

                new ContextMenuEntry
                {
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(FindReference, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScriptNodes(o))
                },

                new ContextMenuEntry
                {
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(NavigateTo, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design && !HasMultipleScriptNodes(o))
                },

                new ContextMenuEntry
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(Configure, ReConfigureScriptItemCanExecute)
                },

                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Images.DeleteIcon,

                    Command = new RelayCommand(OnDelete, CanDeleteItems)
                }
            };
        }

        /// <summary>
        /// Outside Design mode the default action does nothing.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Design)
            {
                Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)this.scriptable, this.scriptablePoint.Id);
            }
        }

        /// <summary>
        /// Opens an editor for every selected script node, skipping null entries and nodes of other
        /// kinds; the mode is re-checked for each item.
        /// </summary>
        private static void EditScript(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            foreach (var item in selected)
            {
                if (item == null)
                {
                    continue;
                }

                if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Design)
                {
                    continue;
                }

                if (!(item.InfoProvider is ScriptNodeInfoProvider scriptProvider))
                {
                    continue;
                }

                Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)scriptProvider.scriptable, scriptProvider.scriptablePoint.Id);
            }
        }

        /// <summary>
        /// Only the first selected node is used; the search term is the handle name of that node's
        /// scriptable object.
        /// </summary>
        private static void FindReference(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            if (!(selected.FirstOrDefault() is RegisterTreeNodeViewModel item && item.InfoProvider is ScriptNodeInfoProvider scriptNodeInfoProvider))
            {
                return;
            }

            Searcher.OpenSearch(((IApplicationComponent)scriptNodeInfoProvider.scriptable).Handle.Name, true);
        }

        /// <summary>
        /// Opens only the first selected node's script; an empty selection or a non-script node
        /// does nothing.
        /// </summary>
        private static void NavigateTo(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            if (!(selected.FirstOrDefault()?.InfoProvider is ScriptNodeInfoProvider scriptProvider))
            {
                return;
            }

            Locator.Current.GetInstance<IDocumentManager>().OpenEditor((IApplicationComponent)scriptProvider.scriptable, scriptProvider.scriptablePoint.Id);
        }

        /// <summary>
        /// Every selected node must be a script node whose IsScriptItemBuiltIn is false. Because
        /// All is true for an empty sequence, an empty selection passes.
        /// </summary>
        private static bool CanDeleteItems(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            var scprovider =
                selected.Select(n => n.InfoProvider as ScriptNodeInfoProvider);

            return scprovider.All(scp => scp != null && !scp.IsScriptItemBuiltIn);
        }

        /// <summary>
        /// Uses only the first selected node. User script items go through the password-aware
        /// overload; any other scriptable is passed to the first configurator that reports it as
        /// reconfigurable, and nothing happens if none does.
        /// </summary>
        private static void Configure(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            var first = selected.FirstOrDefault();
            if (first == null)
            {
                return;
            }

            var ip = first.InfoProvider as ScriptNodeInfoProvider;
            var comp = ip?.scriptable;
            // The pattern match is done before the null check on ip because comp is already
            // null-safe through the conditional access.
            if (comp is UserScriptItem userScriptItem)
            {
                Configure(userScriptItem, ip.scriptablePoint.Id);
                return;
            }

            if (ip == null)
            {
                return;
            }

            var scriptConfigurator =
                ScriptNodeInfoProvider.ScriptConfigurators.FirstOrDefault(sc => sc.IsReconfigurable(ip.scriptable));

            scriptConfigurator?.Configure(ip.scriptable);
        }

        /// <summary>
        /// Allowed only for exactly one selected, non-null script node in Design mode, and then for
        /// user script items or objects some configurator can reconfigure.
        /// </summary>
        private static bool ReConfigureScriptItemCanExecute(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            if (selected.Length != 1)
            {
                return false;
            }

            var ip = selected.SingleOrDefault();
            if (ip == null)
            {
                return false;
            }

            if (!Locator.Current.GetInstance<IDevEnvModeProvider>().Mode.Equals(DevEnvMode.Design))
            {
                return false;
            }

            if (!(ip.InfoProvider is ScriptNodeInfoProvider scriptProvider))
            {
                return false;
            }

            if (scriptProvider.scriptable is UserScriptItem)
            {
                return true;
            }

            return ScriptNodeInfoProvider.ScriptConfigurators.Any(sc => sc.IsReconfigurable(scriptProvider.scriptable));
        }

        /// <summary>
        /// A password is requested only when the item is protected and no open document has it as
        /// subject; if that request fails the reconfiguration is abandoned. Otherwise password
        /// stays null.
        /// </summary>
        private static void Configure(UserScriptItem item, string code)
        {
            string password = null;

            if (item.IsProtected &&
                Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => doc.Subject != item) &&
                !ProtectionHelper.TryGetComponentPassword((IProtectable)item, out password))
            {
                return;
            }

            Cognex.Designer.IDE.Internal.Actions.Scripts.ReconfigureScript(item, code, password);
        }

        /// <summary>
        /// Asks once for confirmation, then detaches each selected script node's script.
        /// </summary>
        private static void OnDelete(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            string confirmationQuestion;

            if (selected.Length == 1)
            {
                confirmationQuestion = string.Format(Resources.DoYouWantToDelete0, selected.First().Text);
            }
            else
            {
                confirmationQuestion = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;

                // At most four names are listed; with six selected, the first four appear followed
                // by a line containing "...".
                if (selected.Length <= 4)
                {
                    confirmationQuestion += string.Join(Environment.NewLine, selected.Select(n => n.Text));
                }
                else
                {
                    confirmationQuestion += string.Join(Environment.NewLine, selected.Take(4).Select(n => n.Text));
                    confirmationQuestion += Environment.NewLine + "...";
                }
            }

            if (MessageBoxHelper.ShowQuestion(confirmationQuestion, Resources.DeleteConfirmationRequired) != MessageBoxResult.Yes)
            {
                return;
            }

            var docManager = Locator.Current.GetInstance<IDocumentManager>();

            foreach (var ip in selected)
            {
                var scriptNodeInfoProvider = ip?.InfoProvider as ScriptNodeInfoProvider;

                if (scriptNodeInfoProvider == null)
                {
                    continue;
                }

                // If an editor is open on the object it is closed, and no password is asked for.
                if (docManager.CurrentDocuments.Any(doc => doc.Subject == scriptNodeInfoProvider.scriptable))
                {
                    docManager.CloseEditor((IApplicationComponent)scriptNodeInfoProvider.scriptable, scriptNodeInfoProvider.scriptablePoint.Id);
                }
                else
                {
                    // Otherwise the nearest protectable parent decides: if it is protected, not
                    // open in any document, and its password is not supplied, this node is skipped
                    // and the remaining ones are still processed.
                    var protect = ProtectionHelper.GetProtectableParent((IApplicationComponent)scriptNodeInfoProvider.scriptable);

                    if (protect != null && protect.IsProtected &&
                        docManager.CurrentDocuments.All(doc => doc.Subject != protect) &&
                        !ProtectionHelper.TryGetComponentPassword(protect, out _))
                    {
                        continue;
                    }
                }

                scriptNodeInfoProvider.scriptable.DetachScript(scriptNodeInfoProvider.scriptablePoint.Id);

                // The node's visibility is recomputed against the cached filter so the change
                // shows in the tree.
                if (scriptNodeInfoProvider.filterCache != null)
                {
                    scriptNodeInfoProvider.IsVisible = scriptNodeInfoProvider.Filter(scriptNodeInfoProvider.filterCache);
                }
            }
        }

        /// <summary>
        /// Counts non-null selected nodes whose provider is a script provider; other node kinds do
        /// not count toward the limit of one.
        /// </summary>
        private static bool HasMultipleScriptNodes(object o)
        {
            var selected = (RegisterTreeNodeViewModel[])o;

            return selected.Where(r => r != null).Select(r => r.InfoProvider).OfType<ScriptNodeInfoProvider>().Count() > 1;
        }

        /// <summary>
        /// Caches the filter first, so later updates reuse it even when this call returns false.
        /// Language, source and target type checks exclude the node; after them it matches if the
        /// filter text hits the name, the dotted path or the displayed return type.
        /// </summary>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            this.filterCache = filter;

            if (!filter.EnableEmptyScripts && this.IsScriptItemBuiltIn)
            {
                return false;
            }

            if (!filter.EnableScripts)
            {
                return false;
            }

            var scriptDefinition = this.scriptable?.GetDefinition(this.scriptablePoint.Id);

            // An empty, whitespace or "All" language filter matches any language; otherwise a node
            // without a definition never matches.
            if (!string.IsNullOrWhiteSpace(filter.ScriptLanguageFilter) && filter.ScriptLanguageFilter != "All")
            {
                if (scriptDefinition == null || scriptDefinition.Language != filter.ScriptLanguageFilter)
                {
                    return false;
                }
            }

            // The type checks run in opposite directions: the return type must be compatible with
            // the target type, and the source type compatible with the return type.
            if (filter.FilterByToDataType != null && !TypeHelper.IsTypeCompatible(this.ReturnType, filter.FilterByToDataType))
            {
                return false;
            }

            if (filter.FilterByFromDataType != null && !TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, this.ReturnType))
            {
                return false;
            }

            // Joins the path with dots; ["A", "B", ".dllX"] becomes "A.B..dllX".
            string name = this.Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : "." + p));

            if (StringUtil.SearchTermMatches(this.Name, filter.FilterText))
            {
                return true;
            }

            if (StringUtil.SearchTermMatches(name, filter.FilterText))
            {
                return true;
            }

            if (this.DisplayedReturnType == null)
            {
                return false;
            }

            return StringUtil.SearchTermMatches(this.DisplayedReturnType, filter.FilterText);
        }

        /// <summary>
        /// Moves the ScriptsModified subscription from the previous model to the new one, so a
        /// replaced object can no longer refresh this node.
        /// </summary>
        protected override void OnModelChanged()
        {
            var scriptableObject = this.InternalModel as IScriptableObject;

            if (this.scriptable != null)
            {
                this.scriptable.ScriptsModified -= this.OnScriptsModified;
            }

            this.scriptable = scriptableObject;

            if (this.scriptable == null)
            {
                this.ReturnType = null;
            }
            else
            {
                this.scriptable.ScriptsModified += this.OnScriptsModified;

                // If the new object has no definition for the point, ReturnType keeps its previous
                // value; it is cleared only when there is no object.
                if (this.scriptable.GetDefinition(this.scriptablePoint.Id) != null)
                {
                    this.ReturnType = this.scriptable.GetDefinition(this.scriptablePoint.Id).ReturnType;
                }
            }

            this.RefreshIcon();
        }

        /// <summary>
        /// ScriptIcon is shown when IsScriptItemBuiltIn is true, MissingScriptIcon otherwise.
        /// </summary>
        protected void RefreshIcon()
        {
            this.Icon = this.IsScriptItemBuiltIn ? ScriptIcon : MissingScriptIcon;
        }

        /// <summary>
        /// Keeps the icon and return type in step with the object's scripts, then re-applies the
        /// cached filter, if any, so visibility follows the change.
        /// </summary>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            this.RefreshIcon();

            //// update return type
            if (this.scriptable.GetDefinition(this.scriptablePoint.Id) != null)
            {
                this.ReturnType = this.scriptable.GetDefinition(this.scriptablePoint.Id).ReturnType;
            }

            if (this.filterCache != null)
            {
                this.IsVisible = this.Filter(this.filterCache);
                return;
            }
        }

        /// <summary>
        /// The model is cleared only on explicit disposal, before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SetModel(null);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once per type, so every node shares the same configurator set and icon instances.
        /// </summary>
        static ScriptNodeInfoProvider()
        {
            ScriptConfigurators = Locator.Current.GetInstances<IScriptConfigurator>();
            ScriptIcon = AssemblyResourceLoader.GetImage(new Uri(@"/20;component/Images/Icons/ScriptIcon.png", UriKind.Relative));
            MissingScriptIcon = (ImageSource)AssemblyResourceLoader.GetImage(new Uri(@"/Images/UsersScriptIcon.png", UriKind.Relative));
        }
    }
}

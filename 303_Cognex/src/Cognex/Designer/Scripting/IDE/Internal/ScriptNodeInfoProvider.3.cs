/*
 * Supplies the register browser tree node for one script attached to a scriptable object. It
 * builds the node's path, chooses its icon, decides its visibility under a browser filter, and
 * offers a context menu to edit, find references, navigate, reconfigure and delete. When the model
 * changes, OnModelChanged moves the ScriptsModified subscription to the new scriptable object and
 * caches the script's return type. Each later modification refreshes the icon and return type and
 * re-runs the last filter that Filter stored. The static command handlers receive the selected
 * nodes as a RegisterTreeNodeViewModel array and reach each node's provider through InfoProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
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
    /// <summary>
    /// Represents browser tree node if script is registered in application.
    /// </summary>
    public class ScriptNodeInfoProvider : ComponentNodeInfoProvider
    {
        /// <summary>
        /// Runs once for the type, so every node shares the two icons and the same set of
        /// configurators resolved from the service locator.
        /// </summary>
        static ScriptNodeInfoProvider()
        {
            emptyScriptIcon = AssemblyResourceLoader.GetImage(new Uri(Images.EmptyScript));
            Configurators = ServiceLocator.Locator.Current.GetInstances<IScriptConfigurator>();
            scriptIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/unreadable.png"));
        }

        /// <summary>
        /// Chooses between three path shapes. A UserScriptItem component gets two fixed leading
        /// segments before the base path. One specific model id keeps the base path. Any other
        /// script splits its handle name on dots, drops empty segments and appends "[" plus the id,
        /// so handle "A.B" with id "x" gives {"A", "B", "[x"}.
        /// </summary>
        public override string[] Path
        {
            get
            {
                if (Component is UserScriptItem)
                    return new string[] { "<unreadable>", "<unreadable>" }.Concat(base.Path).ToArray();

                if (Model.Id == "<unreadable>")
                    return base.Path;

                var target = scriptableObject;

                // Without a scriptable object or handle there is nothing to split, so the node
                // gets an empty path rather than a null one.
                if (target == null || target.Handle == null) return new string[0];

                return target.Handle.Name
                    .Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
                    .Concat(new string[] { "[" + Model.Id })
                    .ToArray();
            }
        }

        /// <summary>
        /// This method performs configuration of the context menu displayed in Explorer for selected objects.
        /// </summary>
        /// <returns>List of context menu items if any.</returns>
        /// <remarks>Override this method in derived classes if you need to define your own context menu.</remarks>
        public override ContextMenuEntry[] GetContextMenuItems()
        {
            // Each command's can-execute delegate is evaluated against the current selection. Edit
            // accepts several selected nodes, while Find References and Navigate To are disabled
            // once more than one script node is selected.
            ContextMenuEntry[] entries =
            {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand(
                        o => Edit(o), 
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit)
                },
                new ContextMenuEntry
                {  
                    Header = Resources.Find_Reference,
                    Tooltip = Resources.FindReference,
                    Command = new RelayCommand(
                        o => FindReferences(o), 
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit && !HasMultipleSelected(o))
                },
                new ContextMenuEntry
                { 
                    Header = Resources._NavigateTo,
                    Tooltip = Resources.NavigateTo,
                    Command = new RelayCommand(
                        o => NavigateTo(o), 
                        o => ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Edit && !HasMultipleSelected(o))
                },
                new ContextMenuEntry
                {
                    Header = Resources.Re_configure,
                    Tooltip = Resources.Reconfigure,
                    Command = new RelayCommand(
                        o => Reconfigure(o), 
                        o => CanReconfigure(o))
                },
                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Images.DeleteIcon,
                    Command = new RelayCommand(
                        o => Delete(o), 
                        o => CanDelete(o))
                },
            };

            return entries;
        }

        /// <summary>
        /// Opens the editor for this node's script id on its scriptable object.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            // Disable double click opening while in run mode.
            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
                return;

            ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scriptableObject, Model.Id);
        }

        /// <summary>
        /// Recalculates if <see cref="RegisterTreeNodeViewModel"/> should be isible by checking againts filter passed.
        /// </summary>
        /// <param name="filter">Filter options for Register browser.</param>
        /// <returns><c>True</c> if node should be visible, othervise <c>False</c>.</returns>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // The filter is kept so that OnReferenceModified and Delete can later recompute
            // visibility with the same options.
            this.filter = filter;

            // Checks run cheapest first: empty-script exclusion, scripts disabled, type
            // compatibility in each direction, and finally the text search.
            if (filter.EnableEmptyScripts == false && DisplayFirstScriptAsEmpty)
                return false;

            if (!filter.EnableScripts)
                return false;

            if (filter.FilterByToDataType != null)
            {
                // For a target type, the node's return type must be compatible with the requested
                // type. The source-type check below passes the arguments in the opposite order.
                if (!TypeHelper.IsTypeCompatible(ReturnType, filter.FilterByToDataType))
                    return false;
            }

            if (filter.FilterByFromDataType != null)
            {
                if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, ReturnType))
                    return false;
            }

            // Joins the path segments with dots, so {"A", "B", "[x"} becomes "A.B.[x", which lets
            // the search text match the dotted name.
            string path = Path.Aggregate(string.Empty, (current, p) => current + (current == string.Empty ? p : @"." + p));

            if (StringUtil.SearchTermMatches(Name, filter.FilterText) || StringUtil.SearchTermMatches(path, filter.FilterText))
                return true;

            // As a last resort the displayed return type text is searched; when it is null the
            // node is hidden.
            return DisplayedReturnType != null ? StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText) : false;
        }

        /// <summary>
        /// Test if there is no definition of the script present for this node.
        /// This might be in two cases. When original app was exported and reimported, or when the script 
        /// is containined within genuninly broken document.
        /// </summary>
        private bool DisplayFirstScriptAsEmpty
        {
            // True when there is no scriptable object, or when a model exists but its id has no
            // definition on the object. With a null model and a non-null object it is false.
            get { return scriptableObject == null || (Model != null && scriptableObject.GetDefinition(Model.Id) == null); }
        }

        /// <summary>
        /// Synchronize return type and properties of the node with model and MachineVision.
        /// </summary>	
        protected override void OnModelChanged()
        {
            // An internal model that is not an IScriptableObject leaves the node with no
            // scriptable object and a null return type.
            var newScriptableObject = InternalModel as IScriptableObject;

            // Unsubscribing before replacing the reference stops the old object from calling back
            // into this node after the switch.
            if (scriptableObject != null)
                scriptableObject.ScriptsModified -= OnReferenceModified;

            scriptableObject = newScriptableObject;

            if (scriptableObject != null)
            {
                scriptableObject.ScriptsModified += OnReferenceModified;

                // The return type is updated only when a definition exists. Otherwise the
                // previously cached value remains while the object is non-null.
                if (scriptableObject.GetDefinition(Model.Id) != null)
                    ReturnType = (scriptableObject.GetDefinition(Model.Id) as IScriptDefinition).ReturnType;
            }
            else
            {
                ReturnType = null;
            }

            // Runs after the assignment because the icon choice reads the new scriptable object.
            RefreshIcon();
        }

        /// <summary>
        /// Refreshes an icon of the tree node depending if this script is empty or not
        /// </summary>
        protected void RefreshIcon()
        {
            Icon = DisplayFirstScriptAsEmpty ? emptyScriptIcon : scriptIcon;
        }			

        /// <summary>
        /// Handles any script change on the scriptable object by re-deriving the icon, return type
        /// and, when a filter has been applied, visibility.
        /// </summary>
        void OnReferenceModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            RefreshIcon();

            if (scriptableObject.GetDefinition(Model.Id) != null)
                ReturnType = (scriptableObject.GetDefinition(Model.Id) as IScriptDefinition).ReturnType;

            // Until Filter has been called at least once there are no stored options, so
            // visibility is left as it is.
            if (filter == null)
                return;

            IsVisible = Filter(filter);
        }

        /// <summary>
        /// Passing a null model to SetModel on disposal releases the reference to the scriptable
        /// object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetModel(null);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The selection arrives as an untyped object and is cast to the node array. Null entries,
        /// nodes of other kinds, and the run mode are skipped item by item, so one editor opens per
        /// qualifying script node.
        /// </summary>
        private static void Edit(object selectedItems)
        {
            var items = (RegisterTreeNodeViewModel[])selectedItems;

            foreach (var item in items)
            {
                if (item == null || ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
                    continue;

                var provider = item.InfoProvider as ScriptNodeInfoProvider;

                if (provider != null)
                    ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(provider.scriptableObject, provider.Model.Id);
            }
        }

        private static void FindReferences(object selectedItems)
        {
            // Only the first selected node is used. The can-execute check keeps this to a single
            // script node.
            var item = ((RegisterTreeNodeViewModel[])selectedItems).FirstOrDefault();

            if (item == null)
                return;

            var scprovider = item.InfoProvider as ScriptNodeInfoProvider;
            if (scprovider != null && scprovider.scriptableObject != null && scprovider.scriptableObject.Handle != null)
                Searcher.OpenSearch(scprovider.scriptableObject.Handle.Name, true);
        }

        private static void Reconfigure(object selectedItems)
        {
            var item = ((RegisterTreeNodeViewModel[])selectedItems).FirstOrDefault();

            if (item == null)
                return;

            var scprovider = item.InfoProvider as ScriptNodeInfoProvider;

            if (scprovider == null)
                return;

            // User scripts are reconfigured through ReconfigureScript, which may ask for a
            // password. Other objects go to the first configurator that reports them as
            // reconfigurable, and nothing happens when none does.
            if (scprovider.scriptableObject is UserScriptItem)
            {
                ReconfigureScript((UserScriptItem)scprovider.scriptableObject, scprovider.Model.Id);
                return;
            }

            if (!Configurators.Any(sc => sc.IsReconfigurable(scprovider.scriptableObject)))
                return;

            var configurator = Configurators.First(sc => sc.IsReconfigurable(scprovider.scriptableObject));
            configurator.Configure(scprovider.scriptableObject);
        }

        private static void ReconfigureScript(UserScriptItem item, String id)
        {
            string password = null;

            // A password is requested only when the item is protected and no open document has it
            // as its subject. If the prompt fails, reconfiguration is abandoned; otherwise a null
            // password is passed on.
            if (item.IsProtected &&
                ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments.All(doc => doc.Subject != item))
            {
                if (!ProtectionHelper.TryGetComponentPassword(item, out password))
                {
                    return;
                }
            }

            Scripts.ReconfigureScript(item, id, password);
        }

        /// <summary>
        /// Enabled only for exactly one non-null node in edit mode whose provider holds a
        /// UserScriptItem or an object that some configurator accepts.
        /// </summary>
        private static bool CanReconfigure(object selectedItems)
        {
            var items = (RegisterTreeNodeViewModel[])selectedItems;

            if (items.Length != 1)
                return false;

            // The length check above guarantees that SingleOrDefault sees exactly one element.
            var item = items.SingleOrDefault();

            if (item == null)
                return false;

            if (ServiceLocator.Locator.Current.GetInstance<IDevEnvModeProvider>().Mode != DevEnvMode.Edit)
                return false;

            var scprovider = item.InfoProvider as ScriptNodeInfoProvider;

            if (scprovider != null && scprovider.scriptableObject is UserScriptItem)
                return true;

            return scprovider != null && Configurators.Any(sc => sc.IsReconfigurable(scprovider.scriptableObject));
        }

        /// <summary>
        /// Every selected node must be a script node that has a definition. A single empty or
        /// non-script node disables deletion for the whole selection.
        /// </summary>
        private static bool CanDelete(object selectedItems)
        {
            return ((RegisterTreeNodeViewModel[])selectedItems)
                .Select(n => n.InfoProvider as ScriptNodeInfoProvider)
                .All(scprovider => scprovider != null && !scprovider.DisplayFirstScriptAsEmpty);
        }

        private static void Delete(object selectedItems)
        {
            var items = (RegisterTreeNodeViewModel[])selectedItems;

            string message;

            // Builds the confirmation text. One item is named directly, and two to four items are
            // listed line by line. With more than four, only the first four are listed and a final
            // line is added, so six items show four names plus that line.
            if (items.Length == 1)
            {
                message = string.Format(Resources.DoYouWantToDelete0, items.First().Text);
            }
            else
            {
                message = Resources.DoYouWantToDeleteTheseItems + Environment.NewLine;

                if (items.Length > 4)
                {
                    message += string.Join(Environment.NewLine, items.Take(4).Select(n => n.Text));
                    message += Environment.NewLine + Resources.DeleteConfirmationRequired;
                }
                else
                {
                    message += string.Join(Environment.NewLine, items.Select(n => n.Text));
                }

            }

            // Any answer other than Yes cancels the deletion of every selected item.
            if (MessageBoxHelper.ShowQuestion(message, Resources.DeleteConfirmationRequired) != System.Windows.MessageBoxResult.Yes)
                return;

            var documentManger = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>();
            foreach (var item in items)
            {
                var scprovider = (item != null ? item.InfoProvider : null) as ScriptNodeInfoProvider;

                if (scprovider == null)
                    continue;

                // If the scriptable object is open in an editor, that editor is closed for this id
                // and no password is needed. Otherwise a protected parent that is not open must be
                // unlocked, and a failed prompt skips only this item.
                if (documentManger.CurrentDocuments.Any(doc => doc.Subject == scprovider.scriptableObject))
                {
                    documentManger.CloseEditor(scprovider.scriptableObject, scprovider.Model.Id);
                }
                else
                {
                    var protectableParent = ProtectionHelper.GetProtectableParent(scprovider.scriptableObject);

                    if (protectableParent != null &&
                        protectableParent.IsProtected &&
                        documentManger.CurrentDocuments.All(doc => doc.Subject != protectableParent))
                    {
                        string password;

                        if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out password))
                            continue;
                    }
                }

                // After the script is detached, visibility is recomputed with the stored filter so
                // the node can hide itself once it turns empty.
                scprovider.scriptableObject.DetachScript(scprovider.Model.Id);

                if (scprovider.filter != null)
                    scprovider.IsVisible = scprovider.Filter(scprovider.filter);
            }
        }

        private static bool HasMultipleSelected(object selectedItems)
        {
            var items = (RegisterTreeNodeViewModel[])selectedItems;
            // Only non-null script nodes are counted, so other selected node kinds do not make the
            // selection count as multiple.
            return items.Count(n => n != null && n.InfoProvider is ScriptNodeInfoProvider) > 1;
        }

        /// <summary>
        /// Opens the editor for the first selected script node. The edit-mode requirement is
        /// enforced only by the command's can-execute delegate.
        /// </summary>
        private static void NavigateTo(object selectedItems)
        {
            ScriptNodeInfoProvider scprovider = null;
            var item = ((RegisterTreeNodeViewModel[])(selectedItems)).FirstOrDefault();
            scprovider = (item != null ? item.InfoProvider : null) as ScriptNodeInfoProvider;
            if (scprovider == null) return;

            ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(scprovider.scriptableObject, scprovider.Model.Id);
        }


		#region Image sources
        
		private static readonly ImageSource emptyScriptIcon;

		private static readonly ImageSource scriptIcon;

		#endregion

        /// <summary>
        /// Resolved once in the static constructor and searched by both Reconfigure and
        /// CanReconfigure.
        /// </summary>
        private static readonly IEnumerable<IScriptConfigurator> Configurators;

        /// <summary>
        /// The object whose script this node shows. It is replaced in OnModelChanged, which also
        /// moves the ScriptsModified subscription.
        /// </summary>
        private IScriptableObject scriptableObject;

        /// <summary>
        /// The last options passed to Filter; null until the browser first filters this node.
        /// </summary>
        private IRegisterBrowserFilter filter;
    }
}

/*
 * Provides the web page browser's context-menu entries and the commands behind them. Every command
 * receives the current selection as an array of RegisterTreeNodeViewModel and acts only on nodes
 * whose InfoProvider is a WebPageNodeInfoProvider. Each RelayCommand pairs an action with a Can*
 * predicate. Every predicate requires DevEnvMode.Project, and every action checks the mode again
 * before changing anything. Edit and Delete accept any non-empty selection made up only of web
 * pages, while Rename, Set As Startup Page and Properties require exactly one.
 */
#pragma warning disable 1591

namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    using System;
    using System.Linq;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.Internal;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Themes;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    /// ViewModel for the web page browser tool window.
    /// </summary>
    public partial class WebPageBrowserViewModel : RegisterBrowserViewModel, IWebPageBrowserFilter
    {
        #region Public properties

        /// <summary>
        /// Gets a "New Web Page" context menu (their state and command depends on dev env mode).
        /// </summary>
        public ContextMenuEntry NewWebPageContextMenuEntry => this.newWebPageContextMenuEntry;

        /// <summary>
        /// Gets context menu entries (their state and command depends on dev env mode).
        /// </summary>
        public ContextMenuEntry[] ContextMenuEntries => this.contextMenuEntries;

        #endregion

        #region Private members

        /// <summary>
        /// The command ignores the selection; a new page is created through
        /// WebHMIActions.NewWebPage with a null argument.
        /// </summary>
        private ContextMenuEntry CreateNewWebPageContextMenuEntry() => new ContextMenuEntry
        {
            Header = Resources._NewWebPage,
            Tooltip = Resources.NewWebPage,
            Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/webpage_16.png")),
            Command = new RelayCommand(this.CreateNewPage, CanCreateNewPage),
        };

        /// <summary>
        /// The Rename and Properties entries carry no icon. Startup-page handling reads the page's
        /// IsDefault flag.
        /// </summary>
        private ContextMenuEntry[] CreateContextMenuEntries() => new[]
        {
            new ContextMenuEntry { Header = Resources._Edit, Tooltip = Resources.Edit, Icon = Images.EditScriptIcon, Command = new RelayCommand(this.EditWebPages, CanEditWebPages) },
            new ContextMenuEntry { Header = Resources._Delete, Tooltip = Resources.Delete, Icon = Images.DeleteIcon, Command = new RelayCommand(this.DeleteWebPages, CanDeleteWebPages) },
            new ContextMenuEntry { Header = Resources._Rename, Tooltip = Resources.Rename, Command = new RelayCommand(this.RenameWebPage, CanRenameWebPage) },
            new ContextMenuEntry { Header = Resources._SetAsStartupPage, Tooltip = Resources.SetAsStartupPage, Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Images/startpage_16.png")), Command = new RelayCommand(this.SetNewDefaultPage, CanSetNewDefaultPage) },
            new ContextMenuEntry { Header = Resources._Properties, Tooltip = Resources.PageProperties, Command = new RelayCommand(this.EditPageProperties, CanEditPageProperties) },
        };

        /// <summary>
        /// Passes only for a one-element array holding a web page node. For example, [page] passes,
        /// [page, page] fails the count test, and [page, folder] fails CanInteractWithNodes.
        /// </summary>
        private static bool CanInteractWithSingleNode(object a) => CanInteractWithNodes(a) && !HasMoreThanOneSelectedNode(a);

        /// <summary>
        /// Only web page nodes are counted, so null elements and other node types do not add to the
        /// total.
        /// </summary>
        private static bool HasMoreThanOneSelectedNode(object a) => ((RegisterTreeNodeViewModel[])a).Count(node => node?.InfoProvider is WebPageNodeInfoProvider) > 1;

        private static bool CanInteractWithNodes(object args)
        {
            var nodes = (RegisterTreeNodeViewModel[])args;
            // An empty selection disables the command. Without this check, All would return true
            // for zero nodes.
            if (nodes.Length == 0)
            {
                return false;
            }

            // A null element, or any node that is not a web page, makes the whole selection fail.
            return nodes.All(node => node?.InfoProvider is WebPageNodeInfoProvider);
        }

        /// <summary>
        /// Only the first element is inspected. Callers pair this with a single-node check.
        /// </summary>
        private static bool IsStartupPage(object args) => ((RegisterTreeNodeViewModel[])args).FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider provider && provider.WebPage.IsDefault;

        private void CreateNewPage(object _)
        {
            // Repeating the mode check here means a direct invocation still has no effect outside
            // Project mode.
            if (DevEnv.Mode != DevEnvMode.Project)
            {
                return;
            }

            WebHMIActions.NewWebPage(null);
        }

        private void EditWebPages(object a)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])a;
            for (var i = 0; i < selectedNodes.Length; i++)
            {
                // Nodes that are not web pages are skipped, and each remaining page gets its own
                // editor.
                if (selectedNodes[i]?.InfoProvider is WebPageNodeInfoProvider provider)
                {
                    if (DevEnv.Mode == DevEnvMode.Project)
                    {
                        this.EditorManager.OpenEditor(provider.WebPage, "");
                    }
                }
            }
        }

        private void DeleteWebPages(object a)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])a;
            for (var i = 0; i < selectedNodes.Length; i++)
            {
                if (selectedNodes[i]?.InfoProvider is WebPageNodeInfoProvider provider)
                {
                    // Outside Project mode every node is skipped, so nothing is deleted.
                    if (DevEnv.Mode != DevEnvMode.Project)
                    {
                        continue;
                    }

                    // This runs while the page is still a child of its parent, before its editor
                    // is closed and it is detached.
                    WebUIService.FindAndSetNewDefaultPage(provider.WebPage); // If we deleted the startup page, set a new one.
                    this.EditorManager.CloseEditor(provider.WebPage, "");
                    provider.WebPage.Parent.RemoveChild(provider.WebPage);
                }
            }
        }

        private void RenameWebPage(object a)
        {
            var selectedNode = ((RegisterTreeNodeViewModel[])a).FirstOrDefault();
            var provider = selectedNode?.InfoProvider as WebPageNodeInfoProvider;
            if (provider == null)
            {
                return;
            }

            if (DevEnv.Mode != DevEnvMode.Project)
            {
                return;
            }

            // The input starts with the current name, so confirming without edits keeps it.
            var simpleTextInputDialog = new SimpleTextInputDialog { Title = Resources.Rename, SubHeading = Resources.EnterNewName, UserInput = provider.WebPage.Name };

            // The validator returns error text to reject a name, or null to accept it.
            simpleTextInputDialog.InputValidator = name =>
            {
                if (name != provider.WebPage.Name) // allow to set the old name if it wasn't changed.
                {
                    return GetRenameErrorIfNotValid(this.componentRegister, provider.WebPage, name);
                }

                return null;
            };

            var dialogResult = WindowManager.ShowCenteredDialog(simpleTextInputDialog);
            // A null result, such as a closed dialog, is treated the same as cancel.
            if (!dialogResult.GetValueOrDefault())
            {
                return;
            }

            // The new name is applied through the component register rather than set on the page
            // directly.
            this.componentRegister.ChangeComponentName(provider.WebPage, simpleTextInputDialog.UserInput);
        }

        private static string GetRenameErrorIfNotValid(Cognex.Designer.Core.Internal.IRegister register, WebPage page, string newName)
        {
            // Sibling names are compared with exact string equality before the register is
            // consulted. Renaming to a name already used under the same parent returns
            // NameAlreadyExists.
            if (page.Parent.ChildComponents.Any(wp => wp.Name == newName))
            {
                return Resources.NameAlreadyExists;
            }

            string error = null;
            // IsRenameValid reports its reason through the ref parameter, and that text is
            // returned when the rename is refused.
            if (ObjectRegister.IsRenameValid(register, page.Handle, newName, ref error))
            {
                return null;
            }

            return error;
        }

        private void SetNewDefaultPage(object a)
        {
            var selectedNode = ((RegisterTreeNodeViewModel[])a).FirstOrDefault();
            var provider = selectedNode?.InfoProvider as WebPageNodeInfoProvider;
            if (provider == null)
            {
                return;
            }

            if (DevEnv.Mode != DevEnvMode.Project)
            {
                return;
            }

            // The selected page becomes the startup page. CanSetNewDefaultPage disables this for
            // the page that is already the default.
            WebUIService.SetNewDefaultPage(provider.WebPage);
        }

        private void EditPageProperties(object a)
        {
            var selectedNode = ((RegisterTreeNodeViewModel[])a).FirstOrDefault();
            var provider = selectedNode?.InfoProvider as WebPageNodeInfoProvider;
            if (provider == null)
            {
                return;
            }

            if (DevEnv.Mode != DevEnvMode.Project)
            {
                return;
            }

            WebPages.EditPage(provider.WebPage);
        }

        private bool CanCreateNewPage(object a) => DevEnv.Mode == DevEnvMode.Project;

        private bool CanEditWebPages(object a) => DevEnv.Mode == DevEnvMode.Project && CanInteractWithNodes(a);

        private bool CanDeleteWebPages(object a) => DevEnv.Mode == DevEnvMode.Project && CanInteractWithNodes(a);

        private bool CanRenameWebPage(object a) => DevEnv.Mode == DevEnvMode.Project && CanInteractWithSingleNode(a);

        /// <summary>
        /// For example, a single selected page with IsDefault true disables the entry, while a
        /// single non-default page enables it.
        /// </summary>
        private bool CanSetNewDefaultPage(object a) => DevEnv.Mode == DevEnvMode.Project && CanInteractWithSingleNode(a) && !IsStartupPage(a);

        /// <summary>
        /// The combined checks require exactly one selected node, and it must be a web page.
        /// </summary>
        private bool CanEditPageProperties(object a) => DevEnv.Mode == DevEnvMode.Project && CanInteractWithNodes(a) && !HasMoreThanOneSelectedNode(a);

        #endregion
    }
}

/*
 * Supplies the context-menu entries of the web-page browser and the command handlers behind them.
 * Each command except the one for creating a page receives the selected tree nodes as a
 * RegisterTreeNodeViewModel array and acts only on nodes whose InfoProvider is a
 * WebPageNodeInfoProvider. Every can-execute check and every handler also requires the development
 * environment to be in Program mode, so in other modes the entries are disabled and running them
 * does nothing. Static helpers sort a selection into all pages, a single page or the default page,
 * and renaming checks sibling names before the register's own rule.
 */
using System; 

namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    public partial class WebPageBrowserViewModel : Cognex.Designer.IDE.Controls.ViewModel.RegisterBrowserViewModel, IWebPageBrowserFilter, Cognex.Designer.IDE.Controls.ViewModel.IRegisterBrowserFilter
    {
        public Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry NewWebPageContextMenuEntry { get; }

        /// <summary>
        /// Builds the separate entry for adding a page, with its icon loaded from a pack URI into
        /// the WebHMI controls assembly.
        /// </summary>
        private Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry CreateNewWebPageContextMenuEntry()
        {
            Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry entry = new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry() { Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._NewWebPage };
            entry.Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.NewWebPage;
            entry.Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Cognex.Designer.WebHMI.Controls;component/Resources/newwebpage.png"));
            // CanCreateWebPage looks only at the mode, so this entry is enabled whatever is
            // selected.
            entry.Command = new Cognex.Designer.UI.Utils.RelayCommand(CreateWebPage, CanCreateWebPage);
            return entry;
        }

        public Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry[] ContextMenuEntries { get; }

        /// <summary>
        /// Returns five entries in menu order: Edit and Delete accept any number of selected pages,
        /// while Rename, Set as startup page and Properties need exactly one page.
        /// </summary>
        private Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry[] CreateContextMenuEntries()
        {
            return new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry[]
            {
                new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry()
                {
                    Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._Edit,
                    Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.Edit,
                    Icon = Cognex.Designer.Themes.Images.EditScriptIcon,
                    Command = new Cognex.Designer.UI.Utils.RelayCommand(OpenWebPages, CanOpenWebPages)
                },
                new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry()
                {
                    Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._Delete,
                    Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.Delete,
                    Icon= Cognex.Designer.Themes.Images.DeleteIcon,
                    Command = new Cognex.Designer.UI.Utils.RelayCommand(DeleteWebPages, CanDeleteWebPages)
                },
                new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry()
                {
                    Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._Rename,
                    Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.Rename,
                    Command = new Cognex.Designer.UI.Utils.RelayCommand(RenameWebPage, CanRenameWebPage)

                },
                new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry()
                {
                    Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._SetAsStartupPage,
                    Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.SetAsStartupPage,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("pack://application:,,,/Cognex.Designer.WebHMI.Controls;component/Resources/startpage.png")),
                    Command = new Cognex.Designer.UI.Utils.RelayCommand(SetAsStartupPage, CanSetAsStartupPage)
                },
                new Cognex.Designer.IDE.Controls.ViewModel.ContextMenuEntry()
                {
                    Header = Cognex.Designer.WebHMI.IDE.Properties.Resources._Properties,
                    Tooltip = Cognex.Designer.WebHMI.IDE.Properties.Resources.PageProperties,
                    Command = new Cognex.Designer.UI.Utils.RelayCommand(ShowPageProperties, CanShowPageProperties)
                },
            };
        }

        /// <summary>
        /// True only when the selection is non-empty, made up entirely of page nodes, and holds at
        /// most one page. For example, two selected pages give AreAllWebPages true but a count of
        /// 2, so the result is false.
        /// </summary>
        private static bool IsSingleWebPage(object parameter)
        {
            return AreAllWebPages(parameter) && !IsMultipleSelection(parameter);
        }

        private static bool IsMultipleSelection(object parameter)
        {
            // Counts only page nodes; null elements are skipped by the null-conditional test. The
            // parameter must be a non-null RegisterTreeNodeViewModel array, or the cast or Count
            // throws.
            return System.Linq.Enumerable.Count((Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter, node => node?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider) > 1;
        }

        private static bool AreAllWebPages(object parameter)
        {
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[] selectedItems = (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter;

            // The Length check is needed because All returns true on an empty array; without it an
            // empty selection would enable Edit and Delete. A single null or non-page node makes
            // the result false.
            return selectedItems.Length != 0 && System.Linq.Enumerable.All(selectedItems, node => node?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider);
        }

        private static bool IsDefaultPage(object parameter)
        {
            // Looks only at the first node, so callers first make sure it is the only page. It
            // yields false for an empty array, a null first node or a node that is not a page.
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel selectedNode = System.Linq.Enumerable.FirstOrDefault((Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter);

            return (selectedNode?.InfoProvider as Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider)?.WebPage.IsDefault ?? false;
        }

        private void CreateWebPage(object parameter)
        {
            // The mode is checked again here, so running the command outside Program mode does
            // nothing.
            if (devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
            {
                Cognex.Designer.WebHMI.IDE.WebEditors.WebHMIActions.NewWebPage(null);
            }
        }

        private void OpenWebPages(object parameter)
        {
            // Opens an editor for each page node in the selection; other nodes are skipped, and
            // the mode is tested once per node.
            foreach (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel node in (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter)
            {
                if (node?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider webInfoProvider && devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
                {
                    documentManager.OpenEditor(webInfoProvider.WebPage, "");
                }
            }
        }

        private void DeleteWebPages(object parameter)
        {
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[] selNodes = (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter;
            foreach (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel node in selNodes)
            {
                // Each page goes through three steps in a fixed order: a new default page is
                // chosen while the page is still attached to its parent, then its editor is
                // closed, and finally it is removed from its parent.
                if (node?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider webNodeInfoProvider && devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
                {
                    Cognex.Designer.WebHMI.Controls.WebUIService.FindAndSetNewDefaultPage(webNodeInfoProvider.WebPage);
                    documentManager.CloseEditor(webNodeInfoProvider.WebPage, "");
                    webNodeInfoProvider.WebPage.Parent.RemoveChild(webNodeInfoProvider.WebPage);
                }
            }
        }

        private void RenameWebPage(object parameter)
        {
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[] selNodes = (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter;
            // Only the first selected node is used; CanRenameWebPage ensures that it is the only
            // page in the selection.
            if (System.Linq.Enumerable.FirstOrDefault(selNodes)?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider webNodeInfoProvider &&
                 devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
            {
                string name = webNodeInfoProvider.WebPage.Name;
                // The dialog opens with the current name already filled in and checks each entry
                // through ValidateName.
                var userInputDialog = new Cognex.Designer.UI.Utils.SimpleTextInputDialog();
                userInputDialog.UserInput = name;
                userInputDialog.SubHeading = Cognex.Designer.WebHMI.IDE.Properties.Resources.EnterNewName;
                userInputDialog.InputValidator = ValidateName;
                userInputDialog.Title = Cognex.Designer.WebHMI.IDE.Properties.Resources.Rename;

                // ShowCenteredDialog returns a nullable bool, and a null result counts as cancel,
                // so only an explicit true renames the page.
                if (Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(userInputDialog) ?? false)
                {
                    objectRegister.ChangeComponentName(webNodeInfoProvider.WebPage, userInputDialog.UserInput);
                }
            }

            // Local function that captures webNodeInfoProvider. Returning null means no error, so
            // the unchanged current name is accepted without a lookup.
            string ValidateName(string name)
            {
                return (webNodeInfoProvider.WebPage.Name != name) ? ValidateNewName(objectRegister, webNodeInfoProvider.WebPage, name) : null;
            }
        }

        /// <summary>
        /// Returns null when the name is usable, otherwise the message to show. Example: with
        /// siblings "Main" and "Setup", renaming a page to "Setup" returns NameAlreadyExists, while
        /// "Alarms" passes to IsRenameValid, which decides and fills text with its message when it
        /// refuses.
        /// </summary>
        private static string ValidateNewName(Cognex.Designer.Core.Internal.IRegister register, Cognex.Designer.WebHMI.Controls.WebPage webPage, string name)
        {
            // Compares against every child of the parent, the page itself included; ValidateName
            // only calls this when the name has changed.
            if (System.Linq.Enumerable.Any(webPage.Parent.ChildComponents, wp => wp.Name == name))
            {
                return Cognex.Designer.WebHMI.IDE.Properties.Resources.NameAlreadyExists;
            }
            // Starts as null and is filled by reference by IsRenameValid when the rename is
            // refused.
            string text = null;
            if (Cognex.Designer.Core.ObjectModel.Internal.ObjectRegister.IsRenameValid(register, webPage.Handle, name, ref text))
            {
                return null;
            }
            return text;
        }

        private void SetAsStartupPage(object parameter)
        {
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[] selNodes = (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter;
            // Uses only the first node; CanSetAsStartupPage has already ruled out a page that is
            // already the default.
            if (System.Linq.Enumerable.FirstOrDefault(selNodes)?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider webNodeInfoProvider)
            {
                if (devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
                {
                    Cognex.Designer.WebHMI.Controls.WebUIService.SetNewDefaultPage(webNodeInfoProvider.WebPage);
                }
            }
        }

        private void ShowPageProperties(object parameter)
        {
            Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[] selNodes = (Cognex.Designer.IDE.Controls.ViewModel.RegisterTreeNodeViewModel[])parameter;
            // Like Rename, it acts on the first selected node, which the can-execute check
            // requires to be the only page.
            if (System.Linq.Enumerable.FirstOrDefault(selNodes)?.InfoProvider is Cognex.Designer.WebHMI.IDE.Internal.WebPageNodeInfoProvider webNodeInfoProvider &&
                devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program)
            {
                Cognex.Designer.WebHMI.IDE.Actions.WebPages.EditPage(webNodeInfoProvider.WebPage);
            }
        }

        /// <summary>
        /// Ignores the selection, so the create entry depends on the mode alone.
        /// </summary>
        private bool CanCreateWebPage(object parameter)
        {
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program;
        }
        
        /// <summary>
        /// Allows a multi-page selection, matching OpenWebPages, which walks every node.
        /// </summary>
        private bool CanOpenWebPages(object parameter)
        {
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program && AreAllWebPages(parameter);
        }

        /// <summary>
        /// Allows a multi-page selection, matching DeleteWebPages, which removes each selected page
        /// in turn.
        /// </summary>
        private bool CanDeleteWebPages(object parameter)
        {
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program && AreAllWebPages(parameter);
        }
        
        private bool CanRenameWebPage(object parameter)
        {
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program && IsSingleWebPage(parameter);
        }

        private bool CanSetAsStartupPage(object parameter)
        {
            // Selecting only the page that is already the default leaves IsDefaultPage true, which
            // disables this entry.
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program && IsSingleWebPage(parameter) && !IsDefaultPage(parameter);
        }

        private bool CanShowPageProperties(object parameter)
        {
            return devEnvModeProvider.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program && IsSingleWebPage(parameter);
        }
    }
}

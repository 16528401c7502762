/*
 * Builds the web-page browser's context-menu entries and runs the commands behind them. Each
 * can-execute predicate and each handler receives the selected tree nodes as a
 * RegisterTreeNodeViewModel array and reaches the page through the node's WebPageNodeInfoProvider.
 * Edit and Delete act on every selected node that has such a provider, while Rename, Set As
 * Startup Page and Properties use only the first node. Changes go through WebUIService, the
 * document manager and the register given to the constructor.
 */
namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    using System;
    using System.Linq;

    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.Internal;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.ObjectModel;

    /// <summary>
    /// Supplies the context-menu entries for the web-page browser. Every action requires
    /// DevEnvMode.Program, both when deciding whether it is enabled and again when it runs.
    /// </summary>
    public class WebPageBrowserViewModel : RegisterBrowserViewModel, IWebPageBrowserFilter
    {
        /// <summary>
        /// Used to validate a proposed page name and then to apply the rename.
        /// </summary>
        private readonly IRegister register;

        /// <summary>
        /// Opens a page's editor on Edit and closes it on Delete.
        /// </summary>
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Read by every can-execute predicate and again inside every handler.
        /// </summary>
        private readonly IDevEnvModeProvider devEnvModeProvider;

        private readonly ContextMenuEntry newWebPageContextMenu;

        private readonly ContextMenuEntry[] contextMenuEntries;

        public WebPageBrowserViewModel(
            IRegister register,
            IDocumentManager documentManager,
            IDevEnvModeProvider devEnvModeProvider,
            IBackgroundWaiter backgroundWaiter)
            : base(register, backgroundWaiter)
        {
            this.register = register;
            this.documentManager = documentManager;
            this.devEnvModeProvider = devEnvModeProvider;

            // Kept apart from the other entries because its predicate checks only the mode and
            // never the selection, so it stays enabled with nothing selected.
            this.newWebPageContextMenu = new ContextMenuEntry
            {
                Header = Properties.Resources._NewWebPage,
                Tooltip = Properties.Resources.NewWebPage,
                Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(IDEWebHMIImages.AddPageIcon)),
                Command = new RelayCommand(
                    this.ExecuteNewPageCommand,
                    (parameter) => this.devEnvModeProvider.Mode == DevEnvMode.Program)
            };

            // Edit and Delete require a valid selection of one or more pages, Rename and
            // Properties exactly one page, and Set As Startup Page one page that is not already
            // the default.
            this.contextMenuEntries = new[]
            {
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Edit,
                    Tooltip = Properties.Resources.Edit,
                    Icon = Cognex.Designer.Themes.Images.EditScriptIcon,
                    Command = new RelayCommand(
                        this.ExecuteEditCommand,
                        (parameter) =>
                            this.devEnvModeProvider.Mode == DevEnvMode.Program && IsValidSelection(parameter))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Delete,
                    Tooltip = Properties.Resources.Delete,
                    Icon = Cognex.Designer.Themes.Images.DeleteIcon,
                    Command = new RelayCommand(
                        this.ExecuteDeleteCommand,
                        (parameter) => this.devEnvModeProvider.Mode == DevEnvMode.Program && IsValidSelection(parameter))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Rename,
                    Tooltip = Properties.Resources.Rename,
                    Command = new RelayCommand(
                        this.ExecuteRenameCommand,
                        (parameter) => this.devEnvModeProvider.Mode == DevEnvMode.Program && IsSingleSelection(parameter))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._SetAsStartupPage,
                    Tooltip = Properties.Resources.SetAsStartupPage,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(new Uri(IDEWebHMIImages.SetStartupPageIcon)),
                    Command = new RelayCommand(
                        this.ExecuteSetAsStartupPageCommand,
                        (parameter) => this.devEnvModeProvider.Mode == DevEnvMode.Program
                        && IsSingleSelection(parameter)
                        && !GetSelectedPageIsDefault(parameter))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Properties,
                    Tooltip = Properties.Resources.PageProperties,
                    Command = new RelayCommand(
                        this.ExecuteGoToPropertiesCommand,
                        (parameter) => this.devEnvModeProvider.Mode == DevEnvMode.Program && IsSingleSelection(parameter))
                }
            };
        }

        #region IWebPageBrowserFilter Members

        /// <summary>
        /// New Page context menu entry.
        /// </summary>
        public ContextMenuEntry NewWebPageContextMenuEntry => this.newWebPageContextMenu;

        /// <summary>
        /// Returns the same array instance on every call, so callers share the entry objects built
        /// in the constructor.
        /// </summary>
        public ContextMenuEntry[] ContextMenuEntries => this.contextMenuEntries;

        #endregion //IWebPageBrowserFilter

        #region Commands

        private void ExecuteNewPageCommand(object parameter)
        {
            // The handler repeats the mode test, so calling it outside Program mode does nothing.
            if (this.devEnvModeProvider.Mode != DevEnvMode.Program)
            {
                return;
            }

            // The selection is not consulted; null is passed to NewWebPage.
            WebHMIActions.NewWebPage(null);
        }

        private void ExecuteEditCommand(object parameter)
        {
            // A null parameter makes the foreach throw, and a parameter that is not this array
            // type fails the cast; null nodes and nodes without a web-page provider are skipped.
            foreach (var node in (RegisterTreeNodeViewModel[])parameter)
            {
                var infoProvider = node?.InfoProvider as WebPageNodeInfoProvider;
                if (infoProvider != null && this.devEnvModeProvider.Mode == DevEnvMode.Program)
                {
                    // One editor is opened for each selected page, with the same empty second
                    // argument that Delete passes when closing.
                    this.documentManager.OpenEditor(infoProvider.WebPage, "");
                }
            }
        }

        private void ExecuteDeleteCommand(object parameter)
        {
            foreach (var node in (RegisterTreeNodeViewModel[])parameter)
            {
                var infoProvider = node?.InfoProvider as WebPageNodeInfoProvider;
                if (infoProvider != null && this.devEnvModeProvider.Mode == DevEnvMode.Program)
                {
                    // Steps run in this order: a new default page is chosen while the page is
                    // still attached to its parent, its editor is closed, and only then is it
                    // removed from the parent.
                    WebUIService.FindAndSetNewDefaultPage(infoProvider.WebPage);
                    this.documentManager.CloseEditor(infoProvider.WebPage, "");
                    infoProvider.WebPage.Parent.RemoveChild(infoProvider.WebPage);
                }
            }
        }

        private void ExecuteSetAsStartupPageCommand(object parameter)
        {
            // Only the first node counts; an empty array gives null, the null-conditional access
            // leaves infoProvider null, and nothing happens.
            var nodeViewModel = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();
            var infoProvider = nodeViewModel?.InfoProvider as WebPageNodeInfoProvider;
            if (infoProvider != null && this.devEnvModeProvider.Mode == DevEnvMode.Program)
            {
                WebUIService.SetNewDefaultPage(infoProvider.WebPage);
            }
        }

        private void ExecuteGoToPropertiesCommand(object parameter)
        {
            var nodeViewModel = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();
            var infoProvider = nodeViewModel?.InfoProvider as WebPageNodeInfoProvider;
            if (infoProvider != null && this.devEnvModeProvider.Mode == DevEnvMode.Program)
            {
                WebPages.EditPage(infoProvider.WebPage);
            }
        }

        private void ExecuteRenameCommand(object parameter)
        {
            var nodeViewModel = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault();
            var infoProvider = nodeViewModel?.InfoProvider as WebPageNodeInfoProvider;
            if (infoProvider != null && this.devEnvModeProvider.Mode == DevEnvMode.Program)
            {
                var dialog = new SimpleTextInputDialog();
                dialog.Title = Properties.Resources.Rename;
                dialog.SubHeading = Properties.Resources.EnterNewName;
                dialog.UserInput = infoProvider.WebPage.Name;
                // The validator returns null to accept a name and an error message to reject it.
                dialog.InputValidator = name =>
                {
                    // Leaving the name unchanged is accepted, so the dialog can be confirmed
                    // without an error and ChangeComponentName then receives the same name.
                    if (name == infoProvider.WebPage.Name)
                    {
                        return null;
                    }

                    var errorMessage = IsRenameValid(this.register, infoProvider.WebPage, name);
                    return errorMessage;
                };

                // ShowCenteredDialog returns a nullable bool, and comparing with true treats both
                // false and null as a cancel.
                if (WindowManager.ShowCenteredDialog(dialog) == true)
                {
                    this.register.ChangeComponentName(infoProvider.WebPage, dialog.UserInput);
                }
            }
        }

        #endregion //Commands

        #region static helper methods

        /// <summary>
        /// Returns an error message or null, not a bool. Siblings are checked first with
        /// case-sensitive equality: with pages "Home" and "Setup" under one parent, renaming
        /// "Setup" to "Home" returns NameAlreadyExists without consulting ObjectRegister.
        /// </summary>
        private static string IsRenameValid(IRegister register, WebPage component, string name)
        {
            var widgetPages = component.Parent.ChildComponents;
            if (widgetPages.Any(wp => wp.Name == name))
            {
                return WebHMI.IDE.Properties.Resources.NameAlreadyExists;
            }

            string errorString = null;
            // When the register rejects the name it supplies its message through errorString,
            // which is then returned.
            if (ObjectRegister.IsRenameValid(register, component.Handle, name, ref errorString))
            {
                return null;
            }
            else
            {
                return errorString;
            }
        }

        #endregion

        #region helpers

        /// <summary>
        /// True only when every selected node is a page and no more than one page is selected.
        /// </summary>
        private static bool IsSingleSelection(object parameter)
        {
            return IsValidSelection(parameter) && !IsMultipleSelection(parameter);
        }

        /// <summary>
        /// Check if more than 1 TreeViewItem is selected in WebPageExplorer
        /// </summary>
        /// <param name="parameter">Select items in WebPageExplorer treeview</param>
        private static bool IsMultipleSelection(object parameter)
        {
            // Counts only nodes with a web-page provider; inside a valid selection every node
            // qualifies, so this amounts to an array length above one.
            return ((RegisterTreeNodeViewModel[])parameter).Count(node => node?.InfoProvider is WebPageNodeInfoProvider) > 1;
        }

        private static bool IsValidSelection(object parameter)
        {
            var nodeViewModelArray = (RegisterTreeNodeViewModel[])parameter;
            // A null array makes the lifted comparison false, and an empty array also fails. One
            // null or non-page node rejects the whole selection: for a page node plus a folder
            // node this returns false, so Edit and Delete are disabled.
            return ((nodeViewModelArray?.Length > 0) && nodeViewModelArray.All(node => node?.InfoProvider is WebPageNodeInfoProvider));
        }

        private static bool GetSelectedPageIsDefault(object parameter)
        {
            var infoProvider = ((RegisterTreeNodeViewModel[])parameter).FirstOrDefault()?.InfoProvider as WebPageNodeInfoProvider;
            // False when there is no first node or it holds no page; otherwise the page's
            // IsDefault, which disables Set As Startup Page for the current default.
            return infoProvider?.WebPage.IsDefault ?? false;
        }

        #endregion //Helpers
    }
}

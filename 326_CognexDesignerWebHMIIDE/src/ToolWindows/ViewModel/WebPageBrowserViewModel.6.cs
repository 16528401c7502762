/*
 * Drives the tool window that lists the project's web pages and their elements, on top of the
 * register browser base class. The constructor stores its services and builds the context menu
 * entries: new page, export, and the Edit, Delete, Rename, Set as startup page and Properties
 * group. Each entry's RelayCommand pairs a callback with a predicate that requires Design mode
 * plus a check on the selection. Both receive the selected tree nodes as a
 * RegisterTreeNodeViewModel[], and the callbacks check mode and node type again before acting.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Resources;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    /// <summary>
    /// Defines the ViewModel behind <see cref="WebPageBrowser"/>.
    /// </summary>
    public class WebPageBrowserViewModel : RegisterBrowserViewModel, IWebPageBrowserFilter, IRegisterBrowserFilter
    {
        /// <summary>
        /// Passed to the base class as well; used here to rename pages and to check names against
        /// the register's rules.
        /// </summary>
        private readonly IRegister _register;
        private readonly IDocumentManager _documentManager;
        private readonly IDevEnvModeProvider _devEnvModeProvider;
        /// <summary>
        /// Used by Edit, which navigates by a dotted path string rather than by component.
        /// </summary>
        private readonly ISystemNavigationService _navigator;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPageBrowserViewModel"/> class.
        /// </summary>
        /// <param name="register"></param>
        /// <param name="documentManager"></param>
        /// <param name="devEnvModeProvider"></param>
        /// <param name="backgroundWaiter"></param>
        /// <param name="navigator"></param>
        public WebPageBrowserViewModel(IRegister register, IDocumentManager documentManager, IDevEnvModeProvider devEnvModeProvider, IBackgroundWaiter backgroundWaiter, ISystemNavigationService navigator) : base(register, backgroundWaiter)
        {
            _register = register;
            _documentManager = documentManager;
            _devEnvModeProvider = devEnvModeProvider;
            _navigator = navigator;
            // The fields above are assigned first because the command predicates built here read
            // _devEnvModeProvider each time they are evaluated.
            NewWebPageContextMenuEntry = CreateNewWebPageContextMenuEntry();
            ExportContextMenuEntry = CreateExportContextMenuEntry();
            ContextMenuEntries = CreateContextMenuEntries();
        }

        /// <summary>
        /// Gets the <see cref="ContextMenuEntry"/> for the Web page to add a new Web page.
        /// </summary>
        public ContextMenuEntry NewWebPageContextMenuEntry { get; }

        /// <summary>
        /// Gets the export context menu entry.
        /// </summary>
        public ContextMenuEntry ExportContextMenuEntry { get; }

        /// <summary>
        /// Gets the context menu entries.
        /// </summary>
        public ContextMenuEntry[] ContextMenuEntries { get; }

        private ContextMenuEntry CreateNewWebPageContextMenuEntry()
        {
            // This is the only entry that ignores the selection; its predicate checks the mode
            // alone.
            return new ContextMenuEntry
            {
                Header = Properties.Resources._NewWebPage,
                Tooltip = Properties.Resources.NewWebPage,
                Icon = new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/new_document.png")),
                Command = new RelayCommand(
                    NewWebPageCallback,
                    (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design)
            };
        }

        /// <summary>
        /// Creates the export context menu entry.
        /// </summary>
        /// <returns></returns>
        private ContextMenuEntry CreateExportContextMenuEntry()
        {
            // Enabled only in Design mode with a non-empty selection made up entirely of web page
            // nodes.
            return new ContextMenuEntry
            {
                Header = Properties.Resources.E_xport,
                Tooltip = Properties.Resources.Export,
                Icon = new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png")),
                Command = new RelayCommand(
                    ExportCallback,
                    (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design && OnlyWebPageNodesSelectedCallback(o))
            };
        }

        /// <summary>
        /// Creates the context menu entries.
        /// </summary>
        /// <returns></returns>
        private ContextMenuEntry[] CreateContextMenuEntries()
        {
            return new[]
            {
                new ContextMenuEntry
                {
                    // Unlike the others, Edit also accepts a single element node, so it can
                    // navigate to an element as well as to a page.
                    Header = Properties.Resources._Edit,
                    Tooltip = Properties.Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand(
                        EditCallback,
                        (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleNodeSelectedCallback(o))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Delete,
                    Tooltip = Properties.Resources.Delete,
                    Icon = Images.DeleteIcon,
                    Command = new RelayCommand(
                        DeleteCallback,
                        (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design && OnlyWebPageNodesSelectedCallback(o))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Rename,
                    Tooltip = Properties.Resources.Rename,
                    Command = new RelayCommand(
                        RenameCallBack,
                        (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleWebPageNodeSelectedCallback(o))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._SetAsStartUpPage,
                    Tooltip = Properties.Resources.SetAsStartUpPage,
                    Icon = new BitmapImage(new Uri( "pack://application:,,,/Cognex.Designer.Themes;component/Images/Startup16x16.png")),
                    Command = new RelayCommand(
                        SetAsStartupPageCallback,
                        (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design
                                      && IsSingleWebPageNodeSelectedCallback(o)
                                      && !IsWebPageSetAsStartup(o))
                },
                new ContextMenuEntry
                {
                    Header = Properties.Resources._Properties,
                    Tooltip = Properties.Resources.PageProperties,
                    Command = new RelayCommand(
                        PropertiesCallback,
                        (object o) => _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleWebPageNodeSelectedCallback(o))
                }
            };
        }

        /// <summary>
        /// True only for exactly one selected page: the first check needs at least one node and all
        /// nodes to be pages, and the second rules out two or more. For example, [pageA] gives true
        /// and [pageA, pageB] gives false.
        /// </summary>
        private static bool IsSingleWebPageNodeSelectedCallback(object arg)
        {
            return OnlyWebPageNodesSelectedCallback(arg) && !AreMultipleNodesSelectedCallback(arg);
        }

        /// <summary>
        /// Nodes of other provider types and null nodes are not counted. For example, one page plus
        /// one node of another kind counts 1, so Edit stays enabled. Like the other helpers, this
        /// requires arg to be a RegisterTreeNodeViewModel[], or the cast throws.
        /// </summary>
        private static bool IsSingleNodeSelectedCallback(object arg)
        {
            return ((RegisterTreeNodeViewModel[])arg).Count(node => node?.InfoProvider is WebPageNodeInfoProvider || node?.InfoProvider is WebElementNodeInfoProvider) == 1;
        }

        private static bool AreMultipleNodesSelectedCallback(object arg)
        {
            return ((RegisterTreeNodeViewModel[])arg).Count(node => node?.InfoProvider is WebPageNodeInfoProvider) > 1;
        }

        private static bool OnlyWebPageNodesSelectedCallback(object arg)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])arg;
            // The length test is needed because All returns true on an empty array. A null entry
            // makes the result false.
            return selectedNodes.Length > 0 && selectedNodes.All(node => node?.InfoProvider is WebPageNodeInfoProvider);
        }

        private static bool IsWebPageSetAsStartup(object arg)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])arg;
            // Only the first node is checked. It yields true when that node is a page whose
            // IsDefault is set, which disables Set as startup page for a page that is already the
            // start page.
            return selectedNodes.FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider provider && provider.WebPage.IsDefault;
        }

        private void NewWebPageCallback(object arg)
        {
            if (_devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // Any action can only be executed at design time.
                return;
            }

            WebHMIActions.NewWebPage();
        }

        private void ExportCallback(object arg)
        {
            if (_devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // Any action can only be executed at design time.
                return;
            }

            var selectedNodes = (RegisterTreeNodeViewModel[])arg;

            // Non-page nodes are dropped. The pages are passed to the export helper as IExportable
            // in the order they were selected.
            var values = selectedNodes.Where(n => n.InfoProvider is WebPageNodeInfoProvider).Select(n =>
                ((WebPageNodeInfoProvider)n.InfoProvider).WebPage).Cast<IExportable>().ToArray();
            ImportExportHelper.StartExport(values);
        }

        private void EditCallback(object arg)
        {
            if (_devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // Any action can only be executed at design time.
                return;
            }

            var selectedNodes = (RegisterTreeNodeViewModel[])arg;
            // The first node's path segments are joined with dots into the single string the
            // navigation service resolves; for example, segments A, B and C become "A.B.C".
            string path =
                string.Join(".", selectedNodes.FirstOrDefault()?.InfoProvider.Path);

            _navigator.NavigateTo(path);
        }

        private void DeleteCallback(object arg)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])arg;

            // Each page node is deleted in turn. Nodes of other kinds, null nodes, and every node
            // outside Design mode are skipped, so a mixed selection deletes only its pages.
            foreach (var selectedNode in selectedNodes)
            {
                if (!(selectedNode?.InfoProvider is WebPageNodeInfoProvider webNodeInfoProvider) ||
                    _devEnvModeProvider.Mode != DevEnvMode.Design)
                {
                    // Any action can only be executed at design time.
                    continue;
                }

                // if the Webpage is the default one, an other one has to be selected as the default one
                WebUIService.FindAndSetNewDefaultPage(webNodeInfoProvider.WebPage);

                // The page's editor is closed while the page is still attached to its parent; only
                // then is the page removed.
                _documentManager.CloseEditor(webNodeInfoProvider.WebPage);

                webNodeInfoProvider.WebPage.Parent.RemoveChild(webNodeInfoProvider.WebPage);
            }
        }

        private void RenameCallBack(object arg)
        {
            var selectedNode = ((RegisterTreeNodeViewModel[])arg).FirstOrDefault()?.InfoProvider;
            if (!(selectedNode is WebPageNodeInfoProvider webNodeInfoProvider) || _devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // The action is not available because there is no Web page selected or we are at the wrong mode.
                // Or the selected item is an element. Abort to prevent unintended ElementID rename.
                return;
            }

            var renameDialog = new SimpleTextInputDialog
            {
                Title = Properties.Resources.Rename,
                SubHeading = Properties.Resources.EnterNewName,
                UserInput = webNodeInfoProvider.WebPage.Name,
                InputValidator = (name) => name == webNodeInfoProvider.WebPage.Name ? null : ValidateWebPageName(_register, webNodeInfoProvider.WebPage, name)
            };
            var dialogResult = WindowManager.ShowCenteredDialog(renameDialog);

            // The dialog result is a nullable bool, so false or null (cancel or close) leaves the
            // name unchanged.
            if (dialogResult == true)
            {
                // The rename goes through the register rather than by setting the page's name
                // directly.
                _register.ChangeComponentName(webNodeInfoProvider.WebPage, renameDialog.UserInput);
            }
        }

        private void SetAsStartupPageCallback(object arg)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])arg;
            if (!(selectedNodes.FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider webNodeInfoProvider) ||
                _devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // Any action can only be executed at design time.
                return;
            }

            // Unlike Delete, only the first selected node is used; the predicate has already
            // ensured it is the only page.
            WebUIService.SetNewDefaultPage(webNodeInfoProvider.WebPage);
        }

        private void PropertiesCallback(object arg)
        {
            var selectedNodes = (RegisterTreeNodeViewModel[])arg;
            if (!(selectedNodes.FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider webNodeInfoProvider) ||
                _devEnvModeProvider.Mode != DevEnvMode.Design)
            {
                // Any action can only be executed at design time.
                return;
            }

            // Opens the page properties editing for the single selected page.
            WebPages.EditPage(webNodeInfoProvider.WebPage);
        }

        /// <summary>
        /// Returns null when the name is acceptable, otherwise the error message the dialog shows.
        /// The sibling test is an exact, case-sensitive comparison over every child of the page's
        /// parent, not only pages. The register check runs only after that test passes, and
        /// supplies its own error message.
        /// </summary>
        private static string ValidateWebPageName(IRegister register, WebPage webPage, string name)
        {
            if (webPage.Parent.ChildComponents.Any(wp => wp.Name == name))
            {
                return Properties.Resources.NameAlreadyExists;
            }

            if (!ObjectRegister.IsRenameValid(register, webPage.Handle, name, out var errorMessage))
            {
                return errorMessage;
            }

            return null;
        }
    }
}

/*
 * Builds the web page browser's context menu and carries out its page commands: new, edit, delete,
 * rename, set as startup page and edit properties. Each entry wraps a RelayCommand that pairs an
 * action with a can-execute predicate, and both receive the command parameter as an array of
 * RegisterTreeNodeViewModel. Every predicate requires DevEnvMode.Design, and each action checks
 * the mode again before it changes anything. Selection checks are shared static helpers, so
 * rename, startup-page and properties all accept exactly one web page node.
 */
using System;
using System.Linq;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
    public partial class WebPageBrowserViewModel : RegisterBrowserViewModel, IWebPageBrowserFilter
    {
        public ContextMenuEntry NewWebPageContextMenuEntry => _newWebPageContextMenuEntry;

        public ContextMenuEntry[] ContextMenuEntries => _contextMenuEntries;

        /// <summary>
        /// The New Web Page entry is built apart from the other entries and exposed through
        /// NewWebPageContextMenuEntry; its predicate checks only the mode, so it is enabled
        /// whatever the selection.
        /// </summary>
        private ContextMenuEntry CreateNewWebPageContextMenuEntry()
        {
            return new ContextMenuEntry
            {
                Header = Resources._NewWebPage,
                Tooltip = Resources.NewWebPage,
                Icon = new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/Resources/Images/WebPageNew.png")),
                Command = new RelayCommand(NewWebPage, CanCreateWebPage)
            };
        }

        /// <summary>
        /// Order in this array is the order the entries are offered; rename, startup page and
        /// properties need a single page, while edit and delete accept many.
        /// </summary>
        private ContextMenuEntry[] CreateContextMenuEntries()
        {
            return new[]
            {
                new ContextMenuEntry
                {
                    Header = Resources._Edit,
                    Tooltip = Resources.Edit,
                    Icon = Images.EditScriptIcon,
                    Command = new RelayCommand(EditPage, CanEditPages)
                },
                new ContextMenuEntry
                {
                    Header = Resources._Delete,
                    Tooltip = Resources.Delete,
                    Icon = Images.DeleteIcon,
                    Command = new RelayCommand(DeletePage, CanDeletePages)
                },
                new ContextMenuEntry
                {
                    Header = Resources._Rename,
                    Tooltip = Resources.Rename,
                    Command = new RelayCommand(RenamePage, CanRenamePage)
                },
                new ContextMenuEntry
                {
                    Header = Resources._SetAsStartupPage,
                    Tooltip = Resources.SetAsStartupPage,
                    Icon = new BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.WebHMI.IDE;component/resources/images/Siteplan.png")),
                    Command = new RelayCommand(SetAsDefaultPage, CanSetDefaultPageContextAction)
                },
                new ContextMenuEntry
                {
                    Header = Resources._Properties,
                    Tooltip = Resources.PageProperties,
                    Command = new RelayCommand(EditPageProperties, CanEditPageProperties)
                }
            };
        }

        /// <summary>
        /// With CanExecuteProjectAction true, every element is a web page, so "not more than one
        /// web page" means the array has length exactly 1; for [pageA, pageB] this returns false.
        /// </summary>
        private static bool IsSingleWebPageSelected(object param)
        {
            return CanExecuteProjectAction(param) && !HasMultipleWebPages(param);
        }

        private static bool HasMultipleWebPages(object param)
        {
            // Counts only web page nodes, so on its own it ignores other node kinds; the
            // precondition that param is a RegisterTreeNodeViewModel array holds for every helper
            // here.
            return ((RegisterTreeNodeViewModel[])param).Count(vm => vm?.InfoProvider is WebPageNodeInfoProvider) > 1;
        }

        private static bool CanExecuteProjectAction(object param)
        {
            // An empty array returns false, and a null element fails the pattern test, so one null
            // entry disables the action for the whole selection.
            return ((RegisterTreeNodeViewModel[])param).Length != 0 && ((RegisterTreeNodeViewModel[])param).All(vm => vm?.InfoProvider is WebPageNodeInfoProvider);
        }

        private static bool IsDefaultPageSelected(object param)
        {
            // Looks only at the first element, which matches the single-selection predicates that
            // call it.
            return ((RegisterTreeNodeViewModel[])param).FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider && nodeInfoProvider.WebPage.IsDefault;
        }

        private void NewWebPage(object param)
        {
            if (_devEnvModeProvider.Mode == DevEnvMode.Design)
            {
                // The parameter is ignored; the new page is created with a null argument.
                WebHMIActions.NewWebPage(null);
            }
        }

        private void EditPage(object param)
        {
            // Non-page nodes in the array are skipped silently, though the predicate already
            // rejects such selections.
            foreach (RegisterTreeNodeViewModel model in (RegisterTreeNodeViewModel[])param)
            {
                if (model?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider)
                {
                    if (_devEnvModeProvider.Mode == DevEnvMode.Design)
                    {
                        _screenManager.OpenEditor(nodeInfoProvider.WebPage, "");
                    }
                }
            }
        }

        private void DeletePage(object param)
        {
            foreach (RegisterTreeNodeViewModel model in (RegisterTreeNodeViewModel[])param)
            {
                if (model?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider)
                {
                    if (_devEnvModeProvider.Mode == DevEnvMode.Design)
                    {
                        // Runs while the page is still attached to its parent, before its editor
                        // is closed and it is removed; RemoveChild comes last in the sequence.
                        WebUIService.FindAndSetNewDefaultPage(nodeInfoProvider.WebPage);
                        _screenManager.CloseEditor(nodeInfoProvider.WebPage, "");
                        ((IProjectComponentContainer)nodeInfoProvider.WebPage.Parent).RemoveChild(nodeInfoProvider.WebPage);
                    }
                }
            }
        }

        private void RenamePage(object param)
        {
            // Only the first node is renamed; CanRenamePage keeps the array to one page.
            if (!(((RegisterTreeNodeViewModel[])param).FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider))
                return;
            if (_devEnvModeProvider.Mode == DevEnvMode.Design)
            {
                SimpleTextInputDialog simpleTextInputDialog = new SimpleTextInputDialog
                {
                    Title = Resources.Rename,
                    SubHeading = Resources.EnterNewName,
                    UserInput = nodeInfoProvider.WebPage.Name,
                    InputValidator = name => name == nodeInfoProvider.WebPage.Name ? null : WebPageBrowserViewModel.CheckUniqueness(_register, nodeInfoProvider.WebPage, name)
                };
                // A cancelled or closed dialog gives null or false, and the name is left
                // unchanged.
                if (!WindowManager.ShowCenteredDialog(simpleTextInputDialog).GetValueOrDefault())
                    return;
                // The rename goes through the register rather than setting the page name directly.
                _register.ChangeComponentName(nodeInfoProvider.WebPage, simpleTextInputDialog.UserInput);
            }
        }

        private void SetAsDefaultPage(object param)
        {
            if (!(((RegisterTreeNodeViewModel[])param).FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider))
                return;
            if (_devEnvModeProvider.Mode == DevEnvMode.Design)
            {
                WebUIService.SetNewDefaultPage(nodeInfoProvider.WebPage);
            }
        }

        private void EditPageProperties(object param)
        {
            if (!(((RegisterTreeNodeViewModel[])param).FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider nodeInfoProvider))
                return;
            if (_devEnvModeProvider.Mode == DevEnvMode.Design)
            {
                WebPages.EditPage(nodeInfoProvider.WebPage);
            }
        }

        /// <summary>
        /// Returns null when the name is acceptable, otherwise an error message for the dialog.
        /// Siblings are compared with exact string equality first, then the register's own rename
        /// rules supply their message through the out parameter.
        /// </summary>
        private static string CheckUniqueness(IRegister register, WebPage webPage, string name)
        {
            if (((ProjectComponentContainer)webPage).Parent.ChildComponents.Any(wp => (string)wp.Name == name))
                return Resources.NameAlreadyExists;
            return ObjectRegister.IsRenameValid(register, ((ApplicationComponent)webPage).Handle, name, out string errorMessage) ? null : errorMessage;
        }

        private bool CanCreateWebPage(object param)
        {
            return _devEnvModeProvider.Mode == DevEnvMode.Design;
        }

        private bool CanEditPages(object param)
        {
            return _devEnvModeProvider.Mode == DevEnvMode.Design && CanExecuteProjectAction(param);
        }

        private bool CanDeletePages(object param)
        {
            return _devEnvModeProvider.Mode == DevEnvMode.Design && CanExecuteProjectAction(param);
        }

        private bool CanRenamePage(object param)
        {
            return _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleWebPageSelected(param);
        }

        private bool CanSetDefaultPageContextAction(object param)
        {
            // The entry is disabled when the single selected page is already the default, so
            // SetAsDefaultPage never runs for the current default.
            return _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleWebPageSelected(param) && !IsDefaultPageSelected(param);
        }

        private bool CanEditPageProperties(object param)
        {
            return _devEnvModeProvider.Mode == DevEnvMode.Design && IsSingleWebPageSelected(param);
        }
    }
}

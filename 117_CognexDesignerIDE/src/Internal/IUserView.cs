using System;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// A layout of the IDE (which tool windows, menu items, editors and toolbars it offers).
    /// </summary>
    public interface IUserView
    {
        event EventHandler ToolbarsChanged;

        string LayoutID { get; }

        SavedLayout GetDefaultLayout();

        bool IsToolbarVisible(string toolbarId);

        void SetToolbarVisibility(string toolbarId, bool isVisible);

        string[] GetHiddenToolbars();

        void ShowAllToolbars();

        void SetHiddenToolbars(string[] toolbarIds);

        bool IsToolWindowSupported(ToolViewModelBase t);

        bool IsMenuItemSupported(IMenuAction t);

        bool IsMenuItemSupported(string menuItemId);

        bool IsEditorSupported(IApplicationComponent objectToEdit);

        bool IsUIFeatureSupported(string feature);

        bool IsSettingSupported(Type value);

        bool CanCloseEditor(DocumentEditor editor);

        Task OnProjectLoadCompleted();

        bool IsTemplateTypeSupported(TemplateType modelType);

        bool TagBrowserFilter(IApplicationComponent component);

        bool IsDynamicCommandSupported(FunctionDescriptor functionDescriptor);

        bool CanNavigate(IApplicationComponent component, string path);
    }
}

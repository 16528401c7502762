/*
 * Base for user views that keeps a per-instance set of hidden toolbar IDs and raises
 * ToolbarsChanged when that set is changed. Visibility is stored inverted: any ID not in the set
 * counts as visible, so an ID never seen before is visible by default. GetHiddenToolbars and
 * SetHiddenToolbars let the set be saved and restored as an array. Every other rule of the view,
 * such as which tool windows, menus, editors, templates and dynamic commands it supports,
 * navigation, and project-load handling, is left abstract for subclasses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.ToolWindows.Internal;
using System.Threading.Tasks;
using Cognex.Designer.Core.Functions.Internal;

namespace Cognex.Designer.IDE.Internal
{
    public abstract class UserViewWithToolbarBase : IUserView
    {
        public event EventHandler ToolbarsChanged;

        private readonly HashSet<string> _hiddenToolbars = new HashSet<string>();

        protected UserViewWithToolbarBase() { }

        public abstract string LayoutID { get; }

        public abstract SavedLayout GetDefaultLayout();

        public bool IsToolbarVisible(string toolbarId) => !_hiddenToolbars.Contains(toolbarId);

        public void SetToolbarVisibility(string toolbarId, bool isVisible)
        {
            // HashSet Remove and Add return false when the state already matches, so the event
            // fires only on a real change; hiding "A" twice raises it once.
            bool isChanged = isVisible ? _hiddenToolbars.Remove(toolbarId) : _hiddenToolbars.Add(toolbarId);
            if (isChanged)
                ToolbarsChanged?.Invoke(this, EventArgs.Empty);
        }

        public string[] GetHiddenToolbars() => _hiddenToolbars.ToArray();

        public void ShowAllToolbars()
        {
            _hiddenToolbars.Clear();
            // Raises the event even if no toolbar was hidden.
            ToolbarsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetHiddenToolbars(string[] toolbarIds)
        {
            _hiddenToolbars.Clear();
            // Replaces the whole set, and duplicate IDs collapse into one entry; the event is
            // raised whether or not anything changed.
            foreach (string t in toolbarIds)
                _hiddenToolbars.Add(t);
            ToolbarsChanged?.Invoke(this, EventArgs.Empty);
        }

        public abstract bool IsToolWindowSupported(ToolViewModelBase t);

        public abstract bool IsMenuItemSupported(IMenuAction t);

        public abstract bool IsMenuItemSupported(string menuItemId);

        public abstract bool IsEditorSupported(IApplicationComponent objectToEdit);

        public abstract bool IsUIFeatureSupported(string feature);

        public abstract bool IsSettingSupported(Type value);

        public abstract bool CanCloseEditor(DocumentEditor editor);

        public abstract Task OnProjectLoadCompleted();

        public abstract bool IsTemplateTypeSupported(TemplateType modelType);

        public abstract bool TagBrowserFilter(IApplicationComponent component);

        public abstract bool IsDynamicCommandSupported(FunctionDescriptor functionDescriptor);

        public abstract bool CanNavigate(IApplicationComponent component, string path);
    }
}

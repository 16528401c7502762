/*
 * Abstract view base with permissive defaults: every support, filter, navigation and close check
 * returns true, so derived views override only what they restrict. Project-load completion does
 * nothing and finishes at once. The default layout is read from an embedded configuration
 * resource.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.Internal
{
    public abstract class DefaultUserViewBase : UserViewWithToolbarBase
    {
        public override bool CanCloseEditor(DocumentEditor editor)
        {
            return true;
        }

        /// <summary>
        /// Returns an already completed task so callers awaiting it continue without delay.
        /// </summary>
        public override Task OnProjectLoadCompleted()
        {
            return Task.CompletedTask;
        }

        public override bool IsTemplateTypeSupported(Templating.TemplateType modelType)
        {
            return true;
        }

        public override bool TagBrowserFilter(IApplicationComponent component)
        {
            return true;
        }

        public override bool IsDynamicCommandSupported(FunctionDescriptor functionDescriptor)
        {
            return true;
        }

        public override bool CanNavigate(IApplicationComponent component, string path)
        {
            return true;
        }

        public override bool IsUIFeatureSupported(string feature)
        {
            return true;
        }

        public override SavedLayout GetDefaultLayout()
        {
            // Looked up in the assembly of the runtime type, so a derived view in another assembly
            // must embed a resource under this exact name.
            const string frontLayoutName = @"Cognex.Designer.IDE.ToolWindows.FrontLayout.config";
            // GetManifestResourceStream returns null when no resource has that name, and that null
            // is passed on to SavedLayout.
            return new SavedLayout(Assembly.GetAssembly(GetType()).GetManifestResourceStream(frontLayoutName));
        }

        public override bool IsMenuItemSupported(string menuItemId)
        {
            return true;
        }

        public override bool IsEditorSupported(IApplicationComponent objectToEdit)
        {
            return true;
        }

        public override bool IsMenuItemSupported(IMenuAction t)
        {
            return true;
        }

        public override bool IsToolWindowSupported(ToolViewModelBase t)
        {
            return true;
        }

        public override bool IsSettingSupported(Type value)
        {
            return true;
        }
    }
}

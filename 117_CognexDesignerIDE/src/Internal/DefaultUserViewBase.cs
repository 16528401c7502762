/*
 * Implements IUserView with the most permissive answers: every support check returns true, editors
 * may always close, and project-load completion does nothing. A subclass supplies only LayoutID
 * and overrides the virtual checks it wants to narrow.
 */
namespace Cognex.Designer.IDE.Internal
{
    using System.Reflection;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Templating;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.IDE.ToolWindows.Internal;

    public abstract class DefaultUserViewBase : IUserView
    {
        protected DefaultUserViewBase()
        {
        }

        public abstract string LayoutID
        {
            get;
        }

        /// <summary>
        /// Not virtual, so a subclass cannot override this; every editor may close.
        /// </summary>
        public bool CanCloseEditor(DocumentEditor editor)
        {
            return true;
        }

        public virtual void OnProjectLoadCompleted()
        {
        }

       
        public virtual bool IsTemplateTypeSupported(TemplateType modelType)
        {
            return true;
        }

        public virtual bool IsUIFeatureSupported(string feature)
        {
            return true;
        }

        public virtual SavedLayout GetDefaultLayout()
        {
            const string ResourceName = @"Cognex.Designer.IDE.Internal.Resources.DefaultLayout.xml";
            // The resource is looked up in the assembly of the runtime type, so a subclass in
            // another assembly must embed a resource under this exact name.
            return new SavedLayout(Assembly.GetAssembly(GetType()).GetManifestResourceStream(ResourceName));
        }

        /// <summary>
        /// Unlike the IMenuAction overload below, this string overload is not virtual.
        /// </summary>
        public bool IsMenuItemSupported(string menuItemId)
        {
            return true;
        }

        public virtual bool IsEditorSupported(IApplicationComponent objectToEdit)
        {
            return true;
        }

        public virtual bool IsMenuItemSupported(IMenuAction t)
        {
            return true;
        }
        
        public virtual bool IsToolWindowSupported(ToolViewModelBase t)
        {
            return true;
        }

        public virtual bool IsSettingSupported(System.Type value)
        {
            return true;
        }
    }
}

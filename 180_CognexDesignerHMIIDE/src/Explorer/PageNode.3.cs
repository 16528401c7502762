/*
 * Explorer node for one HMI page. It shows a shared page icon and a three-line description with
 * the page's title, mode and bounds. Its default action opens the page in the editor.
 * EditProperties opens the page properties dialog, but only after the password checks for the page
 * and for its protectable parent pass. OnSubjectChanged keeps the page field matched to Subject,
 * and every other member here reads that field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.HMI.IDE.Internal;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    public partial class PageNode : ProjectComponentNode
    {
        /// <summary>
        /// Static, so the image is loaded once and shared by every PageNode.
        /// </summary>
        private static readonly ImageSource smallIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/HMI.IDE;component/Resources/Page.png"));

        public override string DefaultActionName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Resources.Edit; }
        }

        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Page: " + page.Title + Environment.NewLine + "Mode: " + page.Mode + Environment.NewLine + $"[X:{page.X}, Y:{page.Y}, Width:{page.Width}, Height:{page.Height}]"; }
        }

        public override ImageSource Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return smallIcon; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EditProperties()
        {
            // The null check covers the case where no page is set yet. A page that is not
            // protected skips the prompt.
            IProtectable protectableComponent = page;

            if (protectableComponent != null && protectableComponent.IsProtected)
            {
                string password;
                // If the password prompt fails or is cancelled, the method returns before the
                // dialog opens. The password value itself is not used.
                if (!ProtectionHelper.TryGetComponentPassword(protectableComponent, out password))
                {
                    return;
                }
            }

            // A protected parent, such as a folder or container, must also be unlocked. Both
            // checks must pass, the page's own first.
            IProtectable parent = ProtectionHelper.GetProtectableParent(page);
            if (parent != null && parent.IsProtected)
            {
                string parentPassword;
                if (!ProtectionHelper.TryGetComponentPassword(parent, out parentPassword))
                {
                    return;
                }
            }

            var propertiesEditor = new PageProperties {SelectedPage = page};
            WindowManager.ShowCenteredDialog(propertiesEditor);
            // Raised after the dialog closes so bindings read IsProtected again, since the dialog
            // may have changed it.
            OnPropertyChanged("IsProtected");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteDefaultAction()
        {
            documentManager.OpenEditor(page, string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // The base handler runs first. A null subject is accepted and sets page to null, while
            // a subject of any other type throws.
            if (Subject != null && Subject is Page == false)
            {
                throw new NotSupportedException(Resources.UnexpectedObjectType);
            }

            page = Subject as Page;
        }
    }
}

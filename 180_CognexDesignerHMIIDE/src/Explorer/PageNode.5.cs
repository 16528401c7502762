namespace Cognex.Designer.HMI.IDE.Explorer
{
    using System.Windows.Media;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.HMI.IDE.Editors;
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// This class inherits from <see cref="ProjectComponentNode" /> and handles the properties of a page.
    /// </summary>
    public partial class PageNode : ProjectComponentNode
    {
        /// <summary>
        /// Gets the name of the default action of this node.
        /// </summary>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        /// <summary>
        /// Gets a description of this node.
        /// </summary>
        public override string Description
        {
            get
            {
                // The text is rebuilt on each read from the page's current title, mode, position
                // and size, so it is only fresh after a property change notice.
                return string.Format(Resources.NodeDescription, this.Page.Title, System.Environment.NewLine) + string.Format(Resources.Mode, this.Page.Mode.ToString(), System.Environment.NewLine) + string.Format(Resources.PageSize, this.Page.X, this.Page.Y, this.Page.Width, this.Page.Height);
            }
        }

        /// <summary>
        /// Gets the image for this node.
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return pageIcon;
            }
        }

        /// <summary>
        /// Lets the user edit the properties of the page.  These properties include the width and height of the page.
        /// </summary>
        public void EditProperties()
        {
            IProtectable protectableParent = null;
            IProtectable protectable = this.Page;
            // Both the page and its protectable parent are checked; the dialog opens only if every
            // protected level yields a password, and the entered password is not used after the
            // check.
            if (protectable != null && protectable.IsProtected)
            {
                string password;
                if (!Cognex.Designer.UI.Utils.ProtectionHelper.TryGetComponentPassword(protectable, out password))
                {
                    return;
                }
            }

            // The parent is looked up even when the page has no protection, so a protected
            // container still guards its unprotected pages.
            protectableParent = Cognex.Designer.UI.Utils.ProtectionHelper.GetProtectableParent(this.Page);
            if (protectableParent != null && protectableParent.IsProtected)
            {
                string password;
                if (!Cognex.Designer.UI.Utils.ProtectionHelper.TryGetComponentPassword(protectableParent, out password))
                {
                    return;
                }
            }

            var pageSettings = new PageProperties();
            pageSettings.SelectedPage = this.Page;
            WindowManager.ShowCenteredDialog(pageSettings);
            // Raised after the modal dialog closes, whether or not anything changed, so the tree
            // picks up the new size and title.
            this.OnPropertyChanged(nameof(Description));
        }

        /// <summary>
        /// Executes the default action for the node.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            DocumentManager.OpenEditor(this.Page, string.Empty);
        }

        /// <summary>
        /// Executes when the subject for the node changes.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject is accepted and clears Page; any other non-page subject throws, so
            // Page is either null or a real page.
            if (this.Subject == null || this.Subject is Cognex.Designer.HMI.Controls.Internal.Page)
            {
                this.Page = this.Subject as Cognex.Designer.HMI.Controls.Internal.Page;
            }
            else
            {
                throw new System.NotSupportedException(Resources.OnlySupportsPages);
            }
        }
    }
}

/*
 * Explorer node for a single HMI page. It loads a shared icon once and builds a tooltip from the
 * page's title, mode and geometry. Its default action opens the page editor, and it offers a
 * properties dialog guarded by password checks. Its Page reference follows the node's subject,
 * which may be cleared to null but otherwise must be a Page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Properties;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    public partial class PageNode : ProjectComponentNode
    {
        /// <summary>
        /// The icon is loaded a single time in the static constructor, and the Icon getter returns
        /// that same instance for every page node.
        /// </summary>
        static PageNode()
        {
            PageNode.icon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Images/Page.ico"));
        }

        /// <summary>
        /// Gets or sets the default action view string.
        /// </summary>
        /// <value>
        /// The default action view string.
        /// </value>
        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        /// <summary>
        /// Gets the description of the node, which appears as a tool tip.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // The tooltip has three lines: the title, the mode's string form, and the position
                // and size joined by commas. A page at 0,0 sized 1024 by 768 ends with "0, 0,
                // 1024, 768".
                return string.Concat(
                    string.Format("{0}{1}", this.Page.Title, Environment.NewLine),
                    string.Format("{0}{1}", this.Page.Mode.ToString(), Environment.NewLine),
                    string.Format("{0}, {1}, {2}, {3}", new object[]
                    {
                        this.Page.X,
                        this.Page.Y,
                        this.Page.Width,
                        this.Page.Height
                    }));
            }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        public override ImageSource Icon
        {
            get
            {
                return PageNode.icon;
            }
        }

        /// <summary>
        /// Opens the property editor window.
        /// </summary>
        public void EditProperties()
        {
            // A protected page needs its own password first. If that prompt does not succeed, the
            // method returns before any dialog opens.
            IProtectable protectable = this.Page;
            if (protectable != null && protectable.IsProtected)
            {
                string password;
                if (!ProtectionHelper.TryGetComponentPassword(protectable, out password))
                {
                    return;
                }
            }
            // The protectable parent found by ProtectionHelper is checked the same way, so both
            // passwords are needed when page and parent are both protected.
            IProtectable protectableParent = ProtectionHelper.GetProtectableParent(this.Page);
            if (protectableParent != null && protectableParent.IsProtected)
            {
                string pageProperties;
                if (!ProtectionHelper.TryGetComponentPassword(protectableParent, out pageProperties))
                {
                    return;
                }
            }
            PageProperties pageProperties2 = new PageProperties();
            pageProperties2.SelectedPage = this.Page;
            WindowManager.ShowCenteredDialog(pageProperties2);
            // This is raised after the dialog closes, whatever its result, so the tooltip is
            // rebuilt from any edited title, mode or geometry.
            this.OnPropertyChanged("Description");
        }

        public override void ExecuteDefaultAction()
        {
            this.DocumentManager.OpenEditor(this.Page, "");
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // A null subject just clears Page. Any non-null subject that is not a Page raises
            // NotSupportedException.
            if (base.Subject == null)
            {
                this.Page = (base.Subject as Page);
            }
            else
            {
                if (!(base.Subject is Page))
                {
                    throw new NotSupportedException("The node is no longer supported.");
                }
                this.Page = (base.Subject as Page);
            }
        }
    }
}

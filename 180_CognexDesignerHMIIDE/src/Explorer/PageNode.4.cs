/*
 * Explorer node for a Page. OnSubjectChanged caches the subject as page, and the other members
 * read that field. Description builds display text from the page's title, mode, position and size.
 * The default action opens the page's editor. EditProperties asks for the passwords of the page
 * and of its protectable parent before it shows the properties dialog and raises a change notice.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.IDE.Editors;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
    /// <summary>
    ///  Explorer node for page.
    /// </summary>
    public partial class PageNode : ProjectComponentNode
    {
        /// <summary>
        /// Static, so the image is loaded once and shared by every page node.
        /// </summary>
        private static readonly ImageSource pageImage =
            AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/PAGE_IMAGE_URI"));

        private Page page;

        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override string Description
        {
            get
            {
                // Reads page directly, so a page subject must already be set. For example, X=10,
                // Y=20, Width=800, Height=600 gives "Position: x: 10; y: 20; W: 800; H: 600".
                return "Page Title: " + page.Title + Environment.NewLine +
                       "Mode: " + page.Mode + Environment.NewLine +
                       "Position: " +
                       string.Format("x: {0}; y: {1}; W: {2}; H: {3}", page.X,
                           page.Y, page.Width, page.Height);
            }
        }

        public override ImageSource Icon => pageImage;
        
        
        /// <summary>
        /// Editting the properties of page, take password under considerations
        /// </summary>
        public void EditProperties()
        {
            var component = page as IProtectable;
            
            // A protected page whose password is not supplied ends the edit before any dialog is
            // shown.
            if (component != null && component.IsProtected && !ProtectionHelper.TryGetComponentPassword(component, out _))
            {
                return;
            }

            // The protectable parent is checked as well, so both passwords must be given when both
            // are protected.
            IProtectable password = (IProtectable) ProtectionHelper.GetProtectableParent(page);

            if(password!=null && password.IsProtected)
            {
                if (!ProtectionHelper.TryGetComponentPassword(password, out _))
                {
                    return;
                }
            }

            var pageProperties = new PageProperties();
            pageProperties.SelectedPage = page;
            WindowManager.ShowCenteredDialog(pageProperties);
            // Raised after the dialog call so that listeners re-read the page's values.
            OnPropertyChanged("PROPERTY_NAME");
        }

        public override void ExecuteDefaultAction()
        {
            DocumentManager.OpenEditor(page, "");
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Null is allowed and leaves page null; any other non-Page subject throws.
            if (Subject is Page == false && Subject != null)
                throw new NotSupportedException("Subject can only be of type page!");

            page = Subject as Page;
        }
    }
}

/*
 * Declares WebPage's persisted properties and its element lookup. Most properties are plain
 * [Saved] accessors over fields. SecurityKey routes to protectionController, GUID is created
 * lazily, and LocalTags is computed from the host's tag list rather than stored. URI combines the
 * assembly folder, the page Name and, when the parent is a WebUIService, that service's socket
 * port. GetElement checks the top-level children and then uses findChild to walk deeper.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics;
using Cognex.Designer.WebHMI.Controls.Internal;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("WebPage")]

    
    public partial class WebPage : ProjectComponentContainer, IExportable, IDisplayFolder, IScriptableObject, IProtectable, IWebComponent
    {
        public WebPage()
        {

        }

        #region PublicProperties

        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings",
            Justification = "Needed so that the DisplayPage can create a URL for the page")]
        public Uri URI
        {
            // Built on every read from the directory of the assembly location, then "/HMIRuntime/"
            // and Name. For example, with Name "Main" and a parent WebUIService on port 8080, the
            // string ends in "/HMIRuntime/Main?COGSOCK=8080". Without such a parent, no query is
            // added.
            get
            {
                string path;

                path = System.IO.Path.GetDirectoryName(AssemblyReference.Get.Location);

                string completeURIString = path + "/HMIRuntime/" + Name;

                WebUIService service = Parent as WebUIService;
                if (service != null)
                {
                    completeURIString += "?COGSOCK=" + service.CogSocketPort;
                }
                return new Uri(completeURIString);

            }
        }

        [Saved]
        public string SecurityKey
        {
            // The persisted value is the controller's encrypted password, so saving and loading a
            // page carries its protection with it.
            get { return protectionController.EncryptedPassword; }
            set { protectionController.EncryptedPassword = value; }
        }

        [Saved]
        public string GUID
        {
            get
            {
                // A new GUID is assigned only when none is set, so the first read fixes the
                // identity of a new page and a loaded value is kept as is.
                if (string.IsNullOrWhiteSpace(this.attachedGUID))
                    this.attachedGUID = System.Guid.NewGuid().ToString();

                return attachedGUID;
            }
            set { this.attachedGUID = value; }
        }

        [Saved]
        public string[] LocalTags
        {
            get
            {
                // Names of Local-category tags whose handle has this page among its ancestors,
                // recomputed on every read.
                return Host.Tags.Tags.Where(t => (t.Category == TagCategory.Local) && (t.Handle.Ancestors().Contains(this.Handle))).Select(t => t.Handle.Name).ToArray();
            }
            // Assigned values are discarded, so loading never replaces the computed list.
            set { }
        }

        [Saved]
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        [Saved]
        public int Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        [Saved]
        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        [Saved]
        public PageMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        [Saved]
        public string InternalTitle
        {
            get { return this.titleInternal; }
            set { this.titleInternal = value; }
        }

        [Saved]
        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Changing this would break backwards compatibility")]
        public CjsColor BackgroundColor { get; set; } = CjsColor.None;

        [Saved]
        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Changing this would break backwards compatibility")]
        public CjsColor BorderColor { get; set; } = CjsColor.None;

        [Saved]
        [SuppressMessage("Microsoft.Design", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Changing this would break backwards compatibility")]
        public int? BorderSize { get; set; }

        [Saved]
        public string Path { get; set; }

        [Saved]
        public bool FitToScreen { get; set; }

        [Saved]
        public string DisplayFolder { get; set; }

        public string Title
        {
            get
            {
                return this.InternalTitle;
            }
        }

        /// <summary>
        /// Writes through InternalTitle, whose setter raises nothing, and then raises the
        /// notification for Title so that bindings on the read-only Title refresh.
        /// </summary>
        public void SetTitle(string newTitle)
        {
            this.InternalTitle = newTitle;
            this.OnPropertyChanged("Title");
        }

        /// <summary>
        /// Each direct child is checked before its subtree, so with duplicate GUIDs the first in
        /// depth-first order wins; returns null when nothing matches.
        /// </summary>
        public WebElement GetElement(string guid)
        {
            foreach (IWebElement webEle in this.ChildComponents.OfType<IWebElement>())
            {
                if (webEle.GUID == guid)
                {
                    return webEle as WebElement;
                }
                WebElement childResult = findChild(webEle as WebElement, guid);
                if (childResult != null)
                {
                    return childResult;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike OfType in GetElement, Cast throws InvalidCastException if any child is not an
        /// IWebElement; a new array is built on each read.
        /// </summary>
        public IWebElement[] WebElements => this.ChildComponents.Cast<IWebElement>().ToArray();

        #endregion
}
}

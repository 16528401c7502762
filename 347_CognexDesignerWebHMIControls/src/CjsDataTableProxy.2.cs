/*
 * Defines a table control whose content is an ITabularData value. Replacing the content raises a
 * "Content" change notification. The class also redeclares the inherited Readonly flag so it can
 * carry the Saved attribute, while the value itself stays in the base class.
 */
using System;
using Cognex.Designer.Core;
using ControllerCore = Cognex.Designer.Remote;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using Cognex.Designer.Database;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsDataTable")]
    [DefaultComponentName("DataTable")]
    [Description(typeof(ControlResources), "CjsDataTableProxy_Description")]
    [DisplayName("DataTable")]
    [Category("Controls")]
    public partial class CjsDataTableProxy : CjsTableBaseProxy
    {
        /// <summary>
        /// Holds whatever ITabularData instance was last assigned. The class never copies or
        /// validates it.
        /// </summary>
        private ITabularData _Content;

        [Category(typeof(ControlResources), "CjsDataTableProxy_Props_Content_Category")]
        [DisplayName("Content")]
        [TypeEditor("webhmi_disabled", new Object[0])]
        [Editable(0)]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.ReadOnly)]
        [Saved]
        [Bindable]
        public ITabularData Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                // The comparison goes through ITabularData's Equals. Assigning the same instance
                // after changing its rows sends no notification.
                if (!Object.Equals(value, this._Content))
                {
                    this._Content = value;
                    NotifyChange("Content");
                }
            }
        }

        /// <summary>
        /// The `new` modifier hides the base member instead of overriding it. Access made through a
        /// CjsTableBaseProxy reference goes straight to the base property, and there is no change
        /// check at this level.
        /// </summary>
        [Saved]
        new public Boolean Readonly
        {
            get
            {
                return base.Readonly;
            }
            set
            {
                base.Readonly = value;
            }
        }
    }
} // Cognex.Designer.WebHMI.Controls

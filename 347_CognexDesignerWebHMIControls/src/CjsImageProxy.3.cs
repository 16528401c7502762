using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;
using System.Xml.Serialization;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>Represents a Cognex WebHMI Image control. This control allows you to embed an image that you specify into the page.</summary>
    /// <remarks>This class contains methods and properties that let you programmatically control the WebHMI Image control, including setting and returning control properties and controlling the display of the control.</remarks>
    [Description(typeof(ControlResources), "CjsImageProxy_Description")]
    [Category("Controls")]
    [DefaultComponentName("Image")]
    [TypeName("CjsImage")]
    [DisplayName("Image")]
    public class CjsImageProxy : CjsControlBaseProxy
    {
        /// <summary>
        /// Image control. Width and Height are kept in its own fields, not in the base.
        /// </summary>
        private string resource;

        private double width;

        private double height;

        [Editable(0)]
        [DisplayName("Resource")]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Resource_Category")]
        [Saved]
        [Bindable]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(ResourceProvider))]
        public string Resource
        {
            get
            {
                return this.resource;
            }

            set
            {
                // object.Equals treats null and an identical string as equal, so an unchanged
                // resource is not renotified.
                if (object.Equals(value, this.resource))
                {
                    return;
                }

                this.resource = value;
                this.NotifyChange("Resource");
            }
        }

        /// <summary>
        /// This override stores its own field, so base-class sizing logic never sees the value
        /// assigned here.
        /// </summary>
        [Editable(0)]
        [DisplayName("Width")]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Width_Category")]
        [Saved]
        [Bindable]
        public override double Width
        {
            get
            {
                return this.width;
            }

            set
            {
                // The doubles are boxed and compared with Double.Equals. NaN therefore equals NaN,
                // and 0.0 equals -0.0, so repeating either raises no notification.
                if (object.Equals(value, this.width))
                {
                    return;
                }

                this.width = value;
                this.NotifyChange("Width");
            }
        }

        [Editable(0)]
        [DisplayName("Height")]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Height_Category")]
        [Saved]
        [Bindable]
        public override double Height
        {
            get
            {
                return this.height;
            }

            set
            {
                if (object.Equals(value, this.height))
                {
                    return;
                }

                this.height = value;
                this.NotifyChange("Height");
            }
        }
    }
}

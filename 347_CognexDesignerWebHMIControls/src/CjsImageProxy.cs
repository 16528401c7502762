/*
 * Describes an image control made of a resource string plus its own width and height. Each value
 * is kept in a field here and announced through NotifyChange only when the new value differs from
 * the stored one.
 */
using Cognex.Designer.Core;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsImage")]
    [DisplayName("Image")]
    [Category("Data Display")]
    [Description(typeof(ControlResources), "CjsImageProxy_Description")]
    [DefaultComponentName("Image")]
    public class CjsImageProxy : CjsControlBaseProxy
    {
        [AccessedThroughProperty("Resource")]
        private string resource;

        /// <summary>
        /// Width and Height override the base properties with fields of their own, so the values
        /// live here and the base accessors are never called.
        /// </summary>
        [AccessedThroughProperty("Width")]
        private double width;

        [AccessedThroughProperty("Height")]
        private double height;

        [Saved]
        [Bindable]
        [Editable(0)]
        [DisplayName("Resource")]
        [TypeEditor("webhmi_filteredcomboboxeditor", new object[] { typeof(DataProviders.ResourceProvider)})]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Resource_Category")]
        public string Resource
        {
            get
            {
                return resource;
            }
            set
            {
                if (object.Equals(value, resource))
                {
                    return;
                }
                resource = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(2808));
            }
        }

        [Saved]
        [Bindable]
        [Editable(0)]
        [DisplayName("Width")]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Width_Category")]
        public override double Width
        {
            get
            {
                return width;
            }
            set
            {
                // object.Equals on boxed doubles uses Double.Equals. A repeated NaN is therefore
                // skipped, and 0.0 and -0.0 count as equal. The field starts at 0.0, so setting 0
                // on a new instance raises nothing, while 120.5 stores and notifies.
                if (object.Equals(value, width))
                {
                    return;
                }
                width = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(12));
            }
        }

        [Saved]
        [Bindable]
        [Editable(0)]
        [DisplayName("Height")]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Height_Category")]
        public override double Height
        {
            get
            {
                return height;
            }
            set
            {
                if (object.Equals(value, height))
                {
                    return;
                }
                height = value;
                NotifyChange(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(26));
            }
        }

        public CjsImageProxy()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.yjoOxXDzemsKk();
        }
    }
}

/*
 * Exposes an image control to the designer whose Resource, Width and Height properties keep their
 * values in this class's own fields. Each setter raises NotifyChange with the property name only
 * when the new value differs from the stored one. Resource is chosen through an editor that gets
 * its choices from ResourceProvider.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsImage")]
    [DefaultComponentName("Image")]
    [Category("Controls")]
    [Description(typeof(ControlResources), "CjsImageProxy_Description")]
    [DisplayName("Image")]
    public class CjsImageProxy : CjsControlBaseProxy
    {
        private string _Resource;

        /// <summary>
        /// Width and Height override the base properties, so reads and writes through any
        /// reference, base-typed ones included, use these fields, which start at 0.
        /// </summary>
        private double _Width;

        private double _Height;

        [Saved]
        [Bindable]
        [Editable]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Resource_Category")]
        [DisplayName("Resource")]
        [TypeEditor("webhmi_filteredcomboboxeditor", typeof(ResourceProvider))]
        public string Resource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Resource;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, _Resource))
                {
                    return;
                }

                _Resource = value;

                NotifyChange("Resource");
            }
        }

        [Category(typeof(ControlResources), "CjsImageProxy_Props_Width_Category")]
        [Saved]
        [Editable]
        [Bindable]
        [DisplayName("Width")]
        public override double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // object.Equals boxes both doubles and uses double.Equals, so 0.0 and -0.0 count
                // as equal and skip the notification, and setting NaN when the field is already
                // NaN is ignored as well.
                if (object.Equals(value, _Width))
                {
                    return;
                }

                _Width = value;

                NotifyChange("Width");
            }
        }

        [Saved]
        [Category(typeof(ControlResources), "CjsImageProxy_Props_Height_Category")]
        [DisplayName("Height")]
        [Bindable]
        [Editable]
        public override double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same comparison as Width; for example, setting 100 when Height is already 100
                // returns without notifying.
                if (object.Equals(value, _Height))
                {
                    return;
                }

                _Height = value;

                NotifyChange("Height");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsImageProxy()
        {
        }
    }
}

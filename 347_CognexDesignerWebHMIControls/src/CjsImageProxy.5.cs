/*
 * Describes an image control for the designer: a Resource string chosen through an editor backed
 * by ResourceProvider, plus Width and Height overrides that keep their own values instead of the
 * base ones. Each setter stores the value and calls NotifyChange only when it differs from the
 * current one.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsImage"), 
    Category("Controls"),
    DisplayName("Image"),
    Description(typeof(ControlResources), "CjsImageProxy_Description"),
    DefaultComponentName("Image")]
    public class CjsImageProxy : CjsControlBaseProxy
    {
        private string _resource;
        

        [Saved, Bindable, Category("Frequently Used"), DisplayName("Resource"), Editable(RuntimeBlocking.NotRunning), TypeEditor("webhmi_filteredcomboboxeditor", typeof(ResourceProvider))]
        public string Resource
        {
            get => _resource;
            // Equals(object, object) compares strings by value, so assigning the same text again,
            // or null over null, raises no notification.
            set { if (!Equals(value, _resource)) { _resource = value; NotifyChange(nameof(Resource)); }}
        }

        private double _width;
        /// <summary>
        /// As an override, this replaces the base storage even for callers using the base type. The
        /// boxed Equals treats NaN as equal to NaN, so a second NaN assignment is skipped.
        /// </summary>
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Width"), Editable(RuntimeBlocking.NotRunning)] public override double Width {
            get => _width;
            set { if (Equals(value, _width)) { return; } _width = value; NotifyChange(nameof(Width)); }
        }

        private double _height;
        [Saved, Bindable, Category("Frequently Used"), DisplayName("Height"), Editable(RuntimeBlocking.NotRunning)] public override double Height {
            get => _height;
            set { if (Equals(value, _height)) { return; } _height = value; NotifyChange(nameof(Height)); }
        }
    }
}

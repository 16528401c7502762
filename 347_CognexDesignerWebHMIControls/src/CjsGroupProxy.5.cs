/*
 * Exposes a group container to the designer by re-declaring its inherited size, appearance and
 * state properties with its own attribute sets. Every accessor reads or writes the base property
 * of the same name, so storage and any change handling stay in CjsContainerBaseProxy. The class
 * adds no fields or logic of its own.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Scripting;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsGroup"), 
    Category("Controls"),
    DisplayName("Group"),
    Description(typeof(ControlResources), "CjsGroupProxy_Description"),
    DefaultComponentName("Group"),
    Managed]
    public class CjsGroupProxy : CjsContainerBaseProxy
    {
        

        /// <summary>
        /// Each property here uses new to hide the base member and forwards both accessors to base,
        /// so only the attributes differ. Code that holds a CjsContainerBaseProxy reference reaches
        /// the base member directly and never passes through these.
        /// </summary>
        [Saved, Bindable] public new double Width {
            get => base.Width;
            set => base.Width = value;
        }

        [Saved, Bindable] public new double Height {
            get => base.Height;
            set => base.Height = value;
        }

        [Saved, Bindable] public new double Rotation {
            get => base.Rotation;
            set => base.Rotation = value;
        }

        /// <summary>
        /// The editor attribute is given 0, 1 and 0.05, but this setter adds no range check of its
        /// own before passing the value to base.
        /// </summary>
        [Saved, Bindable, TypeEditor("double", 0, 1, 0.05)] public new double Opacity {
            get => base.Opacity;
            set => base.Opacity = value;
        }

        [Saved, Bindable] public new string ToolTip {
            get => base.ToolTip;
            set => base.ToolTip = value;
        }

        [Saved, Bindable] public new bool Visible {
            get => base.Visible;
            set => base.Visible = value;
        }

        [Saved, Bindable] public new bool Enabled {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        /// <summary>
        /// TabIndex, Authorization and CornerRadiusUnit carry Saved but not Bindable, unlike the
        /// other properties in this class.
        /// </summary>
        [Saved] public new int TabIndex {
            get => base.TabIndex;
            set => base.TabIndex = value;
        }

        [Saved] public new bool Authorization {
            get => base.Authorization;
            set => base.Authorization = value;
        }

        [Saved, Bindable] public new CjsColor BackgroundColor {
            get => base.BackgroundColor;
            set => base.BackgroundColor = value;
        }

        [Saved, Bindable] public new CjsBorderStyle BorderStyle {
            get => base.BorderStyle;
            set => base.BorderStyle = value;
        }

        /// <summary>
        /// Because BorderSize and BorderColor are declared new virtual, a subclass can override
        /// them while they still hide the base members.
        /// </summary>
        [Saved, Bindable] public new virtual int BorderSize {
            get => base.BorderSize;
            set => base.BorderSize = value;
        }

        [Saved, Bindable] public new virtual CjsColor BorderColor {
            get => base.BorderColor;
            set => base.BorderColor = value;
        }

        [Saved, Bindable] public new int CornerRadius {
            get => base.CornerRadius;
            set => base.CornerRadius = value;
        }

        [Saved] public new CjsCornerRadiusUnit CornerRadiusUnit {
            get => base.CornerRadiusUnit;
            set => base.CornerRadiusUnit = value;
        }

        [Saved, Bindable] public new bool DropShadow {
            get => base.DropShadow;
            set => base.DropShadow = value;
        }
    }
}

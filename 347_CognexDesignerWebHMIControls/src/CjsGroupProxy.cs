/*
 * Redeclares sixteen layout and appearance properties of the container base with the new modifier,
 * giving this group type its own Saved attribute on each of them and Bindable on thirteen. Every
 * accessor forwards directly to the base member. Storage and any logic in the base accessors
 * therefore stay where they are, and this class adds no state. Because these members hide rather
 * than override, code that holds a CjsContainerProxy-typed reference binds to the base members at
 * compile time, not to these declarations.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("Group")]
    [ManagedAttribute]
    [Category("Controls")]
    [DefaultComponentName("Group")]
    [TypeName("CjsGroup")]
    [Description(typeof(ControlResources), "CjsGroupProxy_Description")]
    public class CjsGroupProxy : CjsContainerProxy
    {
        [Saved]
        [Bindable]
        public new double Width
        {
            get
            {
                // base.Width reaches the CjsContainerProxy member without virtual dispatch;
                // writing Width or this.Width here would call this property again and recurse
                // without end.
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        [Saved]
        [Bindable]
        public new double Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        [Saved]
        [Bindable]
        public new double Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                base.Rotation = value;
            }
        }

        [Saved]
        [Bindable]
        [TypeEditor("double", new object[] { 0, 1, 0.05 })]
        public new double Opacity
        {
            get
            {
                return base.Opacity;
            }
            set
            {
                base.Opacity = value;
            }
        }

        [Saved]
        [Bindable]
        public new string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }

        [Saved]
        [Bindable]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        [Saved]
        [Bindable]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// TabIndex, Authorization and CornerRadiusUnit are Saved but not Bindable, unlike the
        /// other thirteen redeclared properties.
        /// </summary>
        [Saved]
        public new int TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }

        [Saved]
        public new bool Authorization
        {
            get
            {
                return base.Authorization;
            }
            set
            {
                base.Authorization = value;
            }
        }

        [Saved]
        [Bindable]
        public new CjsColor BackgroundColor
        {
            get
            {
                return base.BackgroundColor;
            }
            set
            {
                base.BackgroundColor = value;
            }
        }

        [Saved]
        [Bindable]
        public new CjsBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// BorderSize and BorderColor are the only members declared new virtual, so a class
        /// deriving from the group can override these two, while the rest can only be hidden again.
        /// </summary>
        [Saved]
        [Bindable]
        public new virtual int BorderSize
        {
            get
            {
                return base.BorderSize;
            }
            set
            {
                base.BorderSize = value;
            }
        }

        [Saved]
        [Bindable]
        public new virtual CjsColor BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }

        [Saved]
        [Bindable]
        public new int CornerRadius
        {
            get
            {
                return base.CornerRadius;
            }
            set
            {
                base.CornerRadius = value;
            }
        }

        [Saved]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get
            {
                return base.CornerRadiusUnit;
            }
            set
            {
                base.CornerRadiusUnit = value;
            }
        }

        [Saved]
        [Bindable]
        public new bool DropShadow
        {
            get
            {
                return base.DropShadow;
            }
            set
            {
                base.DropShadow = value;
            }
        }

        /// <summary>
        /// The constructor assigns none of the properties, so every value is whatever the base
        /// class holds after its own construction.
        /// </summary>
        public CjsGroupProxy()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.yjoOxXDzemsKk();
        }
    }
}

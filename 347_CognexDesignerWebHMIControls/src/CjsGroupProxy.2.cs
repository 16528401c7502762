/*
 * Presents a group container to the designer by hiding each inherited layout and appearance
 * property with a new declaration that only forwards to the base property, which lets the group
 * attach its own Saved, Bindable and editor attributes. Nothing is stored, checked or announced
 * here, so storage and any change notification belong to the base setters. Because the members
 * hide rather than override, the attributes found depend on whether a property is looked up on
 * this type or on a base type, while the value read is the same either way.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsGroup")]
    [Managed]
    [DefaultComponentName("Group")]
    [Category("Controls")]
    [Description(typeof(ControlResources), "CjsGroupProxy_Description")]
    [DisplayName("Group")]
    public class CjsGroupProxy : CjsContainerProxy
    {
        /// <summary>
        /// Width, like every property below, reads and writes the base storage directly, so a value
        /// set through a base-typed reference shows up here and the other way round.
        /// </summary>
        [Bindable]
        [Saved]
        public new double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Width = value;
            }
        }

        [Saved]
        [Bindable]
        public new double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// There is no range check here, so a value such as 720 reaches base.Rotation as given.
        /// </summary>
        [Bindable]
        [Saved]
        public new double Rotation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Rotation;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Rotation = value;
            }
        }

        /// <summary>
        /// The editor arguments 0, 1 and 0.05 shape only the designer's editor; the setter passes
        /// any double, such as 1.5, on to base.Opacity without clamping.
        /// </summary>
        [Saved]
        [Bindable]
        [TypeEditor("double", 0, 1, 0.05)]
        public new double Opacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Opacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Opacity = value;
            }
        }

        [Bindable]
        [Saved]
        public new string ToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.ToolTip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.ToolTip = value;
            }
        }

        [Bindable]
        [Saved]
        public new bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Visible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Visible = value;
            }
        }

        [Bindable]
        [Saved]
        public new bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Enabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// TabIndex is marked Saved without Bindable, as are Authorization and CornerRadiusUnit
        /// below; every other property in this class carries both attributes.
        /// </summary>
        [Saved]
        public new int TabIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.TabIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.TabIndex = value;
            }
        }

        [Saved]
        public new bool Authorization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.Authorization;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Authorization = value;
            }
        }

        [Bindable]
        [Saved]
        public new CjsColor BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BackgroundColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.BackgroundColor = value;
            }
        }

        [Saved]
        [Bindable]
        public new CjsBorderStyle BorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BorderStyle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Unlike the rest, BorderSize is declared new virtual, which opens a fresh virtual slot: a
        /// subclass override runs when the property is used through CjsGroupProxy or a subclass,
        /// while calls through a base-typed reference still reach the base property.
        /// </summary>
        [Bindable]
        [Saved]
        public new virtual int BorderSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BorderSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.BorderSize = value;
            }
        }

        /// <summary>
        /// BorderColor is also new virtual, with the same split between calls made through this
        /// type and calls made through a base-typed reference.
        /// </summary>
        [Saved]
        [Bindable]
        public new virtual CjsColor BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BorderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.BorderColor = value;
            }
        }

        [Saved]
        [Bindable]
        public new int CornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.CornerRadius;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.CornerRadius = value;
            }
        }

        [Saved]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.CornerRadiusUnit;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.CornerRadiusUnit = value;
            }
        }

        [Saved]
        [Bindable]
        public new bool DropShadow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.DropShadow;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.DropShadow = value;
            }
        }

        /// <summary>
        /// The constructor adds nothing, so the group starts with whatever values the base
        /// container gives these properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CjsGroupProxy()
        {
        }
    }
}

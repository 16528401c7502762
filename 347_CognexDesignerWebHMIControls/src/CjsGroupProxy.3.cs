/*
 * Declares a group container that adds no state of its own. It redeclares sixteen inherited
 * members with new, and every getter and setter forwards straight to the base member, so storage
 * and any change handling stay in the base class. The redeclarations exist so that each member can
 * carry its own attributes. Most get both Bindable and Saved, while TabIndex, Authorization and
 * CornerRadiusUnit get only Saved.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using System.Xml.Serialization;

namespace Cognex.Designer.WebHMI.Controls
{
    [DefaultComponentName("Group")]
    [Category("Controls")]
    [TypeName("CjsGroup")]
    [DisplayName("Group")]
    [Managed]
    [Description(typeof(ControlResources), "CjsGroupProxy_Description")]
    public class CjsGroupProxy : CjsContainerProxy
    {
        /// <summary>
        /// Because new hides the base member rather than overriding it, these attributes are only
        /// visible when the property is looked up on CjsGroupProxy. Code holding a base-typed
        /// reference reaches base.Width directly, which gives the same value because of the
        /// forwarding.
        /// </summary>
        [Bindable]
        [Saved]
        public new double Width
        {
            get
            {
                return base.Width;
            }

            set
            {
                // There is no equality check here, so repeated or unchanged assignments reach the
                // base setter unfiltered, and whatever it does applies.
                base.Width = value;
            }
        }

        [Bindable]
        [Saved]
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

        [Bindable]
        [Saved]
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

        /// <summary>
        /// The editor arguments limit nothing in code: the setter passes any double, for example
        /// 1.5 or -1, unchanged to base.Opacity.
        /// </summary>
        [Bindable]
        [Saved]
        [TypeEditor("double", 0, 1, 0.05)]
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

        [Bindable]
        [Saved]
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

        [Bindable]
        [Saved]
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

        [Bindable]
        [Saved]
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
        /// Unlike the members above, this one has Saved but not Bindable.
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

        [Bindable]
        [Saved]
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

        [Bindable]
        [Saved]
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
        /// new virtual starts a fresh virtual slot. Subclasses of the group can override
        /// BorderSize, but an override only runs for calls made through CjsGroupProxy or a
        /// subclass, not for calls through a base-typed reference.
        /// </summary>
        [Bindable]
        [Saved]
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

        /// <summary>
        /// This is the same new virtual arrangement as BorderSize, so overrides of it are limited
        /// in the same way to group-typed calls.
        /// </summary>
        [Bindable]
        [Saved]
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

        [Bindable]
        [Saved]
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

        /// <summary>
        /// This is saved but not bindable, while CornerRadius above is both.
        /// </summary>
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

        /// <summary>
        /// This is the last redeclared member, and like the rest it only forwards to the base.
        /// </summary>
        [Bindable]
        [Saved]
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
    }
}

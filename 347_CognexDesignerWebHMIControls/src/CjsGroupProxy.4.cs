/*
 * Re-exposes a group container's inherited layout and appearance properties so each can carry its
 * own attributes here. Every property hides its base counterpart with new and forwards both get
 * and set to base. The values therefore live in the base class, and reading through a
 * CjsGroupProxy or a base-typed reference gives the same result. Most are marked Bindable and
 * Saved, while TabIndex, Authorization and CornerRadiusUnit carry only Saved.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Resources;
using Cognex.Diagnostics;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Implementation;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.WebHMI.Controls
{
    [Managed]
    [DefaultComponentName("Group")]
    [Category("Controls")]
    [DisplayName("Group")]
    [Description(typeof(ControlResources), "CjsGroupProxy_Description")]
    [TypeName("CjsGroup")]

    public class CjsGroupProxy : CjsContainerProxy
    {
        // ================================
        // == Use for native type (ie. double)
        //
        [Bindable, Saved]
        public new double Width
        {
            // There are no checks here; any range or notification handling is whatever base.Width
            // does, and Height below works the same way.
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        // ================================
        // == Use for native type (ie. double)
        //
        [Bindable, Saved]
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


        [Saved, Bindable]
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
        /// The 0, 1 and 0.05 given to the double editor are not enforced by this setter, so the
        /// value goes to base.Opacity as passed.
        /// </summary>
        [Bindable, Saved, TypeEditor("double", 0, 1, .05)]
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

        [Bindable, Saved]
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

        [Bindable, Saved]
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

        [Bindable, Saved]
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

        [Saved]
        public new int TabIndex
        {
            // Hidden with new rather than overridden, so a base-typed caller uses the base member
            // directly. Because this one only forwards, both paths still reach the same stored
            // value.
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

        [Bindable, Saved]
        public new CjsColor BackgroundColor
        {
            get { return base.BackgroundColor; }
            set { base.BackgroundColor = value; }
        }

        [Bindable, Saved]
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
        /// new virtual starts a fresh virtual member. A subclass may override BorderSize, but that
        /// override runs only for callers typed as CjsGroupProxy or lower, while code using the
        /// base type reaches base.BorderSize directly.
        /// </summary>
        [Bindable, Saved]
        public new virtual int BorderSize
        {
            get { return base.BorderSize; }
            set { base.BorderSize = value; }
        }

        /// <summary>
        /// Same new virtual arrangement as BorderSize, with the same split between base-typed
        /// callers and group-typed callers.
        /// </summary>
        [Bindable, Saved]
        public new virtual CjsColor BorderColor
        {
            get { return base.BorderColor; }
            set { base.BorderColor = value; }
        }

        [Bindable, Saved]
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
        /// Saved only, like TabIndex and Authorization, so it is not marked Bindable while
        /// CornerRadius above is.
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

        [Bindable, Saved]
        public new bool DropShadow
        {
            get { return base.DropShadow; }
            set { base.DropShadow = value; }
        }
    }
}

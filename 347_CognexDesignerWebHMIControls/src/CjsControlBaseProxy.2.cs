/*
 * Defines an abstract base for web HMI controls that holds the appearance and behaviour settings
 * they share, such as rotation, opacity, tooltip, visibility, enabled state, tab order,
 * authorization, background, border, corner radius and drop shadow. Each property keeps its value
 * in a private backing field. Its setter does nothing when the new value equals the stored one;
 * otherwise it stores the value and then calls NotifyChange with the property's name. The
 * attributes on each property mark it as saved, editable and grouped under a localized category,
 * and most are also bindable.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsControlBase")]
    [Category("parse_error")]
    [Description(typeof(ControlResources),
        "CjsControlBaseProxy_Description")]
    [DisplayName("parse_error")]
    public abstract partial class CjsControlBaseProxy : WebElement
    {
        /// <summary>
        /// Backing fields start at their type defaults because the protected constructor sets
        /// nothing, so a new instance is invisible (false), disabled (false) and fully transparent
        /// (opacity 0) until values are assigned.
        /// </summary>
        private double rotation;
        private double opacity;
        private string toolTip;
        private bool visible;
        private bool enabled;
        private int tabIndex;
        private bool authorization;
        private CjsColor backgroundColor;
        private CjsBorderStyle borderStyle;
        private int borderSize;
        private CjsColor borderColor;
        private int cornerRadius;
        private CjsCornerRadiusUnit cornerRadiusUnit;
        private bool dropShadow;

        /// <summary>
        /// Rotation overrides a member of the base class, so code that works through the base type
        /// reads and writes this field as well.
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Rotation")]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_Rotation_Category")]
        public override double Rotation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rotation; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // object.Equals boxes both doubles and uses Double.Equals, so assigning NaN again
                // when NaN is already stored, or switching between 0.0 and -0.0, is treated as no
                // change and raises no notification.
                if (object.Equals(value, this.rotation)) return;
                // The field is assigned before NotifyChange runs, so any handler that reads
                // Rotation during the notification already sees the new value.
                this.rotation = value;
                this.NotifyChange("Rotation");
            }
        }
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_Opacity_Category")]
        [Bindable]
        [DisplayName("Opacity")]
        [TypeEditor("double", 0, 1, 0.05)]
        [Saved]
        public double Opacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.opacity; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.opacity)) return;
                this.opacity = value;
                this.NotifyChange("Opacity");
            }
        }
        [Saved]
        [Editable(0)]
        [Bindable]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_ToolTip_Category")]
        [DisplayName("ToolTip")]
        public string ToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.toolTip; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String == compares by content, so assigning an equal string raises no
                // notification; assigning null over null also returns early.
                if (this.toolTip == value) return;
                this.toolTip = value;
                this.NotifyChange("ToolTip");
            }
        }
        [Saved]
        [Bindable]
        [DisplayName("Visible")]
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_Visible_Category")]
        public bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.visible; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The early return means NotifyChange runs only on a real change, so assigning the
                // value it already holds causes no notification.
                if (object.Equals(value, this.visible)) return;
                this.visible = value;
                this.NotifyChange("Visible");
            }
        }
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_Enabled_Category")]
        [DisplayName("Enabled")]
        [Saved]
        [Bindable]
        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.enabled)) return;
                this.enabled = value;
                this.NotifyChange("Enabled");
            }
        }
        /// <summary>
        /// TabIndex has no Bindable attribute, unlike most of its neighbours, so it is saved and
        /// editable but is not marked for binding.
        /// </summary>
        [Editable(0)]
        [DisplayName("Tab Index")]
        [Saved]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_TabIndex_Category")]
        public int TabIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.tabIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.tabIndex)) return;
                this.tabIndex = value;
                this.NotifyChange("TabIndex");
            }
        }
        /// <summary>
        /// Authorization is also not marked Bindable; it is only saved and edited as a design-time
        /// setting.
        /// </summary>
        [Editable(0)]
        [Saved]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_Authorization_Category")]
        [DisplayName("Authorization")]
        public bool Authorization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.authorization; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.authorization)) return;
                this.authorization = value;
                this.NotifyChange("Authorization");
            }
        }
        [Editable(0)]
        [Saved]
        [Bindable]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_BackgroundColor_Category")]
        [DisplayName("Background Color")]
        public CjsColor BackgroundColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.backgroundColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equality here depends on how CjsColor implements Equals; if it only compares
                // references, assigning a different instance with the same color still counts as a
                // change and raises NotifyChange.
                if (object.Equals(value, this.backgroundColor)) return;
                this.backgroundColor = value;
                this.NotifyChange("BackgroundColor");
            }
        }
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Border Style")]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_BorderStyle_Category")]
        public CjsBorderStyle BorderStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.borderStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.borderStyle)) return;
                this.borderStyle = value;
                this.NotifyChange("BorderStyle");
            }
        }
        /// <summary>
        /// BorderSize is virtual, so a derived control can override it and change how its value is
        /// stored or notified.
        /// </summary>
        [Bindable]
        [Saved]
        [Editable(0)]
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_BorderSize_Category")]
        public virtual int BorderSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.borderSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Any int is accepted, including negative sizes, because there is no range check
                // before the value is stored.
                if (object.Equals(value, this.borderSize)) return;
                this.borderSize = value;
                this.NotifyChange("BorderSize");
            }
        }
        /// <summary>
        /// BorderColor is virtual like BorderSize, so a derived control can override it; the same
        /// CjsColor equality note as BackgroundColor applies.
        /// </summary>
        [Bindable]
        [DisplayName("Border Color")]
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_BorderColor_Category")]
        [Saved]
        public virtual CjsColor BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.borderColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(value, this.borderColor)) return;
                this.borderColor = value;
                this.NotifyChange("BorderColor");
            }
        }
        [Saved]
        [Bindable]
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_CornerRadius_Category")]
        [DisplayName("Corner Radius")]
        public int CornerRadius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cornerRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // CornerRadius is stored as a plain number; CornerRadiusUnit decides its unit, and
                // changing either one raises only that property's notification.
                if (object.Equals(value, this.cornerRadius)) return;
                this.cornerRadius = value;
                this.NotifyChange("CornerRadius");
            }
        }
        /// <summary>
        /// CornerRadiusUnit is not marked Bindable, so only CornerRadius can be bound, while the
        /// unit is fixed at design time.
        /// </summary>
        [Saved]
        [DisplayName("Corner Radius Unit")]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_CornerRadiusUnit_Category")]
        [Editable(0)]
        public CjsCornerRadiusUnit CornerRadiusUnit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.cornerRadiusUnit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Comparing enum values through object.Equals boxes both but still compares the
                // underlying values, so the same member assigned again raises no notification.
                if (object.Equals(value, this.cornerRadiusUnit)) return;
                this.cornerRadiusUnit = value;
                this.NotifyChange("CornerRadiusUnit");
            }
        }
        [Editable(0)]
        [Category(typeof(ControlResources),
            "CjsControlBaseProxy_Props_DropShadow_Category")]
        [DisplayName("Drop Shadow")]
        [Saved]
        [Bindable]
        public bool DropShadow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dropShadow; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Toggling DropShadow from false to true fires one notification; assigning true
                // again afterwards returns early.
                if (object.Equals(value, this.dropShadow)) return;
                this.dropShadow = value;
                this.NotifyChange("DropShadow");
            }
        }

        /// <summary>
        /// The constructor is protected because the class is abstract; it leaves every field at its
        /// default, so derived controls set their starting values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CjsControlBaseProxy()
        {
        }
    }
}

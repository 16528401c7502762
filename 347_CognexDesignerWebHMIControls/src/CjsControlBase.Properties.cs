/*
 * Holds the designer-facing properties of the abstract control proxy. Each property reads and
 * writes a private backing field and uses the same setter pattern: only when the new value differs
 * from the stored one does it write the field and then call NotifyChange with the property's name,
 * so assigning the current value again does nothing. Attributes such as Saved, Bindable and
 * Editable decorate each property. The accessors themselves do no validation or clamping.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    public partial class CjsControlBaseProxy
    {
        /// <summary>
        /// Overrides a WebElement member, so callers holding the base type reach this setter.
        /// Equals(value, rotation) boxes both doubles and compares them with Double.Equals.
        /// Assigning NaN while NaN is held therefore raises no notification, and 0.0 versus -0.0
        /// counts as equal.
        /// </summary>
        [Saved]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Rotation_Category")]
        [DisplayName("Rotation")]
        [Editable(false)]
        [Bindable]
        public override double Rotation
        {
            get { return rotation; }
            set
            {
                if (!Equals(value, rotation))
                {
                    rotation = value;
                    // The field is written before NotifyChange, so anything reacting to the
                    // notification reads the new value through the getter.
                    NotifyChange("Rotation");
                }
            }
        }

        /// <summary>
        /// The editor attribute carries 0, 1 and 0.05, but the setter does not enforce them: a
        /// value such as 1.5 or -0.2 is stored and notified as is.
        /// </summary>
        [Saved]
        [TypeEditor("double", 0, 1, 0.05)]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Opacity_Category")]
        [DisplayName("Opacity")]
        [Editable(false)]
        [Bindable]
        public double Opacity
        {
            get { return opacity; }
            set
            {
                if (!Equals(value, opacity))
                {
                    opacity = value;
                    NotifyChange("Opacity");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one compares with the string != operator, an ordinal
        /// value comparison. Changing null to an empty string therefore counts as a change and
        /// notifies.
        /// </summary>
        [Editable(false)]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_ToolTip_Category")]
        [DisplayName("ToolTip")]
        [Saved]
        [Bindable]
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                // Two distinct string instances with the same characters compare equal here, so no
                // notification is raised for them.
                if (value != toolTip)
                {
                    toolTip = value;
                    NotifyChange("ToolTip");
                }
            }
        }

        /// <summary>
        /// The backing field starts false, so a fresh instance reports not visible and a first
        /// assignment of false raises no notification.
        /// </summary>
        [Saved]
        [DisplayName("Visible")]
        [Editable(false)]
        [Bindable]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Visible_Category")]
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (!Equals(value, visible))
                {
                    visible = value;
                    NotifyChange("Visible");
                }
            }
        }

        /// <summary>
        /// Starts false like Visible, so a new instance reports disabled until something assigns
        /// true.
        /// </summary>
        [Editable(false)]
        [Bindable]
        [Saved]
        [DisplayName("Enabled")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Enabled_Category")]
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (!Equals(value, enabled))
                {
                    enabled = value;
                    NotifyChange("Enabled");
                }
            }
        }

        /// <summary>
        /// Virtual and without Bindable. An override that does not call this setter skips both the
        /// stored field and the notification.
        /// </summary>
        [DisplayName("Tab Index")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_TabIndex_Category")]
        [Saved]
        [Editable(false)]
        public virtual int TabIndex
        {
            get { return tabIndex; }
            set
            {
                if (!Equals(value, tabIndex))
                {
                    tabIndex = value;
                    // The name is passed as a literal rather than with nameof, so it must be kept
                    // in step by hand if the property is renamed.
                    NotifyChange("TabIndex");
                }
            }
        }

        /// <summary>
        /// Like TabIndex, it lacks the Bindable attribute that most neighbouring properties carry.
        /// </summary>
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Authorization_Category")]
        [Saved]
        [DisplayName("Authorization")]
        [Editable(false)]
        public bool Authorization
        {
            get { return authorization; }
            set
            {
                if (!Equals(value, authorization))
                {
                    authorization = value;
                    NotifyChange("Authorization");
                }
            }
        }

        /// <summary>
        /// Joined from the CjsControlBaseProxy.5.cs copy: saved and editable, not bindable.
        /// </summary>
        [Editable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DisableWhenFrozen_Category"), DisplayName("Disable When Frozen"), Saved]
        public bool DisableWhenFrozen
        {
            get { return disableWhenFrozen; }
            set
            {
                if (!Equals(value, disableWhenFrozen))
                {
                    disableWhenFrozen = value;
                    NotifyChange("DisableWhenFrozen");
                }
            }
        }
        /// <summary>
        /// Declared here rather than with the other backing fields, and it starts false.
        /// </summary>
        private bool disableWhenFrozen;

        /// <summary>
        /// Change detection goes through object.Equals, so whether two CjsColor values count as the
        /// same depends on CjsColor's own Equals implementation.
        /// </summary>
        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Background Color")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BackgroundColor_Category")]
        public CjsColor BackgroundColor
        {
            get { return backgroundColor; }
            set
            {
                if (!Equals(value, backgroundColor))
                {
                    backgroundColor = value;
                    NotifyChange("BackgroundColor");
                }
            }
        }

        [Saved]
        [DisplayName("Border Style")]
        [Editable(false)]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderStyle_Category")]
        [Bindable]
        public CjsBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                if (!Equals(value, borderStyle))
                {
                    borderStyle = value;
                    NotifyChange("BorderStyle");
                }
            }
        }

        /// <summary>
        /// Virtual, like TabIndex; no range check, so a negative size is stored and notified as
        /// given.
        /// </summary>
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderSize_Category")]
        [Editable(false)]
        [Bindable]
        [Saved]
        public virtual int BorderSize
        {
            get { return borderSize; }
            set
            {
                if (!Equals(value, borderSize))
                {
                    borderSize = value;
                    NotifyChange("BorderSize");
                }
            }
        }

        [Saved]
        [Editable(false)]
        [Bindable]
        [DisplayName("Border Color")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderColor_Category")]
        public virtual CjsColor BorderColor
        {
            get { return borderColor; }
            set
            {
                // This is the early-return form of the same guard: an equal value leaves both the
                // field and the notification untouched.
                if (Equals(value, borderColor))
                    return;
                borderColor = value;
                NotifyChange("BorderColor");
            }
        }

        /// <summary>
        /// An integer with no range check. It is set independently of CornerRadiusUnit, so changing
        /// radius and unit together raises two notifications, one per property.
        /// </summary>
        [Saved]
        [Editable(false)]
        [Bindable]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadius_Category")]
        [DisplayName("Corner Radius")]
        public int CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                if (!Equals(value, cornerRadius))
                {
                    cornerRadius = value;
                    NotifyChange("CornerRadius");
                }
            }
        }

        /// <summary>
        /// Not marked Bindable, unlike CornerRadius, which it accompanies.
        /// </summary>
        [Editable(false)]
        [Saved]
        [DisplayName("Corner Radius Unit")]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadiusUnit_Category")]
        public CjsCornerRadiusUnit CornerRadiusUnit
        {
            get { return cornerRadiusUnit; }
            set
            {
                if (!Equals(value, cornerRadiusUnit))
                {
                    cornerRadiusUnit = value;
                    NotifyChange("CornerRadiusUnit");
                }
            }
        }

        /// <summary>
        /// Same guard as the other bool properties; starts false.
        /// </summary>
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DropShadow_Category")]
        [DisplayName("Drop Shadow")]
        [Editable(false)]
        public bool DropShadow
        {
            get { return dropShadow; }
            set
            {
                if (!Equals(value, dropShadow))
                {
                    dropShadow = value;
                    NotifyChange("DropShadow");
                }
            }
        }
    }
}

/*
 * Abstract design-time proxies for web HMI controls: a base class holding common appearance and
 * behaviour settings, and a font-and-icon variant that adds one icon setting. Each property keeps
 * its value in a private backing field. Each setter compares the new value with the stored one
 * through static Equals and returns early when they match; otherwise it assigns the value and then
 * calls NotifyChange with the property's name. Attributes mark the properties as editable and
 * saved, most of them as bindable, and take their category text from ControlResources.
 */
using System;
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsControlBase"), DisplayName("CjsControlBase"), Category("Base"), Description(typeof(ControlResources), "CjsControlBaseProxy_Description")]
    public abstract class CjsControlBaseProxy : WebElement
    {
        /// <summary>
        /// These fields have no initializers, so each starts at its type's default (0, false or
        /// null) until a setter runs.
        /// </summary>
        private double rotation_;
        private double opacity_;
        private string tooltip_;
        private bool visible_;
        private bool enabled_;
        private int tabindex_;
        private bool authorization_;
        private bool disableWhenFrozen_;
        private CjsColor backgroundColor_;
        private CjsBorderStyle borderStyle_;
        private int borderSize_;
        private CjsColor borderColor_;
        private int cornerRadius_;
        private CjsCornerRadiusUnit cornerRadiusUnit_;
        private bool dropShadow_;

        /// <summary>
        /// Overrides the WebElement rotation. Static Equals on boxed doubles uses Double.Equals, so
        /// NaN matches NaN and 0.0 matches -0.0; setting either of those again raises no
        /// notification.
        /// </summary>
        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Rotation_Category"), DisplayName("Rotation"), Saved]
        public override double Rotation
        {
            get => rotation_;
            set
            {
                // The early return keeps listeners from receiving change events when the value did
                // not actually change, such as a binding writing back the same number.
                if (Equals(value, rotation_))
                    return;
                rotation_ = value;
                // The assignment comes before the notification, so a handler that reads Rotation
                // sees the new value. The name string must match the property name exactly, or
                // listeners keyed on that name miss the change.
                NotifyChange("Rotation");
            }
        }

        /// <summary>
        /// The setter does no range check of its own. A value such as 1.5, set from code or a
        /// binding, is stored and announced as given.
        /// </summary>
        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Opacity_Category"), DisplayName("Opacity"), Saved, TypeEditor("double", 0, 1, 0.05d)]
        public double Opacity
        {
            get => opacity_;
            set
            {
                if (Equals(value, opacity_))
                    return;
                opacity_ = value;
                NotifyChange("Opacity");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_ToolTip_Category"), DisplayName("ToolTip"), Saved]
        public string ToolTip
        {
            get => tooltip_;
            set
            {
                // Strings compare by ordinal, case-sensitive content. Setting null over null is
                // skipped, but switching between null and an empty string counts as a change and
                // notifies.
                if (Equals(value, tooltip_))
                    return;
                tooltip_ = value;
                NotifyChange("ToolTip");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Visible_Category"), DisplayName("Visible"), Saved]
        public bool Visible
        {
            get => visible_;
            set
            {
                if (Equals(value, visible_))
                    return;
                visible_ = value;
                NotifyChange("Visible");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Enabled_Category"), DisplayName("Enabled"), Saved]
        public bool Enabled
        {
            get => enabled_;
            set
            {
                if (Equals(value, enabled_))
                    return;
                enabled_ = value;
                NotifyChange("Enabled");
            }
        }

        /// <summary>
        /// Unlike most properties here, TabIndex carries no Bindable attribute, and neither do
        /// Authorization, DisableWhenFrozen and CornerRadiusUnit. It is virtual, so derived proxies
        /// may replace the getter and setter.
        /// </summary>
        [Editable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_TabIndex_Category"), DisplayName("Tab Index"), Saved]
        public virtual int TabIndex
        {
            get => tabindex_;
            set
            {
                if (Equals(value, tabindex_))
                    return;
                tabindex_ = value;
                NotifyChange("TabIndex");
            }
        }

        [Editable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_Authorization_Category"), DisplayName("Authorization"), Saved]
        public bool Authorization
        {
            get => authorization_;
            set
            {
                if (Equals(value, authorization_))
                    return;
                authorization_ = value;
                NotifyChange("Authorization");
            }
        }

        [Editable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DisableWhenFrozen_Category"), DisplayName("Disable When Frozen"), Saved]
        public bool DisableWhenFrozen
        {
            get => disableWhenFrozen_;
            set
            {
                if (Equals(value, disableWhenFrozen_))
                    return;
                disableWhenFrozen_ = value;
                NotifyChange("DisableWhenFrozen");
            }
        }

        /// <summary>
        /// Whether assigning an equal-looking color skips the notification depends on how CjsColor
        /// defines equality, because static Equals defers to that type's Equals.
        /// </summary>
        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BackgroundColor_Category"), DisplayName("Background Color"), Saved]
        public virtual CjsColor BackgroundColor
        {
            get => backgroundColor_;
            set
            {
                if (Equals(value, backgroundColor_))
                    return;
                backgroundColor_ = value;
                NotifyChange("BackgroundColor");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderStyle_Category"), DisplayName("Border Style"), Saved]
        public CjsBorderStyle BorderStyle
        {
            get => borderStyle_;
            set
            {
                if (Equals(value, borderStyle_))
                    return;
                borderStyle_ = value;
                NotifyChange("BorderStyle");
            }
        }

        /// <summary>
        /// Negative or zero sizes pass through unchecked: setting -2 stores -2 and notifies
        /// "BorderSize".
        /// </summary>
        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderSize_Category"), DisplayName("Border Size"), Saved]
        public virtual int BorderSize
        {
            get => borderSize_;
            set
            {
                if (Equals(value, borderSize_))
                    return;
                borderSize_ = value;
                NotifyChange("BorderSize");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_BorderColor_Category"), DisplayName("Border Color"), Saved]
        public virtual CjsColor BorderColor
        {
            get => borderColor_;
            set
            {
                if (Equals(value, borderColor_))
                    return;
                borderColor_ = value;
                NotifyChange("BorderColor");
            }
        }

        /// <summary>
        /// CornerRadius and CornerRadiusUnit are stored and announced separately. Changing both,
        /// for example from 4 in one unit to 50 in another, raises two notifications, and listeners
        /// may briefly see the new radius with the old unit.
        /// </summary>
        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadius_Category"), DisplayName("Corner Radius"), Saved]
        public int CornerRadius
        {
            get => cornerRadius_;
            set
            {
                if (Equals(value, cornerRadius_))
                    return;
                cornerRadius_ = value;
                NotifyChange("CornerRadius");
            }
        }

        [Editable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_CornerRadiusUnit_Category"), DisplayName("Corner Radius Unit"), Saved]
        public CjsCornerRadiusUnit CornerRadiusUnit
        {
            get => cornerRadiusUnit_;
            set
            {
                if (Equals(value, cornerRadiusUnit_))
                    return;
                cornerRadiusUnit_ = value;
                NotifyChange("CornerRadiusUnit");
            }
        }

        [Editable(true), Bindable(true), Category(typeof(ControlResources), "CjsControlBaseProxy_Props_DropShadow_Category"), DisplayName("Drop Shadow"), Saved]
        public bool DropShadow
        {
            get => dropShadow_;
            set
            {
                if (Equals(value, dropShadow_))
                    return;
                dropShadow_ = value;
                NotifyChange("DropShadow");
            }
        }
    }

    /// <summary>
    /// Builds on CjsControlWithFontProxy rather than CjsControlBaseProxy directly and adds only the
    /// Icon setting, using the same compare, assign, notify pattern.
    /// </summary>
    [TypeName("CjsControlWithFontAndIcon"), DisplayName("CjsControlWithFontAndIcon"), Category("Base"), Description(typeof(ControlResources), "CjsControlWithFontAndIconProxy_Description")]
    public abstract class CjsControlWithFontAndIconProxy : CjsControlWithFontProxy
    {
        private string icon_;

        /// <summary>
        /// The TypeEditor attribute names an editor key and a ResourceProvider type for picking a
        /// value at design time. The setter itself accepts any string, including null, without
        /// checking it against those resources.
        /// </summary>
        [Editable(true), Bindable(true), TypeEditor("webhmi_filteredcomboboxeditor", typeof(DataProviders.ResourceProvider)), Category(typeof(ControlResources), "CjsControlWithFontAndIconProxy_Props_Icon_Category"), DisplayName("Icon"), Saved]
        public virtual string Icon
        {
            get => icon_;
            set
            {
                if (Equals(value, icon_))
                    return;
                icon_ = value;
                NotifyChange("Icon");
            }
        }
    }
}

/*
 * An abstract base for web HMI controls that holds fourteen shared appearance and behavior
 * settings, each stored in its own private field behind a property. Every setter compares the
 * incoming value with the stored one and, only when they differ, stores it and calls NotifyChange
 * with the property's name, so assigning an equal value raises nothing. Attributes place each
 * property in the Common or Appearance category and mark all of them saved and editable. All but
 * TabIndex, Authorization and CornerRadiusUnit are also marked bindable. BorderSize and
 * BorderColor are virtual, so subclasses can replace their behavior.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using System;

    [TypeName("CjsControlBase"), CategoryAttribute("CJS"), DisplayName("CjsControlBase"), DescriptionAttribute(typeof(ControlResources), "CjsControlBaseProxy_Description")]
    public abstract class CjsControlBaseProxy : WebElement
    {
        /// <summary>
        /// Each field is written only inside its matching setter, which keeps every stored change
        /// paired with a NotifyChange call; writing a field directly would skip that notification.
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
        /// The constructor assigns nothing, so a new control starts with Visible and Enabled false,
        /// every number at zero and ToolTip null until a subclass or loader sets them.
        /// </summary>
        protected CjsControlBaseProxy()
        {
        }

        [BindableAttribute, CategoryAttribute("Common"), DisplayNameAttribute("Rotation"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public override double Rotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                // object.Equals boxes both doubles and uses double.Equals, which treats NaN as
                // equal to NaN, so assigning NaN twice notifies once, whereas a plain != test
                // would notify on every NaN assignment.
                if (!object.Equals(value, this.rotation))
                {
                    this.rotation = value;
                    // The name is a literal string rather than nameof, so renaming the property
                    // means updating this string by hand or listeners will receive a name that no
                    // longer matches.
                    this.NotifyChange("Rotation");
                }
            }
        }

        [CategoryAttribute("Appearance"), DisplayNameAttribute("Opacity"), EditableAttribute(EditorBehavior.Editable), TypeEditorAttribute("double", 0, 1, 0.05), SavedAttribute, BindableAttribute]
        public double Opacity
        {
            get
            {
                return this.opacity;
            }
            set
            {
                // The setter has no range check of its own: assigning 1.5 or -0.2 from code is
                // stored and notified as given, whatever the editor attribute allows.
                if (!object.Equals(value, this.opacity))
                {
                    this.opacity = value;
                    this.NotifyChange("Opacity");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Common"), DisplayNameAttribute("ToolTip"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                // String equality here compares by value and handles null on either side, so null
                // to null raises nothing while null to an empty string counts as a change and
                // notifies.
                if (!object.Equals(value, this.toolTip))
                {
                    this.toolTip = value;
                    this.NotifyChange("ToolTip");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Common"), DisplayNameAttribute("Visible"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                // Uses a direct != comparison, which gives the same result for bool as the
                // object.Equals form used by the other setters, without boxing.
                if (value != this.visible)
                {
                    this.visible = value;
                    this.NotifyChange("Visible");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Common"), DisplayNameAttribute("Enabled"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                if (!object.Equals(value, this.enabled))
                {
                    this.enabled = value;
                    this.NotifyChange("Enabled");
                }
            }
        }

        [CategoryAttribute("Common"), DisplayNameAttribute("Tab Index"), EditableAttribute(EditorBehavior.Editable), SavedAttribute]
        public int TabIndex
        {
            get
            {
                return this.tabIndex;
            }
            set
            {
                // For an int, the boxed object.Equals comparison gives the same answer as !=, so
                // changing 3 to 3 raises nothing and 3 to 4 notifies "TabIndex".
                if (!object.Equals(value, this.tabIndex))
                {
                    this.tabIndex = value;
                    this.NotifyChange("TabIndex");
                }
            }
        }

        [CategoryAttribute("Common"), DisplayNameAttribute("Authorization"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public bool Authorization
        {
            get
            {
                return this.authorization;
            }
            set
            {
                if (!object.Equals(value, this.authorization))
                {
                    this.authorization = value;
                    this.NotifyChange("Authorization");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Background Color"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public CjsColor BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                // Change detection here depends on CjsColor's Equals; if that type does not
                // override it, two separately built but identical colors count as different and
                // each assignment notifies.
                if (!object.Equals(value, this.backgroundColor))
                {
                    this.backgroundColor = value;
                    this.NotifyChange("BackgroundColor");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Border Style"), EditableAttribute(EditorBehavior.Editable), SavedAttribute]
        public CjsBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                if (!object.Equals(value, this.borderStyle))
                {
                    this.borderStyle = value;
                    this.NotifyChange("BorderStyle");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Border Size"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public virtual int BorderSize
        {
            get
            {
                return this.borderSize;
            }
            set
            {
                if (value != this.borderSize)
                {
                    this.borderSize = value;
                    this.NotifyChange("BorderSize");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Border Color"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public virtual CjsColor BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                if (!object.Equals(value, this.borderColor))
                {
                    this.borderColor = value;
                    this.NotifyChange("BorderColor");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Corner Radius"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public int CornerRadius
        {
            get
            {
                return this.cornerRadius;
            }
            set
            {
                // No range check is made, so a negative radius is stored as given; the unit is
                // held separately in CornerRadiusUnit, so changing both raises two notifications,
                // in the order they are assigned.
                if (value != this.cornerRadius)
                {
                    this.cornerRadius = value;
                    this.NotifyChange("CornerRadius");
                }
            }
        }

        [CategoryAttribute("Appearance"), DisplayNameAttribute("Corner Radius Unit"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public CjsCornerRadiusUnit CornerRadiusUnit
        {
            get
            {
                return this.cornerRadiusUnit;
            }
            set
            {
                // Enum values compared through object.Equals match only on the same underlying
                // value, so reassigning the current unit raises nothing.
                if (!object.Equals(value, this.cornerRadiusUnit))
                {
                    this.cornerRadiusUnit = value;
                    this.NotifyChange("CornerRadiusUnit");
                }
            }
        }

        [BindableAttribute, CategoryAttribute("Appearance"), DisplayNameAttribute("Drop Shadow"), SavedAttribute, EditableAttribute(EditorBehavior.Editable)]
        public bool DropShadow
        {
            get
            {
                return this.dropShadow;
            }
            set
            {
                // The last setter follows the same compare, store, notify order; notifying before
                // storing would let listeners read the old value.
                if (value != this.dropShadow)
                {
                    this.dropShadow = value;
                    this.NotifyChange("DropShadow");
                }
            }
        }
    }
}

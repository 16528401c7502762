/*
 * Adds three color settings and three text settings, named for positive, zero and negative states,
 * to turn the abstract status base into the concrete Status control. Each follows the inherited
 * pattern: a backing field, a getter, and a setter that writes the field and calls NotifyChange
 * with the property name only when object.Equals sees a different value. Nothing in this class
 * reads the inherited Value or chooses among the three pairs; each is stored and saved on its own.
 */
using System;

using DatabaseProxy = Cognex.Designer.Core.DatabaseProxy;
using ControlBaseProxy = Cognex.Designer.Core.ControlBaseProxy;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Concrete subclass registered as CjsStatus, listed under the Status category, with Status as
    /// its default component name.
    /// </summary>
    [DefaultComponentName("Status")]
    [DisplayName("Status")]
    [Category("Status")]
    [Description(typeof(ControlResources), "CjsStatusProxy_Description")]
    [TypeName("CjsStatus")]
    public class CjsStatusProxy : CjsStatusBaseProxy
    {
        #region Properties

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveColor_Category")]
        [DisplayName("Color: Positive")]
        [Editable, Saved]
        public CjsColor PositiveColor
        {
            get { return this.positiveColor; }
            set
            {
                // CjsColor's equality decides whether a notification is raised, so assigning a
                // color that compares equal to the current one is ignored.
                if (!object.Equals(value, this.positiveColor))
                {
                    this.positiveColor = value;
                    NotifyChange("PositiveColor");
                }
            }
        } private CjsColor positiveColor;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroColor_Category")]
        [DisplayName("Color: Zero")]
        [Editable, Saved]
        public CjsColor ZeroColor
        {
            get { return this.zeroColor; }
            set
            {
                if (!object.Equals(value, this.zeroColor))
                {
                    this.zeroColor = value;
                    NotifyChange("ZeroColor");
                }
            }
        } private CjsColor zeroColor;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeColor_Category")]
        [DisplayName("Color: Negative")]
        [Editable, Saved]
        public CjsColor NegativeColor
        {
            get { return this.negativeColor; }
            set
            {
                if (!object.Equals(value, this.negativeColor))
                {
                    this.negativeColor = value;
                    NotifyChange("NegativeColor");
                }
            }
        } private CjsColor negativeColor;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_PositiveText_Category")]
        [DisplayName("Text: Positive")]
        [Editable, Saved]
        public System.String PositiveText
        {
            get { return this.positiveText; }
            set
            {
                // String comparison is by content, so assigning the same text again, or null while
                // the field is still at its initial null, raises nothing.
                if (!object.Equals(value, this.positiveText))
                {
                    this.positiveText = value;
                    NotifyChange("PositiveText");
                }
            }
        } private System.String positiveText;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_ZeroText_Category")]
        [DisplayName("Text: Zero")]
        [Editable, Saved]
        public System.String ZeroText
        {
            get { return this.zeroText; }
            set
            {
                // The three text properties are independent; for example, setting ZeroText to
                // "Idle" leaves PositiveText and NegativeText unchanged and sends only a ZeroText
                // notification.
                if (!object.Equals(value, this.zeroText))
                {
                    this.zeroText = value;
                    NotifyChange("ZeroText");
                }
            }
        } private System.String zeroText;

        [Bindable]
        [Category(typeof(ControlResources), "CjsStatusProxy_Props_NegativeText_Category")]
        [DisplayName("Text: Negative")]
        [Editable, Saved]
        public System.String NegativeText
        {
            get { return this.negativeText; }
            set
            {
                if (!object.Equals(value, this.negativeText))
                {
                    this.negativeText = value;
                    NotifyChange("NegativeText");
                }
            }
        } private System.String negativeText;

        #endregion Properties
    }
}

/*
 * Describes a text-box control to the Designer as a set of attributed properties rather than as
 * behaviour. Each property keeps its value in a matching underscore-prefixed field. Its setter
 * calls NotifyChange with the property's own name, and only when the new value differs by
 * object.Equals, so listeners get one notification per real change. FontSize, BorderSize,
 * BorderColor and TextAlignment override members of CjsControlWithFontProxy. Text is the only one
 * also published as a read-write tag.
 */
using Cognex.Designer.Core.Tags;
using System.Composition;
using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// A code only type to be consumed by the Designer.
    /// </summary>
    [DisplayNameAttribute("TextBox")]
    [TypeNameAttribute("CjsTextBox")]
    [CategoryAttribute("Controls")]
    [DefaultComponentNameAttribute("TextBox")]
    [DescriptionAttribute(typeof(ControlResources), "CjsTextBoxProxy_Description")]
    public partial class CjsTextBoxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Besides being saved and bindable, Text is published as a read-write tag; it carries
        /// EditableAttribute(false) like every other property in this class.
        /// </summary>
        [PublishedAttribute(TagCreationOption.ReadWrite)]
        [SavedAttribute]
        [CategoryAttribute("Frequently Used")]
        [DisplayNameAttribute("Text")]
        [BindableAttribute]
        [EditableAttribute(false)]
        public string Text
        {
            get { return this._Text; }
            set
            {
                // object.Equals treats two nulls as equal and compares strings ordinally and
                // case-sensitively, so changing "abc" to "ABC" notifies, setting null over null
                // does not, and null to "" counts as a change.
                if (!object.Equals(value, this._Text))
                {
                    this._Text = value;
                    // The string must match the property name exactly; renaming the property
                    // without updating it would send notifications under the old name.
                    this.NotifyChange("Text");
                }
            }
        }

        [DisplayNameAttribute("Font Size")]
        [BindableAttribute]
        [SavedAttribute]
        [CategoryAttribute("Frequently Used")]
        [EditableAttribute(false)]
        public override int FontSize
        {
            get { return this._FontSize; }
            set
            {
                // The ints are boxed for object.Equals, which here is plain equality: setting 12
                // when 12 is stored neither assigns nor notifies.
                if (!object.Equals(value, this._FontSize))
                {
                    this._FontSize = value;
                    this.NotifyChange("FontSize");
                }
            }
        }

        [EditableAttribute(false)]
        [CategoryAttribute("Frequently Used")]
        [DisplayNameAttribute("Border Size")]
        [BindableAttribute]
        [SavedAttribute]
        public override int BorderSize
        {
            get { return this._BorderSize; }
            set
            {
                // No range check is made, so zero or negative sizes are stored and announced as
                // given.
                if (!object.Equals(value, this._BorderSize))
                {
                    this._BorderSize = value;
                    this.NotifyChange("BorderSize");
                }
            }
        }


        [SavedAttribute]
        [BindableAttribute]
        [DisplayNameAttribute("Border Color")]
        [CategoryAttribute("Frequently Used")]
        [EditableAttribute(false)]
        public override CjsColor BorderColor
        {
            get { return this._BorderColor; }
            set
            {
                // Whether two colors count as equal, and so whether a notification is suppressed,
                // depends on CjsColor's Equals.
                if (!object.Equals(value, this._BorderColor))
                {
                    this._BorderColor = value;
                    this.NotifyChange("BorderColor");
                }
            }
        }

        [SavedAttribute]
        [BindableAttribute]
        [CategoryAttribute("Frequently Used")]
        [DisplayNameAttribute("Text Alignment")]
        [EditableAttribute(false)]
        public override CjsTextAlignment TextAlignment
        {
            get { return this._TextAlignment; }
            set
            {
                if (!object.Equals((value), this._TextAlignment))
                {
                    this._TextAlignment = value;
                    this.NotifyChange("TextAlignment");
                }
            }
        }

        [BindableAttribute]
        [SavedAttribute]
        [EditableAttribute(false)]
        [DisplayNameAttribute("Password")]
        [CategoryAttribute("Text")]
        public bool Password
        {
            get { return this._Password; }
            set
            {
                // For a bool only an actual true/false flip reaches the assignment and the
                // notification.
                if (!object.Equals(value, this._Password))
                {
                    this._Password = value;
                    this.NotifyChange("Password");
                }
            }
        }

        [BindableAttribute]
        [EditableAttribute(false)]
        [DisplayNameAttribute("Max Length")]
        [SavedAttribute]
        [CategoryAttribute("Text")]
        public int MaxLength
        {
            get { return this._MaxLength; }
            set
            {
                // MaxLength is stored without validation; 0 or a negative number is accepted and
                // notified like any other value.
                if (!object.Equals(value, this._MaxLength))
                {
                    this._MaxLength = value;
                    this.NotifyChange("MaxLength");
                }
            }
        }

        /// <summary>
        /// The constructor adds no setup beyond what the base constructor does.
        /// </summary>
        public CjsTextBoxProxy()
        {
        }
    }
}

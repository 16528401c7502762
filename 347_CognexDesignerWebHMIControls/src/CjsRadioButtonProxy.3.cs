/*
 * Holds the design-time state of a radio button control as scriptable properties: checked state,
 * mark and circle colors, text and its layout, border settings and a group name. Every setter
 * follows one pattern. It compares the incoming value with the private backing field using static
 * object.Equals and returns early when they match. Otherwise it writes the field first and then
 * calls the inherited NotifyChange with the public property's name. No field has an initializer in
 * this part of the class, so each starts at its type default.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
    [Description(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Description))]
    [Category("Controls")]
    [TypeName("CjsRadioButton")]
    [DisplayName("RadioButton")]
    [DefaultComponentName("RadioButton")]
    public partial class CjsRadioButtonProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Backs Checked; every other field below likewise backs exactly one property, though
        /// several field names differ from the property names.
        /// </summary>
        private bool _checked;
        /// <summary>
        /// Backs MarkColor, not a separately named checkmark property.
        /// </summary>
        private CjsColor _colorCheckmark;
        /// <summary>
        /// Backs CircleBorderColor.
        /// </summary>
        private CjsColor _colorCircleAccent;
        /// <summary>
        /// Backs CircleBackgroundColor.
        /// </summary>
        private CjsColor _colorCircle;
        private bool _textToRight;
        private CjsBorderStyle _borderStyle;
        private int _borderSize;
        /// <summary>
        /// Backs Text.
        /// </summary>
        private string _label;
        private int _fontSize;
        private CjsTextAlignment _textAlignment;
        private int _textPadding;
        private string _groupName;

        #region Scriptable Properties

        /// <summary>
        /// Checked is the only property in this class that also carries the Published attribute,
        /// here with TagCreationOption.Unlocked; the others share only the Editable(false), Saved,
        /// Bindable and DisplayName/Category attributes.
        /// </summary>
        [Editable(false)]
        [Saved]
        [Published(Cognex.Designer.Core.Tags.TagCreationOption.Unlocked)]
        [Bindable]
        [DisplayName("Checked"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_Checked_Category))]
        public bool Checked
        {
            get => _checked;
            set
            {
                // Static object.Equals boxes both bools and compares their values, so assigning
                // the current value again returns before any notification; setting true twice
                // raises NotifyChange once.
                if (Equals(value, _checked))
                    return;

                // The field is written before NotifyChange so that code reading Checked during the
                // notification sees the new value; swapping these two lines would expose the old
                // one.
                _checked = value;
                NotifyChange(nameof(Checked));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Mark Color"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_MarkColor_Category))]
        public CjsColor MarkColor
        {
            get => _colorCheckmark;
            set
            {
                if (Equals(value, _colorCheckmark))
                    return;

                _colorCheckmark = value;
                NotifyChange(nameof(MarkColor));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Circle Border Color"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_CircleBorderColor_Category))]
        public CjsColor CircleBorderColor
        {
            get => _colorCircleAccent;
            set
            {
                // Same guard as the other setters, written on one line; a color that compares
                // equal under its type's Equals raises no notification.
                if (Equals(value, _colorCircleAccent)) return;

                _colorCircleAccent = value;
                
                NotifyChange(nameof(CircleBorderColor));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Circle Background Color"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_CircleBackgroundColor_Category))]
        public CjsColor CircleBackgroundColor
        {
            get => _colorCircle;
            set
            {
                if (Equals(value, _colorCircle))
                    return;

                _colorCircle = value;
               NotifyChange(nameof(CircleBackgroundColor));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Text To Right"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_TextToRight_Category))]
        public bool TextToRight
        {
            get => _textToRight;
            set
            {
                if (Equals(value, _textToRight))
                    return;

                _textToRight = value;
                NotifyChange(nameof(TextToRight));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Border Style"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_BorderStyle_Category))]
        public CjsBorderStyle BorderStyle
        {
            get => _borderStyle;
            set
            {
                if (Equals(value, _borderStyle))
                    return;

                _borderStyle = value;
                NotifyChange(nameof(BorderStyle));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Border Size"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_BorderSize_Category))]
        public int BorderSize
        {
            get => _borderSize;
            set
            {
                // Any int is stored as given, including zero and negative values; no range is
                // enforced in this setter.
                if (Equals(value, _borderSize))
                    return;

                _borderSize = value;
                NotifyChange(nameof(BorderSize));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Text"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_Text_Category))]
        public string Text
        {
            get => _label;
            set
            {
                // Static object.Equals treats two nulls as equal, but null and an empty string as
                // different, so changing Text from null to "" stores the value and notifies.
                if (Equals(value, _label))
                    return;

                _label = value;
                NotifyChange(nameof(Text));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Font Size"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_FontSize_Category))]
        public int FontSize
        {
            get => _fontSize;
            set
            {
                // As with BorderSize, the value is kept unchanged with no range check, and only a
                // different int reaches NotifyChange.
                if (Equals(value, _fontSize)) return;
                _fontSize = value;
                NotifyChange(nameof(FontSize));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Text Alignment"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_TextAlignment_Category))]
        public CjsTextAlignment TextAlignment
        {
            get => _textAlignment;
            set
            {
                if (Equals(value, _textAlignment))
                    return;

                _textAlignment = value;
                NotifyChange(nameof(TextAlignment));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Text Padding"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_TextPadding_Category))]
        public int TextPadding
        {
            get => _textPadding;
            set
            {
                // A padding of 0 is stored like any other int; only a change from the current
                // value is reported.
                if (Equals(value, _textPadding))
                    return;

                _textPadding = value;
                NotifyChange(nameof(TextPadding));
            }
        }

        [Editable(false)]
        [Saved]
        [Bindable]
        [DisplayName("Group Name"), Category(typeof(ControlResources), nameof(ControlResources.CjsRadioButtonProxy_Props_GroupName_Category))]
        public string GroupName
        {
            get => _groupName;
            set
            {
                // String comparison here is ordinal and case-sensitive, so changing "Group1" to
                // "group1" counts as a change and raises NotifyChange.
                if (Equals(value, _groupName))
                    return;

                _groupName = value;
                NotifyChange(nameof(GroupName));
            }
        }
        #endregion
    }
}

namespace Cognex.Designer.WebHMI.Controls
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.Core.Tags;

    /// <summary>
    /// Represents a CheckBox control that can be placed on an HMI Page.
    /// </summary>
    /// <externdoc>
    /// <links>
    /// <link linkid="HmiControls.Core.Intro">Working with Controls</link>
    /// <link userinterface="designer.file">Creating a Control on an HMI Page</link>
    /// <link userinterface="hmi-commands.file">Online Command Reference</link>
    /// <link userinterface="hmi-functions.file">Functions Reference</link>
    /// <link userinterface="hmi-getstarted.file">Get to Know the HMI</link>
    /// <link userinterface="hmi-properties.file">Object Properties Pane</link>
    /// <link userinterface="hmi-pages-controls.file">Controls</link>
    /// <link userinterface="layout-sizing-objects.file">Layout Tasks</link>
    /// <link userinterface="hmi-tagbrowser.file">Tag Browser</link>
    /// <link userinterface="hmi-databrowsing.file">Working with Database</link>
    /// <link linkid="HmiControlProperties.Text">Text</link>
    /// <link linkid="UgHmi.MakeConnections">Make Connections</link>
    /// <link linkid="UgHmi.BindControls">Bind to Other Objects</link>
    /// <link linkid="UgHmi.ChangeProperties">Change Control Properties</link>
    /// <link linkid="UgHmi.ExecuteScripts">Execute Actions</link>
    /// <link linkid="Hmi.ToggleControl">CheckBox Control</link>
    /// </links>
    /// </externdoc>
    [TypeName("CjsCheckbox")]
    [Category("Controls")]
    [DisplayName("CheckBox")]
    [DefaultComponentName("CheckBox")]
    [Description(typeof(ControlResources), "CjsCheckboxProxy_Description")]
    public class CjsCheckboxProxy : CjsControlWithFontProxy
    {
        /// <summary>
        /// Every field starts at its type default: false, zero or null, until a saved value or an
        /// editor sets it.
        /// </summary>
        private bool _checked;
        private CjsColor _tickColor;
        private CjsColor _boxBorderColor;
        private CjsColor _boxBackgroundColor;
        private bool _boxRounded;
        private bool _textToRight;
        private CjsColor _fontColor;
        private CjsBorderStyle _borderStyle;
        private int _borderSize;
        private string _text;
        private int _fontSize;
        private CjsTextAlignment _textAlignment;
        private int _textPadding;

        /// <summary>
        /// CjsCheckboxProxy default constructor.
        /// </summary>
        public CjsCheckboxProxy()
            : base()
        {            
        }

        /// <summary>
        /// The Checked property describes whether the CheckBox object is checked.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.Checked">Checked</link>
        /// <link linkid="Core.Make_Connections">Make Connections</link>
        /// <link userinterface="hmi-connection-editor.file">Connection Editor</link>
        /// <link userinterface="hmi-connection-properties.file">Connection Properties</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Checked_Category")]
        [DisplayName("Checked")]
        [Bindable]
        [Published(TagCreationOption.NormalTag)]
        [Saved]
        [Editable]
        public bool Checked
        {
            get
            {
                return _checked;
            }

            set
            {
                // Equal values return early, so assigning the current state raises no change
                // notice and the published tag sees no write.
                if (!object.Equals(value, _checked))
                {
                    _checked = value;
                    // The name passed must match the property name exactly, so nameof keeps the
                    // notice in step if Checked is renamed.
                    NotifyChange(nameof(Checked));
                }
            }
        }

        /// <summary>
        /// Defines the tick mark color.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.TickColor">Tick Color</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TickColor_Category")]
        [DisplayName("Tick Color")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsColor TickColor
        {
            get
            {
                return _tickColor;
            }

            set
            {
                // object.Equals boxes both colours and uses CjsColor's own equality, so a notice
                // fires only when that equality says they differ.
                if (!object.Equals(value, _tickColor))
                {
                    _tickColor = value;
                    NotifyChange(nameof(TickColor));
                }
            }
        }

        /// <summary>
        /// Defines the box border color.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.BoxBorderColor">Box Border Color</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBorderColor_Category")]
        [DisplayName("Box Border Color")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsColor BoxBorderColor
        {
            get
            {
                return _boxBorderColor;
            }

            set
            {
                // Same guard as the other setters: only a real change raises the notice, which
                // keeps bindings from echoing a value back and forth.
                if (!object.Equals(value, _boxBorderColor))
                {
                    _boxBorderColor = value;
                    NotifyChange(nameof(BoxBorderColor));
                }
            }
        }

        /// <summary>
        /// Defines the box background color.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.BoxBackgroundColor">Box Background Color</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBackgroundColor_Category")]
        [DisplayName("Box Background Color")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsColor BoxBackgroundColor
        {
            get
            {
                return _boxBackgroundColor;
            }

            set
            {
                // Assigning an equal background colour is a no-op with no notice.
                if (!object.Equals(value, _boxBackgroundColor))
                {
                    _boxBackgroundColor = value;
                    NotifyChange(nameof(BoxBackgroundColor));
                }
            }
        }

        /// <summary>
        /// Defines if the box has a rounded border.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.BoxRounded">Box Rounded</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxRounded_Category")]
        [DisplayName("Box Rounded")]
        [Bindable]
        [Saved]
        [Editable]
        public bool BoxRounded
        {
            get
            {
                return _boxRounded;
            }

            set
            {
                // The boxed bool comparison skips writing or notifying when the flag is unchanged.
                if (!object.Equals(value, _boxRounded))
                {
                    _boxRounded = value;
                    NotifyChange(nameof(BoxRounded));
                }
            }
        }


        /// <summary>
        /// Defines text is on the right of the box.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.TextToRight">Text To Right</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextToRight_Category")]
        [DisplayName("Text To Right")]
        [Bindable]
        [Saved]
        [Editable]
        public bool TextToRight
        {
            get
            {
                return _textToRight;
            }

            set
            {
                // Setting the same side again raises no notice, so a binding that writes back the
                // same value stops there.
                if (!object.Equals(value, _textToRight))
                {
                    _textToRight = value;
                    NotifyChange(nameof(TextToRight));
                }
            }
        }


        /// <summary>
        /// Defines the label font color.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.FontColor">Font Color</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontColor_Category")]
        [DisplayName("Font Color")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsColor FontColor
        {
            get
            {
                return _fontColor;
            }

            set
            {
                // Only a changed colour is stored and announced.
                if (!object.Equals(value, _fontColor))
                {
                    _fontColor = value;
                    NotifyChange(nameof(FontColor));
                }
            }
        }

        /// <summary>
        /// Defines the box border style.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.BorderStyle">Border Style</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderStyle_Category")]
        [DisplayName("Border Style")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsBorderStyle BorderStyle
        {
            get
            {
                return _borderStyle;
            }

            set
            {
                // Enum values compare by value here, so setting the same style again is silent.
                if (!object.Equals(value, _borderStyle))
                {
                    _borderStyle = value;
                    NotifyChange(nameof(BorderStyle));
                }
            }
        }                

        /// <summary>
        /// Defines the box border size.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.BorderSize">Border Size</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderSize_Category")]
        [DisplayName("Border Size")]
        [Bindable]
        [Saved]
        [Editable]
        public int BorderSize
        {
            get
            {
                return _borderSize;
            }

            set
            {
                // Any int is taken as it stands: zero and negative sizes are stored without a
                // range check.
                if (!object.Equals(value, _borderSize))
                {
                    _borderSize = value;
                    NotifyChange(nameof(BorderSize));
                }
            }
        }

        /// <summary>
        /// Defines the label text.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.Text">Text</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Text_Category")]
        [DisplayName("Text")]
        [Bindable]
        [Saved]
        [Editable]
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                // object.Equals on strings compares content, not reference, and treats two nulls
                // as equal, so null to null raises nothing while null to empty does raise a
                // notice.
                if (!object.Equals(value, _text))
                {
                    _text = value;
                    // Text may be null; it is stored and announced with no fallback value.
                    NotifyChange(nameof(Text));
                }
            }
        }

        /// <summary>
        /// Defines the label Font Size. Value 0 means default defined by the used skin.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.FontSize">Font Size</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontSize_Category")]
        [DisplayName("Font Size")]
        [Bindable]
        [Saved]
        [Editable]
        public int FontSize
        {
            get
            {
                return _fontSize;
            }

            set
            {
                // Zero is kept as given; the summary treats it as the skin default, and no lower
                // or upper bound is enforced here.
                if (!object.Equals(value, _fontSize))
                {
                    _fontSize = value;
                    NotifyChange(nameof(FontSize));
                }
            }
        }

        /// <summary>
        /// Sets the text alignment in the checkbox label.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.TextAlignment">Text Alignment</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextAlignment_Category")]
        [DisplayName("Text Alignment")]
        [Bindable]
        [Saved]
        [Editable]
        public CjsTextAlignment TextAlignment
        {
            get
            {
                return _textAlignment;
            }

            set
            {
                // An unchanged alignment raises no notice.
                if (!object.Equals(value, _textAlignment))
                {
                    _textAlignment = value;
                    NotifyChange(nameof(TextAlignment));
                }
            }
        }

        /// <summary>
        /// Defines the text padding from the box.
        /// </summary>
        /// <externdoc>
        /// <links>
        /// <link linkid="HmiControlProperties.TextPadding">Text Padding</link>
        /// </links>
        /// </externdoc>
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextPadding_Category")]
        [DisplayName("Text Padding")]
        [Bindable]
        [Saved]
        [Editable]
        public int TextPadding
        {
            get
            {
                return _textPadding;
            }

            set
            {
                // Like the other sizes, padding accepts any int, including zero and negative
                // values, with no clamping.
                if (!object.Equals(value, _textPadding))
                {
                    _textPadding = value;
                    NotifyChange(nameof(TextPadding));
                }
            }
        }
    }
}

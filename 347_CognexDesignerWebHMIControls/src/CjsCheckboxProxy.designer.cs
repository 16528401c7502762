namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal.Attributes;
    using Cognex.Designer.WebHMI.Controls;

    /// <summary>
    ///     Proxy class for the Checkbox control.
    /// </summary>
    [DefaultComponentName("CheckBox")]
    [TypeName("CjsCheckbox")]
    [DisplayName("CheckBox")]
    [Description(typeof(ControlResources), "CjsCheckboxProxy_Description")]
    [Category("Controls")]
    public class CjsCheckboxProxy : CjsControlWithFontProxy
    {
        private bool checked_;

        private Cognex.Designer.WebHMI.Controls.CjsColor tickColor_;

        private Cognex.Designer.WebHMI.Controls.CjsColor boxBorderColor_;

        private Cognex.Designer.WebHMI.Controls.CjsColor boxBackgroundColor_;

        private bool boxRounded_;

        private bool textToRight_;

        private Cognex.Designer.WebHMI.Controls.CjsColor fontColor_;

        private CjsBorderStyle borderStyle_;

        private int borderSize_;

        private string text_;

        private int fontSize_;

        private CjsTextAlignment textAlignment_;

        private int textPadding_;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CjsCheckboxProxy()
        {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.j4vLAnVzKxTQv();
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the checkbox is checked.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [Published]
        [DisplayName("Checked")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Checked_Category")]
        public bool @Checked
        {
            get { return this.checked_; }
            set
            {
                if (object.Equals(value, this.checked_))
                {
                    return;
                }

                this.checked_ = value;
                this.NotifyChange(ResolveString(392));
            }
        }

        /// <summary>
        ///     Gets or sets the color of the checkbox tick.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Tick Color")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TickColor_Category")]
        public Cognex.Designer.WebHMI.Controls.CjsColor TickColor
        {
            get { return this.tickColor_; }
            set
            {
                if (object.Equals(value, this.tickColor_))
                {
                    return;
                }

                this.tickColor_ = value;
                this.NotifyChange(ResolveString(410));
            }
        }

        /// <summary>
        ///     Gets or sets the color of the checkbox border.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Box Border Color")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBorderColor_Category")]
        public Cognex.Designer.WebHMI.Controls.CjsColor BoxBorderColor
        {
            get { return this.boxBorderColor_; }
            set
            {
                if (object.Equals(value, this.boxBorderColor_))
                {
                    return;
                }

                this.boxBorderColor_ = value;
                this.NotifyChange(ResolveString(432));
            }
        }

        /// <summary>
        ///     Gets or sets the checkbox background color.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Box Background Color")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxBackgroundColor_Category")]
        public Cognex.Designer.WebHMI.Controls.CjsColor BoxBackgroundColor
        {
            get { return this.boxBackgroundColor_; }
            set
            {
                if (object.Equals(value, this.boxBackgroundColor_))
                {
                    return;
                }

                this.boxBackgroundColor_ = value;
                this.NotifyChange(ResolveString(464));
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether checkbox border is rounded.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Box Rounded")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BoxRounded_Category")]
        public bool BoxRounded
        {
            get { return this.boxRounded_; }
            set
            {
                if (object.Equals(value, this.boxRounded_))
                {
                    return;
                }

                this.boxRounded_ = value;
                this.NotifyChange(ResolveString(504));
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether the text is located to the right of the checkbox otherwise it is
        ///     located to the left.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Text To Right")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextToRight_Category")]
        public bool TextToRight
        {
            get { return this.textToRight_; }
            set
            {
                if (object.Equals(value, this.textToRight_))
                {
                    return;
                }

                this.textToRight_ = value;
                this.NotifyChange(ResolveString(528));
            }
        }

        /// <summary>
        ///     Gets or sets the control font color.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Font Color")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontColor_Category")]
        public Cognex.Designer.WebHMI.Controls.CjsColor FontColor
        {
            get { return this.fontColor_; }
            set
            {
                if (object.Equals(value, this.fontColor_))
                {
                    return;
                }

                this.fontColor_ = value;
                this.NotifyChange(ResolveString(370));
            }
        }

        /// <summary>
        ///     Gets or sets the control border style.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Border Style")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderStyle_Category")]
        public CjsBorderStyle BorderStyle
        {
            get { return this.borderStyle_; }
            set
            {
                if (object.Equals(value, this.borderStyle_))
                {
                    return;
                }

                this.borderStyle_ = value;
                this.NotifyChange(ResolveString(554));
            }
        }

        /// <summary>
        ///     Gets or sets the control border size.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Border Size")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_BorderSize_Category")]
        public int BorderSize
        {
            get { return this.borderSize_; }
            set
            {
                if (object.Equals(value, this.borderSize_))
                {
                    return;
                }

                this.borderSize_ = value;
                this.NotifyChange(ResolveString(580));
            }
        }

        /// <summary>
        ///     Gets or sets the control text.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Text")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_Text_Category")]
        public string Text
        {
            get { return this.text_; }
            set
            {
                if (object.Equals(value, this.text_))
                {
                    return;
                }

                this.text_ = value;
                this.NotifyChange(ResolveString(284));
            }
        }

        /// <summary>
        ///     Gets or sets the font size.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Font Size")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_FontSize_Category")]
        public int FontSize
        {
            get { return this.fontSize_; }
            set
            {
                if (object.Equals(value, this.fontSize_))
                {
                    return;
                }

                this.fontSize_ = value;
                this.NotifyChange(ResolveString(604));
            }
        }

        /// <summary>
        ///     Gets or sets the text horizontal alignment within this control.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Text Alignment")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextAlignment_Category")]
        public CjsTextAlignment TextAlignment
        {
            get { return this.textAlignment_; }
            set
            {
                if (object.Equals(value, this.textAlignment_))
                {
                    return;
                }

                this.textAlignment_ = value;
                this.NotifyChange(ResolveString(624));
            }
        }

        /// <summary>
        ///     Gets or sets the padding for the text within the control.
        /// </summary>
        [Editable(0)]
        [Bindable]
        [Saved]
        [DisplayName("Text Padding")]
        [Category(typeof(ControlResources), "CjsCheckboxProxy_Props_TextPadding_Category")]
        public int TextPadding
        {
            get { return this.textPadding_; }
            set
            {
                if (object.Equals(value, this.textPadding_))
                {
                    return;
                }

                this.textPadding_ = value;
                this.NotifyChange(ResolveString(654));
            }
        }

        private static string ResolveString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}

namespace Cognex.Designer.WebHMI.Controls
{
    using global::Cognex.Designer.Core;
    using global::Cognex.Designer.WebHMI.Controls;
    using global::System;
    using global::System.Linq;
    using global::System.Runtime.Serialization;

    #region Class CjsStatusBaseProxy

    /// <summary>
    /// Implements a proxy for the runtime object implementation.
    /// </summary>
    [TypeName(@"CjsStatusBase")]
    [DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Description")]
    [CategoryAttribute(@"parse_error")]
    [DisplayNameAttribute(@"parse_error")]
    public abstract partial class CjsStatusBaseProxy : global::Cognex.Designer.WebHMI.Controls.CjsControlWithFontProxy
    {
        #region Properties
        #region Property Value

        /// <summary>
        /// Gets or sets the <see cref="Value"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_Value_Category")]
        [DisplayNameAttribute(@"Value")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public int Value
        {            
            get
            {
                return this.value;
            }            
            set
            {
                if(object.Equals(value, this.value))
                {
                    return;
                }
                
this.value = value;
               
                this.NotifyChange("Value");
            }
        }

        #endregion

        #region Property IconType

        /// <summary>
        /// Gets or sets the <see cref="IconType"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_IconType_Category")]
        [DisplayNameAttribute(@"Icon Type")]
        [EditableAttribute(false)]
        [SavedAttribute]
        [TypeEditorAttribute(@"webhmi_filteredcomboboxeditor",new object[]{typeof(global::Cognex.Designer.WebHMI.Controls.DataProviders.EnumProvider),typeof(global::Cognex.Designer.WebHMI.Controls.CjsStatusIconType)})]
        public int IconType
        {            
            get
            {
                return this.iconType;
            }            
            set
            {
                if(object.Equals(value, this.iconType))
                {
                    return;
                }

                this.iconType = value;

                this.NotifyChange("IconType");
            }
        }

        #endregion

        #region Property TextToRight

        /// <summary>
        /// Gets or sets the <see cref="TextToRight"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_TextToRight_Category")]
        [DisplayNameAttribute(@"Text To Right")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public bool TextToRight
        {            
            get
            {
                return this.textToRight;
            }            
            set
            {
                if(object.Equals(value, this.textToRight))
                {
                    return;
                }

                this.textToRight = value;

                this.NotifyChange("TextToRight");
            }
        }

        #endregion

        #region Property TextPadding

        /// <summary>
        /// Gets or sets the <see cref="TextPadding"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_TextPadding_Category")]
        [DisplayNameAttribute(@"Text Padding")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public int TextPadding
        {            
            get
            {
                return this.textPadding;
            }            
            set
            {
                if(object.Equals(value, this.textPadding))
                {
                    return;
                }

                this.textPadding = value;

                this.NotifyChange("TextPadding");
            }
        }

        #endregion

        #region Property IconLineColor

        /// <summary>
        /// Gets or sets the <see cref="IconLineColor"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_IconLineColor_Category")]
        [DisplayNameAttribute(@"Icon Line Color")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public CjsColor IconLineColor
        {            
            get
            {
                return this.iconLineColor;
            }            
            set
            {
                if(object.Equals(value, this.iconLineColor))
                {
                    return;
                }

                this.iconLineColor = value;

                this.NotifyChange("IconLineColor");
            }
        }

        #endregion

        #region Property IconLineSize

        /// <summary>
        /// Gets or sets the <see cref="IconLineSize"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_IconLineSize_Category")]
        [DisplayNameAttribute(@"Icon Line Size")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public int IconLineSize
        {            
            get
            {
                return this.iconLineSize;
            }            
            set
            {
                if(object.Equals(value, this.iconLineSize))
                {
                    return;
                }

                this.iconLineSize = value;

                this.NotifyChange("IconLineSize");
                
            }
        }

        #endregion

        #region Property BorderSize

        /// <summary>
        /// Gets or sets the <see cref="BorderSize"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusBaseProxy_Props_BorderSize_Category")]
        [DisplayNameAttribute(@"Border Size")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public int BorderSize
        {            
            get
            {
                return this.borderSize;
            }            
            set
            {
                if(object.Equals(value, this.borderSize))
                {
                    return;
                }

                this.borderSize = value;

                this.NotifyChange("BorderSize");
            }
        }

        #endregion
        #endregion
    }

    #endregion

    #region Class CjsStatusProxy

    /// <summary>
    /// Implements a proxy for the runtime object implementation.
    /// </summary>
    [DefaultComponentNameAttribute(@"Status")]
    [TypeName(@"CjsStatus")]
    [DescriptionAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Description")]
    [CategoryAttribute(@"Controls")]
    [DisplayNameAttribute(@"Status")]
    public partial class CjsStatusProxy : global::Cognex.Designer.WebHMI.Controls.CjsStatusBaseProxy
    {
        #region Properties
        #region Property PositiveColor

        /// <summary>
        /// Gets or sets the <see cref="PositiveColor"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_PositiveColor_Category")]
        [DisplayNameAttribute(@"Color: Positive")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public CjsColor PositiveColor
        {            
            get
            {
                return this.positiveColor;
            }            
            set
            {
                if(object.Equals(value, this.positiveColor))
                {
                    return;
                }

                this.positiveColor = value;

                this.NotifyChange("PositiveColor");
            }
        }

        #endregion

        #region Property ZeroColor

        /// <summary>
        /// Gets or sets the <see cref="ZeroColor"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_ZeroColor_Category")]
        [DisplayNameAttribute(@"Color: Zero")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public CjsColor ZeroColor
        {            
            get
            {
                return this.zeroColor;
            }            
            set
            {
                if(object.Equals(value, this.zeroColor))
                {
                    return;
                }

                this.zeroColor = value;

                this.NotifyChange("ZeroColor");
            }
        }

        #endregion

        #region Property NegativeColor

        /// <summary>
        /// Gets or sets the <see cref="NegativeColor"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_NegativeColor_Category")]
        [DisplayNameAttribute(@"Color: Negative")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public CjsColor NegativeColor
        {            
            get
            {
                return this.negativeColor;
            }            
            set
            {
                if(object.Equals(value, this.negativeColor))
                {
                    return;
                }

                this.negativeColor = value;

                this.NotifyChange("NegativeColor");
            }
        }

        #endregion

        #region Property PositiveText

        /// <summary>
        /// Gets or sets the <see cref="PositiveText"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_PositiveText_Category")]
        [DisplayNameAttribute(@"Text: Positive")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public string PositiveText
        {            
            get
            {
                return this.positiveText;
            }            
            set
            {
                if(object.Equals(value, this.positiveText))
                {
                    return;
                }

                this.positiveText = value;

                this.NotifyChange("PositiveText");
                
            }
        }

        #endregion

        #region Property ZeroText

        /// <summary>
        /// Gets or sets the <see cref="ZeroText"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_ZeroText_Category")]
        [DisplayNameAttribute(@"Text: Zero")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public string ZeroText
        {            
            get
            {
                return this.zeroText;
            }            
            set
            {
                if(object.Equals(value, this.zeroText))
                {
                    return;
                }

                this.zeroText = value;

                this.NotifyChange("ZeroText");
                
            }
        }

        #endregion

        #region Property NegativeText

        /// <summary>
        /// Gets or sets the <see cref="NegativeText"/> property value.
        /// </summary>
        [BindableAttribute]
        [CategoryAttribute(typeof(global::Cognex.Designer.WebHMI.Controls.ControlResources), "CjsStatusProxy_Props_NegativeText_Category")]
        [DisplayNameAttribute(@"Text: Negative")]
        [EditableAttribute(false)]
        [SavedAttribute]
        public string NegativeText
        {            
            get
            {
                return this.negativeText;
            }            
            set
            {
                if(object.Equals(value, this.negativeText))
                {
                    return;
                }

                this.negativeText = value;

                this.NotifyChange("NegativeText");
                
            }
        }

        #endregion
        #endregion
    }
    #endregion
}

namespace Cognex.Designer.WebHMI.Controls {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Remote;


    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [CategoryAttribute("Controls")]
    [DefaultComponentNameAttribute("NumericEntry")]
    [DescriptionAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Description")]
    [DisplayNameAttribute("Numeric Entry")]
    [TypeNameAttribute("CjsNumericEntry")]
    public class CjsNumericEntryProxy : CjsControlWithFontProxy {
        /// <summary>
        /// Backing fields start at their type defaults (zero, null or the first enum member) until
        /// the setters run. A new instance therefore reports Min, Max, Step and Value all as 0.
        /// </summary>
        private CjsColor backgroundColor;
        private CjsBorderStyle borderStyle;
        private int borderSize;
        private int fontSize;
        private CjsTextAlignment textAlignment;
        private double step;
        private int maxDecimals;
        private double min;
        private double max;
        private double value;

		/// <summary>
		/// Empty constructor. Fields keep their defaults, and no change notice is raised during
		/// construction.
		/// </summary>
		public CjsNumericEntryProxy() {
		}
        
        /// <summary>
        /// Gets or sets the BackgroundColor of the element.
        /// </summary>
        /// <value>
        /// The BackgroundColor of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_BackgroundColor_Category")]
        [DisplayNameAttribute("Background Color")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public CjsColor BackgroundColor {
            get {
                return this.backgroundColor;
            }
            set {
                // object.Equals avoids a direct != here. If the colour type is a reference type,
                // null on either side compares without throwing.
                if (!object.Equals(value, this.backgroundColor)) {
                    this.backgroundColor = value;
                    this.NotifyChange("BackgroundColor");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the BorderSize of the element.
        /// </summary>
        /// <value>
        /// The BorderSize of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderSize_Category")]
        [DisplayNameAttribute("Border Size")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public int BorderSize {
            get {
                return this.borderSize;
            }
            set {
                // A notice is raised only when the value differs, so assigning the current size
                // again is silent.
                if ((value != this.borderSize)) {
                    this.borderSize = value;
                    this.NotifyChange("BorderSize");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the BorderStyle of the element.
        /// </summary>
        /// <value>
        /// The BorderStyle of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderStyle_Category")]
        [DisplayNameAttribute("Border Style")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public CjsBorderStyle BorderStyle {
            get {
                return this.borderStyle;
            }
            set {
                // Enum comparison by value. Re-assigning the same style raises no notice.
                if ((value != this.borderStyle)) {
                    this.borderStyle = value;
                    this.NotifyChange("BorderStyle");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the FontSize of the element.
        /// </summary>
        /// <value>
        /// The FontSize of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_FontSize_Category")]
        [DisplayNameAttribute("Font Size")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public int FontSize {
            get {
                return this.fontSize;
            }
            set {
                // FontSize is stored as given. No range is checked here, so zero or negative sizes
                // pass through unchanged.
                if ((value != this.fontSize)) {
                    this.fontSize = value;
                    this.NotifyChange("FontSize");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the TextAlignment of the element.
        /// </summary>
        /// <value>
        /// The TextAlignment of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_TextAlignment_Category")]
        [DisplayNameAttribute("Text Alignment")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public CjsTextAlignment TextAlignment {
            get {
                return this.textAlignment;
            }
            set {
                // Same-value assignments are ignored, so no redundant notice reaches listeners.
                if ((value != this.textAlignment)) {
                    this.textAlignment = value;
                    this.NotifyChange("TextAlignment");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Step of the element.
        /// </summary>
        /// <value>
        /// The Step of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_Step_Category")]
        [DisplayNameAttribute("Step")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public double Step {
            get {
                return this.step;
            }
            set {
                // For doubles, object.Equals differs from != in two cases. NaN equals NaN, so
                // setting NaN twice notifies only once, whereas != would notify every time. 0.0
                // and -0.0 compare equal, so switching between them raises no notice.
                if (!object.Equals(value, this.step)) {
                    this.step = value;
                    this.NotifyChange("Step");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the MaxDecimals of the element.
        /// </summary>
        /// <value>
        /// The MaxDecimals of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_MaxDecimals_Category")]
        [DisplayNameAttribute("Max Decimals")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public int MaxDecimals {
            get {
                return this.maxDecimals;
            }
            set {
                // No range check is made; any int, including a negative one, is stored and
                // announced.
                if ((value != this.maxDecimals)) {
                    this.maxDecimals = value;
                    this.NotifyChange("MaxDecimals");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Min of the element.
        /// </summary>
        /// <value>
        /// The Min of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_Min_Category")]
        [DisplayNameAttribute("Min")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public double Min {
            get {
                return this.min;
            }
            set {
                // Min is not compared with Max or Value here. Setting Min above Max is accepted
                // and announced like any other change.
                if (!object.Equals(value, this.min)) {
                    this.min = value;
                    this.NotifyChange("Min");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Max of the element.
        /// </summary>
        /// <value>
        /// The Max of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_Max_Category")]
        [DisplayNameAttribute("Max")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [SavedAttribute]
        public double Max {
            get {
                return this.max;
            }
            set {
                // Same double comparison as Step. NaN repeated is treated as unchanged, and -0.0
                // versus 0.0 is treated as unchanged.
                if (!object.Equals(value, this.max)) {
                    this.max = value;
                    this.NotifyChange("Max");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the Value of the element.
        /// </summary>
        /// <value>
        /// The Value of the element.
        /// </value>
        [BindableAttribute]
        [CategoryAttribute(typeof(ControlResources), "CjsNumericEntryProxy_Props_Value_Category")]
        [DisplayNameAttribute("Value")]
        [EditableAttribute(PropertyAttribute.AccessLevel.Public)]
        [PublishedAttribute(TagCreationOption.ReadWrite)]
        [SavedAttribute]
        public double Value {
            // Value is published as a read-write tag, so it can be read and written from outside
            // the designer as well as bound.
            get {
                return this.value;
            }
            set {
                // Value is not clamped to Min and Max or rounded to MaxDecimals here. It is stored
                // exactly as assigned.
                if (!object.Equals(value, this.value)) {
                    // The field is updated before the notice, so handlers of "Value" read the new
                    // number through the getter. A write of the same number, for example 2.5
                    // followed by 2.5, raises nothing. This also keeps a tag writing back its own
                    // value from raising further notices.
                    this.value = value;
                    // The string must match the property name exactly, or listeners keyed on
                    // "Value" will miss the change.
                    this.NotifyChange("Value");
                }
            }
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Panels;
using Xceed.Wpf.Toolkit.Primitives;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.AdvBrushes;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Controls;

namespace Cognex.Designer.HMI.Controls
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [TypeName("WPFDateTimeEntry")]
    [Category(typeof(Resources), "UserInputs", "User Inputs")]
    [DisplayName(typeof(Resources), "DateTimeEntry")]
    [Description(typeof(Resources), "EnablesTheUserToSelectAnExactDateAndTime")]
    /// <summary>
    /// Interaction logic for DateTimeEntry.xaml
    /// </summary>
    public partial class DateTimeEntry : Element
    {
        private bool hasEvents;

        private DateTime value;

        #region Constructors
        /// <summary>
        ///  Constructor of the DateTime Picker Element 
        /// </summary>
        public DateTimeEntry()
            : base()
        {
            this.InitializeComponent();
            // The brushes are read from the picker's own defaults so the designer's colour
            // properties start out matching what the toolkit style shows, and Background_ and
            // Foreground_ are never null after construction.
            this.Foreground_ = this.datePicker.Foreground.ToAdvBrush();
            this.Background_ = this.datePicker.Background.ToAdvBrush();
            // Only the date part of the current time is used, so a new element starts at midnight
            // today; for example 14:35 on a given day becomes 00:00 on that day. Setting Value
            // here also pushes it into the picker.
            this.Value = DateTime.Now.Date;
            // Events are attached after the initial value is set, so the starting value does not
            // run the ValueChanged script or publish a change.
            this.AttachEvents();
        }
        #endregion // Constructors

        #region HMI Properties and Events

        /// <summary>
        /// Allows you to set or get the background color of the DateTime Picker.
        /// </summary>        
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Background")]
        [TypeEditor("Brush")]
        [Editable(true)]
        [Expandable]
        public BrushBase Background_
        {
            get
            {
                return this.backgroundColor;
            }

            set
            {
                this.backgroundColor = value;
                this.datePicker.Background = this.backgroundColor.InternalBrush;
                this.OnPropertyChanged("Background_");
            }
        }

        private BrushBase backgroundColor;

        /// <summary>
        ///  Allows you to set or get the display format of the DateTime Picker
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "CustomFormat")]
        [Editable(true)]
        public string CustomFormat
        {
            get
            {
                // Takes effect only when Format is set to Custom; with the other formats the
                // picker ignores this string.
                return this.datePicker.FormatString;
            }

            set
            {
                this.datePicker.FormatString = value;
            }
        }

        /// <summary>
        /// Allows you to set or get the font name used for the element text.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Font")]
        [TypeEditor("Font")]
        [Editable(true)]
        [Bindable(true)]
        public string Font
        {
            get
            {
                return this.datePicker.FontFamily.ToString();
            }

            set
            {
                // Creating a FontFamily from a name is expected to throw if the name is null, so
                // the designer should always hand over a font name.
                this.datePicker.FontFamily = new System.Windows.Media.FontFamily(value);
            }
        }

        /// <summary>
        /// Allows you to set or get the font size used for the element text.
        /// </summary>        
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "FontSize")]
        [Editable(true)]
        [Bindable(true)]
        public double FontSize_
        {
            get
            {
                return this.datePicker.FontSize;
            }

            set
            {
                this.datePicker.FontSize = value;
            }
        }

        /// <summary>
        /// Allows you to set or get the font color of the DateTime Picker text.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "FontColor")]
        [TypeEditor("Brush")]
        [Editable(true)]
        [Expandable]
        public BrushBase Foreground_
        {
            get
            {
                return this.foregroundColor;
            }

            set
            {
                this.foregroundColor = value;
                this.datePicker.Foreground = this.foregroundColor.InternalBrush;
                this.OnPropertyChanged("Foreground_");
            }
        }

        private BrushBase foregroundColor;

        /// <summary>
        /// Allows you to set or get the the format of the DateTime Picker.
        /// </summary>
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "DateFormat")]
        [Editable(true)]
        public DateTimeFormat Format
        {
            get
            {
                return this.datePicker.Format;
            }

            set
            {
                this.datePicker.Format = value;
            }
        }

        /// <summary>
        /// Allows you to set or get the horizontal text alignment of the text
        /// inside the DateTime Picker.
        /// </summary>    
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "HorizontalAlignment")]
        [Editable(true)]
        public HorizontalAlignment HorizontalTextAlignment
        {
            get
            {
                return this.datePicker.HorizontalContentAlignment;
            }

            set
            {
                this.datePicker.HorizontalContentAlignment = value;
            }
        }

        /// <summary>
        /// Allows you to set or get if the control  can be changed by user .
        /// If it can be changed, IsReadOnly = false, else = true.
        /// </summary>
        [DisplayName("IsReadOnly")]
        [Category(typeof(Resources), "Appearance")]
        [Editable(true)]
        [Bindable(true)]
        public bool IsReadOnly
        {
            get
            {
                return this.datePicker.IsReadOnly;
            }

            set
            {
                this.datePicker.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Sets or gets the value that indicates the Tab order.
        /// </summary>
        [Bindable(true)]
        [Category(typeof(Resources), "Behavior")]
        [DisplayName(typeof(Resources), "TabIndex")]
        [Editable(true)]
        public int TabOrder
        {
            get
            {
                return this.datePicker.TabIndex;
            }

            set
            {
                this.datePicker.TabIndex = value;
            }
        }

        /// <summary>
        /// Allows you to set or get the DateTime value of the element.
        /// </summary>
        /// <value>The date time value shown in the element.</value>
        [Category(typeof(Resources), "FrequentlyUsed")]
        [Dispatcher("UI")]
        [DisplayName(typeof(Resources), "Value")]
        [Editable(true)]
        [Bindable(true)]
        [Published]
        public DateTime Value
        {
            get
            {
                return this.value;
            }

            set
            {
                // The backing field is written before the picker is touched, so when the picker
                // raises ValueChanged, OnValueChanged sees the field already equal to the new
                // value and neither publishes nor runs the ValueChanged script again; a value set
                // from code or a binding therefore does not echo back as a user change.
                this.value = value;

                var currentDate = this.datePicker.Value;

                // The picker is only written when its value is empty or differs, which avoids
                // raising a redundant ValueChanged from the toolkit when the same DateTime is
                // assigned again.
                if (currentDate == null ||
                    currentDate != value)
                {
                    this.datePicker.Value = this.value;
                }
            }
        }

        /// <summary>
        /// Allows you to set or get the vertical text alignment of the text
        /// inside the DateTime Picker.
        /// </summary> 
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "VerticalAlignment")]
        [Editable(true)]
        public VerticalAlignment VerticalTextAlignment
        {
            get
            {
                return this.datePicker.VerticalContentAlignment;
            }

            set
            {
                this.datePicker.VerticalContentAlignment = value;
            }
        }        
        #endregion  //HMI Properties and Events

        #region Methods
        /// <summary>
        /// Gets the script ponts for this element.
        /// </summary>
        /// <returns>Array of ScriptablePoint instances.</returns>
        protected override ScriptablePoint[] GetScriptPoints()
        {
            // The single script argument is typed as DateTime; scripts receive the new value
            // passed by RunScript in OnValueChanged.
            ArgumentDescriptor argument = new ArgumentDescriptor("value", DateTime.Now.GetType());

            return new[]
                {
                    new ScriptablePoint(
                        "ValueChanged",
                        "ValueChanged",
                        Properties.Resources.RunsTheScriptWhenTheDateHasBeenChanged,
                        new[] { argument },
                        null,
                        false)
                };
        }

        /// <summary>
        /// Called when [mouse down].
        /// </summary>
        protected override void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // This method must be override to prevent default mouse behavior.
        }

        /// <summary>
        /// Set the focus to this element.
        /// </summary>
        protected override void SetFocus()
        {
            this.datePicker.Focus();
        }
        #endregion

        #region Event Listners
        
        /// <summary>
        /// Called when [value changed].
        /// </summary>
        private void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var currentValue = this.value;

            // A null picker value, such as after the user clears the text, always counts as a
            // change. Convert.ToDateTime turns null into DateTime.MinValue, so the stored value
            // becomes that minimum rather than staying null.
            if (this.datePicker.Value == null ||
                currentValue != this.datePicker.Value.Value)
            {
                this.value = Convert.ToDateTime(this.datePicker.Value);

                // Publishing is skipped while the element is read-only, but the script still runs
                // below, so scripts see every change even when nothing is published.
                if (!this.IsReadOnly)
                {
                    this.OnPropertyChanged("Value");
                }

                this.RunScript("ValueChanged", this.value);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the datePicker control.
        /// </summary>
        private void OnDatePickerMouseDown(object sender, MouseButtonEventArgs e)
        {
            this.RunScript("MouseDown", sender, e);            
        }

        /// <summary>
        /// Handles the MouseEnter event of the datePicker control.
        /// </summary>
        private void OnDatePickerMouseEnter(object sender, MouseEventArgs e)
        {
            this.RunScript("MouseEnter", sender, e);
        }

        /// <summary>
        /// Handles the MouseLeave event of the datePicker control.
        /// </summary>
        private void OnDatePickerMouseLeave(object sender, MouseEventArgs e)
        {
            this.RunScript("MouseLeave", sender, e);
        }

        /// <summary>
        /// Handles the MouseMove event of the datePicker control.
        /// </summary>
        private void OnDatePickerMouseMove(object sender, MouseEventArgs e)
        {
            this.RunScript("MouseMove", sender, e);
        }

        /// <summary>
        /// Handles the MouseUp event of the datePicker control.
        /// </summary>
        private void OnDatePickerMouseUp(object sender, MouseButtonEventArgs e)
        {
            this.RunScript("MouseUp", sender, e);
        }
        #endregion // Event Listners

        #region Event Registration
        void AttachEvents()
        {
            // The guard keeps handlers from being attached twice, which would run every script and
            // property notification twice per event.
            if (this.hasEvents)
            {
                return;
            }

            this.hasEvents = true;

            this.datePicker.ValueChanged += this.OnValueChanged;

            // Registered with handledEventsToo set to true, because the toolkit's inner parts may
            // mark mouse button events as handled; a plain += subscription would then miss clicks
            // on the text box or the drop-down button.
            this.datePicker.AddHandler(
                            MouseDownEvent,
                            new MouseButtonEventHandler(this.OnDatePickerMouseDown),
                            true);

            this.datePicker.MouseEnter += this.OnDatePickerMouseEnter;

            this.datePicker.MouseLeave += this.OnDatePickerMouseLeave;

            this.datePicker.MouseMove += this.OnDatePickerMouseMove;

            // Registered with handledEventsToo for the same reason as MouseDown, so MouseUp
            // scripts still fire after the picker handles the release.
            this.datePicker.AddHandler(
                            MouseUpEvent,
                            new MouseButtonEventHandler(this.OnDatePickerMouseUp),
                            true);
        }
        #endregion // Event Registration
    }
}

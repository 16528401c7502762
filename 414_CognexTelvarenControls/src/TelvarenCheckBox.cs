/*
 * A check box control that passes its caption, box appearance, check image and checked state to a
 * single TelvarenCheckBoxView it owns. Each property reads or writes the view directly. Checked is
 * converted between bool and the view's condition value through TelvarenConvert, and
 * CheckStateChanged attaches straight to the view's value property. Both constructors install the
 * view before anything else, and the accessibility provider is built on first request.
 */
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Check box control with a caption.
    /// </summary>
    /// <doc>ImagingAndBarcode_Image_and_barcode_capture_with_Mivanix_tools_UI_Controls_Reference</doc>
    public class TelvarenCheckBox : TelvarenViewControl
    {
        /// <summary>
        /// Created with the control and installed as View by both constructors; every property
        /// below goes through it.
        /// </summary>
        private readonly TelvarenCheckBoxView _view = new TelvarenCheckBoxView();

        /// <summary>
        /// Occurs when the check state changes.
        /// </summary>
        /// <doc>ImagingAndBarcode_Image_and_barcode_capture_with_Mivanix_tools_UI_Controls_Reference</doc>
        public event System.EventHandler CheckStateChanged
        {
            // Handlers go directly onto the view value property's ValueChanged event, so
            // check-state notifications come from the same value the Checked setter writes.
            add { ((ITelvarenDynamicValue)_view.ValueProperty).ValueChanged += value; }
            remove { ((ITelvarenDynamicValue)_view.ValueProperty).ValueChanged -= value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCheckBox"/> class.
        /// </summary>
        /// <doc>ImagingAndBarcode_Image_and_barcode_capture_with_Mivanix_tools_UI_Controls_Reference</doc>
        public TelvarenCheckBox()
        {
            View = _view;
            // Defaults for a new control are 200 by 50 pixels with no border.
            Size = new Size(200, 50);
            Border = TelvarenBorder.CreateEmpty();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCheckBox"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <doc>ImagingAndBarcode_Image_and_barcode_capture_with_Mivanix_tools_UI_Controls_Reference</doc>
        public TelvarenCheckBox(TelvarenCheckBox other) : base(other)
        {
            // View is set first because the property copies below write through to _view.
            View = _view;
            BoxSize = other.BoxSize;
            BoxFill = other.BoxFill;
            CheckImage = other.CheckImage;
            Checked = other.Checked;
        }


        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Check box caption.")]
        public override string Text
        {
            // The caption is stored in the view, reached through it as a TelvarenTextView.
            get { return ((TelvarenTextView)_view).Text; }
            set { ((TelvarenTextView)_view).Text = value; }
        }

        /// <summary>
        /// Gets or sets the text decoration effects for the control.
        /// </summary>
        /// <value>
        /// The text decoration.
        /// </value>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gets or sets the text decoration effects for the control.")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public override TelvarenDecoration TextDecoration
        {
            get
            {
                return ((TelvarenTextView)_view).TextDecoration;
            }
            set
            {
                // Only a different value is passed on, and it goes to both the view and the base
                // control so they stay equal.
                if (((TelvarenTextView)_view).TextDecoration != value)
                {
                    ((TelvarenTextView)_view).TextDecoration = value;
                    base.TextDecoration = value;
                }
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Image to use for the check in the box.")]
        public Image CheckImage
        {
            get { return _view.CheckImage; }
            set { _view.CheckImage = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("State of the check box.")]
        public bool Checked
        {
            // The view holds a condition value rather than a bool; TelvarenConvert translates in
            // each direction.
            get { return TelvarenConvert.ToBoolean(_view.Value); }
            set { _view.Value = TelvarenConvert.ToTelvarenCondition((object)value); }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Gradient fill parameters for the check box.")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TelvarenGradient BoxFill
        {
            get { return _view.BoxFill; }
            set { _view.BoxFill = value; }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("Size of the check box in pixels (0 to auto-size).")]
        public int BoxSize
        {
            get { return _view.BoxSize; }
            set { _view.BoxSize = value; }
        }

        public override IRawElementProviderFragment Provider
        {
            get
            {
                // Built on first access and cached in _provider; the provider type is named by a
                // string rather than referenced directly.
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenCheckboxProvider"));
            }
        }
    }
}

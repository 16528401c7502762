//==============================================================================
// File: TelvarenCheckBox.cs
//==============================================================================
namespace Cognex.Telvaren.Controls
{
    using System.Drawing;

    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.View.Implementation;

    /// <summary>
    /// A class representing a TELVAREN Checkbox.
    /// </summary>
    public class TelvarenCheckBox : TelvarenViewControl
    {
        /// <summary>
        /// Occurs when the checked state of the check box changes.
        /// </summary>
        public event System.EventHandler CheckStateChanged
        {
            // Uses the check box's own view field, which is created before the constructor runs,
            // so handlers may be added at any time.
            add { ((ITelvarenDynamicValue)_view.ValueProperty).ValueChanged += value; }
            remove { ((ITelvarenDynamicValue)_view.ValueProperty).ValueChanged -= value; }
        }

        /// <summary>
        /// The check box profile.
        /// </summary>
        readonly TelvarenCheckBoxView _view = new TelvarenCheckBoxView();

        #region P:CheckImage
        /// <summary>
        /// Gets or sets the image displayed when the control has a true
        /// value in its Value dependency property.
        /// </summary>
        ///
        public Image CheckImage
        {
            get { return _view.CheckImage; }
            set { _view.CheckImage = value; }
        }
        #endregion

        #region P:Value
        /// <summary>
        /// Gets or sets the Checkbox's value.
        /// </summary>
        public bool Checked
        {
            get
            {
                // The view holds a condition value, which is converted to and from bool at this
                // boundary.
                return TelvarenConvert.ToBoolean(_view.Value);
            }
            set
            {
                _view.Value = TelvarenConvert.ToTelvarenCondition(value);
            }
        }
        #endregion

        #region P:BoxFill
        /// <summary>
        /// Gets or sets the box fill.
        /// </summary>
        public TelvarenGradient BoxFill
        {
            get
            {
                return _view.BoxFill;
            }
            set
            {
                _view.BoxFill =  value;
            }
        }
        #endregion

        #region P:BoxSize
        /// <summary>
        /// Gets or sets the size of the Checkbox's box in pixels.
        /// </summary>
        public int BoxSize
        {
            get { return _view.BoxSize; }
            set { _view.BoxSize = value; }
        }
        #endregion

        #region P:Text

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        public override string Text
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCheckBox"/> class with
        /// default values for the Checkbox's state.
        /// </summary>
        public TelvarenCheckBox()
        {
            // The view is attached before size and border are set, so the base setters pass those
            // values on to it.
            View = _view;
            Size = new Size(200,50);
            // A check box starts with no border, unlike the base control.
            Border = TelvarenBorder.CreateEmpty();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCheckBox"/> class
        /// from an existing TelvarenCheckBox.
        /// </summary>
        /// <param name="other">
        /// The <see cref="TelvarenCheckBox"/> whose state is used to initialize
        /// this instance.
        /// </param>
        public TelvarenCheckBox(TelvarenCheckBox other)
            : base(other)
        {
            // Each copy gets its own new view, and only the listed check box settings are copied
            // from the template.
            View = _view;
            BoxSize = other.BoxSize;
            BoxFill = other.BoxFill;
            CheckImage = other.CheckImage;
            Checked = other.Checked;
        }

        #region P:TextDecoration

        /// <summary>
        /// Gets or sets the text text decoration.
        /// </summary>
        public override TelvarenDecoration TextDecoration
        {
            get { return _view.TextDecoration; }
            set
            {
                // Nothing happens when the value is unchanged. Otherwise the view and the base
                // control are both updated so they stay in step.
                if (_view.TextDecoration != value)
                {

                    _view.TextDecoration = value;
                    base.TextDecoration = value;
                }
            }
        }

        public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
        {
            get
            {
                return _provider ??
                    (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenCheckboxProvider"));
            }
        }
        #endregion
    }
}

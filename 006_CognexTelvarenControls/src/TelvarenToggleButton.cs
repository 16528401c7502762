using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation;

using TelvarenPoint = Cognex.Telvaren.Geometry.TelvarenPoint;
using TelvarenSize = Cognex.Telvaren.Geometry.TelvarenSize;
using TelvarenRectangle = Cognex.Telvaren.Geometry.TelvarenRectangle;

using MsColors = System.Drawing.Color;
using MsPoint = System.Drawing.Point;
using MsRectangle = System.Drawing.Rectangle;
using MsSize = System.Drawing.Size;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// This is a Telvaren Control that dsiplays true of false or none value.
    /// This control will have different colors, different text and different images that is done on true condition or false condition
    /// this control changes from true to false to none on left click
    /// <para>Example:</para>
    /// <code>
    /// This is an example of how to add a TelvarenToggleButton to a Form.
	/// <code>
	/// //adding the TelvarenToggleButton
	/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
	/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
    /// ToggleButton.Value = TelvarenCondition.False;
	/// ToggleButton.TextDecoration.FalseTrueText = ToggleButton.TextDecoration.FalseTrueText
	///    ^ TelvarenTrueFalseText.ShowOnTrue;
    /// this.panel1.Controls.Add( ToggleButton );
	/// </code>
	/// This is an example of how to create a TelvarenToggleButton that is True, Gray
	/// <code>
	/// //adding the TelvarenToggleButton
	/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
	/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    /// ToggleButton.Bounds = new Rectangle(90, 250, 120, 45);
    /// ToggleButton.Value = TelvarenCondition.True;
	/// Foreground = MsColors.White;
	/// TrueBackColor = MsColors.Gray;
	/// FalseBackColor = MsColors.Gray;
	/// this.panel1.Controls.Add( ToggleButton );
	/// StatusIconImage okImage = new StatusIconImage();
    /// okImage.ConditionType = StatusConditionType.True;
    /// okImage.Color = TelvarenToggleButton.ForeColor;
	/// //adding the image to the True condition of the TelvarenToggleButton
    /// ToggleButton.TrueImage = okImage;
	/// </code>
	/// </code>
    /// </summary>
    public class TelvarenToggleButton : TelvarenControl
    {
        #region private variable

        /// <summary>
        /// Owns the value, texts, colours and images. It is null after Dispose, and every accessor
        /// that checks it then falls back to a default instead of forwarding.
        /// </summary>
        TelvarenToggleView _view;

        /// <summary>
        /// These keep the caller's Image so the getters return the same object. The view only gets
        /// a cached copy made from a Bitmap.
        /// </summary>
        System.Drawing.Image _noneImage;
        System.Drawing.Image _trueImage;
        System.Drawing.Image _falseImage;
        System.Drawing.Image _bothImage;
        #endregion


        #region Constructors

        /// <summary>
        /// Constructor.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public TelvarenToggleButton()
            : base()
        {
            // The view is created before Size is set. The Size assignment runs OnResize, which
            // needs the view to exist to receive ClientBounds.
            _view = new TelvarenToggleView( (ITelvarenNamedItem)null );

            // Only the control can repaint, so any invalidation raised by the view is forwarded to
            // base.Invalidate.
            _view.Invalidated += new TelvarenInvalidatedEventHandler( this.View_Invalidated );

            // The view's events are re-raised with this control as sender. The same args object is
            // passed on, so whatever a handler sets on it is what the view sees afterwards.
            _view.ValueChanging += new TelvarenValueChangingEventHandler( this.View_ValueChanging );
            _view.OperatorChangingValue += new TelvarenValueChangingEventHandler( this.View_OperatorChangingValue );
            _view.ValueChanged += new EventHandler( this.View_ValueChanged );

            // The default size is 150 x 100. Setting it runs OnResize and hands the view its first
            // ClientBounds.
            this.Size = new MsSize( 150, 100 );

            // Container is assigned last, after the handlers and bounds are in place.
            _view.Container = this;
        }

        #endregion


        #region Public Events

        /// <summary>
        /// Event that raised when user clicks on the control (to change the value)
        /// </summary>
        public event TelvarenValueChangingEventHandler ValueChanging;


        /// <summary>
        /// Event that raised when user clicks on the control (to change the value)
        /// </summary>
        public event TelvarenValueChangingEventHandler OperatorChangingValue;

        /// <summary>
        /// Event that raised when the Value has changed
        /// </summary>
        public event EventHandler ValueChanged;


        /// <summary>
        /// Event that raised when the Value is about to be changed.
        /// You can set the value before value has changed.
        /// </summary>
        public event EventHandler SettingValue;
        #endregion


        #region  Events' Handling

        private void View_ValueChanged( object sender, System.EventArgs e )
        {
            if ( (ValueChanged != null) )
            {
                ValueChanged( this, e );
            }
        }

        private void View_ValueChanging( object sender, TelvarenValueChangingEventArgs e )
        {
            if ( (ValueChanging != null) )
            {
                ValueChanging( this, e );
            }
        }

        private void View_OperatorChangingValue( object sender, TelvarenValueChangingEventArgs e )
        {
            if ( (OperatorChangingValue != null) )
            {
                OperatorChangingValue( this, e );
            }
        }

        /// <summary>
        /// The event args are ignored and the whole control is invalidated.
        /// </summary>
        private void View_Invalidated( object sender, TelvarenInvalidatedEventArgs e )
        {
            base.Invalidate();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the Value for the control.
        /// When Value is changed, the View Invalidates the control Area.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public TelvarenCondition Value
        {
            // Returns None after Dispose.
            get
            {
                if ( _view == null )
                {
                    return TelvarenCondition.None;
                }
                return _view.Value;
            }
            set
            {
                // SettingValue is raised before the view is touched, so handlers still read the
                // old Value. It is raised on every assignment, even when the value is unchanged
                // and even after Dispose.
                if ( SettingValue != null )
                {
                    SettingValue( this, EventArgs.Empty );
                }

                if ( _view != null )
                {
                    _view.Value = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the forced Value for the control.
        /// When ForcedValue is changed, the View Invalidates the control Area.
        /// There is no event is fired when forced value is changed.
        /// ForceValue overrides untill you set it to Auto or sets the Value, 
        /// </summary>
        public TelvarenCondition ForceValue
        {
            get
            {
                if ( _view == null )
                {
                    return TelvarenCondition.None;
                }

                // Unlike Value, assigning ForceValue raises no SettingValue.
                return _view.ForceValue;
            }
            set
            {
                if ( _view != null )
                {
                    _view.ForceValue = value;
                }
            }
        }


        /// <summary>
        /// A text to appear on the control when Value is true.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
		/// ToggleButton.TrueSideText = "True text";
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public string TrueSideText
        {
            get
            {
                if ( _view == null )
                {
                    // Returns an empty string after Dispose.
                    return "";
                }
                return _view.TrueText;
            }
            set
            {
                if ( _view != null )
                {
                    _view.TrueText = value;
                }
            }
        }


        /// <summary>
        /// A text to appear on the control when Value is false.
        /// <para>Example:</para>
        /// <code>
        /// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
		/// ToggleButton.FalseSideText = "False text";
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public string FalseSideText
        {
            get
            {
                if ( _view == null )
                {
                    return "";
                }
                return _view.FalseText;
            }
            set
            {
                if ( _view != null )
                {
                    _view.FalseText = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the border for the control.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
        /// ToggleButton.BorderStyle = TelvarenBorderStyle.Field;
        /// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public override TelvarenBorder Border
        {
            get
            {
                return base.Border;
            }
            set
            {
                // The base stores the border first, and the view is then given what the base
                // getter returns, not the raw value.
                base.Border = value;

                if ( _view != null )
                {
                    _view.Border = this.Border;
                }
            }
        }


        /// <summary>
        /// Gets or sets the background color of the control.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
        /// ToggleButton.BackColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public override MsColors BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;

                if ( _view != null )
                {
                    // The colour is passed as one 32-bit ARGB value, alpha included. For example,
                    // opaque red becomes 0xFFFF0000.
                    _view.Background = new TelvarenColor( value.ToArgb() );
                }
            }
        }

        /// <summary>
        /// Gets or sets the forground color of the control.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
        /// ToggleButton.ForeColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public override MsColors ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;

                if ( _view != null )
                {
                    _view.ForeColor = new TelvarenColor( value.ToArgb() );
                }
            }
        }


        /// <summary>
        /// gets or sets the color of the True side text.
        /// <para>Example:</para>
        /// <code>
        /// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
        /// ToggleButton.TrueForeColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public MsColors TrueForeColor
        {
            get
            {
                // After Dispose this returns Color.FromArgb(0), which is fully transparent black
                // (A, R, G and B all 0). Setting a colour then has no effect.
                return MsColors.FromArgb( ( _view != null ) ? _view.TrueForeColor.Argb : 0 );
            }
            set
            {
                if ( _view != null )
                {
                    _view.TrueForeColor = new TelvarenColor( value.ToArgb() );
                }
            }
        }

        /// <summary>
        /// gets or sets the colors of the True side background.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
        /// ToggleButton.TrueBackColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public MsColors TrueBackColor
        {
            get
            {
                return MsColors.FromArgb( ( _view != null ) ? _view.TrueBackColor.Argb : 0 );
            }
            set
            {
                if ( _view != null )
                {
                    _view.TrueBackColor = new TelvarenColor( value.ToArgb() );
                }
            }
        }

        /// <summary>
        /// gets or sets the color of the False side text.
        /// <para>Example:</para>
        /// <code>
        /// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
        /// ToggleButton.FalseForeColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public MsColors FalseForeColor
        {
            get
            {
                return MsColors.FromArgb( ( _view != null ) ? _view.FalseForeColor.Argb : 0 );
            }
            set
            {
                if ( _view != null )
                {
                    _view.FalseForeColor = new TelvarenColor( value.ToArgb() );
                }
            }
        }

        /// <summary>
        /// gets or sets the color of the False side back color.
        /// <para>Example:</para>
        /// <code>
        /// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
        /// ToggleButton.FalseBackColor = Color.AliceBlue
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public MsColors FalseBackColor
        {
            get
            {
                return MsColors.FromArgb( ( _view != null ) ? _view.FalseBackColor.Argb : 0 );
            }
            set
            {
                if ( _view != null )
                {
                    _view.FalseBackColor = new TelvarenColor( value.ToArgb() );
                }
            }
        }


        /// <summary>
        /// Gets or sets the security text decorations for this control.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton.
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
        /// ToggleButton.TextDecoration.FalseTrueText = TelvarenTrueFalseText.ShowOnTrue;
        /// this.panel1.Controls.Add(ToggleButton);
        /// </code>
        /// </summary>
        public override TelvarenDecoration TextDecoration
        {
            get
            {
                if ( _view == null )
                {
                    // After Dispose this returns TelvarenDecoration.Default. The setter writes only
                    // to the view, not to the base.
                    return TelvarenDecoration.Default;
                }
                return _view.TextDecoration;
            }
            set
            {
                if ( _view != null )
                {
                    _view.TextDecoration = value;
                }
            }
        }


        /// <summary>
        /// gets or sets the image for none condition.
        /// <para>Example:</para>
        /// <code>
        /// //adds the TelvarenToggleButton.
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
		/// //adding the image to the None condition on the TelvarenToggleButton
        /// ToggleButton.NoneImage = okImage; 
		/// this.panel1.Controls.Add( ToggleButton );
        /// 
        /// //creates the image
        /// StatusIconImage noImage = new StatusIconImage();
        /// noImage.ConditionType = StatusConditionType.None;
        /// noImage.Color = ToggleButton.ForeColor;
        /// 
        /// </code>
        /// </summary>
        public System.Drawing.Image NoneImage
        {
            get
            {
                return _noneImage;
            }
            set
            {
                // This is a reference comparison, so assigning the same instance again skips
                // re-caching.
                if ( _noneImage != value )
                {
                    _noneImage = value;
                    // Only Bitmap instances reach the view. A null value, or any other Image
                    // subclass, gives the view null while the getter still returns the stored
                    // image.
                    Bitmap bmp = value as Bitmap;
                    if ( _view != null )
                    {
                        _view.NoneImage = (bmp == null) ? null : TelvarenImage.CacheBitmap( bmp );
                    }
                }
            }
        }


        /// <summary>
        /// gets or sets the image for true condition.
        /// <para>Example:</para>
        /// <code>
		/// //adds the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
		/// //adding the image to the True condition on the TelvarenToggleButton
        /// ToggleButton.TrueImage = okImage; 
		/// this.panel1.Controls.Add( ToggleButton );
        /// 
        /// //creates the image
        /// StatusIconImage okImage = new StatusIconImage();
        /// okImage.ConditionType = StatusConditionType.True;
        /// okImage.Color = ToggleButton.ForeColor;
        /// 
        /// </code>
        /// </summary>
        public System.Drawing.Image TrueImage
        {
            get
            {
                return _trueImage;
            }
            set
            {
                if ( _trueImage != value )
                {
                    _trueImage = value;
                    Bitmap bmp = value as Bitmap;
                    if ( _view != null )
                    {
                        _view.TrueImage = (bmp == null) ? null : TelvarenImage.CacheBitmap( bmp );
                    }
                }
            }
        }


        /// <summary>
        /// gets or sets the image for false condition.
        /// <para>Example:</para>
        /// <code>
		/// //adds the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
		/// //adding the image to the false condition on the TelvarenToggleButton
        /// ToggleButton.FalseImage = badImage; 
		/// this.panel1.Controls.Add( ToggleButton );
        /// 
        /// //creates the image
		/// StatusIconImage badImage = new StatusIconImage();
		/// badImage.ConditionType = StatusConditionType.False;
		/// badImage.Color = ToggleButton.ForeColor;
        /// 
        /// </code>
        /// </summary>
        public System.Drawing.Image FalseImage
        {
            get
            {
                return _falseImage;
            }
            set
            {
                if ( _falseImage != value )
                {
                    _falseImage = value;
                    Bitmap bmp = value as Bitmap;
                    if ( _view != null )
                    {
                        _view.FalseImage = (bmp == null) ? null : TelvarenImage.CacheBitmap( bmp );
                    }
                }
            }
        }


        /// <summary>
        /// gets or sets the image for both condition.
        /// <para>Example:</para>
        /// <code>
		/// //adds the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.False;
		/// //adding the image to the both condition on the TelvarenToggleButton
        /// ToggleButton.BothImage = bothImage; 
		/// this.panel1.Controls.Add( ToggleButton );
        /// 
        /// //creates the image
		/// StatusIconImage bothImage = new StatusIconImage();
		/// bothImage.ConditionType = StatusConditionType.True | StatusConditionType.False;
		/// bothImage.Color = ToggleButton.ForeColor;
        /// 
        /// </code>
        /// </summary>
        public System.Drawing.Image BothImage
        {
            get
            {
                return _bothImage;
            }
            set
            {
                if ( _bothImage != value )
                {
                    _bothImage = value;

                    Bitmap bmp = value as Bitmap;
                    if ( _view != null )
                    {
                        _view.BothImage = (bmp == null) ? null : TelvarenImage.CacheBitmap( bmp );
                    }
                }
            }
        }


        /// <summary>
        /// Gets or sets the font for the control.
        /// <para>Example:</para>
        /// <code>
		/// //adding the TelvarenToggleButton
		/// TelvarenToggleButton ToggleButton = new TelvarenToggleButton();
		/// ToggleButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        /// ToggleButton.Bounds = new Rectangle(90, 190, 120, 45);
        /// ToggleButton.Value = TelvarenCondition.True;
		/// ToggleButton.Font = new Font( "Microsoft Sans Serif", 12.0F, FontStyle.Bold, GraphicsUnit.Point, ( ( byte )( 0 ) ) );
		/// this.panel1.Controls.Add( ToggleButton );
        /// </code>
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Assigning the same Font instance again does nothing.
                if ( base.Font != value )
                {
                    base.Font = value;

                    if ( _view != null )
                    {
                        // base.Font is assigned first so TelvarenTextFont is read after the change.
                        _view.TelvarenTextFont = this.TelvarenTextFont;
                    }
                }
            }
        }
        #endregion


        #region Public Methods

        /// <summary>
        /// This override disposes the object.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose this view.</param>
        protected override void Dispose( bool disposing )
        {
            // The view is disposed only on an explicit Dispose. It is then cleared so the property
            // guards return defaults.
            if ( disposing )
            {
                if ( this._view != null )
                {
                    this._view.Dispose();
                    this._view = null;
                }
            }

            // The base is disposed after the view it hosts.
            base.Dispose( disposing );
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// This override handles the size changed event of the control.
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );

            if ( this._view != null )
            {
                // The base resize runs first, so TelvarenClientRect already reflects the new size.
                this._view.ClientBounds = this.TelvarenClientRect;
            }
        }


        /// <summary>
        /// This override handles the Paint event of the control. 
        /// </summary>
        /// <param name="surface">Paint event arguments.</param>
        protected override void OnPaint( ITelvarenSurface surface )
        {
            // Border, font, decoration and Secured are pushed into the view before every draw.
            // This covers state changed through base members that this class does not override,
            // such as Secured.
            if ( this._view != null )
            {
                this._view.Border = this.Border;
                this._view.TelvarenTextFont = this.TelvarenTextFont;
                this._view.TextDecoration = this.TextDecoration;
                this._view.Secured = this.Secured;
                this._view.Draw( surface );
            }
        }
        #endregion


        #region Internal Methods

        /// <summary>
        /// Handles the MouseDown events.
        /// </summary>
        protected override void InternalMouseDown( MouseEventArgs e )
        {
            // Every press reaches the view as a single click.
            int clicks = 1;
            // Modifier keys are read once, at press, and reused for the move and up of the same
            // gesture. InternalMouseUp resets them to None after the up has been passed on.
            MouseModifiers = TelvarenControl.ModifierKeys;

            if ( this._view != null )
            {
                // The view handles the press before the base class sees it.
                this._view.OnMouseDown( new TelvarenVector2F( e.X, e.Y ), e.Button, clicks, MouseModifiers );
            }
            base.InternalMouseDown( e );
        }


        /// <summary>
        /// Handles the MouseUp  events.
        /// </summary>
        protected override void InternalMouseUp( MouseEventArgs e )
        {
            //When we show keypad or alphabet board we call ReleaseCapture for Keypad Up event to be handled. by control as we are preventing mouse up event by showing keypad board.
            //So we should only set capture as false when we are not releasing the capture here.
            this.Capture = false;

            if ( this._view != null )
            {
                this._view.OnMouseUp( new TelvarenVector2F( e.X, e.Y ), e.Button, MouseModifiers );
            }

            // Modifiers are still those of the press while the base handles the up.
            base.InternalMouseUp( e );

            // after done with the up, reset the modifiers
            this.MouseModifiers = TelvarenModifierKeys.None;
        }


        /// <summary>
        /// Handles the MouseMove events.
        /// </summary>
        protected override void InternalMouseMove( MouseEventArgs e )
        {
            if ( this._view != null )
            {
                this._view.OnMouseMove( new TelvarenVector2F( e.X, e.Y ), e.Button, MouseModifiers );
            }

            base.InternalMouseMove( e );
        }
        
        
        /// <summary>
        /// gets the paint back ground color from the TelvarenControl and return
        /// </summary>
        protected override TelvarenColor PaintControlBackgroundColor
        {
            get
            {
                ITelvarenPaintBackgroundService paintBackgroundService = this.PaintBackgroundService;
                // Graphite is used when no paint background service is available.
                return ((null == paintBackgroundService) ? TelvarenColors.Graphite : paintBackgroundService.PaintBackgroundColor);
            }
        }
        #endregion


        #region Internal Methods

        /// <summary>
        /// Gets the IRawElementProviderFragment for this user interface element.
        /// </summary>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The provider is created by type name on first access and cached in _provider
                // after that.
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenToggleButtonProvider"));
            }
        }
        #endregion


        #region Members For Internal Use Only

        /// <summary>
        /// This property is for internal use only.
        /// </summary>
        [EditorBrowsableAttribute( EditorBrowsableState.Never )]
        public TelvarenRectangleF FalseClientBounds
        {
            get
            {
                return this._view.FalseClientBounds;
            }
        }


        /// <summary>
        /// This property is for internal use only.
        /// </summary>
        [EditorBrowsableAttribute( EditorBrowsableState.Never )]
        public TelvarenRectangleF TrueClientBounds
        {
            get
            {
                return this._view.TrueClientBounds;
            }
        }
        #endregion
    }
}

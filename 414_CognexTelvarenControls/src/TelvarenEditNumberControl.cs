using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;

using Cognex.Telvaren.Data;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
   /// TelvarenEditNumberControl is a simple UI on which to build views. Associated with the TelvarenEditNumberView.
    /// </summary>
   public class TelvarenEditNumberControl : TelvarenViewControl
   {
      TelvarenEditNumberView _view;
      TelvarenEditableNumber _value;
      Image _icon;

      /// <summary>
      /// Raised when the value of the number changes.
      /// </summary>
      public event EventHandler ValueChanged
      {
         add { _value.ValueChanged += value; }
         remove { _value.ValueChanged -= value; }
      }

      /// <summary>
      /// Raised when the user has edited the value.
      /// </summary>
      public event EventHandler ValueEdited
      {
         add { _view.ValueEdited += value; }
         remove { _view.ValueEdited -= value; }
      }

      /// <summary>
      /// Construct a TelvarenEditNumberControl object.
      /// </summary>
      public TelvarenEditNumberControl()
      {
         View = _view = new TelvarenEditNumberView();
         // Starts with no icon until the Icon property is set.
         _view.Icon = null;

         Size = new Size( 150, 58 );

         // Starts at 0 with no limits, step 1 and zero decimal places.
         _value = new TelvarenEditableNumber( new TelvarenDynamicValue<double>( "EditNumberValue" ), 0.0, 0.0, string.Empty,
             double.NegativeInfinity, double.PositiveInfinity, 1.0, 0 );

         // Bind a TelvarenEditableNumber TelvarenDynamicValue to the View's Content property. This will
         // create a collection for the Content property of the view making
         // it ready to receive Content objects. It will also create a collection
         // of BindingsInfo objects through which we can retrieve the TelvarenDynamicValue
         // we need to update our control.
         TelvarenBindingOperations.SetBinding( (object)_view, (ITelvarenDynamicValue)_view.ContentProperty, (ITelvarenDynamicValue)_value, TelvarenBindingMode.OneWay );
      }

      /// <summary>
      /// Releases the unmanaged resources used by this control and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
      protected override void Dispose( bool disposing )
      {
         // Dispose of the number edit control and the numeric value.
         if ( disposing )
         {
            // Bindings are cleared before the view is disposed so the value stops pushing content
            // into it.
            TelvarenBindingOperations.ClearAllBindings((object)_view);
            _view.Content = null;
            _view.Dispose();
            _view = null;
            // Events and members that go through _value or _view throw after disposal.
            _value = null;
         }

         base.Dispose( disposing );
      }
      #region Public Members
      /// <summary>
      /// Locallizable text to display on the TelvarenEditNumberControl.
      /// </summary>
      [Category( "Appearance" )]
      [Description( "Text used to display number." )]
      public override string Text
      {
         get { return _view.Text; }
         set
         {
            _view.Text = value;
         }
      }

      /// <summary>
      /// Assigns an Icon to the control, initially none.
      /// </summary>
      [Category( "Appearance" )]
      [Description( "Icon associated with control." )]
      public Image Icon
      {
         get
         {
            return _icon;
         }
         set
         {
            if ( _icon != value )
            {
               _icon = value;
               // The cast throws for an Image that is not a Bitmap, and a null icon is passed on
               // to the cache as null.
               _view.Icon = TelvarenImage.CacheBitmap( ( Bitmap )_icon );
               Invalidate();
            }
         }
      }

      /// <summary>
      /// Gets or sets the current value of the number being edited.
      /// </summary>
      [Category( "Behavior" )]
      [Description( "Value of the number being edited." )]
      public double Value
      {
         get { return _value.Value; }
         set { _value.Value = value; }
      }

      /// <summary>
      /// Gets or sets the minimum value.
      /// </summary>
      [Category( "Behavior" )]
      [Description( "Minimum allowed value for the number being edited." )]
      public double MinimumValue
      {
         get { return _value.Minimum; }
         set
         {
            if ( value != _value.Minimum )
            {
               // Limits, step and decimals are always revised together, so each setter passes the
               // other three current values.
               _value.ReviseParameters( value, MaximumValue, StepSize, DecimalPlaces );
            }
         }
      }

      /// <summary>
      /// Gets or sets the maximum allowed value.
      /// </summary>
      [Category( "Behavior" )]
      [Description( "Maximum allowed value for the number being edited." )]
      public double MaximumValue
      {
         get { return _value.Maximum; }
         set
         {
            if ( value != _value.Maximum )
            {
               _value.ReviseParameters( MinimumValue, value, StepSize, DecimalPlaces );
            }
         }
      }

      /// <summary>
      /// Gets or sets the step size (increment/decrement).
      /// </summary>
      [Category( "Behavior" )]
      [Description( "Step size for increment and decrement." )]
      public double StepSize
      {
         get { return _value.StepSize; }
         set
         {
            if ( value != _value.StepSize )
            {
               _value.ReviseParameters( MinimumValue, MaximumValue, value, DecimalPlaces );
            }
         }
      }

      /// <summary>
      ///  Gets or sets the number of decimal places to use.
      /// </summary>
      [Category( "Behavior" )]
      [Description( "The number of decimal places for editing." )]
      public int DecimalPlaces
      {
         get { return _value.DecimalPlaces; }
         set
         {
            if ( value != _value.DecimalPlaces )
            {
               _value.ReviseParameters( MinimumValue, MaximumValue, StepSize, value );
            }
         }
      }

      /// <summary>
      /// Gets or sets the format of the text of the control. Default is "{0}".
      /// </summary>
      [Category("Appearance")]
      [Description("Format of the text of the control.")]
      [Localizable( true )]
      public string TextFormat
      {
         get { return _value.TextFormat; }
         set
         {
            if ( _value.TextFormat != value )
            {
               _value.TextFormat = value;
               Invalidate();
            }
         }
      }
      protected override void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
      {
         // Skips the outline for an empty area; the 5-pixel pen is drawn 3 pixels in from the
         // edge.
         if (!bounds.IsZeroSize )
         {
            using ( ITelvarenPen p = Cognex.Telvaren.Drawing.TelvarenPen.Get( TelvarenColors.Pumpkin, 5.0f, TelvarenDashStyle.Solid ) )
            {
               TelvarenRectangleF drawDst = bounds;
               drawDst.Shrink( 3 );
               surface.DrawRectangle( p, drawDst );
            }
         }
      }
      #endregion

      #region Public Members
      /// <summary>
      /// Sets the range of the edit control.
      /// </summary>
      /// <remarks>
      /// This method has been added as a convenience method to provide a means
      /// to set the range before setting the tag list.
      /// </remarks>
      /// <param name="min">Minimum value of the edit control.</param>
      /// <param name="max">Maximum value of the edit control.</param>
      public void SetRange( double min, double max )
      {
         // Sets both limits in one revision, avoiding a temporary state where a new minimum
         // exceeds the old maximum.
         _value.ReviseParameters( min, max, StepSize, DecimalPlaces );
      }
     #endregion Public Members
   }
}

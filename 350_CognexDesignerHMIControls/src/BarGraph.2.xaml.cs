/*
 * Shows a value within a minimum–maximum range as two stacked grid rows whose star heights split
 * that range. Setting Value, MinimumValue or MaximumValue calls SetBarValues, which recomputes
 * both row heights. The bound setters validate first and keep the old bound on rejection, but
 * still redraw. Background_ and Fill_ wrap the fills of rect1 and rect2 and push any new brush
 * straight onto them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Diagnostics.Logging;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.HMI.Controls
{
   using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
   /// <summary>
   /// This component is used to display a bar to visualize a value between a range of values
   /// </summary>
   [DisplayName(typeof(Resources), "BarGraph")]
   [Category(typeof(Resources), "UserInputs", "User Inputs")]
   [TypeName("WPFBarGraph")]
   [Description(typeof(Resources), "DisplaysABarToVisualizeAValueBetweenARangeOf")]
   public partial class BarGraph : Element
   {
      #region Private Members

      private static readonly ILogger LOG = LogManager.GetLogger(typeof(BarGraph));
      private BrushBase _Background;
      private BrushBase _Fill;
      private double _MaximumValue;
      private double _MinimumValue;
      private double _Value;
      #endregion

      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="BarGraph"/> class.
      /// </summary>
      public BarGraph()
      {
         // The minimum stays at its default of 0, so the bar starts half full: 50 of a range of 0
         // to 100.
         _MaximumValue = 100;

         _Value = 50;

         InitializeComponent();

         // This must follow InitializeComponent, because rect1 and rect2 exist only after it.
         // Wrapping their fills from the markup makes the properties start out matching what is
         // drawn.
         Background_ = rect1.Fill.ToAdvBrush();

         Fill_ = rect2.Fill.ToAdvBrush();
      }

      #endregion

      #region Appearance

      /// <summary>
      /// Background of the bar graph.
      /// </summary>
      [Category(typeof(Resources), "Appearance")]
      [DisplayName(typeof(Resources), "Background")]
      [Editable(true)]
      [TypeEditor("Brush")]
      [Expandable]
      public BrushBase Background_
      {
         get => _Background;
         set
         {
            _Background = value;

            // The wrapped WPF brush is applied to rect1 at once, so the change shows without a
            // redraw call.
            rect1.Fill = _Background.InternalBrush;
            OnPropertyChanged("Background_");
         }
      }

      /// <summary>
      /// Fill background of the bar graph.
      /// </summary>
      [Category(typeof(Resources), "Appearance")]
      [DisplayName(typeof(Resources), "Fill")]
      [Editable(true)]
      [TypeEditor("Brush")]
      [Expandable]
      public BrushBase Fill_
      {
         get => _Fill;
         set
         {
            _Fill = value;

            rect2.Fill = _Fill.InternalBrush;
            OnPropertyChanged(Cognex.Designer.HMI.Controls.Properties.Resources.Fill);
         }
      }

      #endregion

      #region FrequentlyUsed

      /// <summary>
      /// The maximum value of the bar graph.
      /// </summary>
      [Category(typeof(Resources), "FrequentlyUsed")]
      [DisplayName(typeof(Resources), "MaximumValue")]
      [Bindable]
      [Editable(true)]
      public double MaximumValue
      {
         get => _MaximumValue;
         set
         {
            // A rejected maximum leaves the old one in place, yet the row heights are still
            // recomputed.
            if (Validate_MaximumValue(value))
               _MaximumValue = value;

            SetBarValues();
         }
      }

      /// <summary>
      /// The minimum value of the bar graph.
      /// </summary>
      [Category(typeof(Resources), "FrequentlyUsed")]
      [DisplayName(typeof(Resources), "MinimumValue")]
      [Bindable]
      [Editable(true)]
      public double MinimumValue
      {
         get => _MinimumValue;
         set
         {
            if (Validate_MinimumValue(value))
               _MinimumValue = value;

            SetBarValues();
         }
      }

      /// <summary>
      /// The value of the bar graph.
      /// </summary>
      [Category(typeof(Resources), "FrequentlyUsed")]
      [DisplayName(typeof(Resources), "Value")]
      [Bindable]
      [Editable(true)]
      public double Value
      {
         get => _Value;
         set
         {
            _Value = value;
            SetBarValues();
         }
      }
      #endregion

      #region Private Methods
      private void SetBarValues()
      {
         // A value outside the range is only traced, not rejected; it is clamped further down.
         if (Value < MinimumValue || Value > MaximumValue)
         {
            LOG.Trace(Cognex.Designer.HMI.Controls.Properties.Resources.ValueShouldBeInRangeOfMaximumAndMinimum);
         }

         // For example, with min 0, max 100 and Value 50, range is 100 and value is 50, giving
         // rows of 50* and 50*. With Value 150, value is clamped to 100, so Row1 gets 0*.
         var range = MaximumValue - MinimumValue;
         double value = Value - MinimumValue;

         // A NaN value leaves the rows exactly as they were.
         if (double.IsNaN(value))
            return;

         if (value < 0)
         {
            value = 0;
         }
         else if (value > range)
         {
            value = range;
         }

         // Star units make the heights proportional, so only the ratio matters. Row2 takes the
         // value's share of the range and Row1 takes the remainder.
         Row2.SetValue(RowDefinition.HeightProperty, new GridLength(value, GridUnitType.Star));
         Row1.Height = new GridLength(range - value, GridUnitType.Star);
      }

      private bool Validate_MaximumValue(double value)
      {
         if (double.IsNaN(value))
            return false;

         // A maximum equal to the minimum is accepted. That gives a range of 0, and both rows
         // become 0*.
         if (value < MinimumValue)
         {
            LOG.Warn(Cognex.Designer.HMI.Controls.Properties.Resources.BarGraph + " " + Cognex.Designer.HMI.Controls.Properties.Resources.MinimumValueCannotBeGreaterThanMaximumValue);
            return false;
         }
         return true;
      }

      private bool Validate_MinimumValue(double value)
      {
         if (double.IsNaN(value))
            return false;

         // This uses the same message as the maximum check, since both cases mean the minimum
         // would exceed the maximum.
         if (value > MaximumValue)
         {
            LOG.Warn(Cognex.Designer.HMI.Controls.Properties.Resources.BarGraph + " " + Cognex.Designer.HMI.Controls.Properties.Resources.MinimumValueCannotBeGreaterThanMaximumValue);
            return false;
         }
         return true;
      }
      #endregion
   }
}

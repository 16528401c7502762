using System.Windows;
using System.Windows.Controls;
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
   /// <summary>
   /// A simple minimap control. Is initialized with the target to map
   /// </summary>
   public partial class MiniMap :
      UserControl
   {
      /// <summary>
      /// The target of this MiniMap. This is the ScrollViewer where the minimap gets its data from
      /// </summary>
      public static readonly DependencyProperty TargetProperty =
          DependencyProperty.Register("Target", typeof(ScrollViewer), typeof(MiniMap), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, TargetChanged));

      /// <summary>
      /// The visiblerectangle describes what part of the target is currently visible
      /// </summary>
      public static readonly DependencyProperty VisibleRectangleProperty =
          DependencyProperty.Register("VisibleRectangle", typeof(Rect), typeof(MiniMap), new FrameworkPropertyMetadata(new Rect(), FrameworkPropertyMetadataOptions.AffectsRender));

      public MiniMap()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Getter for the target property
      /// </summary>
      public ScrollViewer Target
      {
         get { return ((ScrollViewer)GetValue(TargetProperty)); }
         set { this.SetValue(TargetProperty, value); }
      }

      /// <summary>
      /// Getter for the VisibleRectangleProperty
      /// </summary>
      public Rect VisibleRectangle
      {
         get { return ((Rect)GetValue(VisibleRectangleProperty)); }
         set { this.SetValue(VisibleRectangleProperty, value); }
      }

      /// <summary>
      /// Handler for the dependency property changed event
      /// Subscribes for scrollchanged from target
      /// </summary>
      private static void TargetChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         // Property callbacks are static, so the instance is recovered from the sender.
         if (!(sender is MiniMap miniMap)) return;
         // Unhooks from the previous viewer so a replaced target no longer updates this map.
         if (e.OldValue is ScrollViewer old) old.ScrollChanged -= miniMap.ScrollChanged;
         if (e.NewValue is ScrollViewer target) target.ScrollChanged += miniMap.ScrollChanged;
      }

      /// <summary>
      /// Eventhandler for the scrollchanged event of the target. Recalculates visiblerectangle
      /// Forces rendering
      /// </summary>
      private void ScrollChanged(object sender, ScrollChangedEventArgs e)
      {
         UpdateVisibleRectangle();
      }

      /// <summary>
      /// This function converts the dimensions of the target and its offset to a rectangle
      /// </summary>
      private void UpdateVisibleRectangle() => VisibleRectangle = GetVisibleRectangle(Target);

      /// <summary>
      /// This function converts the dimensions of the target and its offset to a rectangle that can be passed into the visual control for
      /// rendering
      /// </summary>
      /// <param name="target">The target to translate values from</param>
      /// <returns>The rectangle to render</returns>
      private static Rect GetVisibleRectangle(ScrollViewer target)
      {
         // Maps extent coordinates to a 0..1 range shrunk to .998 with a .001 margin. For example,
         // extent 1000 and offset 500 give x = .001 + 500 * .000998 = .5.
         double ratioW = .998 / target.ExtentWidth;
         // An extent of zero makes these ratios infinite, so the rectangle is not a finite one.
         double ratioH = .998 / target.ExtentHeight;

         // Width and height are capped at .998, so a viewport larger than the extent still fits
         // inside the margin.
         return new Rect(.001 + target.HorizontalOffset * ratioW, .001 + target.VerticalOffset * ratioH,
         Math.Min(.998, target.ViewportWidth * ratioW), Math.Min(.998, target.ViewportHeight * ratioH));
      }
   }
}

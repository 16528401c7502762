using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views {
   /// <summary>
   /// Interaction logic for LinkLineView.xaml
   /// </summary>
   [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed")]
   public partial class LinkLineView : UserControl {
      #region Static public members
      public static readonly DependencyProperty ViewModelProperty =
         DependencyProperty.Register(
            nameof(ViewModel),
            typeof(LinkLineViewModel),
            typeof(LinkLineView));

      public static readonly DependencyProperty X1Property =
         DependencyProperty.Register(
            nameof(X1),
            typeof(double),
            typeof(LinkLineView),
            GetX1Y1FrameworkPropertyMetadata());

      public static readonly DependencyProperty Y1Property =
         DependencyProperty.Register(
            nameof(Y1),
            typeof(double),
            typeof(LinkLineView),
            GetX1Y1FrameworkPropertyMetadata());

      public static readonly DependencyProperty X2Property =
         DependencyProperty.Register(
            nameof(X2), typeof(double),
            typeof(LinkLineView),
            GetX1Y1FrameworkPropertyMetadata());

      public static readonly DependencyProperty Y2Property =
        DependencyProperty.Register(
           nameof(Y2),
           typeof(double),
           typeof(LinkLineView),
           GetX1Y1FrameworkPropertyMetadata());
      #endregion Static public members

      #region Public members
      public LinkLineView() {
         this.InitializeComponent();
         this.DataContextChanged += this.OnDataContextChanged;
         this.Loaded += this.OnLoaded;
      }

      public LinkLineViewModel ViewModel {
         get {
            return (LinkLineViewModel)this.GetValue(ViewModelProperty);
         }

         set {
            this.UnregisterViewModel();
            this.SetValue(ViewModelProperty, value);
            this.RegisterViewModel();
            this.UpdateBindings();
         }
      }

      [TypeConverter(typeof(LengthConverter))]
      public double X1 {
         get {
            return (double)this.GetValue(X1Property);
         }

         set {
            this.SetValue(X1Property, value);
         }
      }

      [TypeConverter(typeof(LengthConverter))]
      public double X2 {
         get {
            return (double)this.GetValue(X2Property);
         }

         set {
            this.SetValue(X2Property, value);
         }
      }

      [TypeConverter(typeof(LengthConverter))]
      public double Y1 {
         get {
            return (double)this.GetValue(Y1Property);
         }

         set {
            this.SetValue(Y1Property, value);
         }
      }

      [TypeConverter(typeof(LengthConverter))]
      public double Y2 {
         get {
            return (double)this.GetValue(Y2Property);
         }

         set {
            this.SetValue(Y2Property, value);
         }
      }
      #endregion Public members

      /// <summary>
      /// Sets up ViewModelChanged event.
      /// </summary>
      private void RegisterViewModel() {
         if (this.ViewModel == null) {
            return;
         }

         this.ViewModel.PropertyChanged += this.ViewModelPropertyChanged;
      }

      /// <summary>
      /// Unregister view model changed event.
      /// </summary>
      private void UnregisterViewModel() {
         if (this.ViewModel == null) {
            return;
         }

         this.ViewModel.PropertyChanged -= this.ViewModelPropertyChanged;
      }

      #region Private static helper functions
      private static FrameworkPropertyMetadata GetX1Y1FrameworkPropertyMetadata() {
         return new FrameworkPropertyMetadata(
            Double.NaN,
            FrameworkPropertyMetadataOptions.AffectsMeasure |
            FrameworkPropertyMetadataOptions.AffectsRender);
      }

#if !TEST
      [SuppressMessage("Microsoft.Performance", "CA1822")]
#endif
      private Point GetBendPointPosition(BendPoint bendPoint) {
         if (bendPoint == null) {
            return new Point();
         }

         var bendPointView = this.FindBendPointView(bendPoint);
         return bendPointView == null
            ? new Point(bendPoint.OffsetX, bendPoint.OffsetY)
            : this.GetBendPointViewPosition(bendPointView);
      }

      /// <summary>The view of <paramref name="bendPoint"/> on the canvas this line stands on, or null while it has none.</summary>
      private BendPointView FindBendPointView(BendPoint bendPoint) {
         var canvas = DependencyObjectExtensions.FindAncestor<Controls.SmartCanvas>(this);
         return canvas == null
            ? null
            : DependencyObjectExtensions.FindVisualChild<BendPointView>(canvas, view => view.ViewModel != null && view.ViewModel.Model == bendPoint, 20);
      }

      private Point GetBendPointViewPosition(BendPointView bendPointView) {
         var position = new Point(bendPointView.ViewModel.PositionX, bendPointView.ViewModel.PositionY);
         var canvas = this.FindCommonVisualAncestor(bendPointView) as Canvas;
         if (canvas == null) {
            return position;
         }

         return bendPointView.TransformToAncestor(canvas).Transform(new Point(0, 0));
      }
      #endregion Private static helper functions

      #region Event Handlers
      private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
         this.ViewModel = this.DataContext as LinkLineViewModel;
      }

      private void OnLoaded(object sender, RoutedEventArgs e) {
         this.UpdateBindings();
      }

      private void UpdateBindings() {
         this.Dispatcher.BeginInvoke(new Action(() => {
            var startPoint = this.GetBendPointPosition(this.ViewModel?.Start);
            var endPoint = this.GetBendPointPosition(this.ViewModel?.End);
            this.X1 = startPoint.X;
            this.Y1 = startPoint.Y;
            this.X2 = endPoint.X;
            this.Y2 = endPoint.Y;
         }));
      }

      /// <summary>
      /// Handle BendPoint property changed - update binding properties.
      /// </summary>
      /// <param name="sender">ViewModel.</param>
      /// <param name="e">PropertyChanged args.</param>
      private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) {
         this.UpdateBindings();
      }
      #endregion Event Handlers
   }
}

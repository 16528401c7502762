/*
 * View model for a zoom control that keeps the zoom factor (ScaleValue) apart from an evenly
 * spaced slider position (SliderValue). The four commands only raise events, so subscribers carry
 * out the actual zooming. SetScaleValue stores a factor and derives the slider position through
 * TransformToSliderValue. CalculateZoomValue turns a gesture distance into a new factor, using 0.1
 * steps below 1.0 and 0.25 steps above.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Internal.Controls
{
  public class ZoomControlViewModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Holds the slider position, while m_currentScaleValue holds the zoom factor.
    /// </summary>
    private double m_zoomValue = 1.0;
    private double m_minScale = 0.1;
    private double m_maxScale = 5.0;
    private double m_currentScaleValue = 1.0;
    private double m_zoomStepSize = 0.1;
    private double m_largeChange = 0.25;
    
    public event EventHandler<RoutedPropertyChangedEventArgs<double>> ValueChanged;
    public event EventHandler<RoutedEventArgs> OnReset;
    public event EventHandler<RoutedEventArgs> OnFitZoom;
    public event EventHandler<RoutedEventArgs> OnZoomIn;
    public event EventHandler<RoutedEventArgs> OnZoomOut;
    public event PropertyChangedEventHandler PropertyChanged;
    
    public ZoomControlViewModel()
    {
      this.DecreaseZoomCommand = (ICommand) new RelayCommand(new Action<object>(this.DecreaseZoom));
      this.IncreaseZoomCommand = (ICommand) new RelayCommand(new Action<object>(this.IncreaseZoom));
      this.ResetZoomCommand = (ICommand) new RelayCommand(new Action<object>(this.ResetZoom));
      this.FitZoomCommand = (ICommand) new RelayCommand(new Action<object>(this.FitZoom));
    }
    
    public double MinScale
    {
      get => this.m_minScale;
      // The value is stored in slider units using the current SmallChange, so setting 5.0 stores
      // (16 + 10) * 0.1 = 2.6.
      set => this.m_minScale = this.TransformToSliderValue(value);
    }
    
    public double MaxScale
    {
      get => this.m_maxScale;
      set => this.m_maxScale = this.TransformToSliderValue(value);
    }
    
    public double SliderValue
    {
      get => this.m_zoomValue;
      set
      {
        // The setter returns early only when the value is unchanged and the position is exactly
        // zero; any other set, even to an equal value, raises both events.
        if (Math.Abs(value - this.SliderValue) <= double.Epsilon && Math.Abs(this.m_zoomValue) <= 0.0)
          return;
        // ValueChanged handlers run before m_zoomValue is updated, so reading SliderValue inside
        // them still gives the old position.
        RoutedPropertyChangedEventArgs<double> e = new RoutedPropertyChangedEventArgs<double>(this.m_zoomValue, value);
        EventHandler<RoutedPropertyChangedEventArgs<double>> valueChanged = this.ValueChanged;
        if (valueChanged != null)
          valueChanged((object) this, e);
        this.m_zoomValue = value;
        this.NotifyPropertyChanged("SliderValue");
      }
    }
    
    public double SmallChange
    {
      get => this.m_zoomStepSize;
      set => this.m_zoomStepSize = value;
    }
    
    public double LargeChange
    {
      get => this.m_largeChange;
      set => this.m_largeChange = value;
    }
    
    public double ScaleValue
    {
      get => this.m_currentScaleValue;
      set
      {
        this.m_currentScaleValue = value;
        this.NotifyPropertyChanged("ScaleValue");
      }
    }
    
    public ICommand DecreaseZoomCommand { get; private set; }
    
    public ICommand IncreaseZoomCommand { get; private set; }
    
    public ICommand ResetZoomCommand { get; private set; }
    
    public ICommand FitZoomCommand { get; private set; }
    
    public void SetScaleValue(double newZoomValue)
    {
      this.ScaleValue = newZoomValue;
      // ScaleValue is set first, so its PropertyChanged fires before ValueChanged and the
      // SliderValue notification.
      this.SliderValue = this.TransformToSliderValue(newZoomValue);
    }
    
    protected void NotifyPropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
    }
    
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged((object) this, e);
    }
    
    public double CalculateZoomValue(double currentZoom, bool isZoomingIn, double distance)
    {
      // The distance is scaled by 10, rounded and made positive, so 0.3 or -0.3 gives 3 steps, and
      // the direction comes only from isZoomingIn.
      double steps = Math.Abs(Math.Round(distance * 10.0, 0));
      if (isZoomingIn)
      {
        // When zooming in, the 0.1 steps that still lie below 1.0 are spent first and the rest use
        // 0.25: zoom 0.8 with 5 steps gives 0.8 + 0.2 + 0.75 = 1.75.
        double stepsBelowOne = Math.Round(Math.Abs(currentZoom - 1.0 < 0.0 ? currentZoom - 1.0 : 0.0) * 10.0, 0);
        double smallSteps = 0.0;
        if (stepsBelowOne > 0.0)
          smallSteps = Math.Min(stepsBelowOne, steps);
        double largeSteps = Math.Max(0.0, steps - smallSteps);
        return currentZoom + smallSteps * 0.1 + largeSteps * 0.25;
      }
      // When zooming out, the 0.25 steps above 1.0 are spent first and the rest use 0.1: zoom 1.5
      // with 4 steps gives 1.5 - 0.5 - 0.2 = 0.8. The result is not clamped to MinScale or
      // MaxScale.
      double stepsAboveOne = Math.Round((currentZoom - 1.0 < 0.0 ? 0.0 : currentZoom - 1.0) / 0.25);
      double largeStepsOut = 0.0;
      if (stepsAboveOne > 0.0)
        largeStepsOut = Math.Min(stepsAboveOne, steps);
      double smallStepsOut = Math.Max(0.0, steps - largeStepsOut);
      return currentZoom - smallStepsOut * 0.1 - largeStepsOut * 0.25;
    }
    
    /// <summary>
    /// Maps zoom onto evenly spaced slider positions. Below 1.0, each 0.1 of zoom is one
    /// SmallChange. Above 1.0, each 0.25 is one, counted on from 10. With SmallChange 0.1, zoom 2.0
    /// gives (4 + 10) * 0.1 = 1.4.
    /// </summary>
    public double TransformToSliderValue(double currentZoomValue)
    {
      if (Math.Abs(currentZoomValue - 1.0) <= 0.0)
        return 1.0;
      // Values up to about 1.001 land here, so 1.0004 gives Math.Round(10.004) * 0.1 = 1.0.
      if (currentZoomValue - 0.001 < 1.0)
        return Math.Round(currentZoomValue / 0.1, 0) * this.SmallChange;
      // The final 1.0 is reached only for NaN, since every other value passes one of the two
      // comparisons.
      return currentZoomValue + 0.001 > 1.0 ? (Math.Round((currentZoomValue - 1.0) / 0.25, 0) + 10.0) * this.SmallChange : 1.0;
    }
    
    /// <summary>
    /// Each command handler ignores its parameter and raises its event with null RoutedEventArgs,
    /// and does nothing when there is no subscriber.
    /// </summary>
    private void DecreaseZoom(object obj)
    {
      EventHandler<RoutedEventArgs> onZoomOut = this.OnZoomOut;
      if (onZoomOut == null)
        return;
      onZoomOut((object) this, (RoutedEventArgs) null);
    }
    
    private void IncreaseZoom(object obj)
    {
      EventHandler<RoutedEventArgs> onZoomIn = this.OnZoomIn;
      if (onZoomIn == null)
        return;
      onZoomIn((object) this, (RoutedEventArgs) null);
    }
    
    private void ResetZoom(object obj)
    {
      EventHandler<RoutedEventArgs> onReset = this.OnReset;
      if (onReset == null)
        return;
      onReset((object) this, (RoutedEventArgs) null);
    }
    
    private void FitZoom(object obj)
    {
      EventHandler<RoutedEventArgs> onFitZoom = this.OnFitZoom;
      if (onFitZoom == null)
        return;
      onFitZoom((object) this, (RoutedEventArgs) null);
    }
  }
}

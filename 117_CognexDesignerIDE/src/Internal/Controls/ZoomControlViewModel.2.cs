/*
 * Holds the state behind a zoom control: a zoom factor (ScaleValue) and a slider position derived
 * from it. Factors below 1 map to 0.1 steps, and factors above 1 map to 0.25 steps beyond a base
 * of ten steps, each step worth SmallChange. SetScaleValue keeps the two in step. A slider change
 * raises ValueChanged before the new position is stored. The four commands do no zooming; each
 * only raises a matching event for the owner, which can use CalculateZoomValue to get the next
 * factor for a distance.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Internal.Controls;

public class ZoomControlViewModel : INotifyPropertyChanged
{
    #region Private Members

    private double _sliderValue;
    private double _minScale;
    private double _maxScale;
    private double _scaleValue;
    private double _smallChange;
    private double _largeChange;

    #endregion

    private readonly ICommand _decreaseZoomCommand;
    private readonly ICommand _increaseZoomCommand;

    private readonly ICommand _resetZoomCommand;
    private readonly ICommand _fitZoomCommand;

    public ZoomControlViewModel()
    {
        _decreaseZoomCommand = new RelayCommand(OnZoomOutInvoke);
        _increaseZoomCommand = new RelayCommand(OnZoomInInvoke);
        _resetZoomCommand = new RelayCommand(OnResetInvoke);
        _fitZoomCommand = new RelayCommand(OnFitZoomInvoke);
    }

    /// <summary>
    /// The getter returns the slider-space value computed by the setter, not the factor that was
    /// assigned; MaxScale works the same way.
    /// </summary>
    public double MinScale
    {
        get => _minScale;
        set => _minScale = TransformToSliderValue(value);
    }

    public double MaxScale
    {
        get => _maxScale;
        set => _maxScale = TransformToSliderValue(value);
    }

    public double SliderValue
    {
        get => _sliderValue;
        set
        {
            // Returns early only when both the new and the stored value are zero, so setting the
            // same nonzero value again still raises ValueChanged and PropertyChanged.
            if (Math.Abs(value - SliderValue) <= double.Epsilon && Math.Abs(_sliderValue) <= 0)
            {
                return;
            }

            // Handlers run before the field is updated, so reading SliderValue inside them gives
            // the old position; the args carry both old and new.
            var e = new RoutedPropertyChangedEventArgs<double>(_sliderValue, value);

            ValueChanged?.Invoke(this, e);
            _sliderValue = value;
            NotifyPropertyChanged(nameof(SliderValue));
        }
    }

    public double SmallChange
    {
        get => _smallChange;
        set => _smallChange = value;
    }

    public double LargeChange
    {
        get => _largeChange;
        set => _largeChange = value;
    }

    public double ScaleValue
    {
        get => _scaleValue;
        set
        {
            _scaleValue = value;
            NotifyPropertyChanged(nameof(ScaleValue));
        }
    }

    public ICommand DecreaseZoomCommand => _decreaseZoomCommand;

    public ICommand IncreaseZoomCommand => _increaseZoomCommand;
    public ICommand ResetZoomCommand => _resetZoomCommand;
    public ICommand FitZoomCommand => _fitZoomCommand;

    public void SetScaleValue(double newZoomValue)
    {
        // ScaleValue is set first, so ValueChanged handlers already see the new factor.
        ScaleValue = newZoomValue;
        SliderValue = TransformToSliderValue(newZoomValue);
    }

    public event EventHandler<RoutedPropertyChangedEventArgs<double>> ValueChanged;

    public event EventHandler<RoutedEventArgs> OnReset;
    public event EventHandler<RoutedEventArgs> OnFitZoom;

    public event EventHandler<RoutedEventArgs> OnZoomIn;
    public event EventHandler<RoutedEventArgs> OnZoomOut;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void NotifyPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        PropertyChanged?.Invoke(this, e);
    }

    public double CalculateZoomValue(double currentZoom, bool isZoomingIn, double distance)
    {
        // Each tenth of distance is one step, and the sign is dropped, so direction comes only
        // from isZoomingIn. The result is not clamped to MinScale or MaxScale.
        var powerOf =
            Math.Abs(Math.Round(distance * 10, 0));

        if (isZoomingIn)
        {
            // Steps taken below 1 add 0.1 and the rest add 0.25: from 0.8 with distance 0.5, five
            // steps split into two fine and three coarse, giving 0.8 + 0.2 + 0.75 = 1.75.
            double belowOne = currentZoom - 1 < 0 ? currentZoom - 1 : 0;
            double stepsBelowOne = Math.Round(Math.Abs(belowOne) * 10, 0);
            double fineSteps = stepsBelowOne > 0 ? Math.Min(stepsBelowOne, powerOf) : 0;
            double coarseSteps = Math.Max(0, powerOf - fineSteps);
            return currentZoom + fineSteps * 0.1 + coarseSteps * 0.25;
        }

        // Zooming out spends 0.25 steps down to 1 first: from 1.5 with distance 0.4, two coarse
        // and two fine steps give 1.5 − 0.5 − 0.2 = 0.8.
        double aboveOne = currentZoom - 1 < 0 ? 0 : currentZoom - 1;
        double stepsAboveOne = Math.Round(aboveOne / 0.25);
        double coarseStepsOut = stepsAboveOne > 0 ? Math.Min(stepsAboveOne, powerOf) : 0;
        double fineStepsOut = Math.Max(0, powerOf - coarseStepsOut);
        return currentZoom - fineStepsOut * 0.1 - coarseStepsOut * 0.25;
    }

    /// <summary>
    /// The result scales with SmallChange, so SmallChange must be set before MinScale, MaxScale or
    /// SetScaleValue are used. For example, 0.5 maps to 5 × SmallChange and 1.5 maps to (2 + 10) ×
    /// SmallChange.
    /// </summary>
    public double TransformToSliderValue(double currentZoomValue)
    {
        // Exactly 1 returns 1 whatever SmallChange is.
        if (Math.Abs(currentZoomValue - 1) <= 0)
        {
            return 1;
        }

        // Inputs up to just under 1.001 land here, so 1.0005 rounds to ten fine steps.
        if (currentZoomValue - 0.001 < 1)
        {
            return Math.Round(currentZoomValue / 0.1, 0) * SmallChange;
        }

        if (currentZoomValue + 0.001 > 1)
        {
            var nextValue = (currentZoomValue - 1);
            return (Math.Round(nextValue / 0.25, 0) + 10) * SmallChange;
        }

        // Reached only for NaN, since any other input meets one of the comparisons above.
        return 1F;
    }

    private void OnZoomInInvoke(object obj)
    {
        // Passes null event args, so handlers must not read them.
        OnZoomIn?.Invoke(this, null);
    }

    private void OnZoomOutInvoke(object obj)
    {
        OnZoomOut?.Invoke(this, null);
    }

    private void OnResetInvoke(object obj)
    {
        OnReset?.Invoke(this, null);
    }

    private void OnFitZoomInvoke(object obj)
    {
        OnFitZoom?.Invoke(this, null);
    }
}

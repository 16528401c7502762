/*
 * Holds the zoom and minimap state of a sequence canvas, backed by the editor settings read in the
 * constructor. Settings changes are passed on as change notifications, and the minimap flag
 * combines a local toggle with the pin setting. The zoom helpers step the scale by powers of the
 * square root of 2 within 0.1 to 15, and the Scale setter then applies its own wider clamp.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.UI.Utils;

public class SmartCanvasViewModel : ViewModelBase
{
    private double zoom;
    private bool showMinimap;
    private readonly SequenceEditorSettings settings;

    public SmartCanvasViewModel()
    {
        this.zoom = 1;

        this.settings = EnvironmentSettings.GetSetting<SequenceEditorSettings>("Cognex.Sequences.EditorSettings");

        this.settings.PropertyChanged += this.Settings_PropertyChanged;

        this.showMinimap = this.settings.PinMinimap;
    }

    private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        _ = e ?? throw new ArgumentNullException(nameof(e));

        // Passes on every settings change under its own name, which matches ShowPinInfo and
        // VisualizeBlockTime here, so their bindings refresh.
        this.OnPropertyChanged(e.PropertyName);

        if (e.PropertyName == nameof(SequenceEditorSettings.PinMinimap))
        {
            this.OnPropertyChanged(nameof(this.ShowMinimap));
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Detaches the handler added in the constructor so the settings object stops calling into
        // a disposed view model.
        this.settings.PropertyChanged -= this.Settings_PropertyChanged;

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Gets or sets a value indicating whether to display the minimap.
    /// </summary>
    public bool ShowMinimap
    {
        // A pinned minimap stays visible even after the local flag is set to false.
        get => this.showMinimap || this.settings.PinMinimap;

        set
        {
            this.showMinimap = value;
            this.OnPropertyChanged(nameof(this.ShowMinimap));
        }
    }

    /// <summary>
    ///     Gets a value indicating whether to display the pin information.
    /// </summary>
    public bool ShowPinInfo => this.settings.ShowPinInfo;

    public double Scale
    {
        get => this.zoom;
        set
        {
            // Clamps to 0.001..10000 and raises a change only when the clamped value differs, so
            // setting an unchanged value is silent.
            var newZoom = Math.Min(10000, Math.Max(0.001, value));

            if (newZoom != this.zoom)
            {
                this.zoom = newZoom;
                this.OnPropertyChanged(nameof(this.Scale));
            }
        }
    }

    /// <summary>
    ///     Gets a value indicating whether to visualize block execution time.
    /// </summary>
    public bool VisualizeBlockTime => this.settings.VisualizeBlockTime;

    public void ZoomIn()
    {
        // Two steps double the scale: 1 becomes about 1.414, then 2.
        var newZoom = this.Scale * Math.Sqrt(2);

        this.Scale = Math.Min(newZoom, 15d);
    }

    public void ZoomOut()
    {
        var newZoom = this.Scale / Math.Sqrt(2);

        this.Scale = Math.Max(newZoom, 0.1);
    }

    public void ZoomInOut(double delta)
    {
        if (delta == 0.0)
        {
            return;
        }

        //increase or decrease zoom scale
        var sfactor = Math.Pow(Math.Sqrt(2), delta);

        // The factor is root two raised to delta, so delta 2 doubles and delta -2 halves: a scale
        // of 4 with delta 2 becomes 8.
        var newzoomscale = this.Scale * sfactor;
        // Results out of range snap to the nearest bound: 0.15 with delta -2 gives 0.075, which
        // becomes 0.1.
        if (newzoomscale < 0.1)
        {
            this.Scale = 0.1;
            return;
        }

        if (newzoomscale > 15.0)
        {
            this.Scale = 15.0;
            return;
        }

        this.Scale = newzoomscale;
    }
}

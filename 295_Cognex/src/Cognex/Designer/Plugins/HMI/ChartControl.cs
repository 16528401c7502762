/*
 * Wraps an OxyPlot PlotView and its surrounding border as a designer element, exposing published,
 * bindable properties that read and write the plot model, the view and the border. The model is
 * held in _model and also assigned to the view's Model, and every setter writes through to one of
 * these and then calls Refresh. Refresh replaces a null model with a single-axis one, updates
 * layout and invalidates the plot with a data update. The constructor must assign PlotModel before
 * Title and Subtitle, because those setters dereference _model. Grid resizes copy the new size
 * onto the view and refresh.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Wpf;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
namespace Cognex.Designer.Plugins.HMI
{
    [DisplayName("ChartControl")]
    [Description("Chart and plot control")]
    [Category("Plugins")]
    public partial class ChartControl : Element
    {
        /// <summary>
        /// The model drawn by oxyPlotView; the PlotModel setter and Refresh keep it identical to
        /// oxyPlotView.Model.
        /// </summary>
        private PlotModel _model;
        public ChartControl()
        {
            this.InitializeComponent();
            // The view starts transparent; SetBackgroundBrush can replace this brush later.
            oxyPlotView.Background = Brushes.Transparent;
            // Going through the property also attaches the model to the view and refreshes it.
            this.PlotModel = new PlotModel();
            // One linear axis by default; the AxesLineColor getter reads Axes[0], so at least one
            // axis must exist.
            PlotModel.Axes.Add(new OxyPlot.Axes.LinearAxis());
            Title = "Title";
            Subtitle = "SubTitle";
            Refresh();
        }

        [Published]
        public Brush GetBackgroundBrush()
        {
            // Returns the view's own background, the same brush SetBackgroundBrush writes.
            return oxyPlotView.Background;
        }
        [Published]
        public void SetBackgroundBrush(Brush value)
        {
            this.oxyPlotView.Background = value;
            this.Refresh();
        }
        
        [Published]
        public Brush GetBorderBrush()
        {
            // The border brush is kept in the border element's Background, not in its BorderBrush.
            return this.oxyPlotViewBorder.Background;
        }

        [Published]
        public void SetBorderBrush(Brush value)
        {
            this.oxyPlotViewBorder.Background = value;
            this.Refresh();
        }
        [Published]
        [DisplayName("BorderThickness")]
        public Thickness PlotBorderThickness
        {
            // Replaces all four sides at once; the per-side properties below change one side each.
            get { return this.oxyPlotViewBorder.BorderThickness; }
            set { this.oxyPlotViewBorder.BorderThickness = value; this.Refresh(); }
        }

        [Published]
        [Category("Border")]
        [Bindable]
        [Editable]
        [DisplayName("BorderThicknessLeft")]
        public double BorderThicknessLeft
        {
            get { return this.oxyPlotViewBorder.BorderThickness.Left; }
            set
            {
                // Thickness is a struct read by value, so a side can't be assigned in place; the
                // current sides are copied and a new Thickness is stored. With (1,2,3,4) and value
                // 5 the result is (5,2,3,4).
                Thickness t = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top,
                oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                this.oxyPlotViewBorder.BorderThickness = new Thickness(value, t.Top, t.Right, t.Bottom); this.Refresh();
            }
        }
        [Published]
        [Category("Border")]
        [Bindable]
        [Editable]
        [DisplayName("BorderThicknessTop")]
        public double BorderThicknessTop
        {
            get { return this.oxyPlotViewBorder.BorderThickness.Top; }
            set
            {
                Thickness t = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top,
                oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                // Same rebuild as the left side, replacing only Top: (1,2,3,4) with value 5 gives
                // (1,5,3,4).
                this.oxyPlotViewBorder.BorderThickness = new Thickness(t.Left, value, t.Right, t.Bottom); this.Refresh();
            }
        }

        [Published]
        [Category("Border")]
        [Bindable]
        [Editable]
        [DisplayName("BorderThicknessRight")]
        public double BorderThicknessRight
        {
            get { return this.oxyPlotViewBorder.BorderThickness.Right; }
            set
            {
                Thickness t = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top,
                oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                this.oxyPlotViewBorder.BorderThickness = new Thickness(t.Left, t.Top, value, t.Bottom); this.Refresh();
            }
        }
        [Published]
        [Category("Border")]
        [Bindable]
        [Editable]
        [DisplayName("BorderThicknessBottom")]
        public double BorderThicknessBottom
        {
            get { return this.oxyPlotViewBorder.BorderThickness.Bottom; }
            set
            {
                Thickness t = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top,
                oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                this.oxyPlotViewBorder.BorderThickness = new Thickness(t.Left, t.Top, t.Right, value); this.Refresh();
            }
        }

        [Published]
        [Bindable]
        [DisplayName("PlotModel")]
        public PlotModel PlotModel
        {
            get { return this._model; }
            // A null value is accepted: Refresh then builds a fresh single-axis model and attaches
            // it, so afterwards the getter returns that model rather than null.
            set { this._model = value; this.oxyPlotView.Model = value; this.Refresh(); }
        }

        [Published]
        [Bindable]
        [Category("PlotModel")]
        [Editable]
        [DisplayName("PlotAreaBackground")]
        public System.Windows.Media.Color PlotAreaBackground
        {
            get { return this._model.PlotAreaBackground.ToColor(); }
            // The WPF Color is converted channel by channel, keeping alpha; the getter converts
            // back with ToColor.
            set { this._model.PlotAreaBackground = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }

        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        [DisplayName("LegendBackground")]
        public System.Windows.Media.Color LegendBackground
        {
            get { return this._model.LegendBackground.ToColor(); }
            set { this._model.LegendBackground = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        [DisplayName("LegendBorderColor")]
        public System.Windows.Media.Color LegendBorderColor
        {
            get { return this._model.LegendBorder.ToColor(); }
            set { this._model.LegendBorder = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        [DisplayName("LegendTextColor")]
        public System.Windows.Media.Color LegendTextColor
        {
            get { return this._model.LegendTextColor.ToColor(); }
            set { this._model.LegendTextColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        [DisplayName("LegendBorderThickness")]
        public double LegendBorderThickness
        {
            get { return this._model.LegendBorderThickness; }
            // Stored as given, with no range check; the change shows up once Refresh invalidates
            // the plot.
            set { this._model.LegendBorderThickness = value; this.Refresh(); }
        }

        [Published]
        [Bindable]
        [Category("Title")]
        [DisplayName("Title")]
        [Editable]
        public string Title
        {
            get { return this._model.Title; }
            // The constructor sets this to a default text, so a new chart starts with a title
            // shown.
            set { this._model.Title = value; this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Title")]
        [Editable]
        [DisplayName("TitleColor")]
        public System.Windows.Media.Color TitleColor
        {
            get { return this._model.TitleColor.ToColor(); }
            set { this._model.TitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Title")]
        [Editable]
        [DisplayName("TitleSize")]
        public double TitleFontSize
        {
            get { return this._model.TitleFontSize; }
            set { this._model.TitleFontSize = value; this.Refresh(); }
        }

        [Published]
        [Bindable]
        [Category("Subtitle")]
        [DisplayName("Subtitle")]
        [Editable]
        public string Subtitle
        {
            get { return this._model.Subtitle; }
            set { this._model.Subtitle = value; this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Subtitle")]
        [Editable]
        [DisplayName("SubtitleColor")]
        public System.Windows.Media.Color SubtitleColor
        {
            get { return this._model.SubtitleColor.ToColor(); }
            set { this._model.SubtitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); this.Refresh(); }
        }
        [Published]
        [Bindable]
        [Category("Subtitle")]
        [Editable]
        [DisplayName("SubtitleFontSize")]
        public double SubtitleFontSize
        {
            get { return this._model.SubtitleFontSize; }
            set { this._model.SubtitleFontSize = value; this.Refresh(); }
        }
        [Published]
        [Bindable]
        [DisplayName("AxesColor")]
        [Category("Axes")]
        [Editable]
        public System.Windows.Media.Color AxesLineColor
        {
            // Only the first axis is read, on the assumption that the setter below has given every
            // axis the same color.
            get { return this._model.Axes[0].AxislineColor.ToColor(); }
            set
            {
                // Select is lazy, so ToList is what makes the lambda run; without it no axis would
                // change. Each of these lines sets one color property on every axis in the model.
                this._model.Axes.Select(c => { c.AxislineColor = OxyColor.FromArgb(value.A,value.R,value.G,value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.ExtraGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.MajorGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.MinorGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.TextColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.TicklineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                this._model.Axes.Select(c => { c.TitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); return c; }).ToList();
                // The plot area frame takes the same color, so the frame and the axes match.
                this._model.PlotAreaBorderColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                this.Refresh();
            }
        }
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The view is sized to exactly the grid's new size and then redrawn.
            this.oxyPlotView.Width = e.NewSize.Width;
            this.oxyPlotView.Height = e.NewSize.Height;
            this.Refresh();
        }
        [Published]
        [DisplayName("GetInternalObject")]
        public Object GetIntarnalObject { get { return this.oxyPlotView; } }
        [Published]
        [DisplayName("GetInternalType")]
        public Type GetInternalType { get => typeof(OxyPlot.Wpf.PlotView); }
        [Published]
        [DisplayName("Refresh")]
        public void Refresh()
        {
            // A model set to null is replaced with one holding a single axis and attached to the
            // view, so the invalidate below does not throw.
            if (this._model == null)
            {
                _model = new PlotModel();
                _model.Axes.Add(new OxyPlot.Axes.LinearAxis());
                oxyPlotView.Model = _model;
            }
            // Completes any pending layout, such as a size set by Grid_SizeChanged, before the
            // redraw.
            oxyPlotView.UpdateLayout();
            // Passing true makes OxyPlot re-read series data rather than only re-render what it
            // already holds.
            this._model.InvalidatePlot(true);
        }
    }
}

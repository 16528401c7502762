/*
 * Wraps an OxyPlot PlotView in a designer element and publishes its look as editable properties.
 * Every property reads or writes the plot view, its surrounding border element, or the shared
 * PlotModel held in _model, and each setter ends by calling Refresh so the change is redrawn. WPF
 * colors are turned into OxyColor by copying the A, R, G and B channels, and ToColor converts them
 * back on read. Refresh restores a model with one linear axis whenever _model is null, so the
 * getters that dereference _model keep working after PlotModel is set to null.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using OxyPlot;
using OxyPlot.Wpf;

namespace Cognex.Designer.Plugins.HMI
{
    using Element = Cognex.Designer.HMI.Controls.Element; // OxyPlot has an Element too
    [Category("Plugins")]
    [DisplayName("ChartControl")]
    [Description("Chart and plot control")]
    public partial class ChartControl : Element
    {
        /// <summary>
        /// The model drawn by oxyPlotView. The PlotModel setter and Refresh keep it in step with
        /// oxyPlotView.Model, and every Title, Subtitle, axis and legend property edits it
        /// directly.
        /// </summary>
        PlotModel _model;
        // The plot library keeps the legend's look in a Legend of the model (not on the model itself): the model's first one, added when it has none.
        OxyPlot.Legends.Legend Legend => _model.Legends.OfType<OxyPlot.Legends.Legend>().FirstOrDefault() ?? AddLegend();
        /// <summary>
        /// Creates a default legend and registers it with the model, so later reads of Legend find
        /// this one instead of adding another.
        /// </summary>
        OxyPlot.Legends.Legend AddLegend() { var legend = new OxyPlot.Legends.Legend(); _model.Legends.Add(legend); return legend; }
        public ChartControl()
        {
            // Must run first: it creates oxyPlotView and oxyPlotViewBorder, and every following
            // line touches them.
            InitializeComponent();
            oxyPlotView.Background = Brushes.Transparent;
            // The model is set before Title and Subtitle because those setters write straight into
            // _model. The single linear axis gives AxesLineColor an Axes[0] to read.
            PlotModel = new PlotModel();
            PlotModel.Axes.Add(new OxyPlot.Axes.LinearAxis());
            Title = "Title";
            Subtitle = "SubTitle";
            Refresh();
        }

        #region border
        [Published]
        public Brush GetBackgroundBrush()
        {
            return oxyPlotView.Background;
        }
        

        [Published]
        public void SetBackgroundBrush(Brush value)
        {
            oxyPlotView.Background = value;
            Refresh();
        }

        /// <summary>
        /// The border color is held as the Background of oxyPlotViewBorder, not as its BorderBrush,
        /// and SetBorderBrush writes that same property.
        /// </summary>
        [Published]
        public Brush GetBorderBrush()
        {
            return oxyPlotViewBorder.Background;
        }
        

        [Published]
        public void SetBorderBrush(Brush value)
        {
            oxyPlotViewBorder.Background = value;
            Refresh();
        }

        [Published]
        [DisplayName("BorderThickness")]
        public Thickness PlotBorderThickness
        {
            // Replaces all four sides at once, while the BorderThicknessLeft/Top/Right/Bottom
            // properties below change one side each.
            get { return oxyPlotViewBorder.BorderThickness; }
            set {
                oxyPlotViewBorder.BorderThickness = value; Refresh();
            }
        }


        [DisplayName("BorderThicknessLeft")]
        [Published]
        [Bindable]
        [Category("Border")]
        [Editable]
        public double BorderThicknessLeft
        {
            get { return oxyPlotViewBorder.BorderThickness.Left; }
            set
            {
                // Thickness is a struct, so the current sides are copied and a new value is built
                // with only Left replaced. For example, (1,2,3,4) with Left set to 5 becomes
                // (5,2,3,4).
                var t1 = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top, oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                oxyPlotViewBorder.BorderThickness = new Thickness(value, t1.Top, t1.Right, t1.Bottom);
                Refresh();
            }
        }
        [DisplayName("BorderThicknessTop")]
        [Published]
        [Bindable]
        [Category("Border")]
        [Editable]
        public double BorderThicknessTop
        {
            get { return oxyPlotViewBorder.BorderThickness.Top; }
            set
            {
                // Same pattern as BorderThicknessLeft, but only Top is replaced: (1,2,3,4) with
                // Top set to 6 becomes (1,6,3,4).
                var t1 = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top, oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                oxyPlotViewBorder.BorderThickness = new Thickness(t1.Left, value, t1.Right, t1.Bottom);
                Refresh();
            }
        }
        [DisplayName("BorderThicknessRight")]
        [Published]
        [Bindable]
        [Category("Border")]
        [Editable]
        public double BorderThicknessRight
        {
            get { return oxyPlotViewBorder.BorderThickness.Right; }
            set
            {
                // Only Right is replaced; the other three sides come from the copy.
                var t1 = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top, oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                oxyPlotViewBorder.BorderThickness = new Thickness(t1.Left, t1.Top, value, t1.Bottom);
                Refresh();
            }
        }
        [DisplayName("BorderThicknessBottom")]
        [Published]
        [Bindable]
        [Category("Border")]
        [Editable]
        public double BorderThicknessBottom
        {
            get { return oxyPlotViewBorder.BorderThickness.Bottom; }
            set
            {
                // Only Bottom is replaced; the other three sides come from the copy.
                var t1 = new Thickness(oxyPlotViewBorder.BorderThickness.Left, oxyPlotViewBorder.BorderThickness.Top, oxyPlotViewBorder.BorderThickness.Right, oxyPlotViewBorder.BorderThickness.Bottom);
                oxyPlotViewBorder.BorderThickness = new Thickness(t1.Left, t1.Top, t1.Right, value);
                Refresh();
            }
        }
        #endregion

        #region Chart Data
        [DisplayName("PlotModel")]
        [Published]
        [Bindable]
        public PlotModel PlotModel
        {
            get { return _model; }
            // The field and the view are updated together so the properties in this class edit the
            // model that is on screen. If the value is null, Refresh replaces it with a new model
            // holding one linear axis.
            set { _model = value; oxyPlotView.Model = value; Refresh(); }
        }

        #endregion

        #region PlotModel
        [DisplayName("PlotAreaBackground")]
        [Published]
        [Bindable]
        [Category("PlotModel")]
        [Editable]
        public Color PlotAreaBackground
        {
            get { return _model.PlotAreaBackground.ToColor(); }
            // Copies all four channels of the WPF color into an OxyColor, so alpha is kept; for
            // example, A=128 gives a half-transparent plot area.
            set { _model.PlotAreaBackground = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }
        #endregion




        #region Legend
        /// <summary>
        /// Background color (as a Microsoft.Color object for easier editing).
        /// </summary>
        /// <value>Color</value>
        [DisplayName("LegendBackground")]
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        public Color LegendBackground
        {
            // Going through Legend creates a legend on first access, so even reading this property
            // on a model without one adds a legend to it.
            get { return Legend.LegendBackground.ToColor(); }
            set { Legend.LegendBackground = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }

        /// <summary>
        /// Border color (as a Microsoft.Color object for easier editing).
        /// </summary>
        /// <value>Color</value>
        [DisplayName("LegendBorderColor")]
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        public Color LegendBorderColor
        {
            get { return Legend.LegendBorder.ToColor(); }
            // Sets the legend frame's color; LegendBorderThickness below controls its width.
            set { Legend.LegendBorder = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }

        [DisplayName("LegendTextColor")]
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        public Color LegendTextColor
        {
            get { return Legend.LegendTextColor.ToColor(); }
            set { Legend.LegendTextColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }

        [DisplayName("LegendBorderThickness")]
        [Published]
        [Bindable]
        [Category("Legend")]
        [Editable]
        public double LegendBorderThickness
        {
            get { return Legend.LegendBorderThickness; }
            set { Legend.LegendBorderThickness = value; Refresh(); }
        }
        #endregion

        #region Title
        /// <summary>
        /// Model Title
        /// </summary>
        [DisplayName("Title")]
        [Published]
        [Bindable]
        [Category("Title")]
        [Editable]
        public string Title
        {
            get { return _model.Title; }
            // The title is written into the current model only, so assigning a different PlotModel
            // later replaces it with that model's title.
            set { _model.Title = value; Refresh(); }
        }

        /// <summary>
        /// Model Title Color
        /// </summary>
        /// <value>Color</value>
        [DisplayName("TitleColor")]
        [Published]
        [Bindable]
        [Category("Title")]
        [Editable]
        public Color TitleColor
        {
            get { return _model.TitleColor.ToColor(); }
            set { _model.TitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }

        /// <summary>
        /// Model Title Size
        /// </summary>
        /// <value>Double</value>
        [DisplayName("TitleSize")]
        [Published]
        [Bindable]
        [Category("Title")]
        [Editable]
        public double TitleFontSize
        {
            get { return _model.TitleFontSize; }
            set { _model.TitleFontSize = value; Refresh(); }
        }
        #endregion

        #region Subtitle
        /// <summary>
        /// Model Subtitle
        /// </summary>
        [DisplayName("Subtitle")]
        [Published]
        [Bindable]
        [Category("Subtitle")]
        [Editable]
        public string Subtitle
        {
            get { return _model.Subtitle; }
            // Like Title, this lives in the current model and is not carried over to a newly
            // assigned PlotModel.
            set { _model.Subtitle = value; Refresh(); }
        }

        /// <summary>
        /// Model Subtitle Color
        /// </summary>
        /// <value>Color</value>
        [DisplayName("SubtitleColor")]
        [Published]
        [Bindable]
        [Category("Subtitle")]
        [Editable]
        public Color SubtitleColor
        {
            get { return _model.SubtitleColor.ToColor(); }
            set { _model.SubtitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B); Refresh(); }
        }

        /// <summary>
        /// Model Subtitle Size
        /// </summary>
        /// <value>Double</value>
        [DisplayName("SubtitleFontSize")]
        [Published]
        [Bindable]
        [Category("Subtitle")]
        [Editable]
        public double SubtitleFontSize
        {
            get { return _model.SubtitleFontSize; }
            set { _model.SubtitleFontSize = value; Refresh(); }
        }
        #endregion

        #region axes

        [DisplayName("AxesColor")]
        [Published]
        [Bindable]
        [Category("Axes")]
        [Editable]
        public Color AxesLineColor
        {
            // Reads only the first axis, so the model must hold at least one. The setter gives
            // every axis the same color, so the first one stands for them all.
            get { return _model.Axes[0].AxislineColor.ToColor(); }
            set
            {
                // Select is lazy: the ToList below is what runs this lambda over each axis, and
                // without it no axis would change. Each axis gets its line, grid lines, tick
                // lines, labels and title set to the one color.
                _model.Axes.Select(c=> { 
                    c.AxislineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.ExtraGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.MajorGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.MinorGridlineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.TextColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.TicklineColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    c.TitleColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                    return c;
                }
                ).ToList();
                // The plot area frame is given the same color so it matches the axes.
                _model.PlotAreaBorderColor = OxyColor.FromArgb(value.A, value.R, value.G, value.B);
                
                Refresh();
            }
            

        }

        #endregion
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Sizes the plot view to the grid's new size, then redraws it.
            oxyPlotView.Width = e.NewSize.Width;
            oxyPlotView.Height = e.NewSize.Height;
            Refresh();
        }

        [DisplayName("GetInternalObject")]
        [Published]
        public object GetIntarnalObject
        {
            // Hands out the PlotView itself so callers can reach OxyPlot features not published
            // here. GetInternalType reports that object's type.
            get { return oxyPlotView; }
        }

        [DisplayName("GetInternalType")]
        [Published]
        public Type GetInternalType
        {
            get { return typeof(OxyPlot.Wpf.PlotView); }
        }

        [DisplayName("Refresh")]
        [Published]
        public void Refresh()
        {
            // Gives InvalidatePlot a model to act on when PlotModel was set to null, with the one
            // axis that AxesLineColor reads.
            if (_model == null)
            {
                _model = new PlotModel();
                _model.Axes.Add(new OxyPlot.Axes.LinearAxis());
                oxyPlotView.Model = _model;
            }
            // Layout is updated first so pending size changes, such as those from
            // Grid_SizeChanged, apply before the plot is invalidated. Passing true tells OxyPlot
            // to update series data as well as redraw.
            oxyPlotView.UpdateLayout();
            _model.InvalidatePlot(true);
        }
    }
}

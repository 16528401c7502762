/*
 * A WPF element that draws a bevelled panel around a filled, rounded rectangle. Each property
 * setter stores its value and then pushes it into the named visual parts built by
 * InitializeComponent: gradient stops, edge and corner rectangles, and grid rows and columns. The
 * two bevel colors are derived from the background color by scaling it by 0.8 and 1.2, and Inset
 * decides which side gets the darker one. The named parts must exist before any update method
 * runs, so the constructor calls InitializeComponent first.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Properties;
using System.Windows;
using System.Windows.Media;
namespace Cognex.Designer.HMI.Controls;
using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

[CategoryAttribute(typeof(Resources), "UserInputs", "User Inputs")]
[DisplayNameAttribute(typeof(Resources), "Panel")]
[TypeNameAttribute("WPFPanel")]
[DescriptionAttribute(typeof(Resources), "DisplaysARaisedOrInsetPanel")]
public partial class Panel : Element
{
    /// <summary>
    /// Derived from backColor and inset by UpdateColors and recomputed on every call.
    /// </summary>
    private Color bottomRightColor;

    private bool inset;

    private Color backColor;

    private double roundness;

    private double thickness;

    private Color topLeftColor;

    [EditableAttribute(false)]
    [DisplayNameAttribute(typeof(Resources), "BackColor")]
    [CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
    [BindableAttribute]
    public Color Color
    {
        get => backColor;
        set
        {
            // Only the cached field changes, so the bevel colors have to be re-derived from it.
            backColor = value;
            UpdateColors();
        }
    }

    [DisplayNameAttribute(typeof(Resources), "Inset")]
    [EditableAttribute(false)]
    [CategoryAttribute(typeof(Resources), "Appearance")]
    [BindableAttribute]
    public bool Inset
    {
        get => inset;
        set
        {
            inset = value;
            UpdateColors();
        }
    }

    [EditableAttribute(false)]
    [DisplayNameAttribute(typeof(Resources), "Roundness")]
    [CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
    public double Roundness
    {
        get => roundness;
        set
        {
            roundness = value;
            UpdateRoundness();
        }
    }

    [EditableAttribute(false)]
    [DisplayNameAttribute(typeof(Resources), "BorderThickness")]
    [CategoryAttribute(typeof(Resources), "FrequentlyUsed")]
    public double Thickness
    {
        get => thickness;
        set
        {
            thickness = value;
            UpdateThickness();
        }
    }

    public Panel()
    {
        InitializeComponent();
        // The constructor sets the fields directly rather than through the setters, so each
        // matching update method is called explicitly afterwards.
        backColor = Colors.LightGray;
        UpdateColors();
        roundness = 5.0;
        thickness = 5.0;
        UpdateThickness();
        UpdateRoundness();
    }

    private void UpdateColors()
    {
        // Inset puts the darker shade at top-left and the lighter one at bottom-right, and raised
        // reverses this.
        if (inset)
        {
            topLeftColor = Color.Multiply(backColor, 0.8f);
            bottomRightColor = Color.Multiply(backColor, 1.2f);
        }
        else
        {
            bottomRightColor = Color.Multiply(backColor, 0.8f);
            topLeftColor = Color.Multiply(backColor, 1.2f);
        }
        // Color.Multiply scales alpha as well, so both bevel colors are forced back to fully
        // opaque.
        topLeftColor.A = byte.MaxValue;
        bottomRightColor.A = byte.MaxValue;
        stop1.Color = topLeftColor;
        stop3.Color = topLeftColor;
        stop2.Color = bottomRightColor;
        stop4.Color = bottomRightColor;
        topLeftRect.Fill = new SolidColorBrush(topLeftColor);
        bottomRightRect.Fill = new SolidColorBrush(bottomRightColor);
        main.Fill = new SolidColorBrush(backColor);
    }

    private void UpdateRoundness()
    {
        // The corner cells are twice the radius wide, so at the default roundness of 5 they are 10
        // units.
        leftEdgePadding.Width = new GridLength(roundness * 2.0);
        rightEdgePadding.Width = new GridLength(roundness * 2.0);
        topEdgePadding.Height = new GridLength(roundness * 2.0);
        bottomEdgePadding.Height = new GridLength(roundness * 2.0);
        // The stops sit at 0.5 ± roundness/50, so roundness 5 gives 0.4 and 0.6. At roundness 25
        // the stops reach 0 and 1.
        stop3.Offset = 0.5 - roundness / 50.0;
        stop2.Offset = 0.5 + roundness / 50.0;
        stop1.Offset = 0.5 - roundness / 50.0;
        stop4.Offset = 0.5 + roundness / 50.0;
        main.RadiusX = roundness;
        main.RadiusY = roundness;
        bottomRightRect.RadiusX = roundness;
        bottomLeftRect.RadiusX = roundness;
        topRightRect.RadiusY = roundness;
        topLeftRect.RadiusX = roundness;
        topLeftRect.RadiusY = roundness;
        bottomRightRect.RadiusY = roundness;
        bottomLeftRect.RadiusY = roundness;
        topRightRect.RadiusX = roundness;
    }

    private void UpdateThickness()
    {
        // Only the edge rows and columns are resized here, and the corner cells follow Roundness.
        leftEdge.Width = new GridLength(thickness);
        rightEdge.Width = new GridLength(thickness);
        topEdge.Height = new GridLength(thickness);
        bottomEdge.Height = new GridLength(thickness);
    }
}

using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Holds one value per control state. Only Normal is required; a null state reads back as
    /// Normal through the indexer. If Normal is also null, every state returns null.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Rules do not apply on Theming Status")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Rules do not apply on Theming Status")]
    abstract class ThemeDataStateElements<T> where T : class
    {
        ////////////////////////////////////////////////////////////////////////////////
        // Public Members
        ////////////////////////////////////////////////////////////////////////////////
        // Default / Enabled state (leave other state's null to indicate use same value as Normal)
        public T Normal;

        // Hover state (leave other state's null to indicate use same value as Normal)
        public T Hot;

        // Focused state (leave other state's null to indicate use same value as Normal)
        public T Focused;

        // Pressed state (leave other state's null to indicate use same value as Normal)
        public T Pressed;

        // Disabled state (leave other state's null to indicate use same value as Normal)
        public T Disabled;

        ////////////////////////////////////////////////////////////////////////////////
        // Public Property Operator[] Get
        ////////////////////////////////////////////////////////////////////////////////
        public T this[ControlState state]
        {
            // Fallback is one level only: a missing state goes straight to Normal, never to
            // another state such as Hot.
            get
            {
                // Any ControlState not named below, including Normal itself, returns Normal.
                switch (state)
                {
                    case ControlState.Disabled: return Disabled ?? Normal; // return Disabled if set, otherwise default
                    case ControlState.Focused:  return Focused ?? Normal;  // return Focused if set, otherwise default
                    case ControlState.Hot:      return Hot ?? Normal;      // return Hot if set, otherwise default                        
                    case ControlState.Pressed:  return Pressed ?? Normal;  // return Pressed if set, otherwise default
                    default:                    return Normal;             // return default
                }
            }
        }
    }

    /// <summary>
    /// Per-state fills used for button, check-box, radio and text-box backgrounds and glyphs.
    /// </summary>
    class ThemeDataFillElements : ThemeDataStateElements<FillElement> { }

    /// <summary>
    /// Per-state borders.
    /// </summary>
    class ThemeDataBorderElements : ThemeDataStateElements<BorderElement> { }

    /// <summary>
    /// When IsGradient is set, the second colours and GradientAngle describe the gradient.
    /// IsOuterInner adds an inner stroke in InnerColor beside the outer one.
    /// </summary>
    class BorderElement
    {
        public DashStyle DashStyle { get; set; }

        public bool IsOuterInner { get; set; }

        public Color OuterColor { get; set; }

        public Color OuterColor2 { get; set; }

        public Color InnerColor { get; set; }

        public Color InnerColor2 { get; set; }

        public float Width { get; set; }

        public float GradientAngle { get; set; }

        public bool IsGradient { get; set; }
    }
}

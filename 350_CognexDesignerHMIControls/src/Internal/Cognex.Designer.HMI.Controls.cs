/*
 * Derives the fill brushes for a button's normal, hover and pressed states from one base colour,
 * either as solid colours or as a four-stop vertical gradient, and registers three table column
 * types at start-up. ButtonBrush holds the shared channel arithmetic that both colour sets use to
 * darken or lighten a colour with clamping. Each derived class computes all its state colours once
 * in its constructor from the single colour passed in. The brush properties then build a fresh
 * brush from those stored colours on every read.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Controls.Tables;
using Cognex.Designer.HMI.Controls.Tables.ColumnsTypes;
namespace Cognex.Designer.HMI.Controls.Internal
{
    using Resources = Cognex.Designer.HMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Abstract base for a button's state brushes; subclasses supply background, click and hover,
    /// while the disabled brushes are fixed greys that any subclass may override.
    /// </summary>
    public abstract class ButtonBrush : NotifyObject
    {
        public abstract System.Windows.Media.Brush BackgroundBrush { get; }
        public abstract System.Windows.Media.Brush ClickBrush { get; }
        public abstract System.Windows.Media.Brush HoverBrush { get; }
        /// <summary>
        /// Returns a new brush on every read, so callers comparing by reference will never see the
        /// same instance twice.
        /// </summary>
        public virtual System.Windows.Media.Brush DisabledBorderBrush => new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 173, 178, 181));
        public virtual System.Windows.Media.Brush DisabledBrush => new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)244, (byte)244, (byte)244));
        /// <summary>
        /// Shifts each channel by its own amount and keeps alpha unchanged. A positive amount
        /// darkens that channel and a negative one lightens it, so (48, 14, -4) darkens red most
        /// and brightens blue slightly.
        /// </summary>
        protected System.Windows.Media.Color Substract(System.Windows.Media.Color c, int r, int g, int b)
        {
            return System.Windows.Media.Color.FromArgb(c.A, Substract(c.R, r), Substract(c.G, g), Substract(c.B, b));
        }

        /// <summary>
        /// Darkens all three colour channels by the same amount and keeps alpha, flooring each
        /// channel at 0.
        /// </summary>
        protected System.Windows.Media.Color Substract(System.Windows.Media.Color b, byte toRemove)
        {
            return System.Windows.Media.Color.FromArgb(b.A, Substract(b.R, toRemove), Substract(b.G, toRemove), Substract(b.B, toRemove));
        }

        /// <summary>
        /// For a non-negative amount this defers to the byte overload, which clamps at 0. For a
        /// negative amount, subtracting it adds its magnitude, capped at 255. For example, b = 250
        /// with -11 gives 261, which is then capped to 255.
        /// </summary>
        protected byte Substract(byte b, int toRemove)
        {
            if (toRemove >= 0)
            {
                return Substract(b, (byte)toRemove);
            }
            int result = b - toRemove;
            if (result > 255)
            {
                result = 255;
            }
            return (byte)result;
        }

        /// <summary>
        /// Floors at 0 instead of wrapping. For example, b = 30 with 48 returns 0, whereas a plain
        /// byte subtraction would wrap around.
        /// </summary>
        protected byte Substract(byte b, byte toRemove)
        {
            int result = ((toRemove <= b) ? (b - toRemove) : 0);
            return (byte)result;
        }
    }
    /// <summary>
    /// Solid-colour variant whose hover and click colours are fixed offsets from the base colour
    /// and are set only here. No change notification is raised.
    /// </summary>
    public class FlatButtonColors : ButtonBrush
    {
        private System.Windows.Media.Color backgroundColor;
        private System.Windows.Media.Color clickBackground;
        private System.Windows.Media.Color hoverBackground;
        /// <summary>
        /// For example, a base of (100, 150, 200) yields a click colour of (52, 136, 204) and a
        /// hover colour of (91, 154, 211).
        /// </summary>
        public FlatButtonColors(System.Windows.Media.Color color)
        {
            BackgroundColor = color;
            ClickBackground = Substract(BackgroundColor, 48, 14, -4);
            HoverBackground = Substract(BackgroundColor, 9, -4, -11);
        }
        /// <summary>
        /// Builds a new SolidColorBrush from the stored colour on every read.
        /// </summary>
        public override System.Windows.Media.Brush BackgroundBrush => new System.Windows.Media.SolidColorBrush(BackgroundColor);
        public System.Windows.Media.Color BackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            private set
            {
                backgroundColor = value;
            }
        }
        public System.Windows.Media.Color ClickBackground
        {
            get
            {
                return clickBackground;
            }
            private set
            {
                clickBackground = value;
            }
        }
        public override System.Windows.Media.Brush ClickBrush => new System.Windows.Media.SolidColorBrush(ClickBackground);
        public System.Windows.Media.Color HoverBackground
        {
            get
            {
                return hoverBackground;
            }
            private set
            {
                hoverBackground = value;
            }
        }
        public override System.Windows.Media.Brush HoverBrush => new System.Windows.Media.SolidColorBrush(HoverBackground);
    }
    /// <summary>
    /// Four-colour gradient variant. Each state (normal, hover, click) is a top-to-bottom gradient
    /// of four colours, all derived from BackgroundColor1.
    /// </summary>
    public class GradientButtonColors : ButtonBrush
    {
        private System.Windows.Media.Color backgroundColor1;
        private System.Windows.Media.Color backgroundColor2;
        private System.Windows.Media.Color backgroundColor3;
        private System.Windows.Media.Color backgroundColor4;
        private System.Windows.Media.Color clickBackground1;
        private System.Windows.Media.Color clickBackground2;
        private System.Windows.Media.Color clickBackground3;
        private System.Windows.Media.Color clickBackground4;
        private System.Windows.Media.Color hoverBackground1;
        private System.Windows.Media.Color hoverBackground2;
        private System.Windows.Media.Color hoverBackground3;
        private System.Windows.Media.Color hoverBackground4;
        /// <summary>
        /// The top colour must be stored before UpdateColors runs, because UpdateColors reads
        /// BackgroundColor1 for the first hover and click stops.
        /// </summary>
        public GradientButtonColors(System.Windows.Media.Color color)
        {
            BackgroundColor1 = color;
            UpdateColors(BackgroundColor1);
        }
        public override System.Windows.Media.Brush BackgroundBrush => CreateGradientBrush(BackgroundColor1, BackgroundColor2, BackgroundColor3, BackgroundColor4);
        /// <summary>
        /// Exposed to the designer's property editor under a category and display name looked up
        /// from the control resources.
        /// </summary>
        [Editable(EditMode.Always)]
        [Category(typeof(Resources), "Appearance")]
        [DisplayName(typeof(Resources), "Background")]
        [Bindable]
        public System.Windows.Media.Color BackgroundColor1
        {
            get
            {
                return backgroundColor1;
            }
            private set
            {
                backgroundColor1 = value;
            }
        }
        public System.Windows.Media.Color BackgroundColor2
        {
            get
            {
                return backgroundColor2;
            }
            private set
            {
                backgroundColor2 = value;
            }
        }
        public System.Windows.Media.Color BackgroundColor3
        {
            get
            {
                return backgroundColor3;
            }
            private set
            {
                backgroundColor3 = value;
            }
        }
        public System.Windows.Media.Color BackgroundColor4
        {
            get
            {
                return backgroundColor4;
            }
            private set
            {
                backgroundColor4 = value;
            }
        }
        /// <summary>
        /// Unlike the background colours, the click and hover colours have public setters.
        /// Assigning one raises no notification, so the change only shows when a brush property is
        /// read again.
        /// </summary>
        public System.Windows.Media.Color ClickBackground1
        {
            get
            {
                return clickBackground1;
            }
            set
            {
                clickBackground1 = value;
            }
        }
        public System.Windows.Media.Color ClickBackground2
        {
            get
            {
                return clickBackground2;
            }
            set
            {
                clickBackground2 = value;
            }
        }
        public System.Windows.Media.Color ClickBackground3
        {
            get
            {
                return clickBackground3;
            }
            set
            {
                clickBackground3 = value;
            }
        }
        public System.Windows.Media.Color ClickBackground4
        {
            get
            {
                return clickBackground4;
            }
            set
            {
                clickBackground4 = value;
            }
        }
        public override System.Windows.Media.Brush ClickBrush => CreateGradientBrush(ClickBackground1, ClickBackground2, ClickBackground3, ClickBackground4);
        public System.Windows.Media.Color HoverBackground1
        {
            get
            {
                return hoverBackground1;
            }
            set
            {
                hoverBackground1 = value;
            }
        }
        public System.Windows.Media.Color HoverBackground2
        {
            get
            {
                return hoverBackground2;
            }
            set
            {
                hoverBackground2 = value;
            }
        }
        public System.Windows.Media.Color HoverBackground3
        {
            get
            {
                return hoverBackground3;
            }
            set
            {
                hoverBackground3 = value;
            }
        }
        public System.Windows.Media.Color HoverBackground4
        {
            get
            {
                return hoverBackground4;
            }
            set
            {
                hoverBackground4 = value;
            }
        }
        public override System.Windows.Media.Brush HoverBrush => CreateGradientBrush(HoverBackground1, HoverBackground2, HoverBackground3, HoverBackground4);
        /// <summary>
        /// Called with BackgroundColor1, so b and BackgroundColor1 are the same colour here. The
        /// stops darken progressively down the button: a grey of 200 gives background stops of 200,
        /// 192, 178 and 162.
        /// </summary>
        private void UpdateColors(System.Windows.Media.Color b)
        {
            BackgroundColor2 = Substract(b, (byte)8);
            BackgroundColor3 = Substract(b, (byte)22);
            BackgroundColor4 = Substract(b, (byte)38);
            // The hover and click stops are computed from the background stops assigned just
            // above, so those three assignments must come first.
            HoverBackground1 = Substract(BackgroundColor1, 9, -4, -11);
            HoverBackground2 = Substract(BackgroundColor2, 17, -5, -17);
            HoverBackground3 = Substract(BackgroundColor3, 35, -5, -29);
            HoverBackground4 = Substract(BackgroundColor4, 38, -12, -39);
            ClickBackground1 = Substract(BackgroundColor1, 48, 14, -4);
            ClickBackground2 = Substract(BackgroundColor2, 41, 7, -11);
            ClickBackground3 = Substract(BackgroundColor3, 54, 7, -19);
            ClickBackground4 = Substract(BackgroundColor4, 59, 1, -30);
            // Notifies bindings that all three brushes changed, so the UI re-reads them and gets
            // freshly built gradients.
            OnPropertyChanged(() => BackgroundBrush);
            OnPropertyChanged(() => HoverBrush);
            OnPropertyChanged(() => ClickBrush);
        }

        /// <summary>
        /// Builds a vertical gradient from the top centre (0.5, 0) to the bottom centre (0.5, 1).
        /// The two stops at offset 0.5 create a hard edge across the middle: the top half blends
        /// from b to c, and the bottom half restarts at e and blends to g.
        /// </summary>
        private System.Windows.Media.Brush CreateGradientBrush(System.Windows.Media.Color b, System.Windows.Media.Color c, System.Windows.Media.Color e, System.Windows.Media.Color g)
        {
            System.Windows.Media.LinearGradientBrush linearGradientBrush = new System.Windows.Media.LinearGradientBrush();
            linearGradientBrush.StartPoint = new System.Windows.Point(0.5, 0.0);
            linearGradientBrush.EndPoint = new System.Windows.Point(0.5, 1.0);
            linearGradientBrush.GradientStops.Add(new System.Windows.Media.GradientStop(b, 0.0));
            linearGradientBrush.GradientStops.Add(new System.Windows.Media.GradientStop(c, 0.5));
            linearGradientBrush.GradientStops.Add(new System.Windows.Media.GradientStop(e, 0.5));
            linearGradientBrush.GradientStops.Add(new System.Windows.Media.GradientStop(g, 1.0));
            return linearGradientBrush;
        }
    }
}
namespace Cognex.Designer.HMI.Controls.Internal.Init
{
    /// <summary>
    /// Start-up hook that makes three column types known to TableViews.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// Adds the checkbox, hyperlink and text column types to the shared TableViews.ViewTypes
        /// list and always reports success.
        /// </summary>
        public bool RunPrequisites()
        {
            TableViews.ViewTypes.Add(typeof(TableCheckboxColumn));
            TableViews.ViewTypes.Add(typeof(TableHyperlinkColumn));
            TableViews.ViewTypes.Add(typeof(TableTextColumn));
            return true;
        }
        /// <summary>
        /// The explicit interface entry point delegates to RunPrequisites, so the registrations
        /// happen whenever the host runs this initialiser.
        /// </summary>
        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }
    }
}

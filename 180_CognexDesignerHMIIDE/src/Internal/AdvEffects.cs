// The two effects the HMI editor registers in its effect library at start (Initialization; no part holds them):
// a drop shadow and a blur, with the settings the project converter's data contracts of the same names keep,
// each able to make the WPF effect it stands for. Starting values are WPF's own defaults for those effects.
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Cognex.Designer.HMI.Internal
{
    public class AdvDropShadowEffect : EffectBase
    {
        public AdvDropShadowEffect()
            : base("Shadow")
        {
        }

        public double BlurRadius { get; set; } = 5;

        public Color Color { get; set; } = Colors.Black;

        public double Direction { get; set; } = 315;

        public double ShadowDepth { get; set; } = 5;

        public Effect ToEffect() => new DropShadowEffect { BlurRadius = BlurRadius, Color = Color, Direction = Direction, ShadowDepth = ShadowDepth };
    }

    public class AdvBlurEffect : EffectBase
    {
        public AdvBlurEffect()
            : base("Blur")
        {
        }

        public double BlurRadius { get; set; } = 5;

        public Effect ToEffect() => new BlurEffect { Radius = BlurRadius };
    }
}

/*
 * Exposes a circular annulus section's center, radius, radial scale, start angle and angle span as
 * bindable properties for a shape edit view. With no Subject the getters return 0 and the setters
 * do nothing. Radius and RadialScale are clamped from below at MinimumValue. The angle setters
 * skip writes that the helper judges within 1e-08 of the current value. Any change notification
 * from the shape that carries one of the six flags runs the base handler and then refreshes all
 * six properties, not just the flagged ones.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class CircularAnnulusSectionEditViewModel : ShapeEditBaseViewModelViewModel<CircularAnnulusSection>
    {
        /// <summary>
        /// Lower bound applied to Radius and RadialScale, so neither can be set to zero or a
        /// negative value through this view model.
        /// </summary>
        public const double MinimumValue = 1e-16;
        private const long CenterXFlag = 4194304L;
        private const long CenterYFlag = 8388608L;
        private const long RadiusFlag = 16777216L;
        private const long RadialScaleFlag = 134217728L;
        private const long AngleStartFlag = 67108864L;
        private const long AngleSpanFlag = 33554432L;

        public double CenterX
        {
            get { return Subject == null ? 0 : Subject.CenterX; }
            set
            {
                if (Subject != null)
                {
                    Subject.CenterX = value;
                    OnPropertyChanged("CenterX");
                }
            }
        }
        public double CenterY
        {
            get { return Subject == null ? 0 : Subject.CenterY; }
            set
            {
                if (Subject != null)
                {
                    Subject.CenterY = value;
                    OnPropertyChanged("CenterY");
                }
            }
        }
        public double Radius
        {
            get { return Subject == null ? 0 : Subject.Radius; }
            set
            {
                if (Subject != null)
                {
                    // Setting -5 or 0 stores 1e-16. PropertyChanged is still raised, so a bound
                    // view reads back the clamped value rather than keeping what was typed.
                    if (value < MinimumValue)
                    {
                        Subject.Radius = MinimumValue;
                    }
                    else
                    {
                        Subject.Radius = value;
                    }
                    OnPropertyChanged("Radius");
                }
            }
        }
        public double RadialScale
        {
            get { return Subject == null ? 0 : Subject.RadialScale; }
            set
            {
                if (Subject != null)
                {
                    if (value < MinimumValue)
                    {
                        Subject.RadialScale = MinimumValue;
                    }
                    else
                    {
                        Subject.RadialScale = value;
                    }
                    OnPropertyChanged("RadialScale");
                }
            }
        }
        public double AngleStart
        {
            get { return Subject == null ? 0 : Subject.AngleStart; }
            set
            {
                // A new value the helper reports as approximately equal at tolerance 1e-08 is
                // ignored entirely: the shape is not written and no PropertyChanged is raised. For
                // example, 1.0 followed by 1.0 + 1e-10 changes nothing.
                if (Subject != null && !Subject.AngleStart.IsApproximatelyEqualsTo(value, 1e-08))
                {
                    Subject.AngleStart = value;
                    OnPropertyChanged("AngleStart");
                }
            }
        }
        public double AngleSpan
        {
            get { return Subject == null ? 0 : Subject.AngleSpan; }
            set
            {
                if (Subject != null && !Subject.AngleSpan.IsApproximatelyEqualsTo(value, 1e-08))
                {
                    Subject.AngleSpan = value;
                    OnPropertyChanged("AngleSpan");
                }
            }
        }

        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            // A match on any one of the six flags is enough, and all other flag bits are ignored.
            if (e.StateFlags.HasFlag(CenterXFlag) ||
                e.StateFlags.HasFlag(CenterYFlag) ||
                e.StateFlags.HasFlag(RadiusFlag) ||
                e.StateFlags.HasFlag(RadialScaleFlag) ||
                e.StateFlags.HasFlag(AngleStartFlag) ||
                e.StateFlags.HasFlag(AngleSpanFlag)
                )
            {
                // The base handler runs first, then every property is announced, whichever flag
                // actually matched.
                base.OnSubjectValuesChanged(sender, e);
                OnPropertyChanged("CenterX");
                OnPropertyChanged("CenterY");
                OnPropertyChanged("Radius");
                OnPropertyChanged("RadialScale");
                OnPropertyChanged("AngleStart");
                OnPropertyChanged("AngleSpan");
            }
        }

        protected override void OnFitInImage()
        {
            const double unit = 0.5;
            // The same constant, 0.5, is passed as both trailing arguments of FitToImage.
            Subject.FitToImage(Image, unit, unit);
        }
    }
}

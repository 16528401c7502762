/*
 * Exposes a circle's center and radius as bindable properties for a shape edit view. Setters write
 * through to Subject and raise PropertyChanged; with no Subject the getters return 0 and the
 * setters do nothing. Change notifications from the circle are filtered by state flags, so the
 * view refreshes only the properties that changed. The base handler runs only when at least one
 * flag matched.
 */
using Cognex.VisionProUI.Controls.Internal.Utils;
using MivaNix;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class CircleEditViewModel : ShapeEditBaseViewModelViewModel<Circle>
    {
        private const long CenterXFlag = 4194304L;
        private const long CenterYFlag = 8388608L;
        private const long RadiusFlag = 16777216L;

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
                    Subject.Radius = value;
                    OnPropertyChanged("Radius");
                }
            }
        }

        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            bool fireSubjectValueChanged = false;
            // Each flag is tested on its own: flags holding CenterXFlag and RadiusFlag but not
            // CenterYFlag raise CenterX and Radius only, then reach the base handler once.
            if (e.StateFlags.HasFlag(CenterXFlag))
            {
                fireSubjectValueChanged = true;
                OnPropertyChanged("CenterX");
            }
            if (e.StateFlags.HasFlag(CenterYFlag))
            {
                fireSubjectValueChanged = true;
                OnPropertyChanged("CenterY");
            }
            if (e.StateFlags.HasFlag(RadiusFlag))
            {
                fireSubjectValueChanged = true;
                OnPropertyChanged("Radius");
            }
            if (fireSubjectValueChanged)
            {
                base.OnSubjectValuesChanged(sender, e);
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

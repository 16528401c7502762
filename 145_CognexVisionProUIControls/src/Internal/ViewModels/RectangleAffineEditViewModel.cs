/*
 * Exposes an affine rectangle (the Subject supplied by the base class) to an editing UI as
 * bindable position, length, rotation, skew and corner values, whose meaning depends on
 * SelectionMode. Getters read straight from Subject and return 0 when it is null. Setters ignore
 * values within AllowedSmallestValue of the current one. Otherwise they rebuild the whole shape
 * through one of Subject's combined setters, passing the untouched parameters back in from the
 * other getters. Changes raised by the shape are filtered by state flags in OnSubjectValuesChanged
 * and then re-announce every public property, as a change of SelectionMode also does, so labels,
 * tooltips and values refresh together.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Implementation.Internal;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class RectangleAffineEditViewModel
        : ShapeEditBaseViewModelViewModel<MivaNix.RectangleAffine>
    {
        /// <summary>
        /// Tolerance for change detection in every setter, and also the floor for both side
        /// lengths: a length below it, including zero or a negative entry, is stored as this value.
        /// </summary>
        private const double AllowedSmallestValue = 0.00000001;

        /// <summary>
        /// Bit masks matched against ChangedEventArgs.StateFlags in IsUiRelevantPropertyChanged.
        /// Each is a single power of two, so one event can report several of them at once.
        /// </summary>
        private const long TranslationXState = 4194304L;
        private const long TranslationYState = 8388608L;
        private const long RotationState = 16777216L;
        private const long SkewState = 33554432L;
        private const long XaxisXState = 67108864L;
        private const long XaxisYState = 134217728L;
        private const long YaxisXState = 268435456L;
        private const long YaxisYState = 536870912L;
        private const long SideXLengthState = 4294967296L;
        private const long SideYLengthState = 8589934592L;
        private const long CenterXState = 68719476736L;
        private const long CenterYState = 137438953472L;

        RectangleAffineSelectionMode _selectionMode;
        
        /// <summary>
        /// Changing the mode alters both the text and the numbers shown: XValue reads CenterX in
        /// Center mode and CornerOriginX otherwise. For that reason the setter re-raises
        /// PropertyChanged for every public property rather than for SelectionMode alone, and an
        /// unchanged value raises nothing.
        /// </summary>
        public RectangleAffineSelectionMode SelectionMode
        {
            get => _selectionMode;
            set
            {
                if (_selectionMode != value)
                {
                    _selectionMode = value;
                    NotifyUIAboutPropertyChanges();
                }
            }
        }

        /// <summary>
        /// X and Y read as Center only in Center mode. Origin and Points mode both show the origin
        /// labels, because in both modes XValue and YValue hold the corner origin.
        /// </summary>
        public string XLabel
        {
            get => IsNotCenterMode ? Resources.OriginX : Resources.CenterX;
        }


        public string XTooltip
        {
            get => IsNotCenterMode
                    ? Resources.RkRectangleAffineTipOriginX
                    : Resources.RkCircleTipCenterX;
        }

        public string YLabel
        {
            get => IsNotCenterMode ? Resources.OriginY : Resources.CenterY;
        }


        public string YTooltip
        {
            get => IsNotCenterMode
                    ? Resources.RkRectangleAffineTipOriginY
                    : Resources.RkCircleTipCenterY;
        }

        /// <summary>
        /// Labels 3 to 6 and their tooltips switch together. In Points mode they name CornerXX,
        /// CornerXY, CornerYX and CornerYY; in Origin and Center mode they name LengthX, LengthY,
        /// Rotation and Skew.
        /// </summary>
        public string Label3
        {
            get => IsNotCornerMode ? Resources.LengthX : Resources.CornerXX;
        }       

        public string Label3Tooltip
        {
            get => IsNotCornerMode
                ? Resources.RkRectangleAffineTipLengthX
                    : Resources.RkRectangleAffineTipCornerXX;
        }

        public string Label4
        {
            get => IsNotCornerMode ? Resources.LengthY : Resources.CornerXY;
        }


        public string Label4Tooltip
        {
            get => IsNotCornerMode
                    ? Resources.RkRectangleAffineTipLengthY
                    : Resources.RkRectangleAffineTipCornerXY;
        }


        public string Label5
        {
            get => IsNotCornerMode ? Resources.Rotation : Resources.CornerYX;
        }


        public string Label5Tooltip
        {
            get => IsNotCornerMode
                    ? Resources.RkRectangleAffineTipRotation
                    : Resources.RkRectangleAffineTipCornerYX;
        }


        public string Label6
        {
            get => IsNotCornerMode ? Resources.Skew : Resources.CornerYY;
        }


        public string Label6Tooltip
        {
            get => IsNotCornerMode
                    ? Resources.RkRectangleAffineTipSkew
                    : Resources.RkRectangleAffineTipCornerYY;
        }


        /// <summary>
        /// In Center mode only CenterX is assigned. In Origin and Points mode the whole shape is
        /// rebuilt from the new X plus the current Y and either the lengths, rotation and skew or
        /// the four corner components, so the origin moves while those stay as they are. A value
        /// within AllowedSmallestValue of the current one is ignored and raises no notification.
        /// </summary>
        public double XValue
        {
            get
            {
                if (Subject == null)
                    return 0;

                return SelectionMode == RectangleAffineSelectionMode.Center
                                        ? Subject.CenterX
                                        : Subject.CornerOriginX;
            }
            set
            {
                if (Subject == null)
                    return;

                var currentValue = SelectionMode == RectangleAffineSelectionMode.Center
                    ? Subject.CenterX
                    : Subject.CornerOriginX;

                if (Subject != null && !currentValue.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                {
                    switch (SelectionMode)
                    {
                        case RectangleAffineSelectionMode.Center:
                            Subject.CenterX = value;
                            break;
                        case RectangleAffineSelectionMode.Origin:
                            Subject.SetOriginLengthsRotationSkew(value, YValue, LengthX, LengthY, Rotation, Skew);
                            break;
                        case RectangleAffineSelectionMode.Points:
                            Subject.SetOriginCornerXCornerY(value, YValue, CornerXX, CornerXY, CornerYX, CornerYY);
                            break;
                    }

                    OnPropertyChanged("XValue");
                }
            }
        }

        /// <summary>
        /// Mirrors XValue for the Y coordinate, passing the current XValue as the unchanged first
        /// coordinate when the shape is rebuilt.
        /// </summary>
        public double YValue
        {
            get
            {
                if (Subject == null)
                    return 0;

                return SelectionMode == RectangleAffineSelectionMode.Center
                                        ? Subject.CenterY
                                        : Subject.CornerOriginY;
            }
            set
            {
                if (Subject == null)
                    return;

                var currentValue = SelectionMode == RectangleAffineSelectionMode.Center
                                    ? Subject.CenterY
                                    : Subject.CornerOriginY;

                if (Subject != null && !currentValue.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                {
                    switch (SelectionMode)
                    {
                        case RectangleAffineSelectionMode.Center:
                            Subject.CenterY = value;
                            break;
                        case RectangleAffineSelectionMode.Origin:
                            Subject.SetOriginLengthsRotationSkew(XValue, value, LengthX, LengthY, Rotation, Skew);
                            break;
                        case RectangleAffineSelectionMode.Points:
                            Subject.SetOriginCornerXCornerY(XValue, value, CornerXX, CornerXY, CornerYX, CornerYY);
                            break;
                    }

                    OnPropertyChanged("YValue");
                }
            }
        }

        /// <summary>
        /// Derived from SelectionMode alone, so the full notification raised by its setter also
        /// covers these flags; Points is the only mode counted as corner mode.
        /// </summary>
        public bool IsNotCornerMode
            => SelectionMode != RectangleAffineSelectionMode.Points;
        public bool IsCornerMode
            => SelectionMode == RectangleAffineSelectionMode.Points;
        public bool IsNotCenterMode
            => SelectionMode != RectangleAffineSelectionMode.Center;
        public bool IsNotOriginMode
            => SelectionMode != RectangleAffineSelectionMode.Origin;

        /// <summary>
        /// Only Origin and Center mode apply the length, through SetOriginLengthsRotationSkew or
        /// SetCenterLengthsRotationSkew respectively, and in Points mode the setter changes
        /// nothing. In Center mode XValue and YValue hold the center, so the center stays fixed
        /// while the side changes.
        /// </summary>
        public double LengthX
        {
            get => Subject == null ? 0 : Subject.SideXLength;
            set
            {
                if (Subject == null || Subject.SideXLength.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                // Clamp example: entering 0 or -5 stores 0.00000001, keeping the side positive.
                // The equality test above compares the raw input, not the clamped value.
                var inputValue = value;

                if (value < AllowedSmallestValue)
                    inputValue = AllowedSmallestValue;

                if (SelectionMode == RectangleAffineSelectionMode.Origin)
                {
                    Subject.SetOriginLengthsRotationSkew(XValue, YValue, inputValue, LengthY, Rotation, Skew);

                    OnPropertyChanged(nameof(LengthX));
                }

                if (SelectionMode == RectangleAffineSelectionMode.Center)
                {
                    Subject.SetCenterLengthsRotationSkew(XValue, YValue, inputValue, LengthY, Rotation, Skew);

                    OnPropertyChanged(nameof(LengthX));
                }
            }
        }

        /// <summary>
        /// Same rules as LengthX for the Y side, including the clamp to AllowedSmallestValue and
        /// doing nothing in Points mode.
        /// </summary>
        public double LengthY
        {
            get => Subject == null ? 0 : Subject.SideYLength;
            set
            {
                if (Subject == null || Subject.SideYLength.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;
                var inputValue = value;
                if (value < AllowedSmallestValue)
                    inputValue = AllowedSmallestValue;
                if (SelectionMode == RectangleAffineSelectionMode.Origin)
                {
                    Subject.SetOriginLengthsRotationSkew(XValue, YValue, LengthX, inputValue, Rotation, Skew);

                    OnPropertyChanged(nameof(LengthY));
                }

                if (SelectionMode == RectangleAffineSelectionMode.Center)
                {
                    Subject.SetCenterLengthsRotationSkew(XValue, YValue, LengthX, inputValue, Rotation, Skew);

                    OnPropertyChanged(nameof(LengthY));
                }
            }
        }

        /// <summary>
        /// Rotation and Skew are passed through unclamped. Like the lengths, they take effect only
        /// in Origin or Center mode, with the origin or center from XValue and YValue held fixed.
        /// </summary>
        public double Rotation
        {
            get => Subject == null ? 0 : Subject.Rotation;
            set
            {
                if (Subject == null || Subject.Rotation.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                if (SelectionMode == RectangleAffineSelectionMode.Origin)
                {
                    Subject.SetOriginLengthsRotationSkew(XValue, YValue, LengthX, LengthY, value, Skew);

                    OnPropertyChanged(nameof(Rotation));
                }

                if (SelectionMode == RectangleAffineSelectionMode.Center)
                {
                    Subject.SetCenterLengthsRotationSkew(XValue, YValue, LengthX, LengthY, value, Skew);

                    OnPropertyChanged(nameof(Rotation));
                }
            }
        }

        public double Skew
        {
            get => Subject == null ? 0 : Subject.Skew;
            set
            {
                if (Subject == null || Subject.Skew.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                if (SelectionMode == RectangleAffineSelectionMode.Origin)
                {
                    Subject.SetOriginLengthsRotationSkew(XValue, YValue, LengthX, LengthY, Rotation, value);

                    OnPropertyChanged(nameof(Skew));
                }

                if (SelectionMode == RectangleAffineSelectionMode.Center)
                {
                    Subject.SetCenterLengthsRotationSkew(XValue, YValue, LengthX, LengthY, Rotation, value);

                    OnPropertyChanged(nameof(Skew));
                }
            }
        }

        /// <summary>
        /// The corner setters always rebuild the shape through SetOriginCornerXCornerY, whatever
        /// SelectionMode is. The origin and the other three components keep their current values.
        /// </summary>
        public double CornerXX
        {
            get => Subject == null ? 0 : Subject.CornerXX;
            set
            {
                if (Subject == null || Subject.CornerXX.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                Subject.SetOriginCornerXCornerY(XValue, YValue, value, CornerXY, CornerYX, CornerYY);

                OnPropertyChanged(nameof(CornerXX));
            }
        }

        public double CornerXY
        {
            get => Subject == null ? 0 : Subject.CornerXY;
            set
            {
                if (Subject == null || Subject.CornerXY.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                Subject.SetOriginCornerXCornerY(XValue, YValue, CornerXX, value, CornerYX, CornerYY);

                OnPropertyChanged(nameof(CornerXY));
            }
        }

        public double CornerYX
        {
            get => Subject == null ? 0 : Subject.CornerYX;
            set
            {
                if (Subject == null || Subject.CornerYX.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                Subject.SetOriginCornerXCornerY(XValue, YValue, CornerXX, CornerXY, value, CornerYY);

                OnPropertyChanged(nameof(CornerYX));
            }
        }

        public double CornerYY
        {
            get => Subject == null ? 0 : Subject.CornerYY;
            set
            {
                if (Subject == null || Subject.CornerYY.IsApproximatelyEqualsTo(value, AllowedSmallestValue))
                    return;

                Subject.SetOriginCornerXCornerY(XValue, YValue, CornerXX, CornerXY, CornerYX, value);

                OnPropertyChanged(nameof(CornerYY));
            }
        }   

        /// <summary>
        /// Asks Subject to fit itself to the base class's Image, passing 0.5 for both resize
        /// arguments. Does nothing when there is no subject.
        /// </summary>
        protected override void OnFitInImage()
        {
            const double resizeValue = 0.5;
            Subject?.FitToImage(Image, resizeValue, resizeValue);
        }

        /// <summary>
        /// True when the event reports any of the twelve position, axis, rotation, skew, center or
        /// length bits; all other flags are ignored.
        /// </summary>
        bool IsUiRelevantPropertyChanged(Vision.ChangedEventArgs e)
            => e.StateFlags.HasFlag(TranslationXState)
            || e.StateFlags.HasFlag(TranslationYState)
            || e.StateFlags.HasFlag(XaxisXState)
            || e.StateFlags.HasFlag(XaxisYState)
            || e.StateFlags.HasFlag(YaxisXState)
            || e.StateFlags.HasFlag(YaxisYState)
            || e.StateFlags.HasFlag(RotationState)
            || e.StateFlags.HasFlag(SkewState)

            || e.StateFlags.HasFlag(CenterXState)
            || e.StateFlags.HasFlag(CenterYState)
            || e.StateFlags.HasFlag(SideXLengthState)
            || e.StateFlags.HasFlag(SideYLengthState);
        
        /// <summary>
        /// Only relevant events reach the base handler and the full property refresh, so other
        /// changes cause neither.
        /// </summary>
        protected override void OnSubjectValuesChanged(object sender, Vision.ChangedEventArgs e)
        {
            if (IsUiRelevantPropertyChanged(e))
            {
                base.OnSubjectValuesChanged(sender, e);
                NotifyUIAboutPropertyChanges();
            }
        }

        /// <summary>
        /// Raises PropertyChanged once for each public property that reflection finds on the
        /// runtime type, inherited ones included, so the cost of every call grows with the property
        /// count.
        /// </summary>
        private void NotifyUIAboutPropertyChanges()
        {
            foreach (var p in this.GetType().GetProperties())
            {
                OnPropertyChanged(p.Name);
            }
        }
    }
}

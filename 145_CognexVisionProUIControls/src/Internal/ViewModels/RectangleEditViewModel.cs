/*
 * Exposes an axis-aligned rectangle (the Subject from the base class) to an editing UI as an X/Y
 * position, width and height. It also offers flags saying whether the shape's enabled degrees of
 * freedom allow moving or resizing it. IsInOriginMode chooses whether X and Y mean the origin
 * corner or the center, and labels, tooltips and values switch with it. Getters return 0 or false
 * when Subject is null, and setters then do nothing. OnSubjectValuesChanged maps the state flags
 * of the shape's change event to the properties they affect.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class RectangleEditViewModel 
        : ShapeEditBaseViewModelViewModel<MivaNix.Rectangle>
    {
        /// <summary>
        /// State bits checked in OnSubjectValuesChanged. Several have different values from the
        /// like-named constants in the affine view model, so the two sets cannot be swapped.
        /// </summary>
        private const long TranslationXState = 4194304L;
        private const long TranslationYState = 8388608L;
        private const long SideXLengthState = 16777216L;
        private const long SideYLengthState = 33554432L;
        private const long CenterXState = 67108864L;
        private const long CenterYState = 134217728L;
        private const long AllowedDOFState = 32768L;

        /// <summary>
        /// Starts true, so a new view model shows X and Y as the origin.
        /// </summary>
        bool _inIsInOriginMode = true;
        /// <summary>
        /// Only a real change notifies. It then re-raises the labels, values and tooltips, because
        /// each of them reads this flag.
        /// </summary>
        public bool IsInOriginMode
        {
            get => _inIsInOriginMode;
            set
            {
                if (value == _inIsInOriginMode) return;

                _inIsInOriginMode = value;

                OnPropertyChanged(nameof(IsInOriginMode));
                OnPropertyChanged(nameof(XLabel));
                OnPropertyChanged(nameof(YLabel));

                OnPropertyChanged(nameof(XValue));
                OnPropertyChanged(nameof(YValue));

                OnPropertyChanged(nameof(XTooltip));
                OnPropertyChanged(nameof(YTooltip));
            }
        }

        public string XLabel
        {
            get => IsInOriginMode ? Resources.OriginX : Resources.CenterX;
        }
        public string XTooltip
        {
            get => IsInOriginMode ? Resources.RkRectangleAffineTipOriginX : Resources.RkCircleTipCenterX;
        }

        public string YLabel
        {
            get => IsInOriginMode ? Resources.OriginY : Resources.CenterY;
        }
        public string YTooltip
        {
            get => IsInOriginMode ? Resources.RkRectangleAffineTipOriginY : Resources.RkCircleTipCenterY;
        }

        public double XValue
        {
            get
            {
                if (Subject == null)
                    return 0;

                return IsInOriginMode ? Subject.X : Subject.CenterX;
            }
            // In origin mode X is assigned directly. In center mode the shape is reset from the
            // new center X with the current center Y, width and height, so it moves without
            // resizing. There is no equality check, so every assignment raises PropertyChanged.
            set
            {
                if (Subject != null)
                {
                    if (IsInOriginMode)
                    {
                        Subject.X = value;
                    }
                    else
                    {
                        Subject.SetCenterWidthHeight(value, Subject.CenterY, Subject.Width, Height);
                    }

                    OnPropertyChanged(nameof(XValue));
                }
            }
        }

        public double YValue
        {
            get
            {
                if (Subject == null)
                    return 0;

                return IsInOriginMode ? Subject.Y : Subject.CenterY;
            }
            // Mirrors XValue for Y, keeping the current center X in center mode.
            set
            {
                if (Subject != null)
                {
                    if (IsInOriginMode)
                    {
                        Subject.Y = value;
                    }
                    else
                    {
                        Subject.SetCenterWidthHeight(Subject.CenterX, value, Subject.Width, Height);
                    }

                    OnPropertyChanged(nameof(YValue));
                }
            }
        }

        /// <summary>
        /// Width and Height pass straight to Subject, with no clamping and no equality check.
        /// </summary>
        public double Width
        {
            get => Subject == null ? 0 : Subject.Width;
            set
            {
                if (Subject != null)
                {
                    Subject.Width = value;

                    OnPropertyChanged(nameof(Width));
                }
            }
        }

        public double Height
        {
            get => Subject == null ? 0 : Subject.Height;
            set
            {
                if (Subject != null)
                {
                    Subject.Height = value;

                    OnPropertyChanged(nameof(Height));
                }
            }
        }

        public bool CanChangePosition
        {
            get
            {
                if (Subject == null)
                    return false;

                // A nonzero result of masking GraphicDOFEnable with TranslationXY counts as
                // movable; CanChangeSize uses the Size mask the same way.
                return (Subject.GraphicDOFEnable & G2DDOFMask.TranslationXY) != 0;
            }
        }

        public bool CanChangeSize
        {
            get
            {
                if (Subject == null)
                    return false;

                return (Subject.GraphicDOFEnable & G2DDOFMask.Size) != 0;
            }
        }

        /// <summary>
        /// Fitting both moves and resizes the shape, so it needs both freedoms.
        /// </summary>
        public bool CanFitInImage => CanChangePosition && CanChangeSize;

        /// <summary>
        /// The base handler always runs first. Geometry bits then refresh the mode, labels, values
        /// and size, and AllowedDOFState refreshes the three permission flags. The tooltips are not
        /// re-raised here, since they depend only on IsInOriginMode.
        /// </summary>
        protected override void OnSubjectValuesChanged(object sender, Vision.ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);

            if (true == e.StateFlags.HasFlag(CenterXState) ||
                true == e.StateFlags.HasFlag(CenterYState) ||
                true == e.StateFlags.HasFlag(TranslationXState) ||
                true == e.StateFlags.HasFlag(TranslationYState) ||
                true == e.StateFlags.HasFlag(SideXLengthState) ||
                true == e.StateFlags.HasFlag(SideYLengthState))
            {
                OnPropertyChanged(nameof(IsInOriginMode));

                OnPropertyChanged(nameof(XLabel));
                OnPropertyChanged(nameof(YLabel));

                OnPropertyChanged(nameof(XValue));
                OnPropertyChanged(nameof(YValue));

                OnPropertyChanged(nameof(Width));
                OnPropertyChanged(nameof(Height));
            }

            if (true == e.StateFlags.HasFlag(AllowedDOFState))
            {
                OnPropertyChanged(nameof(CanChangePosition));
                OnPropertyChanged(nameof(CanChangeSize));
                OnPropertyChanged(nameof(CanFitInImage));
            }
        }

        /// <summary>
        /// Same fit as the affine view model: 0.5 for both resize arguments, and nothing happens
        /// without a subject.
        /// </summary>
        protected override void OnFitInImage()
        {
            const double resizeValue = 0.5;
            Subject?.FitToImage(Image, resizeValue, resizeValue);
        }
    }
}

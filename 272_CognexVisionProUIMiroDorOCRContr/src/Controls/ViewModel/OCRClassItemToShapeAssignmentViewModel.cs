/*
 * Wraps one character assignment for display, exposing its class name, bounding rectangle,
 * confidence and selection state. The constructor subscribes to Changed on the assignment, its
 * shape and its character, and turns state-flag changes into property notifications. Dispose
 * removes the same handlers, so each instance should be disposed when it is dropped. Confidence
 * prefers the first class score of the underlying OCR character result and falls back to the
 * assignment's own score.
 */
using System;
using System.Linq;
using System.Windows;
using MivaNix;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class OCRClassItemToShapeAssignmentViewModel : NotifyObject, IDisposable
    {
        #region "Private Fields"

        /// <summary>
        /// Bits tested in the Changed events of the assignment, character and shape to decide which
        /// property to report.
        /// </summary>
        private const long ScoreStateFlag = 1L;
        private const long ValueStateFlag = 1L;
        private const long TopLeftXStateFlag = 4194304L;
        private const long TopLeftYStateFlag = 8388608L;
        private const long AspectRatioStateFlag = 4294967296L;
        private const long AngleStateFlag = 8589934592L;

        private readonly ICharacterAssignment _assignment;
        private Size _rectangleSize;
        private double _confidence;
        private bool _isSelected;

        public OCRClassItemToShapeAssignmentViewModel(ICharacterAssignment assignment)
        {
            _assignment = assignment;

            // Confidence is computed before subscribing, so the initial value is set without
            // waiting for a change.
            UpdateConfidence();

            _assignment.Changed += Assignment_Changed;
            if (_assignment.Shape != null)
            {
                _assignment.Shape.Changed += Shape_Changed;
            }
            if (_assignment.Character != null)
            {
                _assignment.Character.Changed += Character_Changed;
            }
        }

        #endregion

        #region "Public Properties"

        private void UpdateConfidence()
        {
            // Uses the first class score when the original assignment is an OCRCharacterResult
            // with scores; otherwise, or when its score list is empty, uses the assignment's
            // Score.
            Confidence = _assignment.GetOriginalAssignment<OCRCharacterResult>()?.ClassScores.FirstOrDefault()?.Score ?? _assignment.Score;
        }

        private void Assignment_Changed(object sender, ChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(ScoreStateFlag)) UpdateConfidence();
        }

        private void Character_Changed(object sender, ChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(ValueStateFlag)) OnPropertyChanged("ClassName");
        }


        private void Shape_Changed(object sender, ChangedEventArgs e)
        {
            // Any of the four position and shape bits marks the rectangle as changed; other shape
            // changes are not reported.
            if (e.StateFlags.HasFlag(TopLeftXStateFlag) || e.StateFlags.HasFlag(TopLeftYStateFlag)
                                                          || e.StateFlags.HasFlag(AspectRatioStateFlag) || e.StateFlags.HasFlag(AngleStateFlag))
            {
                OnPropertyChanged("BoundingRectangle");
            }
        }

        public ICharacterAssignment Model => _assignment;

        public bool IsWrappingAssignment(ICharacterAssignment assignment)
        {
            // Two assignments match when their character identifiers are equal and the comparer
            // treats their rectangles as equal; they need not be the same instance.
            return _assignment.Character.Identifier.Equals(assignment.Character.Identifier) &&
                   CenterPointEqualityComparerImp.Comparer.Equals(_assignment.Shape as RectangleAffine, assignment.Shape as RectangleAffine);
        }

        public void Dispose()
        {
            _assignment.Changed -= Assignment_Changed;
            // The null checks mirror the constructor, so only handlers that were added are
            // removed.
            if (_assignment.Shape != null)
            {
                _assignment.Shape.Changed -= Shape_Changed;
            }
            if (_assignment.Character != null)
            {
                _assignment.Character.Changed -= Character_Changed;
            }
        }

        public Size RectangleSize
        {
            get => _rectangleSize;
            set => SetBackingField(ref _rectangleSize, value, nameof(RectangleSize));
        }

        public string ClassName
        {
            // Reads and writes go straight to the model's character, so this view model holds no
            // copy of the class name.
            get => _assignment?.Character.Class;
            set
            {
                // HasClass is derived from ClassName, so it is notified along with it.
                _assignment.Character.Class = value;
                OnPropertyChanged(nameof(ClassName));
                OnPropertyChanged(nameof(HasClass));
            }
        }

        public bool HasClass => !string.IsNullOrWhiteSpace(ClassName);

        public RectangleAffine BoundingRectangle => _assignment.Shape as RectangleAffine;

        public double Confidence
        {
            get => _confidence;
            set
            {
                SetBackingField(ref _confidence, value, nameof(Confidence));
                OnPropertyChanged(nameof(IsScoreSet));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetBackingField(ref _isSelected, value, nameof(IsSelected));
        }

        /// <summary>
        /// A negative confidence means no score: -1 gives false, 0 gives true.
        /// </summary>
        public bool IsScoreSet => Confidence >= 0;

        #endregion
    }
}

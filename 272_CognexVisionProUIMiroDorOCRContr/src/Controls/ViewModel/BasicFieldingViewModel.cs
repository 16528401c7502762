/*
 * Exposes an OCR tool's basic fielding settings, the allowed characters and the line count, as
 * bindable properties and keeps them in sync with the tool in both directions. Values are cached
 * in fields. The setters write changes into the operator's BasicFielding and raise
 * FieldingChanged, while Changed events from the fielding object, the operator and the subject
 * refresh the cache. OnSubjectChanged must run before a setter can reach the tool, because it
 * creates BasicFielding if missing and hooks the handlers. It runs again when the subject reports
 * that the operator was replaced.
 */
using Vision = MivaNix;
using System;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class BasicFieldingViewModel : EditBaseViewModel<OCRTool>
    {
        public event EventHandler FieldingChanged;
        /// <summary>
        /// State flags tested on Changed events: AllowedCharacters and NumLines come from the
        /// fielding object, BasicFielding from the operator, and OperatorReplaced from the subject.
        /// </summary>
        private const long StateFlagAllowedCharacters = 1L;
        private const long StateFlagNumLines = 2L;
        private const long StateFlagBasicFielding = 64L;
        private const long StateFlagOperatorReplaced = 1024L;
        private string _allowedCharacters;
        /// <summary>
        /// A value of zero means the line count is not restricted; RestrictLineCount is derived
        /// from this field.
        /// </summary>
        private uint _lineCount;

        public BasicFieldingViewModel()
        {
            _allowedCharacters = "";
            _lineCount = 0;
        }
        public string AllowedCharacters
        {
            get { return _allowedCharacters; }
            set
            {
                // An unchanged value returns early, so echoing back a value the tool already holds
                // raises neither FieldingChanged nor a property notification.
                if (_allowedCharacters.Equals(value))
                {
                    return;
                }

                _allowedCharacters = value;

                // Without a bound fielding object, only the cached value changes.
                if (Subject?.Operator?.BasicFielding != null)
                {
                    Subject.Operator.BasicFielding.AllowedCharacters = value;
                    FieldingChanged?.Invoke(this, EventArgs.Empty);
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Writes the cached count to the tool's NumLines, including 0 when the count is
        /// unrestricted.
        /// </summary>
        private void UpdateToolLineCount()
        {
            if (Subject?.Operator?.BasicFielding != null)
            {
                Subject.Operator.BasicFielding.NumLines = LineCount;
                FieldingChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool RestrictLineCount
        {
            get
            {
                return _lineCount != 0;
            }
            set
            {
                // Turning the restriction off sets the count to 0, and turning it on starts it at
                // 1. LineCount is notified as well because its value changed.
                var bRestrict = _lineCount != 0;
                if (bRestrict == value)
                {
                    return;
                }
                if (bRestrict)
                {
                    _lineCount = 0;
                }
                else
                {
                    _lineCount = 1; // natural default
                }
                UpdateToolLineCount();

                OnPropertyChanged();
                OnPropertyChanged(nameof(LineCount));
            }
        }

        public uint LineCount
        {
            get
            {
                return _lineCount;
            }
            set
            {
                if (_lineCount == value)
                {
                    return;
                }

                // RestrictLineCount changes only when the count moves to or from 0. Going from 3
                // to 0 or from 0 to 2 notifies it; going from 3 to 5 does not.
                var restrictLineCountChange = _lineCount == 0 || value == 0;
                _lineCount = value;
                UpdateToolLineCount();

                if (restrictLineCountChange)
                {
                    OnPropertyChanged(nameof(RestrictLineCount));
                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The operator and fielding instances currently subscribed to, kept so their handlers can
        /// be detached even after the subject has changed.
        /// </summary>
        OCROperator _operator;
        OCRBasicFielding _fielding;

        protected override void OnSubjectChanged()
        {
            if (_fielding != null)
            {
                _fielding.Changed -= OnFieldingChanged;
            }

            if(_operator != null)
            {
                _operator.Changed -= OnOperatorChanged;
            }

            // State is reset first, so a null subject or operator leaves the view model empty and
            // unhooked.
            _operator = null;
            _fielding = null;
            _lineCount = 0;
            _allowedCharacters = "";

            if (Subject?.Operator != null)
            {
                if (Subject.Operator.BasicFielding == null)
                {
                    Subject.Operator.BasicFielding = new OCRBasicFielding();
                }

                _operator = Subject.Operator;
                _operator.Changed += OnOperatorChanged;
                
                _fielding = Subject.Operator.BasicFielding;
                _fielding.Changed += OnFieldingChanged;
                _lineCount = Subject.Operator.BasicFielding.NumLines;
                _allowedCharacters = Subject.Operator.BasicFielding.AllowedCharacters;
            }

            // Listeners and bindings are notified in every case, including when the subject was
            // cleared.
            FieldingChanged?.Invoke(this, EventArgs.Empty);
            OnPropertyChanged(nameof(AllowedCharacters));
            OnPropertyChanged(nameof(LineCount));
            OnPropertyChanged(nameof(RestrictLineCount));
        }

        protected override void OnSubjectValuesChanged(object sender, Vision.ChangedEventArgs e)
        {
            // Only an operator replacement needs a full rebind; other subject changes are ignored
            // here.
            if (!e.StateFlags.HasFlag(StateFlagOperatorReplaced))
            {
                return;
            }

            OnSubjectChanged();
        }

        /// <summary>
        /// Rebinds to a new BasicFielding object on the same operator. Unlike OnSubjectChanged, it
        /// does not create one when BasicFielding is null.
        /// </summary>
        private void OnOperatorChanged(object sender, Vision.ChangedEventArgs e)
        {
            if (!e.StateFlags.HasFlag(StateFlagBasicFielding))
            {
                return;
            }

            if (_fielding != null)
            {
                _fielding.Changed -= OnFieldingChanged;
            }

            _lineCount = 0;
            _allowedCharacters = "";
            
            _fielding = Subject.Operator.BasicFielding;
            if (_fielding != null)
            {
                _fielding.Changed += OnFieldingChanged;
                _lineCount = Subject.Operator.BasicFielding.NumLines;
                _allowedCharacters = Subject.Operator.BasicFielding.AllowedCharacters;
            }

            FieldingChanged?.Invoke(this, EventArgs.Empty);
            OnPropertyChanged(nameof(AllowedCharacters));
            OnPropertyChanged(nameof(LineCount));
            OnPropertyChanged(nameof(RestrictLineCount));
        }

        /// <summary>
        /// Tool changes go through the public setters, so the cache, the bindings and
        /// FieldingChanged all update through one path. Both flags can be handled in a single
        /// event.
        /// </summary>
        private void OnFieldingChanged(object sender, Vision.ChangedEventArgs e)
        {
            if (e.StateFlags.HasFlag(StateFlagAllowedCharacters))
            {
                AllowedCharacters = Subject.Operator.BasicFielding.AllowedCharacters;
            }


            if (e.StateFlags.HasFlag(StateFlagNumLines))
            {
                LineCount = Subject.Operator.BasicFielding.NumLines;
            }
        }
    }
}

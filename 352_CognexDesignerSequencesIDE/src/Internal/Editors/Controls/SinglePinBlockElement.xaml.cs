/*
 * A WPF block element for a sequence editor canvas that shows a component's short name and a
 * single output pin. Pin positions and the block's bounds are computed from the element's X and Y
 * with fixed offsets, and selection is shown by a thicker border. When the subject changes, the
 * element takes the component's handle, shows its name, binds the first output to the pin view and
 * sets automation IDs. Mouse events from the pin view are re-raised as this element's own pin
 * events.
 */
using System.Windows;
using System.Windows.Automation;

using Cognex.Designer.Core;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.ViewModels;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
    /// <summary>
    /// Interaction logic for SinglePinBlockElement.xaml
    /// </summary>
    internal partial class SinglePinBlockElement
    {
        public const int BlockDisplayWidth = 100;
        private bool _isHandled;
        private Handle _subject;

        public SinglePinBlockElement()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates PinView; the _isHandled flag keeps
            // the handlers from being attached twice.
            HookupPinViewEvents();
        }

        public override Point GetInputPinPosition(string pinName)
        {
            // Returns the origin for any pin name; only the output pin has a computed position.
            return new Point(0, 0);
        }

        public override Point GetOutputPinPosition(string pinName)
        {
            // Example: the offset is 70, so with X = 200 and Y = 100 the pin is at (270, 113).
            var xPinOffset = BlockDisplayWidth - 30;
            var pos = new Point(X + xPinOffset, Y + 13);
            return pos;
        }

        protected override Rect GetBounds()
        {
            // The rectangle starts 50 left of X, matching GetXDisplacement, so X is the horizontal
            // centre: with X = 200 it spans 150 to 250.
            return new Rect(X - 50, Y, BlockDisplayWidth, 30);
        }

        protected override double GetXDisplacement()
        {
            return 50;
        }

        protected override void OnSelectedChanged()
        {
            if (IsSelected)
            {
                blockRectangle.StrokeThickness = 2;
            }
            else
            {
                blockRectangle.StrokeThickness = 1;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (Subject != null)
            {
                // The cast throws if Subject is not an IApplicationComponent; assigning through
                // SubjectHandle moves the NameChanged subscription to the new handle.
                SubjectHandle = ((IApplicationComponent)Subject).Handle;
                AutomationProperties.SetAutomationId(this, SubjectHandle.ShortName);
            }
            else
            {
                SubjectHandle = null;
                // With no subject, the text and pin view keep whatever they last showed.
                return;
            }

            txtType.Text = SubjectHandle.ShortName;
            // First() throws if Subject has no outputs; only the first entry is bound to the pin
            // view.
            PinView.ViewModel = new PinViewModel(Subject.Outputs.First().Value);
            AutomationProperties.SetAutomationId(PinView, "" + Subject.Outputs.First().Value.Name);
        }

        private void HookupPinViewEvents()
        {
            if (_isHandled)
            {
                return;
            }

            _isHandled = true;

            PinView.MouseEnterPin += OnPinViewMouseEnterPin;
            PinView.MouseLeavePin += OnPinViewMouseLeavePin;
            PinView.MouseDownPin += OnPinViewMouseDownPin;
            PinView.MouseUpPin += OnPinViewMouseUpPin;
        }

        /// <summary>
        /// These four handlers pass the pin view's events on through the matching Raise methods.
        /// </summary>
        private void OnPinViewMouseEnterPin(object sender, GenericEventArgs<Pin> e)
        {
            RaiseMouseEnterPin(e.Value);
        }

        private void OnPinViewMouseLeavePin(object sender, GenericEventArgs<Pin> e)
        {
            RaiseMouseLeavePin(e.Value);
        }

        private void OnPinViewMouseDownPin(object sender, GenericEventArgs<Pin> e)
        {
            RaiseMouseDownPin(e.Value);
        }

        private void OnPinViewMouseUpPin(object sender, GenericEventArgs<Pin> e)
        {
            RaiseMouseUpPin(e.Value);
        }

        private Handle SubjectHandle
        {
            get => _subject;

            set
            {
                // Assigning the same handle returns early, so its NameChanged handler is never
                // added twice.
                if (_subject == value)
                {
                    return;
                }

                if (_subject != null)
                {
                    _subject.NameChanged -= OnSubjectNameChanged;
                }

                _subject = value;

                if (_subject != null)
                {
                    _subject.NameChanged += OnSubjectNameChanged;
                }
            }
        }

        /// <summary>
        /// Keeps the label and automation ID in step after the component is renamed.
        /// </summary>
        private void OnSubjectNameChanged(object sender, NameChangedEventArgs e)
        {
            txtType.Text = SubjectHandle.ShortName;
            AutomationProperties.SetAutomationId(this, _subject.ShortName);
        }
    }
}

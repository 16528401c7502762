/*
 * Draws a sub-sequence's inputs or outputs block on the sequence canvas and keeps its pin views in
 * step with the subject's pin collections. When the subject is assigned, OnSubjectChanged checks
 * its type, sets Direction and hooks the pin collections and the handle's name-change event. It
 * then calls RedrawBlock, which clears both canvases and both name-to-view maps and renders every
 * pin in Index order, storing each view's row number in its Tag. GetInputPinPosition and
 * GetOutputPinPosition read that Tag back to place wire endpoints in world coordinates. Pin mouse
 * events are forwarded to the base raise methods, a double-click opens the subject's editor, and
 * hovering a result set fills a reused tooltip visualizer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Visualization;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

using Size = System.Windows.Size;
using Cognex.Designer.Sequences.IDE.Internal.ViewModels;
using Cognex.Designer.Sequences.IDE.Internal.Views;

using Host = Cognex.Designer.Core.Internal.Host;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls {
    /// <summary>
    /// Interaction logic for InputsOutputsBlock.xaml
    /// </summary>
    internal partial class SubSequenceHelperBlocks : BlockItem {
        /// <summary>
        /// Full block width in world units; GetBounds centres this width on X, so the block spans
        /// X-75 to X+75.
        /// </summary>
        public const int BlockDisplayWidth = 150;

        /// <summary>
        /// Keyed by pin name; each view's Tag holds its display row, which the pin-position methods
        /// turn into a Y offset.
        /// </summary>
        private readonly Dictionary<string, PinView> _inputPinMap = new Dictionary<string, PinView>();
        private readonly Dictionary<string, PinView> _outputPinMap = new Dictionary<string, PinView>();
        /// <summary>
        /// One tooltip instance is reused across hovers; only its content and size change.
        /// </summary>
        private readonly ResultSetToolTip _resultSetToolTip = new ResultSetToolTip();

        private IApplicationComponent _subject;
        private Handle _handle;
        private PinCollection _inputs;
        private PinCollection _outputs;
        private IVisualizer _visualizer;

        protected override void OnSubjectChanged() {
            // A null subject is accepted; any other type that is not a SubSequenceInOutBlock
            // throws before any state is changed.
            if (Subject != null && !(Subject is SubSequenceInOutBlock)) {
                throw new ArgumentException("Unexpected subject type");
            }

            // Only an InputsBlock gives In; null and every other accepted subject give Out.
            Direction = Subject is InputsBlock ? Direction.In : Direction.Out;
            base.OnSubjectChanged();

            if (Subject == null) {
                InputPins = null;
                OutputPins = null;
            } else {
                // The setters detach handlers from the previous collections, so events from a
                // replaced subject no longer trigger redraws.
                InputPins = Subject.Inputs;
                OutputPins = Subject.Outputs;
            }

            UpdateSubject();
        }

        /// <summary>
        /// Keeps its own copy of the subject for SubjectNameChanged and mirrors the handle's
        /// ShortName into the automation id, then rebuilds the pins.
        /// </summary>
        private void UpdateSubject() {
            if (Subject == null) {
                _subject = null;
                SubjectHandle = null;
            } else {
                _subject = Subject;
                SubjectHandle = _subject.Handle;
                AutomationProperties.SetAutomationId(this, _subject.Handle.ShortName);
            }
            RedrawBlock();
        }

        public Direction Direction {
            get { return (Direction)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(Direction), typeof(SubSequenceHelperBlocks), new PropertyMetadata(Direction.In));

        private Handle SubjectHandle {
            get { return _handle; }
            // Assigning the same handle is a no-op, which prevents subscribing the name-change
            // handler twice; a new handle first unsubscribes the old one.
            set {
                if (_handle == value)
                    return;

                if (_handle != null) {
                    _handle.NameChanged -= SubjectNameChanged;
                }
                _handle = value;
                if (_handle != null) {
                    _handle.NameChanged += SubjectNameChanged;
                }
            }
        }

        private void SubjectNameChanged(object sender, EventArgs e) {
            AutomationProperties.SetAutomationId(this, _subject.Handle.ShortName);
        }

        private PinCollection InputPins {
            get { return _inputs; }
            // Same swap pattern as SubjectHandle; adding, removing or reordering pins each cause a
            // full redraw rather than an incremental update.
            set {
                if (_inputs == value)
                    return;

                if (_inputs != null) {
                    _inputs.PinsAdded -= BlockPinCollectionChanged;
                    _inputs.PinsRemoved -= BlockPinCollectionChanged;
                    _inputs.PinOrderChanged -= BlockPinCollectionChanged;
                }
                _inputs = value;
                if (_inputs != null) {
                    _inputs.PinsAdded += BlockPinCollectionChanged;
                    _inputs.PinsRemoved += BlockPinCollectionChanged;
                    _inputs.PinOrderChanged += BlockPinCollectionChanged;
                }
            }
        }
        private PinCollection OutputPins {
            get { return _outputs; }
            set {
                if (_outputs == value)
                    return;

                if (_outputs != null) {
                    _outputs.PinsAdded -= BlockPinCollectionChanged;
                    _outputs.PinsRemoved -= BlockPinCollectionChanged;
                    _outputs.PinOrderChanged -= BlockPinCollectionChanged;
                }
                _outputs = value;
                if (_outputs != null) {
                    _outputs.PinsAdded += BlockPinCollectionChanged;
                    _outputs.PinsRemoved += BlockPinCollectionChanged;
                    _outputs.PinOrderChanged += BlockPinCollectionChanged;
                }
            }
        }

        private void BlockPinCollectionChanged(object sender, EventArgs e) {
            RedrawBlock();
        }

        private void RedrawBlock() {
            // Pin collection events may be raised off the UI thread; Invoke re-runs this method
            // synchronously on the dispatcher, and the return stops the off-thread call from
            // touching the canvases.
            if (!Dispatcher.CheckAccess()) {
                this.Dispatcher.Invoke(RedrawBlock);
                return;
            }
            inputPinCanvas.Children.Clear();
            outputPinCanvas.Children.Clear();
            // The maps must be cleared with the canvases, since Dictionary.Add throws
            // ArgumentException on a name that is already present; two pins sharing a name in one
            // collection would throw the same way.
            _inputPinMap.Clear();
            _outputPinMap.Clear();

            if (Subject == null) {
                return;
            }

            // count is the display row, not the pin's Index, so gaps close up: Index values 0, 3
            // and 7 render as rows 0, 1 and 2.
            int count = 0;
            if (Subject.Inputs != null) {
                foreach (var p in Subject.Inputs.OrderBy(b => b.Value.Index)) {
                    RenderInputPin(p.Value, count);
                    count++;
                }
            }

            if (Subject.Outputs != null) {
                // Output rows restart at zero, so input and output pins share the same row offsets
                // on their own sides.
                count = 0;
                foreach (var p in Subject.Outputs.OrderBy(b => b.Value.Index)) {
                    RenderOutputPin(p.Value, count);
                    count++;
                }
            }
        }

        private void RenderInputPin(Pin pin, int index) {
            // Marks the pin model itself as an input; output pins are not given any flag in
            // RenderOutputPin.
            pin.IsInput = true;
            PinView pinView;
            PinView pinViewTemplate = new PinView
            {
                ViewModel = new PinViewModel(pin)
            };

            pinView = pinViewTemplate;
            pinView.Tag = index;

            pinView.MouseDownPin += InputPinMouseDown;
            // Hovering gives the pin view keyboard focus, which relies on Focusable being set to
            // true a few lines below.
            pinView.MouseEnter += delegate { pinView.Focus();};
            pinView.PreviewMouseLeftButtonDown += InputPinPreviewMouseLeftButtonDown;
            pinView.Focusable = true;
            pinView.MouseEnterPin += InputPinIsMouseOver;
            pinView.MouseLeavePin += InputPinIsMouseLeave;
            pinView.MouseUpPin += InputPinMouseUp;
            pinView.Tag = index;
            // Automation ids are a direction prefix plus the pin name.
            AutomationProperties.SetAutomationId(pinView, "InputPinView " + pin.Name);
            inputPinCanvas.Children.Add(pinView);
            _inputPinMap.Add(pin.Name, pinView);
        }

        private void RenderOutputPin(Pin pin, int index) {
            PinView pinView;
            PinView pinViewtemplate = new PinView
            {
                ViewModel = new PinViewModel(pin)
            };
            pinView = pinViewtemplate;

            pinView.MouseEnter += delegate { pinView.Focus(); };
            pinView.PreviewMouseLeftButtonDown += InputPinPreviewMouseLeftButtonDown;
            pinView.Focusable = true;
            pinView.Tag = index;
            pinView.MouseEnterPin += InputPinIsMouseOver;
            pinView.MouseLeavePin += InputPinIsMouseLeave;
            pinView.MouseDownPin += InputPinMouseDown;
            pinView.MouseUpPin += InputPinMouseUp;
            AutomationProperties.SetAutomationId(pinView, "OutputPinView " + pin.Name);
            outputPinCanvas.Children.Add(pinView);
            _outputPinMap.Add(pin.Name, pinView);
        }

        private void InputPinIsMouseOver(object sender, GenericEventArgs<Pin> pinGenericEventArgs) {
            RaiseMouseEnterPin(pinGenericEventArgs.Value);
        }

        private void InputPinIsMouseLeave(object sender, GenericEventArgs<Pin> pinGenericEventArgs) {
            RaiseMouseLeavePin(pinGenericEventArgs.Value);
        }

        private void InputPinMouseDown(object sender, GenericEventArgs<Pin> pinGenericEventArgs) {
            // Down and up are forwarded only when the runtime is not enabled, while enter and
            // leave are always forwarded.
            if (!Host.RunTimeEnabled) {
                RaiseMouseDownPin(pinGenericEventArgs.Value);
            }
        }

        private void InputPinMouseUp(object sender, GenericEventArgs<Pin> pinGenericEventArgs) {
            if (!Host.RunTimeEnabled) {
                RaiseMouseUpPin(pinGenericEventArgs.Value);
            }
        }

        /// <summary>
        /// The location in world coordinates of the block's input pin.  The pin origin will be in the center of the pin graphic.
        /// </summary>
        /// <param name="pinName">Which pin on this block you want the location for.</param>
        /// <returns>The location in world coordinates</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Its a method because it may involve more than basic reads.")]
        public override Point GetInputPinPosition(string pinName) {
            // An unknown pin name yields the origin instead of throwing.
            if (_inputPinMap.ContainsKey(pinName)) {
                PinView b = _inputPinMap[pinName];
                int n = Convert.ToInt32(b.Tag);
                // The row in Tag sets the Y spacing of 16 units. For example, with X=500, Y=300
                // and row 2, the result is (500-90, 300-40+32+21) = (410, 313).
                return new Point(X- 90, Y - GetYDisplacement() + (n) * 16 + 21);
            }
            return new Point(0, 0);
        }

        /// <summary>
        /// The location in world coordinates of the block's output pin.  The pin origin will be in the center of the pin graphic.
        /// </summary>
        /// <param name="pinName">Which pin on this block you want the location for.</param>
        /// <returns>The location in world coordinates</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Its a method because it may involve more than basic reads.")]
        public override Point GetOutputPinPosition(string pinName) {
            int n;
            if (_outputPinMap.ContainsKey(pinName)) {
                PinView b = _outputPinMap[pinName];
                n = Convert.ToInt32(b.Tag);
                    // Mirrors the input formula with an offset of +95 on X, so the same example
                    // gives (595, 313).
                    Point retVal = new Point(X + 95, Y - GetYDisplacement() + (n) * 16 + 21);
                    return retVal;
                }
          return new Point(0, 0);
        }

        protected override Rect GetBounds() {
            // ActualHeight is zero until WPF has laid out the control, so bounds queried earlier
            // have no height.
            double height = this.ActualHeight;
            // X is the horizontal centre and Y minus the fixed 40 displacement is the top edge,
            // matching the top offset used by the pin-position formulas.
            return new Rect(X - BlockDisplayWidth / 2.0, Y - GetYDisplacement(), BlockDisplayWidth, height);
        }

        protected override double GetXDisplacement() {
            // Fixed displacements that do not depend on the number of pins.
            return 300;
        }

        protected override double GetYDisplacement() {
            return 40;
        }

        protected override void OnSelectedChanged() {
            if (IsSelected) {
                // When selected, the border thickens on every side except the right, which stays
                // at zero. Selecting also gives keyboard focus to the block.
                blockRectangle.BorderThickness = new Thickness(2, 2, 0, 2);
                Focus();
            } else {
                blockRectangle.BorderThickness = new Thickness(1, 1, 0, 1);
            }
        }

        public SubSequenceHelperBlocks() {
            InitializeComponent();
        }

        private void ResultSetMouse(object sender, MouseEventArgs e) {
            if (Subject.ResultSet == null)
                return;
            // If the cached visualizer's current subject has the result set's data type, only its
            // data is refreshed and the tooltip's content and size are left unchanged.
            if (_visualizer != null && _visualizer.Subject.GetType() == Subject.ResultSet.DataType) {
                _visualizer.Subject = Subject.ResultSet.GetData();
                return;
            }
            // Otherwise a new visualizer is created for the data type, and the tooltip takes its
            // DefaultSize.
            _visualizer = VisualizerFactory.CreateVisualizer(Subject.ResultSet.DataType);
            _visualizer.Subject = Subject.ResultSet.GetData();
            _resultSetToolTip.Content = _visualizer;
            // Change the default width of visualizer for showing a tooltip by mouse over
            _resultSetToolTip.Width = _visualizer.DefaultSize.Width;
            _resultSetToolTip.Height = _visualizer.DefaultSize.Height;
        }

        private void EditItemPinPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ignored while the runtime is enabled; single clicks are left unhandled so they still
            // reach other handlers.
            if (Host.RunTimeEnabled)
            {
                return;
            }
            if ((e.ClickCount < 2))
            {
                return;
            }
            // Marking the double-click handled stops it from also being processed by the block's
            // other mouse handlers.
            e.Handled = true;
            // IsEditing is true only for the duration of OpenEditor. A reference block opens the
            // component it references, and any other subject opens its own editor.
            SelectionManager.IsEditing = true;
            var refBlock = Subject as ReferenceBlock;
            if (refBlock == null)
            {
                DocumentManager.OpenEditor((IApplicationComponent)Subject, "");
            }
            else
            {
                DocumentManager.OpenEditor(refBlock.ReferencedComponent, "");
            }
            SelectionManager.IsEditing = false;
        }
    }
}

/*
 * Draws a straight line segment as a designer graphic control. It keeps the segment's start and
 * end coordinates, color, thickness and end caps in backing fields and copies each change onto the
 * WPF element returned by GetContent. Coordinate setters run only when modification is allowed,
 * push the new value to the element synchronously on its dispatcher, and then rebuild the
 * control's X, Y, Width and Height as the box enclosing both endpoints. Appearance setters skip
 * that check and queue their update asynchronously. Moving the control shifts both endpoints
 * through the same setters, so the box follows the line.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.HMI.Controls.Internal;
using System.Windows.Threading;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.Controls
{
    [Category(typeof(Properties.Resources), "Graphics", "Graphics")]
    [TypeName("WPFGraphicLineSegment")]
    [Description(typeof(Properties.Resources), "DisplaysAStraightLine")]
    [DisplayName(typeof(Properties.Resources), "Line")]
    public partial class GraphicLineSegment : GraphicControl, ILineSegment
    {
        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "EndX")]
        public double EndX
        {
            get { return _endX; }
            set
            {
                if (IsModificationAllowed())
                {
                    // Invoke blocks until the element's X2 holds the new value. The bounding box
                    // is rebuilt only when SetBackingField returns true, so assigning an unchanged
                    // value touches neither the element nor the box.
                    if (SetBackingField(ref _endX, value))
                    {
                        _controlUI.Dispatcher.Invoke(() => _controlUI.X2 = value);
                        EndModifications();
                    }
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "EndY")]
        public double EndY
        {
            get { return _endY; }
            set
            {
                // A refused edit leaves both the backing field and the element unchanged and gives
                // the caller no signal.
                if (IsModificationAllowed())
                {
                    if (SetBackingField(ref _endY, value))
                    {
                        _controlUI.Dispatcher.Invoke(() => _controlUI.Y2 = value);
                        EndModifications();
                    }
                }
            }
        }

        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "Color")]
        public Color LineColor
        {
            get { return _lineColor; }
            set
            {
                // There is no IsModificationAllowed check here, so the color changes even when
                // coordinate edits are refused. BeginInvoke returns before the brush is replaced,
                // and each change builds a new SolidColorBrush.
                if (SetBackingField(ref _lineColor, value))
                {
                    _controlUI.Dispatcher.BeginInvoke(new Action(() => _controlUI.Stroke = new SolidColorBrush(value)));
                }
            }
        }
        
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "EndCap")]
        public PenLineCap LineEndCap
        {
            get { return _lineEndCap; }
            set
            {
                if (SetBackingField(ref _lineEndCap, value))
                {
                    _controlUI.Dispatcher.BeginInvoke(new Action(() => _controlUI.StrokeEndLineCap = value));
                }
            }
        }
        
        /// <summary>
        /// These read-only mirrors read the backing fields directly, so they always report the same
        /// numbers as EndX and EndY.
        /// </summary>
        public double LineEndX
        {
            get { return _endX; }
        }
        
        public double LineEndY
        {
            get { return _endY; }
        }
        
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "StartCap")]
        public PenLineCap LineStartCap
        {
            get { return _lineStartCap; }
            set
            {
                if (SetBackingField(ref _lineStartCap, value))
                {
                    _controlUI.Dispatcher.BeginInvoke(new Action(() => _controlUI.StrokeStartLineCap = value));
                }
            }
        }
        
        public double LineStartX
        {
            get { return _startX; }
        }
        
        public double LineStartY
        {
            get { return _startY; }
        }
        
        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "Thickness")]
        public double LineThickness
        {
            get { return _lineThickness; }
            set
            {
                if (SetBackingField(ref _lineThickness, value))
                {
                    // Thickness, like the caps and color, does not affect the bounding box, which
                    // is built from the endpoints alone.
                    _controlUI.Dispatcher.BeginInvoke(new Action(() => _controlUI.StrokeThickness = value));
                }
            }
        }
        
        public double Rotation
        {
            // The segment's direction is carried entirely by its endpoints, so a rotation of zero
            // is reported.
            get { return 0; }
        }
        
        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "StartX")]
        public double StartX
        {
            get { return _startX; }
            set
            {
                // The start coordinates follow the same check, change test, synchronous write and
                // box rebuild as the end coordinates, writing X1 and Y1 instead.
                if (IsModificationAllowed())
                {
                    if (SetBackingField(ref _startX, value))
                    {
                        _controlUI.Dispatcher.Invoke( () => _controlUI.X1 = value);
                        EndModifications();
                    }
                }
            }
        }
        
        [Bindable]
        [Editable(EditMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "StartY")]
        public double StartY
        {
            get { return _startY; }
            set
            {
                if (IsModificationAllowed())
                {
                    if (SetBackingField(ref _startY, value))
                    {
                        _controlUI.Dispatcher.Invoke( () => _controlUI.Y1 = value);
                        EndModifications();
                    }
                }
            }
        }
        
        /// <summary>
        /// The host receives the same element that every setter updates, so property changes show
        /// wherever it is displayed.
        /// </summary>
        protected override FrameworkElement GetContent()
        {
            return _controlUI;
        }
        
        /// <summary>
        /// Each coordinate moves through its own setter, so IsModificationAllowed is checked and
        /// the box rebuilt four times, with intermediate boxes mixing old and new endpoints. Start
        /// (10, 40) and End (30, 5) moved by (5, 0) end with X 15 and Width 20.
        /// </summary>
        protected override void InternalMove(double xOffset, double yOffset)
        {
            StartX += xOffset;
            StartY += yOffset;
            EndX += xOffset;
            EndY += yOffset;
        }
        
        /// <summary>
        /// X and Y must be set before Width and Height, which subtract them. Start (10, 40) and End
        /// (30, 5) give X 10, Y 5, Height 40 − 5 = 35 and Width 30 − 10 = 20, so the size stays
        /// non-negative whichever endpoint lies left or above.
        /// </summary>
        private void EndModifications()
        {
            X = Math.Min(StartX, EndX);
            Y = Math.Min(StartY, EndY);
            Height = Math.Max(StartY, EndY) - Y;
            Width = Math.Max(StartX, EndX) - X;
        }
    }
}

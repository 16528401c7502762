/*
 * A user control that animates its dots as a busy indicator, using a key-frame animation that
 * moves a highlight from dot to dot every quarter second. DotColor sets one brush on each ellipse
 * in _dots, and AnimationSpeed reads and writes the SpeedRatio of _frameAnimation. initAnimation
 * builds one frame per dot, so it must run only after _dots holds every ellipse.
 */
using Cognex.Explorer.Internal.Animation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Cognex.Explorer.Views
{
    public partial class DotsThrobber : UserControl
    {
        [Category("Custom")]
        public Brush DotColor
        {
            get
            {
                return _dotColor;
            }
            set
            {
                // The brush is set only on ellipses already in _dots when the value changes, so
                // ellipses added later keep their own fill.
                if (_dotColor != value)
                {
                    foreach (var dot in _dots)
                    {
                        dot.Fill = value;
                    }
                    _dotColor = value;
                }
            }
        }
        [Category("Custom")]
        public double AnimationSpeed
        {
            get
            {
                return _frameAnimation.SpeedRatio;
            }
            set
            {
                if (_frameAnimation.SpeedRatio != value)
                {
                    _frameAnimation.SpeedRatio = value;
                }
            }
        }

        public DotsThrobber()
        {
            // The list is created before InitializeComponent so that a DotColor set during XAML
            // loading iterates an empty list rather than null.
            _dots = new List<Ellipse>();
            InitializeComponent();
        }

        private void initAnimation()
        {
            var firstFrame = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            // One frame per dot at 0.25 s each, so five dots give a 1.25 s cycle.
            _frameAnimation.Duration = new Duration(TimeSpan.FromSeconds(_dots.Count * 0.25));

            double prevDotMaxOpacity = 0.2;
            var maxOpacity = prevDotMaxOpacity.ToString();

            for (int i = 0; i < this._dots.Count; i++)
            {
                AnimationFrame animationFrame = new AnimationFrame();
                _frameAnimation.Frames.Add(animationFrame);
                // Each frame takes the current key time and then moves it on by 0.25 s, so frame i
                // starts at i × 0.25 s.
                animationFrame.KeyTime = firstFrame;
                firstFrame = KeyTime.FromTimeSpan(firstFrame.TimeSpan + TimeSpan.FromSeconds(0.25));

                int mainDotIndex = i;
                // Indices wrap with modulo, so with five dots i = 0 gives next 1, prev 4, and (i +
                // 4) % 5 is also 4.
                int nextDotIndex = (i + 1) % this._dots.Count;
                int prevDotIndex = (i + _dots.Count - 1) % this._dots.Count;
                int dotBeforePrevDot = (i + 4) % this._dots.Count;

                // Setters find their target by the dot's Name, so each ellipse needs a distinct
                // Name.
                animationFrame.Add(new Setter(Shape.WidthProperty, 10, _dots[prevDotIndex].Name));
                animationFrame.Add(new Setter(Shape.HeightProperty, 10, _dots[prevDotIndex].Name));
                animationFrame.Add(new Setter(Canvas.TopProperty, 7, _dots[prevDotIndex].Name));

                animationFrame.Add(new Setter(Shape.WidthProperty, 12, _dots[mainDotIndex].Name));
                animationFrame.Add(new Setter(Shape.HeightProperty, 12, _dots[mainDotIndex].Name));
                animationFrame.Add(new Setter(Canvas.TopProperty, 5, _dots[mainDotIndex].Name));

                animationFrame.Add(new Setter(Shape.WidthProperty, 10, _dots[nextDotIndex].Name));
                animationFrame.Add(new Setter(Shape.HeightProperty, 10, _dots[nextDotIndex].Name));
                animationFrame.Add(new Setter(Canvas.TopProperty, 7, _dots[nextDotIndex].Name));

                animationFrame.Add(new Setter(OpacityProperty, maxOpacity, _dots[dotBeforePrevDot].Name));
                // The current dot is set to opacity 0, and the dot four places ahead and the next
                // dot are set to 0.2.
                animationFrame.Add(new Setter(OpacityProperty, 0, _dots[mainDotIndex].Name));
                animationFrame.Add(new Setter(OpacityProperty, maxOpacity, _dots[nextDotIndex].Name));
            }
        }
        private readonly List<Ellipse> _dots;
        private Brush _dotColor;
    }
}

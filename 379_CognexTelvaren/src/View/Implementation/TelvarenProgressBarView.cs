using System;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;


namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// TelvarenProgressBarView is a custom view that is used to implement the typical
    /// "bar" that is filled left to right as a task is completed.  As time passes and 
    /// work is performed the caller advances the bar.
    /// </summary>
    public class TelvarenProgressBarView : TelvarenView
    {
        private int _maximum = 100;

        private int _minimum;

        private TelvarenColor _gradientColor = TelvarenColors.Gray;

        private TelvarenAlignment _gradientMode = TelvarenAlignment.TelvarenNone;

        private int _value;

        /// <summary>
        /// Constructor, receives ITelvarenNamedItem.
        /// </summary>
        public TelvarenProgressBarView(ITelvarenNamedItem name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public int Minimum
        {
            get
            {
                return this._minimum;
            }
            set
            {
                // Negative bounds are stored as 0. Minimum and Maximum are not checked against
                // each other, and changing them does not re-clamp Value.
                this._minimum = (value < 0 ? 0 : value);
                this.OnInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public int Maximum
        {
            get
            {
                return this._maximum;
            }
            set
            {
                this._maximum = (value < 0 ? 0 : value);
                this.OnInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // The value is clamped to the range, for example 150 with bounds 0 and 100 becomes
                // 100.
                int newValue = System.Math.Min(this._maximum, System.Math.Max(this._minimum, value));
                if (this._value != newValue)
                {
                    this._value = System.Math.Min(this._maximum, System.Math.Max(this._minimum, value));
                    this.OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the gradient.
        /// </summary>
        /// <value>The color of the gradient.</value>
        public TelvarenColor GradientColor
        {
            get
            {
                return this._gradientColor;
            }
            set
            {
                if (this._gradientColor != value)
                {
                    this._gradientColor = value;
                    this.OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Gets or sets the gradient mode.
        /// </summary>
        /// <value>The gradient mode.</value>
        public TelvarenAlignment GradientMode
        {
            get
            {
                return this._gradientMode;
            }
            set
            {
                if (this._gradientMode != value)
                {
                    this._gradientMode = value;
                    this.OnInvalidated();
                }
            }
        }

        /// <see cref="Cognex.Telvaren.View.Implementation.TelvarenView"/>	
        /// <summary>
        /// Called internally to render this TelvarenProgressBarView as a filled
        /// bar progressing left to right.
        /// </summary>
        /// <param name="surface">Surface to draw view.</param>
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            this.PaintViewBackground(this.ClientBounds, Geometry.TelvarenVector2F.Empty, surface);
            
            // An empty or inverted range draws only the background, which also avoids dividing by
            // zero below.
            if (this._minimum >= this._maximum)
            {
                return;
            }
            Geometry.TelvarenRectangleF innerBounds = new Geometry.TelvarenRectangleF(this.ClientBounds.Location, this.ClientBounds.Size);

            innerBounds.Shrink((float)this.Border.IndentSize);

            ITelvarenDrawingFormat drawingFormat = GetDrawingFormat();

            if (drawingFormat.Background.A > 0)
            {
                DrawControlBody(
                    surface,
                    innerBounds,
                    TelvarenBrush.Get(drawingFormat.Background));
            }

            innerBounds.Shrink((float)this.Border.Margin);

            // One pixel is removed from each size, presumably so the fill stays inside the drawn
            // body edge.
            innerBounds.SizeX--;
            innerBounds.SizeY--;

            // Value may lie outside the range if the bounds changed after it was set, so percent
            // is capped at 1; one below 0 draws no fill.
            float percent = System.Math.Min(1f, ((float)(this.Value - this._minimum)) / ((float)(this._maximum - this._minimum)));

            if (percent > 0)
            {
                Geometry.TelvarenRectangleF fillbounds = innerBounds;

                // The fill width is truncated, for example 0.5 of a 199-pixel width gives 99.
                int offset = (int)(percent * fillbounds.SizeX);

                fillbounds.SizeX = offset;

                if (this.GradientMode == TelvarenAlignment.TelvarenNone)
                {
                    using (ITelvarenBrush fillBrush = TelvarenBrush.Get(this.Foreground))
                    {
                        surface.FillRectangle(fillBrush, fillbounds);
                    }
                    // A solid fill returns early; any other mode blends Foreground into
                    // GradientColor.
                    return;
                }

                TelvarenDrawing.GradientFill(
                    surface,
                    fillbounds,
                    new TelvarenGradient((System.Drawing.Color)this.Foreground, (System.Drawing.Color)this.GradientColor, this.GradientMode));
            }
        }
    }
}

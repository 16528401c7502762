/*
 * Drives a spinning-wheel busy indicator by turning the spoke lines into a keyframe sequence in
 * _frameAnimation, one frame per spoke. In each frame one spoke is lengthened and brightened, the
 * spoke before it is reset to resting length, and the spoke after it and the opposite spoke are
 * dimmed. The constructor gathers the spokes after InitializeComponent, builds the frames, then
 * renders once. LineColor restrokes every spoke, and AnimationSpeed passes straight through to the
 * animation's SpeedRatio.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Cognex.Explorer.Internal.Animation;

namespace Cognex.Explorer.Views
{
	public partial class SpinningWheelThrobber : UserControl
	{
		#region Instance Data

		/// <summary>
		/// Seconds per frame: with eight spokes the full cycle lasts 8 × 0.25 = 2 s.
		/// </summary>
		private const double FrameTime = 0.25;

		private readonly List<Line> _lines;
		private Brush _lineColor = (Brush) Brushes.Black;

		#endregion

		#region Constructor

		public SpinningWheelThrobber()
		{
			InitializeComponent();

			// List order sets the sweep order, and all indices in InitAnimation wrap modulo this
			// count.
			_lines = new List<Line> {
				this.lineNorth,
				this.lineNorthEast,
				this.lineEast,
				this.lineSouthEast,
				this.lineSouth,
				this.lineSouthWest,
				this.lineWest,
				this.lineNorthWest
			};
			// Must run after _lines is built, since InitAnimation reads it for the count and the
			// line names.
			this.InitAnimation();
			this._frameAnimation.Render();
		}

		#endregion

		#region Public Properties

		[Category( "Custom" )]
		public Brush LineColor
		{
			get
			{
				return this._lineColor;
			}
			set
			{
				// A different brush restrokes every spoke before it is stored.
				if (this._lineColor != value)
				{
					_lines.ForEach(line => line.Stroke = value);
					this._lineColor = value;
				}
			}
		}

		[Category( "Custom" )]
		public double AnimationSpeed
		{
			get
			{
				return this._frameAnimation.SpeedRatio;
			}
			set
			{
				if (this._frameAnimation.SpeedRatio != value)
				{
					this._frameAnimation.SpeedRatio = value;
				}
			}

		}
		#endregion

		#region Private Methods

		private void InitAnimation()
		{
			KeyTime keyTime = KeyTime.FromTimeSpan( TimeSpan.FromSeconds( 0 ) );

			this._frameAnimation.Duration = new Duration( TimeSpan.FromSeconds( 
				this._lines.Count * FrameTime ) );

			// Dimmed opacity shared by the opposite and next spokes; Setter takes its values as
			// strings.
			string OpacityPart = 0.2.ToString();

			// Frame Setup.
			for ( int i = 0; i < this._lines.Count; i ++ )
			{
				AnimationFrame frame = new AnimationFrame();

				this._frameAnimation.Frames.Add( frame );

				frame.KeyTime = keyTime;

				// Frame i starts at i × 0.25 s, so for example i = 3 starts at 0.75 s.
				keyTime = KeyTime.FromTimeSpan( keyTime.TimeSpan + 
					TimeSpan.FromSeconds( FrameTime ) );

				int visibleIndex = i;
				int nextVisibleIndex = ( i + 1 ) % _lines.Count;
				// For example, i = 0 gives (0 + 8 − 1) % 8 = 7, the spoke highlighted in the
				// previous frame.
				int oldestVisibleIndex = ( i + _lines.Count - 1 ) % _lines.Count; // eliminate negative values.
				int moveToDistalEndIndex = ( i + 4 ) % _lines.Count; // line opposite the visible one

				// Move the line that was the last visible one back to its proper place.
				frame.Add( new Setter( Line.Y2Property, -14, this._lines[oldestVisibleIndex].Name ) );

				// Extend the visible line to its distal point.
				frame.Add( new Setter( Line.Y2Property, -16, this._lines[visibleIndex].Name ) );
				// The next spoke is held at resting length; for i = 7 this wraps to spoke 0.
				frame.Add( new Setter( Line.Y2Property, -14, this._lines[nextVisibleIndex].Name ) );

				// Dim the opposite line and the next line, show the visible one.
				frame.Add( new Setter( Line.OpacityProperty,
					OpacityPart, this._lines[moveToDistalEndIndex].Name ) );
				// For example, at i = 2 spoke 2 is shown, spokes 3 and 6 are dimmed, and spoke 1
				// is reset.
				frame.Add( new Setter( Line.OpacityProperty, 0.65.ToString(),
					this._lines[visibleIndex].Name ) );
				frame.Add( new Setter( Line.OpacityProperty,
					OpacityPart, this._lines[nextVisibleIndex].Name ) );
			}
		}

		#endregion
	}
}

using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View
{
	/// <summary>
	/// A service provided by a framework component to allow flipping 
	/// and rotating the image displayed in a main view port.
	/// </summary>
	public interface ITelvarenFlipRotateService
	{
		/// <summary>
		/// Flips the image horizontally.
		/// </summary>
		bool Flip {get; set;}

		/// <summary>
		/// Rotates the image.
		/// </summary>
		bool Rotation {get; set;}

		/// <summary>
		/// Raised when Flip or Rotation changes, so displays can redraw with the new orientation.
		/// </summary>
		event EventHandler FlipRotateChanged;
	}
}

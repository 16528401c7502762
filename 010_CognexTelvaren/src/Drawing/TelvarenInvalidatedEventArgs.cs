using System;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// Event arguments carrying the rectangle that has been invalidated.
	/// </summary>
	public class TelvarenInvalidatedEventArgs : EventArgs
	{
		/// <summary>
		/// Set once in the constructor and read-only afterwards.
		/// </summary>
		private readonly TelvarenRectangleF _invalidRect;
		public TelvarenRectangleF InvalidRect
		{
			get { return _invalidRect; }
		}
		public TelvarenInvalidatedEventArgs(TelvarenRectangleF rect)
		{
			_invalidRect = rect;
		}
	}
}

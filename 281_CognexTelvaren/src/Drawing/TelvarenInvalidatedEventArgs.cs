/*
 * Event arguments that carry the invalidated rectangle, fixed at construction and exposed
 * read-only through InvalidRect.
 */
using System;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
    public class TelvarenInvalidatedEventArgs : EventArgs
    {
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

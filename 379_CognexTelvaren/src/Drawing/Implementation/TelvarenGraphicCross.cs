/*
 * Draws a plus-shaped cross of two line segments through a centre point. Width and height are
 * stored halved as integers. The bounding box, outline and clone are all built from the centre
 * plus or minus these halves, and moving the cross means setting Location.
 */
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Serialization;
using System;
using Cognex.Telvaren.Drawing.Implementation;

namespace Cognex.Telvaren.Drawing.Implementation
{
	[Serializable]
	sealed public class TelvarenGraphicCross : TelvarenGraphicBase
    {
        /// <summary>
        /// The centre is serialized, so a deserialized cross keeps its size and its position.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private TelvarenVector2F _center;
        /// <summary>
        /// Integer halves drop one unit from an odd size: width 5 stores 2, so Width then returns
        /// 4.
        /// </summary>
        private int _halfWidth, _halfHeight;
        public TelvarenGraphicCross(ITelvarenBrush brush, ITelvarenPen pen, TelvarenVector2F center,
            int height, int width)
            : base(brush,pen)
        {
            _center = center;

            _halfWidth = width / 2;
            _halfHeight = height / 2;
        }

        public override object Clone()
        {
            // Doubling the halves means the clone takes the current even Width and Height, not an
            // odd size passed to the original constructor.
            return new TelvarenGraphicCross(Brush, Pen, _center, _halfHeight * 2,
                _halfWidth * 2);
        }

        public override TelvarenRectangleF GetBoundingBox(ITelvarenSurface surface)
        {
            // E.g. centre (10,10) with halves 3 and 2 gives a box from (7,8) to (13,12) in frame
            // coordinates, mapped to the client only when a surface is given.
            TelvarenRectangleF boundingRect = TelvarenRectangleF.FromStartEnd(_center.X - _halfWidth, _center.Y - _halfHeight, _center.X + _halfWidth, _center.Y + _halfHeight);

            return (surface != null) ? boundingRect.MapLinear(surface.FrameToClientTransform) : boundingRect;
        }

        public override void Outline(ITelvarenSurface surface, ITelvarenPen pen)
        {
            // Each endpoint is mapped to client coordinates separately. Unlike GetBoundingBox,
            // this needs a non-null surface.
            TelvarenVector2F ptStart=surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X, _center.Y - _halfHeight));
            TelvarenVector2F ptEnd=surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X, _center.Y + _halfHeight));

            TelvarenVector2F ptStart2 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X-_halfWidth, _center.Y));
            TelvarenVector2F ptEnd2 = surface.FrameToClientTransform.MapPoint(new TelvarenVector2F(_center.X + _halfWidth, _center.Y));

            TelvarenLineSegment l1 = new TelvarenLineSegment(ptStart, ptEnd);

            TelvarenLineSegment l2 = new TelvarenLineSegment(ptStart2, ptEnd2);

            surface.DrawLines(pen, new TelvarenLineSegment[2] { l1, l2 });
        }

     public override TelvarenVector2F Location
      {
         get 
         { 
            return _center;
         }
         set 
         {
			    if (_center != value)
			    {
				    _center = value;
				    Invalidate();
			    }
         }
      }

      /// <summary>
      /// Gets or sets the height of the cross
      /// </summary>
      public int Height
      {
      	get
      	{
      		return _halfHeight*2;
      	}
      	set
      	{
      		// A value below 2 would give a half size of 0, so it is rejected.
      		if (value<2)
				throw new System.ArgumentException("The height cannot be less than 2");
		  	_halfHeight = value/2;
      	}
      }

      /// <summary>
      /// Gets or sets the width of the cross
      /// </summary>
      public int Width
      {
      	get
      	{
      		return _halfWidth*2;
      	}
      	set
      	{
      		if (value<2)
				throw new System.ArgumentException("The width cannot be less than 2");
		  	_halfWidth = value/2;
      	}
      }
	}
}

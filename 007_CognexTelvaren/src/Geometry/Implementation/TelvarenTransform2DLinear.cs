using System;
using Cognex.Telvaren.Serialization;

//NOTE: KEEP THIS CLASS CF COMPLIANT ... it builds under both .NET and CF

//NOTE: KEEP THIS CLASS AS SIMPLE AS POSSIBLE ... we don't want to drag along
//      a lot of helper stuff since it gets serialized with the compressed line rider

namespace Cognex.Telvaren.Geometry.Implementation
{
   /// <summary>
   /// 2-D Linear affine transform type.
   /// </summary>
   [TelvarenSerializable]
   public class TelvarenTransform2DLinear : ITelvarenTransform2DLinear, ITelvarenTransform2D, ICloneable
   {
      /// <summary>
      /// The matrix is [[m11, m12], [m21, m22]] plus an offset, mapping (x, y) to (m11*x + m12*y +
      /// ox, m21*x + m22*y + oy).
      /// </summary>
      private float _m11;
      private float _m12;
      private float _m21;
      private float _m22;
      private TelvarenVector2F _offset;

      /// <summary>
      /// Constructs a new transform2DLinear with default values.  Care should 
      /// be taken when altering this instance.  Those should call the correct 
      /// constructor so that any class invariants will be maintained.
      /// </summary>
      public TelvarenTransform2DLinear()
      {
         // Defaults to the identity; the offset stays at its zero default.
         _m11 = _m22 = 1;
      }

      /// <summary>
      /// Constructs a new transform2DLinear with specified values.  
      /// </summary>
      /// <param name="angle">Angle of rotation</param>
      /// <param name="scale">Scale factor</param>
      /// <param name="offset">Translation offset</param>
      public TelvarenTransform2DLinear(float angle, float scale, TelvarenVector2F offset)
      {
         _offset = offset;
         // The angle is in radians here, unlike the degree-based helpers in TelvarenMath.
         float cos = (float)Math.Cos(angle);
         float sin = (float)Math.Sin(angle);
         _m11 = _m22 = scale * cos;
         _m12 = -scale * sin;
         _m21 = scale * sin;
      }

      /// <summary>
      /// Constructs a new transform2DLinear with specified values.
      /// </summary>
      /// <param name="offset">Translation offset</param>
      /// <param name="xScale">Scale factor along the x-axis</param>
      /// <param name="yScale">Scale factor along the y-axis</param>
      public TelvarenTransform2DLinear(TelvarenVector2F offset, float xScale, float yScale)
      {
         _offset = offset;
         _m11 = xScale;
         _m22 = yScale;

         _m12 = 0;
         _m21 = 0;
      }

      /// <summary>
      /// Constructs a new transform2DLinear with specified values.
      /// </summary>
      /// <param name="m11">The 1,1 component of a rotation/shear/scale matrix</param>
      /// <param name="m12">The 1,2 component of a rotation/shear/scale matrix</param>
      /// <param name="m21">The 2,1 component of a rotation/shear/scale matrix</param>
      /// <param name="m22">The 2,2 component of a rotation/shear/scale matrix</param>
      /// <param name="offset">Translation offset</param>
      public TelvarenTransform2DLinear(float m11, float m12, float m21, float m22, TelvarenVector2F offset)
      {
         _m11 = m11;
         _m12 = m12;
         _m21 = m21;
         _m22 = m22;
         _offset = offset;
      }

      /// <summary>
      /// Constructs a new transform2DLinear with the values from the specified instance.
      /// </summary>
      /// <param name="other">Transformation to copy the values of into this instance.</param>
      public TelvarenTransform2DLinear(TelvarenTransform2DLinear other)
      {
         if (other != null)
         {
            _m11 = other._m11;
            _m12 = other._m12;
            _m21 = other._m21;
            _m22 = other._m22;
            _offset = other._offset;
         }
         else
         {
            // A null source gives the identity, not an exception.
            _m11 = _m22 = 1;
         }
      }

      public override bool Equals(object obj)
      {
         TelvarenTransform2DLinear other = obj as TelvarenTransform2DLinear;
         if (other == null)
         {
            return false;
         }

         return _m11 == other._m11 &&
            _m12 == other._m12 &&
            _m21 == other._m21 &&
            _m22 == other._m22 &&
            _offset == other._offset;
      }

      public override int GetHashCode()
      {
         return _m11.GetHashCode() ^
            _m12.GetHashCode() ^
            _m21.GetHashCode() ^
            _m22.GetHashCode() ^
            _offset.GetHashCode();
      }

      /// <summary>
      /// Clone this transform2DLinear instance.  Specifically, as for an array of floats.
      /// </summary>
      public object Clone()
      {
         return new TelvarenTransform2DLinear(this);
      }

      /// <summary>
      /// Return a new Transform2DLinear instance representing the inverse transform to this instance
      /// </summary>
      /// <returns>New Transform2DLinear instance which is the inverse of this instance.</returns>
      public TelvarenTransform2DLinear GetInverse()
      {
         // A singular matrix gives an infinite determinant reciprocal, so the inverse holds
         // infinities or NaN and no exception is thrown.
         float det = 1 / (_m11 * _m22 - _m12 * _m21);

         // The inverse matrix is the adjugate over the determinant. The offset is -inverse times
         // the original offset, so mapping and then inverse-mapping returns the start point.
         return new TelvarenTransform2DLinear(_m22 * det, -_m12 * det, -_m21 * det, _m11 * det,
                                  new TelvarenVector2F(_m22 * det * -_offset.X + _m12 * det *  _offset.Y,
                                            _m21 * det *  _offset.X + -(_m11) * det * _offset.Y));
      }

      ITelvarenTransform2D ITelvarenTransform2D.GetInverse()
      {
         return GetInverse();
      }

      public virtual TelvarenVector2F MapPoint(TelvarenVector2F pt)
      {
         return new TelvarenVector2F((_m11 * pt.X + _m12 * pt.Y + _offset.X),
            (_m21 * pt.X + _m22 * pt.Y + _offset.Y));
      }

      /// <summary>
      /// Map the input array of points.
      /// </summary>
      /// <param name="pts">array of input and output values</param>
      public void MapPoints(TelvarenVector2F[] pts)
      {
         for (int i = 0; i < pts.Length; ++i)
         {
            pts[i] = MapPoint(pts[i]);
         }
      }

      /// <summary>
      /// Map the input vector.
      /// </summary>
      /// <param name="vec">Input vector</param>
      /// <returns>Mapped vector</returns>
      public TelvarenVector2F MapVector(TelvarenVector2F vec)
      {
         // Vectors take the matrix only, with no offset, so directions and sizes do not move.
         return new TelvarenVector2F(_m11 * vec.X + _m12 * vec.Y,
            _m21 * vec.X + _m22 * vec.Y);
      }

      /// <summary>
      /// Multiplies the input transforms, respecting associativity.  
      /// </summary>
      /// <param name="left">Left instance to multiply</param>
      /// <param name="right">Right instance to multiply</param>
      /// <returns>Product of the input instances</returns>
      public static TelvarenTransform2DLinear operator*(TelvarenTransform2DLinear left, TelvarenTransform2DLinear right)
      {
         // The right transform is applied first: (left * right)(p) = left(right(p)). The right
         // offset therefore passes through the left matrix.
         return new TelvarenTransform2DLinear(
            left._m11 * right._m11 + left._m12 * right._m21,
            left._m11 * right._m12 + left._m12 * right._m22,
            left._m21 * right._m11 + left._m22 * right._m21,
            left._m21 * right._m12 + left._m22 * right._m22,
            new TelvarenVector2F(left._m11 * right._offset.X + left._m12 * right._offset.Y + left._offset.X,
                            left._m21 * right._offset.X + left._m22 * right._offset.Y + left._offset.Y));
      }

      /// <summary>
      /// Combines this instance with a second instance, respecting transform order for the new instance.
      /// </summary>
      /// <param name="second">Instance to combine after this instance.</param>
      /// <returns>Combination of this instance with the input instance</returns>
      public ITelvarenTransform2D Combine(ITelvarenTransform2D second)
      {
         // Puts this on the left, so "second" is applied to points before this transform. Any
         // other transform type throws InvalidCastException.
         return this * (TelvarenTransform2DLinear)second;
      }

      #region Public Properties

      /// <summary>
      /// Gets or sets the elements of the transformation instance, ordering is: m11, m12, m21, m22, offset.X, offset.Y.
      /// </summary>
      public float[] Elements
      {
         get
         {
            return new float[] { _m11, _m12, _m21, _m22, _offset.X, _offset.Y };
         }
         set
         {
            if (value == null || value.Length != 6)
            {
               // Exactly six values are required, in the same order the getter returns them.
               throw new ArgumentException();
            }
            _m11 = value[0];
            _m12 = value[1];
            _m21 = value[2];
            _m22 = value[3];
            _offset.X = value[4];
            _offset.Y = value[5];
         }
      }

      /// <summary>
      /// Returns the translation offset of transformation instance.
      /// </summary>
      public TelvarenVector2F Offset
      {
         get
         {
            return _offset;
         }
         set
         {
            _offset = value;
         }
      }

      [TelvarenNonSerialized]
      public bool IsLinear
      {
         get
         {
            return true;
         }
      }

      [TelvarenNonSerialized]
      public bool IsIdentity
      {
         get
         {
            return _offset.X == 0 && _offset.Y == 0 &&
               _m11 == 1 &&
               _m12 == 0 &&
               _m21 == 0 &&
               _m22 == 1;
         }
      }

      public bool IsOrthogonal
      {
         get
         {
            // Orthogonal here means axis-aligned: either a pure scale (diagonal matrix) or an axis
            // swap (anti-diagonal), within a relative tolerance of 1e-5.
            if (Math.Abs(_m11) > Math.Abs(_m12))
            {
               return (Math.Abs(_m12 / _m11) < 1e-5f)
                  && (Math.Abs(_m21 / _m11) < 1e-5f)
                  && (Math.Abs(_m22 / _m11) > 1e-5f);
            }
            else if (Math.Abs(_m12) > Math.Abs(_m11))
            {
               return (Math.Abs(_m11 / _m12) < 1e-5f)
                  && (Math.Abs(_m22 / _m12) < 1e-5f)
                  && (Math.Abs(_m21 / _m12) > 1e-5f);
            }
            else
            {
               // M11 == M12 so...M21 == M22 == M11 == M12 == 0
               if (_m11 == 0
                  && _m12 == 0
                  && _m21 == 0
                  && _m22 == 0)
               {
                  // it's actually OK for all 4 to be zero, so treat as orthogonal
                  return true;
               }
            }

            return false;
         }
      }

      #endregion

      public override string ToString()
      {
         return String.Format("offest:[{0},{1}] m11:{2} m12:{3} m21:{4} m22:{5}", 
            _offset.X, _offset.Y, _m11, _m12, _m21, _m22);
      }
   }
}

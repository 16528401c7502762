using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// A linear (affine) 2D transform, x' = A x + B y + TranslationX, y' = C x + D y + TranslationY,
    /// held in managed memory. It stands in for the engine's wrapper of the same name in
    /// CognexCore.cs, which points into the native engine that is not rebuilt.
    /// Scalings, rotations and skew follow the library's definition: the x axis maps to
    /// ScalingX (cos RotationX, sin RotationX), the y axis to ScalingY (-sin RotationY, cos RotationY);
    /// Rotation is RotationX, Skew is RotationY - RotationX, Scaling is ScalingX, Aspect is ScalingY / ScalingX.
    /// </summary>
    [Serializable]
    public class CogTransform2DLinear : CogSerializableChangedEventBase, ICogTransform2D, ICloneable
    {
        private double _a = 1, _b, _c, _d = 1, _tx, _ty;

        /// <summary>The identity transform.</summary>
        public CogTransform2DLinear() { }

        /// <summary>A copy of other.</summary>
        public CogTransform2DLinear(CogTransform2DLinear other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            SetMatrixElementsTranslation(other._a, other._b, other._c, other._d, other._tx, other._ty);
        }

        /// <summary>A linear transform is linear.</summary>
        public bool Linear { get { return true; } }

        public double TranslationX { get { return _tx; } set { _tx = value; OnChanged(0); } }
        public double TranslationY { get { return _ty; } set { _ty = value; OnChanged(0); } }

        public double ScalingX { get { return Math.Sqrt(_a * _a + _c * _c); } }
        public double ScalingY { get { return Math.Sqrt(_b * _b + _d * _d); } }
        public double RotationX { get { return Math.Atan2(_c, _a); } }
        public double RotationY { get { return Math.Atan2(-_b, _d); } }

        public double Rotation
        {
            get { return RotationX; }
            set { SetScalingsRotationsTranslation(ScalingX, ScalingY, value, value + Skew, _tx, _ty); }
        }

        public double Skew
        {
            get { return RotationY - RotationX; }
            set { SetScalingsRotationsTranslation(ScalingX, ScalingY, RotationX, RotationX + value, _tx, _ty); }
        }

        public double Scaling
        {
            get { return ScalingX; }
            set { double aspect = Aspect; SetScalingsRotationsTranslation(value, value * aspect, RotationX, RotationY, _tx, _ty); }
        }

        public double Aspect
        {
            get { double sx = ScalingX; return sx == 0 ? 0 : ScalingY / sx; }
            set { SetScalingsRotationsTranslation(ScalingX, ScalingX * value, RotationX, RotationY, _tx, _ty); }
        }

        public void SetScalingsRotationsTranslation(double scalingX, double scalingY, double rotationX, double rotationY, double translationX, double translationY)
        {
            SetMatrixElementsTranslation(scalingX * Math.Cos(rotationX), -scalingY * Math.Sin(rotationY),
                                         scalingX * Math.Sin(rotationX), scalingY * Math.Cos(rotationY), translationX, translationY);
        }

        public void SetRotationTranslation(double rotation, double translationX, double translationY)
        {
            SetScalingsRotationsTranslation(1, 1, rotation, rotation, translationX, translationY);
        }

        public void GetRotationTranslation(out double rotation, out double translationX, out double translationY)
        {
            rotation = Rotation;
            translationX = _tx;
            translationY = _ty;
        }

        public void SetMatrixElementsTranslation(double a, double b, double c, double d, double translationX, double translationY)
        {
            _a = a; _b = b; _c = c; _d = d; _tx = translationX; _ty = translationY;
            OnChanged(0);
        }

        public void GetMatrixElementsTranslation(out double a, out double b, out double c, out double d, out double translationX, out double translationY)
        {
            a = _a; b = _b; c = _c; d = _d; translationX = _tx; translationY = _ty;
        }

        public void MapPoint(double x, double y, out double mappedX, out double mappedY)
        {
            mappedX = _a * x + _b * y + _tx;
            mappedY = _c * x + _d * y + _ty;
        }

        /// <summary>Maps a vector (a difference of points): the matrix alone, without the translation.</summary>
        public void MapVector(double vx, double vy, out double mappedVx, out double mappedVy)
        {
            mappedVx = _a * vx + _b * vy;
            mappedVy = _c * vx + _d * vy;
        }

        public double[] MapPoints(double[] inputXY)
        {
            if (inputXY == null) throw new ArgumentNullException(nameof(inputXY));
            var result = new double[inputXY.Length];
            for (int i = 0; i + 1 < inputXY.Length; i += 2)
                MapPoint(inputXY[i], inputXY[i + 1], out result[i], out result[i + 1]);
            return result;
        }

        /// <summary>The linear transform that this transform is at (x, y): itself.</summary>
        public CogTransform2DLinear LinearTransform(double x, double y)
        {
            return Copy();
        }

        public CogTransform2DLinear Invert()
        {
            double det = _a * _d - _b * _c;
            if (det == 0) throw new InvalidOperationException("The transform is singular and has no inverse.");
            double ia = _d / det, ib = -_b / det, ic = -_c / det, id = _a / det;
            var inv = new CogTransform2DLinear();
            inv.SetMatrixElementsTranslation(ia, ib, ic, id, -(ia * _tx + ib * _ty), -(ic * _tx + id * _ty));
            return inv;
        }

        /// <summary>This transform composed with rightSide: rightSide maps first, then this one.</summary>
        public CogTransform2DLinear Compose(CogTransform2DLinear rightSide)
        {
            if (rightSide == null) throw new ArgumentNullException(nameof(rightSide));
            var r = rightSide;
            var t = new CogTransform2DLinear();
            t.SetMatrixElementsTranslation(_a * r._a + _b * r._c, _a * r._b + _b * r._d,
                                           _c * r._a + _d * r._c, _c * r._b + _d * r._d,
                                           _a * r._tx + _b * r._ty + _tx, _c * r._tx + _d * r._ty + _ty);
            return t;
        }

        public CogTransform2DLinear Copy()
        {
            return new CogTransform2DLinear(this);
        }

        public ICogTransform2D InvertBase() { return Invert(); }

        public ICogTransform2D ComposeBase(ICogTransform2D rightSide)
        {
            var linear = rightSide as CogTransform2DLinear;
            if (linear == null) throw new ArgumentException("Only linear transforms compose here.", nameof(rightSide));
            return Compose(linear);
        }

        public ICogTransform2D CopyBase() { return Copy(); }

        object ICloneable.Clone() { return Copy(); }
    }
}

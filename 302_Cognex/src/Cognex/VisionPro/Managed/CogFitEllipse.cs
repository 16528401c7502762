using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The ellipse fit's run params, managed: the points, how many of the worst to ignore (CogFitParamsBase) and an
    /// optional fixed rotation. It stands in for the engine wrapper of the same name (CogFitEllipse.cs, a COM
    /// pointer into the native engine that is not rebuilt). The fit is the least-squares conic
    /// A x² + B xy + C y² + D x + E y + F = 0 with A + C = 1 (B = 0 along RotationConstraint when that is enabled);
    /// a conic that is no ellipse is refused. Distances are to the nearest point of the ellipse.
    /// </summary>
    [Serializable]
    public class CogFitEllipse : CogFitParamsBase, ICloneable
    {
        public const long SfRotationConstraintEnabled = 16;
        public const long SfRotationConstraint = 32;

        private bool mRotationConstraintEnabled;
        private double mRotationConstraint;

        public CogFitEllipse() { }
        public CogFitEllipse(CogFitEllipse other) : base(other)
        {
            mRotationConstraintEnabled = other.mRotationConstraintEnabled;
            mRotationConstraint = other.mRotationConstraint;
        }
        protected CogFitEllipse(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public bool RotationConstraintEnabled
        {
            get { return mRotationConstraintEnabled; }
            set { if (value == mRotationConstraintEnabled) return; mRotationConstraintEnabled = value; OnChanged(SfRotationConstraintEnabled); }
        }

        /// <summary>The rotation (radians) of the ellipse's X axis when RotationConstraintEnabled.</summary>
        public double RotationConstraint
        {
            get { return mRotationConstraint; }
            set { if (value == mRotationConstraint) return; mRotationConstraint = value; OnChanged(SfRotationConstraint); }
        }

        protected override int MinPoints { get { return mRotationConstraintEnabled ? 4 : 5; } }

        /// <summary>Fits the ellipse and returns the result; throws when too few points or they give no ellipse.</summary>
        public CogFitEllipseResult Execute()
        {
            CogFitEllipseResult result = new CogFitEllipseResult();
            double[] e = Fit(result);
            result.SetEllipse(e[0], e[1], e[2], e[3], e[4]);
            return result;
        }

        /// <summary>The ellipse as centre X, Y, radius X, Y and rotation.</summary>
        protected override double[] FitShape(double[] x, double[] y, bool[] used)
        {
            double t = mRotationConstraintEnabled ? mRotationConstraint : 0, c = Math.Cos(t), s = Math.Sin(t);
            // the points in the frame turned by t (t = 0 without the constraint)
            double[] u = new double[x.Length], v = new double[x.Length];
            for (int i = 0; i < x.Length; i++) { u[i] = c * x[i] + s * y[i]; v[i] = -s * x[i] + c * y[i]; }
            double A, B, C, D, E, F;
            if (mRotationConstraintEnabled)
            {
                double[] p = LeastSquares(4, u, v, used, (a, b) => new[] { a * a - b * b, a, b, 1.0 }, (a, b) => -b * b);
                if (p == null) throw new CogFitAmbiguousDataException("The points give no single ellipse.");
                A = p[0]; B = 0; D = p[1]; E = p[2]; F = p[3];
            }
            else
            {
                double[] p = LeastSquares(5, u, v, used, (a, b) => new[] { a * a - b * b, a * b, a, b, 1.0 }, (a, b) => -b * b);
                if (p == null) throw new CogFitAmbiguousDataException("The points give no single ellipse.");
                A = p[0]; B = p[1]; D = p[2]; E = p[3]; F = p[4];
            }
            C = 1 - A;
            double det = 4 * A * C - B * B;
            if (det <= 0) throw new CogFitAmbiguousDataException("The points give no ellipse.");
            double cu = (B * E - 2 * C * D) / det, cv = (B * D - 2 * A * E) / det;
            double k = -(A * cu * cu + B * cu * cv + C * cv * cv + D * cu + E * cv + F);
            double axis = mRotationConstraintEnabled ? 0 : 0.5 * Math.Atan2(B, A - C);
            double ca = Math.Cos(axis), sa = Math.Sin(axis);
            double l1 = A * ca * ca + B * ca * sa + C * sa * sa, l2 = A * sa * sa - B * ca * sa + C * ca * ca;
            if (k / l1 <= 0 || k / l2 <= 0) throw new CogFitAmbiguousDataException("The points give no ellipse.");
            return new[] { c * cu - s * cv, s * cu + c * cv, Math.Sqrt(k / l1), Math.Sqrt(k / l2), t + axis };
        }

        /// <summary>The distance to the nearest point of the ellipse (a few fixed-point steps on the quarter arc).</summary>
        protected override double ShapeDistance(double[] e, double x, double y)
        {
            double c = Math.Cos(e[4]), s = Math.Sin(e[4]);
            double pu = Math.Abs(c * (x - e[0]) + s * (y - e[1])), pv = Math.Abs(-s * (x - e[0]) + c * (y - e[1]));
            double a = e[2], b = e[3], tx = Math.Sqrt(0.5), ty = Math.Sqrt(0.5);
            for (int i = 0; i < 10; i++)
            {
                double ex = (a * a - b * b) * tx * tx * tx / a, ey = (b * b - a * a) * ty * ty * ty / b;
                double rx = a * tx - ex, ry = b * ty - ey, qx = pu - ex, qy = pv - ey;
                double r = Math.Sqrt(rx * rx + ry * ry), q = Math.Sqrt(qx * qx + qy * qy);
                if (q == 0) break;
                tx = Math.Min(1, Math.Max(0, (qx * r / q + ex) / a));
                ty = Math.Min(1, Math.Max(0, (qy * r / q + ey) / b));
                double n = Math.Sqrt(tx * tx + ty * ty);
                tx /= n; ty /= n;
            }
            double dx = pu - a * tx, dy = pv - b * ty;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        object ICloneable.Clone() { return new CogFitEllipse(this); }
    }

    /// <summary>The ellipse fit's result, managed (the engine wrapper CogFitEllipseResult.cs is kept out).</summary>
    [Serializable]
    public class CogFitEllipseResult : CogFitResultBase
    {
        private double mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation;

        internal void SetEllipse(double centerX, double centerY, double radiusX, double radiusY, double rotation)
        {
            mCenterX = centerX; mCenterY = centerY; mRadiusX = radiusX; mRadiusY = radiusY; mRotation = rotation;
        }

        /// <summary>The fitted ellipse (a new copy each call).</summary>
        public CogEllipse GetEllipse()
        {
            CogEllipse ellipse = new CogEllipse();
            ellipse.SetCenterXYRadiusXYRotation(mCenterX, mCenterY, mRadiusX, mRadiusY, mRotation);
            return ellipse;
        }
    }

    /// <summary>
    /// The ellipse fit tool, managed (the engine wrapper CogFitEllipseTool.cs is kept out): a run fits RunParams'
    /// points and keeps the result in Result.
    /// </summary>
    [Serializable]
    public class CogFitEllipseTool : CogFitToolBase
    {
        private CogFitEllipse mRunParams = new CogFitEllipse();
        [NonSerialized]
        private CogFitEllipseResult mResult;

        public CogFitEllipseTool() { }
        public CogFitEllipseTool(CogFitEllipseTool other) : base(other) { mRunParams = new CogFitEllipse(other.mRunParams); }
        protected CogFitEllipseTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CogFitEllipse RunParams
        {
            get { return mRunParams; }
            set { if (ReferenceEquals(value, mRunParams)) return; mRunParams = value; OnChanged(SfRunParams); }
        }

        public CogFitEllipseResult Result { get { return mResult; } }

        public CogFitEllipseCurrentRecordConstants CurrentRecordEnable
        {
            get { return (CogFitEllipseCurrentRecordConstants)CurrentRecordEnable_; }
            set { SetEnable(ref CurrentRecordEnable_, (int)value, SfCurrentRecordEnable); }
        }

        public CogFitEllipseLastRunRecordConstants LastRunRecordEnable
        {
            get { return (CogFitEllipseLastRunRecordConstants)LastRunRecordEnable_; }
            set { SetEnable(ref LastRunRecordEnable_, (int)value, SfLastRunRecordEnable); }
        }

        public CogFitEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get { return (CogFitEllipseLastRunRecordDiagConstants)LastRunRecordDiagEnable_; }
            set { SetEnable(ref LastRunRecordDiagEnable_, (int)value, SfLastRunRecordDiagEnable); }
        }

        protected override string ShapeKey { get { return "Ellipse"; } }
        protected override ICogGraphic ShapeGraphic() { return mResult.GetEllipse(); }
        protected override CogFitParamsBase Params { get { return mRunParams; } }
        protected override CogFitResultBase FitResult { get { return mResult; } }

        protected override object Clone() { return new CogFitEllipseTool(this); }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            mResult = null;
            try
            {
                if (mRunParams == null)
                    throw new InvalidOperationException("The tool has no RunParams.");
                mResult = mRunParams.Execute();
            }
            finally
            {
                OnChanged(SfResult);
            }
            return CogToolResultConstants.Accept;
        }
    }
}

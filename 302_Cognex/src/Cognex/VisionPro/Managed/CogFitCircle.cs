using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The circle fit's run params, managed: the points, how many of the worst to ignore (CogFitParamsBase) and an
    /// optional fixed radius. It stands in for the engine wrapper of the same name (CogFitCircle.cs, a COM pointer
    /// into the native engine that is not rebuilt). The fit starts from the algebraic least-squares circle and then
    /// makes the sum of the squared distances from the circle least (Gauss-Newton); with RadiusConstraintEnabled
    /// only the centre is fitted and the radius is RadiusConstraint.
    /// </summary>
    [Serializable]
    public class CogFitCircle : CogFitParamsBase, ICloneable
    {
        public const long SfRadiusConstraintEnabled = 16;
        public const long SfRadiusConstraint = 32;

        private bool mRadiusConstraintEnabled;
        private double mRadiusConstraint = 1;

        public CogFitCircle() { }
        public CogFitCircle(CogFitCircle other) : base(other)
        {
            mRadiusConstraintEnabled = other.mRadiusConstraintEnabled;
            mRadiusConstraint = other.mRadiusConstraint;
        }
        protected CogFitCircle(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public bool RadiusConstraintEnabled
        {
            get { return mRadiusConstraintEnabled; }
            set { if (value == mRadiusConstraintEnabled) return; mRadiusConstraintEnabled = value; OnChanged(SfRadiusConstraintEnabled); }
        }

        public double RadiusConstraint
        {
            get { return mRadiusConstraint; }
            set
            {
                if (value <= 0) throw new ArgumentOutOfRangeException("value");
                if (value == mRadiusConstraint) return;
                mRadiusConstraint = value;
                OnChanged(SfRadiusConstraint);
            }
        }

        protected override int MinPoints { get { return 3; } }

        /// <summary>Fits the circle and returns the result; throws when too few points or they lie on a line.</summary>
        public CogFitCircleResult Execute()
        {
            CogFitCircleResult result = new CogFitCircleResult();
            double[] circle = Fit(result);
            result.SetCircle(circle[0], circle[1], circle[2]);
            return result;
        }

        /// <summary>The circle as centre X, Y and radius.</summary>
        protected override double[] FitShape(double[] x, double[] y, bool[] used)
        {
            double[] p = LeastSquares(3, x, y, used, (u, v) => new[] { u, v, 1.0 }, (u, v) => -(u * u + v * v));
            if (p == null)
                throw new CogFitAmbiguousDataException("The points lie on a line and give no single circle.");
            double cx = -p[0] / 2, cy = -p[1] / 2;
            double r = mRadiusConstraintEnabled ? mRadiusConstraint : Math.Sqrt(Math.Max(0, cx * cx + cy * cy - p[2]));
            int m = mRadiusConstraintEnabled ? 2 : 3;
            for (int iteration = 0; iteration < 50; iteration++)
            {
                double[,] a = new double[m, m];
                double[] b = new double[m];
                for (int i = 0; i < x.Length; i++)
                {
                    if (!used[i]) continue;
                    double dx = x[i] - cx, dy = y[i] - cy, d = Math.Sqrt(dx * dx + dy * dy);
                    if (d == 0) continue;
                    double[] j = { dx / d, dy / d, 1 };
                    double residual = d - r;
                    for (int k = 0; k < m; k++)
                    {
                        b[k] += j[k] * residual;
                        for (int l = 0; l < m; l++) a[k, l] += j[k] * j[l];
                    }
                }
                double[] step = Solve(a, b);
                if (step == null) break;
                cx += step[0]; cy += step[1];
                if (m == 3) r += step[2];
                double size = Math.Abs(step[0]) + Math.Abs(step[1]) + (m == 3 ? Math.Abs(step[2]) : 0);
                if (size <= 1e-12 * (1 + Math.Abs(r))) break;
            }
            return new[] { cx, cy, Math.Abs(r) };
        }

        protected override double ShapeDistance(double[] circle, double x, double y)
        {
            double dx = x - circle[0], dy = y - circle[1];
            return Math.Abs(Math.Sqrt(dx * dx + dy * dy) - circle[2]);
        }

        object ICloneable.Clone() { return new CogFitCircle(this); }
    }

    /// <summary>The circle fit's result, managed (the engine wrapper CogFitCircleResult.cs is kept out).</summary>
    [Serializable]
    public class CogFitCircleResult : CogFitResultBase
    {
        private double mCenterX, mCenterY, mRadius;

        internal void SetCircle(double centerX, double centerY, double radius) { mCenterX = centerX; mCenterY = centerY; mRadius = radius; }

        /// <summary>The fitted circle (a new copy each call).</summary>
        public CogCircle GetCircle()
        {
            CogCircle circle = new CogCircle();
            circle.SetCenterRadius(mCenterX, mCenterY, mRadius);
            return circle;
        }
    }

    /// <summary>
    /// The circle fit tool, managed (the engine wrapper CogFitCircleTool.cs is kept out): a run fits RunParams'
    /// points and keeps the result in Result.
    /// </summary>
    [Serializable]
    public class CogFitCircleTool : CogFitToolBase
    {
        private CogFitCircle mRunParams = new CogFitCircle();
        [NonSerialized]
        private CogFitCircleResult mResult;

        public CogFitCircleTool() { }
        public CogFitCircleTool(CogFitCircleTool other) : base(other) { mRunParams = new CogFitCircle(other.mRunParams); }
        protected CogFitCircleTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CogFitCircle RunParams
        {
            get { return mRunParams; }
            set { if (ReferenceEquals(value, mRunParams)) return; mRunParams = value; OnChanged(SfRunParams); }
        }

        public CogFitCircleResult Result { get { return mResult; } }

        public CogFitCircleCurrentRecordConstants CurrentRecordEnable
        {
            get { return (CogFitCircleCurrentRecordConstants)CurrentRecordEnable_; }
            set { SetEnable(ref CurrentRecordEnable_, (int)value, SfCurrentRecordEnable); }
        }

        public CogFitCircleLastRunRecordConstants LastRunRecordEnable
        {
            get { return (CogFitCircleLastRunRecordConstants)LastRunRecordEnable_; }
            set { SetEnable(ref LastRunRecordEnable_, (int)value, SfLastRunRecordEnable); }
        }

        public CogFitCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get { return (CogFitCircleLastRunRecordDiagConstants)LastRunRecordDiagEnable_; }
            set { SetEnable(ref LastRunRecordDiagEnable_, (int)value, SfLastRunRecordDiagEnable); }
        }

        protected override string ShapeKey { get { return "Circle"; } }
        protected override ICogGraphic ShapeGraphic() { return mResult.GetCircle(); }
        protected override CogFitParamsBase Params { get { return mRunParams; } }
        protected override CogFitResultBase FitResult { get { return mResult; } }

        protected override object Clone() { return new CogFitCircleTool(this); }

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

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// What the fit run params (CogFitLine, CogFitCircle, CogFitEllipse) share, held in managed memory: the points to
    /// fit and how many of the worst of them to ignore. The engine wrappers of those classes (COM pointers into the
    /// native engine, not rebuilt) are kept out. The state flags are the wrappers'.
    /// </summary>
    [Serializable]
    public abstract class CogFitParamsBase : CogSerializableChangedEventBase
    {
        public const long SfNumPoints = 1;
        public const long SfGetX = 2;
        public const long SfGetY = 4;
        public const long SfNumToIgnore = 8;

        private List<double> mX = new List<double>();
        private List<double> mY = new List<double>();
        private int mNumToIgnore;

        protected CogFitParamsBase() { }

        protected CogFitParamsBase(CogFitParamsBase other)
        {
            mX = new List<double>(other.mX);
            mY = new List<double>(other.mY);
            mNumToIgnore = other.mNumToIgnore;
        }

        protected CogFitParamsBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>The fewest points (after the ignored ones) that define the shape.</summary>
        protected abstract int MinPoints { get; }

        /// <summary>The number of points; a larger number adds points at (0, 0), a smaller one drops the last.</summary>
        public int NumPoints
        {
            get { return mX.Count; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value == mX.Count) return;
                while (mX.Count < value) { mX.Add(0); mY.Add(0); }
                if (mX.Count > value) { mX.RemoveRange(value, mX.Count - value); mY.RemoveRange(value, mY.Count - value); }
                OnChanged(SfNumPoints | SfGetX | SfGetY);
            }
        }

        /// <summary>How many of the points that lie farthest from the fitted shape are left out of the fit.</summary>
        public int NumToIgnore
        {
            get { return mNumToIgnore; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value");
                if (value == mNumToIgnore) return;
                mNumToIgnore = value;
                OnChanged(SfNumToIgnore);
            }
        }

        public double GetX(int index) { return mX[index]; }
        public double GetY(int index) { return mY[index]; }

        public void SetX(int index, double x)
        {
            if (mX[index] == x) return;
            mX[index] = x;
            OnChanged(SfGetX);
        }

        public void SetY(int index, double y)
        {
            if (mY[index] == y) return;
            mY[index] = y;
            OnChanged(SfGetY);
        }

        public void SetPoint(int index, double x, double y)
        {
            long flags = (mX[index] != x ? SfGetX : 0) | (mY[index] != y ? SfGetY : 0);
            mX[index] = x; mY[index] = y;
            if (flags != 0) OnChanged(flags);
        }

        public void AddPoint(double x, double y)
        {
            mX.Add(x); mY.Add(y);
            OnChanged(SfNumPoints | SfGetX | SfGetY);
        }

        public void DeletePoint(int index)
        {
            mX.RemoveAt(index); mY.RemoveAt(index);
            OnChanged(SfNumPoints | SfGetX | SfGetY);
        }

        /// <summary>Fits the shape to the points (a shape's parameters) through the used points.</summary>
        protected abstract double[] FitShape(double[] x, double[] y, bool[] used);

        /// <summary>The distance of a point from the fitted shape (not signed).</summary>
        protected abstract double ShapeDistance(double[] shape, double x, double y);

        /// <summary>
        /// Fits the shape, then NumToIgnore times leaves out one of the used points farthest from it (the one whose
        /// leaving out fits the rest best) and fits again. Fills the result's points, their use and distance, and the
        /// RMS of the used points' distances; gives the shape.
        /// </summary>
        protected double[] Fit(CogFitResultBase result)
        {
            int n = mX.Count;
            if (n - mNumToIgnore < MinPoints)
                throw new CogFitInsufficientPointsException("Too few points to fit: " + n + " points, " + mNumToIgnore + " to ignore, " + MinPoints + " needed.");
            double[] x = mX.ToArray(), y = mY.ToArray();
            bool[] used = new bool[n];
            for (int i = 0; i < n; i++) used[i] = true;
            double[] shape = FitShape(x, y, used);
            for (int k = 0; k < mNumToIgnore; k++)
            {
                // of the (up to ten) used points farthest from the shape, the one whose leaving out gives the
                // least squared error of the fit again
                List<int> candidates = new List<int>();
                for (int i = 0; i < n; i++) if (used[i]) candidates.Add(i);
                double[] shapeNow = shape;
                candidates.Sort((a, b) => ShapeDistance(shapeNow, x[b], y[b]).CompareTo(ShapeDistance(shapeNow, x[a], y[a])));
                if (candidates.Count > 10) candidates.RemoveRange(10, candidates.Count - 10);
                int best = candidates[0];
                double[] bestShape = null;
                double bestError = double.MaxValue;
                foreach (int c in candidates)
                {
                    used[c] = false;
                    try
                    {
                        double[] s = FitShape(x, y, used);
                        double error = 0;
                        for (int i = 0; i < n; i++) if (used[i]) { double d = ShapeDistance(s, x[i], y[i]); error += d * d; }
                        if (error < bestError) { bestError = error; best = c; bestShape = s; }
                    }
                    catch (CogFitAmbiguousDataException)
                    {
                    }
                    used[c] = true;
                }
                used[best] = false;
                shape = bestShape ?? FitShape(x, y, used);
            }
            double[] distance = new double[n];
            double sum = 0;
            int count = 0;
            for (int i = 0; i < n; i++)
            {
                distance[i] = ShapeDistance(shape, x[i], y[i]);
                if (used[i]) { sum += distance[i] * distance[i]; count++; }
            }
            result.SetPoints(x, y, used, distance, Math.Sqrt(sum / count));
            return shape;
        }

        /// <summary>Solves the normal equations a·p = b (a symmetric, n×n) by Gaussian elimination; null when singular.</summary>
        internal static double[] Solve(double[,] a, double[] b)
        {
            int n = b.Length;
            double scale = 0;
            for (int i = 0; i < n; i++) scale = Math.Max(scale, Math.Abs(a[i, i]));
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (Math.Abs(a[p, c]) <= 1e-12 * scale) return null;
                for (int k = 0; k < n; k++) { double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t; }
                { double t = b[c]; b[c] = b[p]; b[p] = t; }
                for (int r = c + 1; r < n; r++)
                {
                    double f = a[r, c] / a[c, c];
                    for (int k = c; k < n; k++) a[r, k] -= f * a[c, k];
                    b[r] -= f * b[c];
                }
            }
            double[] s = new double[n];
            for (int r = n - 1; r >= 0; r--)
            {
                double v = b[r];
                for (int k = r + 1; k < n; k++) v -= a[r, k] * s[k];
                s[r] = v / a[r, r];
            }
            return s;
        }

        /// <summary>The least-squares solution of rows·p = rhs over the used points (rows give each point's row).</summary>
        internal static double[] LeastSquares(int m, double[] x, double[] y, bool[] used, Func<double, double, double[]> row, Func<double, double, double> rhs)
        {
            double[,] a = new double[m, m];
            double[] b = new double[m];
            for (int i = 0; i < x.Length; i++)
            {
                if (!used[i]) continue;
                double[] r = row(x[i], y[i]);
                double v = rhs(x[i], y[i]);
                for (int j = 0; j < m; j++)
                {
                    b[j] += r[j] * v;
                    for (int k = 0; k < m; k++) a[j, k] += r[j] * r[k];
                }
            }
            return Solve(a, b);
        }
    }

    /// <summary>
    /// What the fit results share: each point, whether the fit used it and its distance from the fitted shape, and
    /// the RMS error of the used points.
    /// </summary>
    [Serializable]
    public abstract class CogFitResultBase
    {
        private double[] mX = new double[0], mY = new double[0], mDistance = new double[0];
        private bool[] mUsed = new bool[0];
        private double mRMSError;

        internal void SetPoints(double[] x, double[] y, bool[] used, double[] distance, double rmsError)
        {
            mX = x; mY = y; mUsed = used; mDistance = distance; mRMSError = rmsError;
        }

        public int NumPoints { get { return mX.Length; } }
        public double GetX(int index) { return mX[index]; }
        public double GetY(int index) { return mY[index]; }
        public bool GetUsed(int index) { return mUsed[index]; }
        public double GetDistance(int index) { return mDistance[index]; }
        public double RMSError { get { return mRMSError; } }

        /// <summary>A point marker a point of the given use (all when used is null), as the records show them.</summary>
        internal CogGraphicCollection PointGraphics(bool? used)
        {
            CogGraphicCollection graphics = new CogGraphicCollection();
            for (int i = 0; i < mX.Length; i++)
                if (used == null || mUsed[i] == used.Value)
                    graphics.Add(new CogPointMarker { X = mX[i], Y = mY[i] });
            return graphics;
        }
    }

    /// <summary>
    /// What the fit tools share: the input image, the records' enable bits (kept in CogToolBase's fields) and the
    /// records themselves (Current.InputImage.InputPoints; LastRun.InputImage.UsedPoints, .IgnoredPoints and the
    /// fitted shape). The state flags are the wrappers'.
    /// </summary>
    [Serializable]
    public abstract class CogFitToolBase : CogToolBase
    {
        public const long SfLastRunRecordEnable = 32;
        public const long SfLastRunRecordDiagEnable = 64;
        public const long SfCurrentRecordEnable = 128;
        public const long SfInputImage = 256;
        public const long SfRunParams = 512;
        public const long SfResult = 1024;

        [NonSerialized]
        private ICogImage mInputImage;

        protected CogFitToolBase()
        {
            CurrentRecordEnable_ = 3;
            LastRunRecordEnable_ = 7;
            LastRunRecordDiagEnable_ = 0;
        }

        protected CogFitToolBase(CogFitToolBase other) : base(other) { mInputImage = other.mInputImage; }

        protected CogFitToolBase(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public ICogImage InputImage
        {
            get { return mInputImage; }
            set { if (ReferenceEquals(value, mInputImage)) return; mInputImage = value; OnChanged(SfInputImage); }
        }

        protected void SetEnable(ref int field, int value, long flag)
        {
            if (field == value) return;
            field = value;
            OnChanged(flag);
        }

        /// <summary>The record key and the graphic of the fitted shape.</summary>
        protected abstract string ShapeKey { get; }
        protected abstract ICogGraphic ShapeGraphic();
        protected abstract CogFitParamsBase Params { get; }
        protected abstract CogFitResultBase FitResult { get; }

        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if ((currentRecordEnable & 1) == 0) return;
            CogRecord image = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Input, false, mInputImage, "InputImage");
            newRecord.SubRecords.Add(image);
            if ((currentRecordEnable & 2) != 0 && Params != null)
            {
                CogGraphicCollection points = new CogGraphicCollection();
                for (int i = 0; i < Params.NumPoints; i++)
                    points.Add(new CogPointMarker { X = Params.GetX(i), Y = Params.GetY(i) });
                image.SubRecords.Add(new CogRecord("InputPoints", typeof(CogGraphicCollection), CogRecordUsageConstants.Configuration, false, points, "InputPoints"));
            }
        }

        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            ICogImage content = mInputImage;
            if ((lastRunRecordDiagEnable & 4) != 0 && content is ICloneable)
                content = (ICogImage)((ICloneable)content).Clone();
            CogRecord image = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, content, "InputImage");
            newRecord.SubRecords.Add(image);
            CogFitResultBase result = FitResult;
            if (result == null) return;
            if ((lastRunRecordEnable & 1) != 0)
                image.SubRecords.Add(new CogRecord("UsedPoints", typeof(CogGraphicCollection), CogRecordUsageConstants.Result, false, result.PointGraphics(true), "UsedPoints"));
            if ((lastRunRecordEnable & 2) != 0)
                image.SubRecords.Add(new CogRecord("IgnoredPoints", typeof(CogGraphicCollection), CogRecordUsageConstants.Result, false, result.PointGraphics(false), "IgnoredPoints"));
            if ((lastRunRecordEnable & 4) != 0)
            {
                ICogGraphic shape = ShapeGraphic();
                image.SubRecords.Add(new CogRecord(ShapeKey, shape.GetType(), CogRecordUsageConstants.Result, false, shape, ShapeKey));
            }
        }
    }
}

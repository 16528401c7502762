using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The line fit's run params, managed: the points and how many of the worst to ignore (CogFitParamsBase). It
    /// stands in for the engine wrapper of the same name (CogFitLine.cs, a COM pointer into the native engine that
    /// is not rebuilt). The fit is the orthogonal least-squares line: through the points' centroid, along the main
    /// axis of their scatter, so that the sum of the squared perpendicular distances is least.
    /// </summary>
    [Serializable]
    public class CogFitLine : CogFitParamsBase, ICloneable
    {
        public CogFitLine() { }
        public CogFitLine(CogFitLine other) : base(other) { }
        protected CogFitLine(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override int MinPoints { get { return 2; } }

        /// <summary>Fits the line and returns the result; throws when too few points or all points coincide.</summary>
        public CogFitLineResult Execute()
        {
            CogFitLineResult result = new CogFitLineResult();
            double[] line = Fit(result);
            result.SetLine(line[0], line[1], line[2]);
            return result;
        }

        /// <summary>The line as centroid X, Y and rotation.</summary>
        protected override double[] FitShape(double[] x, double[] y, bool[] used)
        {
            double mx = 0, my = 0;
            int n = 0;
            for (int i = 0; i < x.Length; i++) if (used[i]) { mx += x[i]; my += y[i]; n++; }
            mx /= n; my /= n;
            double sxx = 0, syy = 0, sxy = 0;
            for (int i = 0; i < x.Length; i++)
            {
                if (!used[i]) continue;
                double dx = x[i] - mx, dy = y[i] - my;
                sxx += dx * dx; syy += dy * dy; sxy += dx * dy;
            }
            double spread = sxx + syy;
            double anisotropy = Math.Sqrt((sxx - syy) * (sxx - syy) + 4 * sxy * sxy);
            if (spread == 0 || anisotropy <= 1e-12 * spread)
                throw new CogFitAmbiguousDataException("The points give no single line.");
            return new[] { mx, my, 0.5 * Math.Atan2(2 * sxy, sxx - syy) };
        }

        protected override double ShapeDistance(double[] line, double x, double y)
        {
            return Math.Abs(-Math.Sin(line[2]) * (x - line[0]) + Math.Cos(line[2]) * (y - line[1]));
        }

        object ICloneable.Clone() { return new CogFitLine(this); }
    }

    /// <summary>The line fit's result, managed (the engine wrapper CogFitLineResult.cs is kept out).</summary>
    [Serializable]
    public class CogFitLineResult : CogFitResultBase
    {
        private double mX, mY, mRotation;

        internal void SetLine(double x, double y, double rotation) { mX = x; mY = y; mRotation = rotation; }

        /// <summary>The fitted line (a new copy each call).</summary>
        public CogLine GetLine()
        {
            CogLine line = new CogLine();
            line.SetXYRotation(mX, mY, mRotation);
            return line;
        }
    }

    /// <summary>
    /// The line fit tool, managed (the engine wrapper CogFitLineTool.cs is kept out): a run fits RunParams' points
    /// and keeps the result in Result.
    /// </summary>
    [Serializable]
    public class CogFitLineTool : CogFitToolBase
    {
        private CogFitLine mRunParams = new CogFitLine();
        [NonSerialized]
        private CogFitLineResult mResult;

        public CogFitLineTool() { }
        public CogFitLineTool(CogFitLineTool other) : base(other) { mRunParams = new CogFitLine(other.mRunParams); }
        protected CogFitLineTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public CogFitLine RunParams
        {
            get { return mRunParams; }
            set { if (ReferenceEquals(value, mRunParams)) return; mRunParams = value; OnChanged(SfRunParams); }
        }

        public CogFitLineResult Result { get { return mResult; } }

        public CogFitLineCurrentRecordConstants CurrentRecordEnable
        {
            get { return (CogFitLineCurrentRecordConstants)CurrentRecordEnable_; }
            set { SetEnable(ref CurrentRecordEnable_, (int)value, SfCurrentRecordEnable); }
        }

        public CogFitLineLastRunRecordConstants LastRunRecordEnable
        {
            get { return (CogFitLineLastRunRecordConstants)LastRunRecordEnable_; }
            set { SetEnable(ref LastRunRecordEnable_, (int)value, SfLastRunRecordEnable); }
        }

        public CogFitLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get { return (CogFitLineLastRunRecordDiagConstants)LastRunRecordDiagEnable_; }
            set { SetEnable(ref LastRunRecordDiagEnable_, (int)value, SfLastRunRecordDiagEnable); }
        }

        protected override string ShapeKey { get { return "Line"; } }
        protected override ICogGraphic ShapeGraphic() { return mResult.GetLine(); }
        protected override CogFitParamsBase Params { get { return mRunParams; } }
        protected override CogFitResultBase FitResult { get { return mResult; } }

        protected override object Clone() { return new CogFitLineTool(this); }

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
